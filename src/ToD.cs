using UnityEngine;

/// <summary>
/// The time of day: Hour advances one every SecondsPerHour and wraps at 24.
/// </summary>
public class ToD : MonoBehaviour
{
	public static ToD Instance { get; private set; }

	public int Hour = 12;
	public float SecondsPerHour = 60f;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		InvokeRepeating("NextHour", SecondsPerHour, SecondsPerHour);
	}

	void NextHour()
	{
		Hour = (Hour + 1) % 24;
	}
}
