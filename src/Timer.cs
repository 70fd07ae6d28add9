using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The round timer: counts Minutes:Seconds down once a second and stops at 0:00.
/// </summary>
public class Timer : MonoBehaviour
{
	public static Timer Instance { get; private set; }

	public int Minutes = 7, Seconds = 0;
	public Text TimerText;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		InvokeRepeating("Tick", 1f, 1f);
	}

	void Update()
	{
		TimerText.text = Minutes + ":" + Seconds.ToString("00");
	}

	void Tick()
	{
		if(Seconds > 0)
		{
			Seconds--;
		}
		else if(Minutes > 0)
		{
			Minutes--;
			Seconds = 59;
		}
	}
}
