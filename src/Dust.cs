/*
 * Spawns short-lived dust particle prefabs around this object in timed bursts. Each particle is
 * rotated to match the object tagged "Player", so such an object must exist when a burst fires.
 */
using UnityEngine;

public class Dust : MonoBehaviour
{

	public GameObject[] Dust1;
	public GameObject[] DeathDust;
	private int NumDeathDust;
	private int NumDust;
	/// <summary>
	/// These hold the three death-dust spawn points. They are shared by all pending bursts, so
	/// calling DeathDustFunc again before earlier bursts fire moves those bursts too.
	/// </summary>
	Vector3 MyParticle1 = Vector3.zero;
	Vector3 MyParticle2 = Vector3.zero;
	Vector3 MyParticle3 = Vector3.zero;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{		
	}

	/// <summary>
	/// Schedules five bursts 0.1 s apart, at 0.1 through 0.5 seconds after the call.
	/// </summary>
	public void SimpleDust()
	{
		for(int i = 1; i <= 5; i++) {
			Invoke("ShowNextDust", 0.1f * i);
		}
	}

	void ShowNextDust()
	{
		for(int i = 0; i <= 3; i++) {
			// Runs four times per burst, each particle at a random offset inside a 2-unit cube
			// around this object and destroyed after 0.1 s.
			GameObject Particle1 = Instantiate(Dust1[Random.Range(0, Dust1.Length)], transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)), GameObject.FindGameObjectWithTag("Player").transform.rotation);
			Destroy(Particle1, 0.1f);
		}
	}

	/// <summary>
	/// Fixes three random points once, then schedules ten bursts every 0.2 s up to 2 seconds, each
	/// spawning one particle at every point.
	/// </summary>
	public void DeathDustFunc()
	{
		MyParticle1 = transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
		MyParticle2 = transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
		MyParticle3 = transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
		for(int i = 1; i <= 10; i++) {
			Invoke("ShowNextDeathDust", 0.2f * i);
		}
	}

	void ShowNextDeathDust()
	{
		GameObject Particle1 = Instantiate(DeathDust[Random.Range(0, DeathDust.Length)], MyParticle1, GameObject.FindGameObjectWithTag("Player").transform.rotation);
		Destroy(Particle1, 0.2f);
		GameObject Particle2 = Instantiate(DeathDust[Random.Range(0, DeathDust.Length)], MyParticle2, GameObject.FindGameObjectWithTag("Player").transform.rotation);
		Destroy(Particle2, 0.2f);
		GameObject Particle3 = Instantiate(DeathDust[Random.Range(0, DeathDust.Length)], MyParticle3, GameObject.FindGameObjectWithTag("Player").transform.rotation);
		Destroy(Particle3, 0.2f);
	}
}
