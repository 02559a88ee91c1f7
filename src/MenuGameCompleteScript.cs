/*
 * Runs the level-complete menu: each time it is enabled it credits a tenth of
 * GameManager.maxScores as coins and, on levels 3, 6, 10 and every fifth level from 15 to 40,
 * opens a rate popup. Buttons go on to the next level, back to the map, open the market page, or
 * add coins for a rewarded video or a share. The coin field holds the total shown in textCoin,
 * while CoinManager receives each amount as it is granted.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class MenuGameCompleteScript : MonoBehaviour {
	public int type;
	public Button btMore,btContinue,btMapinfo,btRate,btShare,btVideo;
	public Text textCoin;
	int coin;
	public GameObject rateObj;
	public Button btRateNow;
	public Button btCloseRatePopup;
	public Text textRateContent;
	// Use this for initialization
	void Start () {
		btMore.onClick.AddListener(ClickMore);
		btContinue.onClick.AddListener(ClickContinue);
		btMapinfo.onClick.AddListener(ClickMapinfo);
		btRate.onClick.AddListener(ClickRate);
		btShare.onClick.AddListener(ClickShare);
		btVideo.onClick.AddListener(ClickVideo);

		btRateNow.onClick.AddListener(ClickRateNow);
		btCloseRatePopup.onClick.AddListener(ClickCloseRatePopup);
		StartCoroutine("Wait");

	}
	/// <summary>
	/// Copies the rate text again two seconds after Start, so the popup shows GameManager.rateText
	/// as it is by then, not only its value at OnEnable.
	/// </summary>
	IEnumerator Wait(){
		yield return new WaitForSeconds(2f);
		textRateContent.text=GameObject.Find("Scripts").GetComponent<GameManager>().rateText;
	}
	void OnEnable()
	{
		// Integer division: 95 gives 9 coins and anything below 10 gives 0; this runs on every
		// enable, and each enable credits the amount again.
		coin=GameObject.Find("Scripts").GetComponent<GameManager>().maxScores/10;
		CoinManager.instance.UpdateCoin(coin);
		textCoin.text="Get "+coin.ToString()+" coin"; 
		if(CheckLevelShowRate()){
			rateObj.SetActive(true);
			textRateContent.text=GameObject.Find("Scripts").GetComponent<GameManager>().rateText;
		}
	}
	bool CheckLevelShowRate(){
		int level=GameObject.Find("Scripts").GetComponent<GameManager>().level;
		if(level==3 || level==6 || level==10 || level==15 || level==20 || level==25 || level==30 || level==35 ||  level==40){
			return true;
		}
		return false;
	}

	public void ClickRate(){
		Application.OpenURL("market://details?id=com.velneto.FeedAndGrowFish");
		// RatedClick is stored as 1 only by this button; ClickRateNow opens the same page without
		// storing it.
		PlayerPrefs.SetInt("RatedClick",1);
		rateObj.SetActive(false);
	}
	public void ClickCloseRatePopup(){
		rateObj.SetActive(false);
	}
	private void loadLevel(){
		// The scene name is Level followed by the current level plus one, so level 4 loads Level5.
		int number=GameObject.Find("Scripts").GetComponent<GameManager>().level+1;
		string levelName="Level"+number;
		Application.LoadLevel(levelName);
	}
	public void ClickRateNow(){
		Application.OpenURL("market://details?id=com.velneto.FeedAndGrowFish");
		UnityAnalyticsManager.instance.ClickRate();
	}
	public void ClickContinue(){
		// The full-screen ad is requested first, and the next level loads 0.1 seconds later
		// through LoadNextLevel.
		ShowAdsManager.instance.ShowAdsFull();
		StartCoroutine("LoadNextLevel");
	}
	IEnumerator LoadNextLevel(){
		yield return new WaitForSeconds(0.1f);
		loadLevel();
	}
	public void ClickMapinfo(){
		ShowAdsManager.instance.ShowAdsFull();
		Application.LoadLevel("MapLoading2");
	}
	public void ClickMore(){
		Application.LoadLevel("QuangCao");
		UnityAnalyticsManager.instance.ActionEvent("Click More");
	}

	public void ClickShare(){
		btShare.gameObject.SetActive(false);
	}
	public void ClickVideo(){
		// ShowVideoRewardSuccess repeats this check. It credits the 100 coins once the video is
		// finished.
		if (ShowAdsManager.instance.CheckShowRewardAds ()) {
			ShowVideoRewardSuccess ();
		}
	}
	public void ShareSuccess(){
		// coin keeps the running total for the text, while UpdateCoin receives only the bonus
		// being added now.
		coin+=MyConstan.Coin_ShareSuccess;
		CoinManager.instance.UpdateCoin(MyConstan.Coin_ShareSuccess);
		textCoin.text="Get "+coin.ToString()+" coin";
	}
	public void ShowVideoRewardSuccess(){
		if (ShowAdsManager.instance.CheckShowRewardAds ()) {
			ShowAdsManager.instance.ShowVideoGetCoin(() => {
				CoinManager.instance.UpdateCoin(MyConstan.Coin_Video);
				coin+=MyConstan.Coin_Video;
				textCoin.text="Get "+coin.ToString()+" coin";
			});
		}
	}
}
