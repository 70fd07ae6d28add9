using UnityEngine;

/// <summary>
/// Keeps the user's stats up to date. GameInit creates it once; it is kept across scene loads.
/// </summary>
public class PShop : MonoBehaviour {
	public static PShop Instance { get; private set; }
	void Awake () {
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}
	public void AddToUserData(DataType Type, int Num){
		if (Type == DataType.DeathTotal) {
			GameInfo.DeathTotal += Num;
		}
	}
}
