// Stand-in for the Unity engine (not rebuilt here): Behaviour, a component that can be enabled or disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		/// <summary>Switching it on or off sends OnEnable/OnDisable to an awake MonoBehaviour on an active object.</summary>
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour b && b.awake && gameObject.activeInHierarchy && !destroyed)
					Host.SendMessageTo(this, value ? "OnEnable" : "OnDisable", null);
			}
		}

		public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
	}
}
