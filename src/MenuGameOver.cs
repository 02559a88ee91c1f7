/*
 * Runs the game-over menu: retry reloads the active scene after half a second, while no and menu
 * load the map or start scene, each after requesting a full-screen ad. Rewarded video and share
 * add coins through CoinManager and reveal the coin text, which Start hides until a reward
 * arrives.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class MenuGameOver : MonoBehaviour {
	public int type;
	public Button btYes,btNo,btMenu,btShare,btVideo;
	public Text textCoin;
	/// <summary>
	/// Starts at 0 and sums every reward granted while this menu exists, so the text shows the
	/// total rather than the last reward.
	/// </summary>
	int coin;
	// Use this for initialization
	void Start () {
		btYes.onClick.AddListener(ClickYes);
		btNo.onClick.AddListener(ClickNo);
		btMenu.onClick.AddListener(ClickMenu);
		btShare.onClick.AddListener(ClickShare);
		btVideo.onClick.AddListener(ClickVideo);
		textCoin.gameObject.SetActive(false);
	}

	public void ClickVideo(){
		if (ShowAdsManager.instance.CheckShowRewardAds ()) {
			// The 100 coins are credited once the video is finished. If no reward ad is
			// available, the internet popup shows instead.
			ShowAdsManager.instance.ShowVideoGetCoin(() => {
				CoinManager.instance.UpdateCoin(MyConstan.Coin_Video);
				textCoin.gameObject.SetActive(true);
				coin+=MyConstan.Coin_Video;
				textCoin.text="you get "+coin.ToString()+" coin";
			});
		} else {
			ShowAdsManager.instance.ShowPopupCheckInternet();
		}	
	}
	public void ClickShare(){
		btShare.gameObject.SetActive(false);
	}
	public void ShareSuccess(){
		CoinManager.instance.UpdateCoin(MyConstan.Coin_ShareSuccess);
		textCoin.gameObject.SetActive(true);
		coin+=MyConstan.Coin_ShareSuccess;
		textCoin.text="you get "+coin.ToString()+" coin";
	}
	public void ClickYes(){
		ShowAdsManager.instance.ShowAdsFull();
		StartCoroutine("ReloadScene");
	}
	IEnumerator ReloadScene(){
		// Reloading by the active scene's name restarts whichever level is running.
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
	public void ClickNo(){
		ShowAdsManager.instance.ShowAdsFull();
		SceneManager.LoadScene("MapLoading2");
	}
	public void ClickMenu(){
		ShowAdsManager.instance.ShowAdsFull();
		SceneManager.LoadScene("Begin");
	}
}
