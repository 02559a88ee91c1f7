using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// On the object "ShowAds", kept across scenes. Full-screen ads are skipped for a player who owns
/// no-ads; the rewarded placement gives coins or a life back.
/// </summary>
public class ShowAdsManager : MonoBehaviour {
	public static ShowAdsManager instance;
	public GameObject popupCheckInternet;

	void Awake () {
		if (instance) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		Advertisement.Initialize(MyConstan.IDUnityAds);
	}

	public void ShowVideoAdsUnity(){
		if (PlayerPrefs.GetInt(MyConstan.Key_NoAds) != 1 && Advertisement.IsReady()) {
			Advertisement.Show();
		}
	}

	public void ShowAdsFull(){
		ShowVideoAdsUnity();
	}

	public void ShowAdFullNow(){
		ShowVideoAdsUnity();
	}

	public bool CheckShowRewardAds(){
		return Advertisement.IsReady(MyConstan.zoneUnityAdReward);
	}

	public bool CheckVideoGetLife(){
		return CheckShowRewardAds();
	}

	/// <summary>
	/// The reward is given only when the video reports Finished.
	/// </summary>
	public void ShowVideoGetCoin(System.Action reward){
		ShowOptions options = new ShowOptions();
		options.resultCallback = result => { if (result == ShowResult.Finished) reward(); };
		Advertisement.Show(MyConstan.zoneUnityAdReward, options);
	}

	public void ShowVideoAdGetLife(){
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleGetLife;
		Advertisement.Show(MyConstan.zoneUnityAdReward, options);
	}

	/// <summary>
	/// A finished video gives the player one life back; otherwise the round ends as closing the
	/// revive popup ends it.
	/// </summary>
	void HandleGetLife(ShowResult result){
		Time.timeScale = 1;
		if (result == ShowResult.Finished) {
			GameObject.Find("Player").GetComponent<HealthScript>().lifes++;
		} else {
			GameManager gameManager = GameObject.Find("Scripts").GetComponent<GameManager>();
			gameManager.endGame = true;
			gameManager.popUpGameOver.GetComponent<Animator>().SetBool("show", true);
		}
	}

	public void ShowPopupCheckInternet(){
		popupCheckInternet.SetActive(true);
	}
}
