using UnityEngine;

/// <summary>
/// Keeps the player's saved coins.
/// </summary>
public class CoinManager : MonoBehaviour {
	public static CoinManager instance;

	void Awake () {
		instance = this;
	}

	public void UpdateCoin(int number){
		PlayerPrefs.SetInt(MyConstan.Key_Coin, PlayerPrefs.GetInt(MyConstan.Key_Coin) + number);
	}
}
