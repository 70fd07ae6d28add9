/*
 * Base for the creature AIs: it caches the transform in tr during Awake and holds the viewRange
 * and target they share, while subclasses override its empty hooks.
 */
using UnityEngine;

namespace Cydevia
{
    public class AI : MonoBehaviour
    {

        [HideInInspector]
        public Transform tr;
        public float viewRange;
        public Unit target;


        virtual public void Awake()
        {
            tr = transform;
        }

        virtual public void Start()
        {
            
        }

        virtual public void Update()
        {

        }

        virtual public void FixedUpdate()
        {
        }
    }
}
