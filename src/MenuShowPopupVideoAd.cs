/*
 * Runs a popup that offers a video ad in return for a life. The close button resumes time and
 * either hides the popup or, if the player's lifes are already 0 or below, marks the game as ended
 * and animates the game-over popup in. The video button plays the reward video through
 * ShowAdsManager when one is available, or otherwise falls back to Close and then asks
 * ShowAdsManager to show its internet check popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuShowPopupVideoAd : MonoBehaviour
{

    public Button btClose,btShowVideoAd;
    public GameObject popupShowVideoAd, popupGameOver;

    // Use this for initialization
    void Start()
    {
        btClose.onClick.AddListener(Close);
        btShowVideoAd.onClick.AddListener(ShowVideo);
    }

    /// <summary>
    /// Reads lifes from the HealthScript on "Player" at click time. For example, lifes 0 ends the
    /// game, while lifes 2 only hides the popup and play continues.
    /// </summary>
    public void Close()
    {
        Time.timeScale = 1;
        if (GameObject.Find("Player").GetComponent<HealthScript>().lifes <= 0)
        {
            popupShowVideoAd.SetActive(false);
            GameObject.Find("Scripts").GetComponent<GameManager>().endGame = true;
            // Sets the "show" bool on the Animator, so the game-over popup's controller must
            // define that parameter.
            popupGameOver.GetComponent<Animator>().SetBool("show", true);
        }
        else
        {
            popupShowVideoAd.SetActive(false);
        }
    }

    IEnumerator ShowPopupGameOver()
    {
        yield return new WaitForSeconds(0.1f);
        popupGameOver.GetComponent<Animator>().SetBool("show", true);
    }

    /// <summary>
    /// Close runs before the internet popup is requested, so the game is already resumed or ended
    /// when that popup appears.
    /// </summary>
    public void ShowVideo()
    {
        if (ShowAdsManager.instance.CheckVideoGetLife())
        {
            popupShowVideoAd.SetActive(false);
            ShowAdsManager.instance.ShowVideoAdGetLife();
        }
        else
        {
            Close();
            ShowAdsManager.instance.ShowPopupCheckInternet();
        }
    }
}
