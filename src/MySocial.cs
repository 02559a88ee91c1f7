/*
 * Picks a localization language at startup from a saved integer preference and keeps a localized
 * share caption current through the language manager's change event. The public share methods
 * start coroutines that wait for the frame to finish, copy the screen into a temporary texture,
 * build a caption and then destroy the texture. Start must run before the Facebook capture, since
 * that coroutine reads the languageManager field Start assigns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Policy;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using Facebook.Unity;
using Facebook.MiniJSON;
using SmartLocalization;

public class MySocial : MonoBehaviour
{

    public Texture2D shareTexture;
    private LanguageManager languageManager;
    /// <summary>
    /// Filled only by OnChangeLanguage, so it stays null until the first language change event
    /// arrives.
    /// </summary>
    string captionShareText;

    void Awake()
    {
    }


    void Start()
    {
        languageManager = LanguageManager.Instance;
        // Subscribing before SetLanguage means any event raised by the ChangeLanguage call inside
        // it already reaches OnChangeLanguage and fills the caption.
        languageManager.OnChangeLanguage += OnChangeLanguage;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run selects index 0, which is
        // "zh-CN".
        SetLanguage(PlayerPrefs.GetInt("Language"));
    }

    private void SetLanguage(int index)
    {

        // Maps indexes 0 to 18 to culture codes, for example 3 to "en". Any other index matches no
        // case and leaves the current language unchanged.
        switch (index)
        {
            case 0:
                LanguageManager.Instance.ChangeLanguage("zh-CN");
                break;
            case 1:
                LanguageManager.Instance.ChangeLanguage("da");
                break;
            case 2:
                LanguageManager.Instance.ChangeLanguage("nl");
                break;
            case 3:
                LanguageManager.Instance.ChangeLanguage("en");
                break;
            case 4:
                LanguageManager.Instance.ChangeLanguage("fr");
                break;
            case 5:
                LanguageManager.Instance.ChangeLanguage("de");
                break;
            case 6:
                LanguageManager.Instance.ChangeLanguage("hi-IN");
                break;
            case 7:
                LanguageManager.Instance.ChangeLanguage("id");
                break;
            case 8:
                LanguageManager.Instance.ChangeLanguage("it-IT");
                break;
            case 9:
                LanguageManager.Instance.ChangeLanguage("ja-JP");
                break;
            case 10:
                LanguageManager.Instance.ChangeLanguage("ko");
                break;
            case 11:
                LanguageManager.Instance.ChangeLanguage("ms");
                break;
            case 12:
                LanguageManager.Instance.ChangeLanguage("no");
                break;
            case 13:
                LanguageManager.Instance.ChangeLanguage("pt");
                break;
            case 14:
                LanguageManager.Instance.ChangeLanguage("ru");
                break;
            case 15:
                LanguageManager.Instance.ChangeLanguage("es");
                break;
            case 16:
                LanguageManager.Instance.ChangeLanguage("th-TH");
                break;
            case 17:
                LanguageManager.Instance.ChangeLanguage("tr");
                break;
            case 18:
                LanguageManager.Instance.ChangeLanguage("vi");
                break;
        }
    }

    public void OnChangeLanguage(LanguageManager thisLanguageManager)
    {
        // Runs on every language change, so the caption always follows the active language.
        captionShareText = thisLanguageManager.GetTextValue("textShareSocial");
    }

    public void ShareText()
    {

    }

    public void ShareScreehshot()
    {
        // Runs as a coroutine because the capture has to wait until rendering of the current frame
        // is complete.
        StartCoroutine(PostScreenshot());
    }

    public void ShareImage()
    {

    }

    public void TwitterShare()
    {

    }

    public void ShareMail()
    {
    }

    public void InstaShare()
    {
    }

    public void GoogleShare()
    {
        if (PlayerPrefs.GetInt("StartGoogleAnalytic") == 1)
        {
        }
        // If no language event has fired yet, the null caption concatenates as an empty string.
        string url = captionShareText  + "https://play.google.com/store/apps/details?id=com.velneto.FeedAndGrowFish";
    }

    public void ShareFB()
    {
        StartCoroutine(PostFBScreenshot());
    }

    private IEnumerator PostScreenshot()
    {
        // ReadPixels must come after the frame is fully rendered. Reading earlier can copy an
        // incomplete back buffer.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        // A full-screen RGB24 texture uses 3 bytes per pixel, so 1920 by 1080 takes about 6.2 MB.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        // Apply uploads the pixels read into CPU memory to the GPU copy of the texture.
        tex.Apply();
        // Destroying the texture releases it at once rather than leaving a screen-sized texture
        // alive after each share.
        Destroy(tex);
    }

    public void postTwitter()
    {
        if (PlayerPrefs.GetInt("StartGoogleAnalytic") == 1)
        {
        }
        StartCoroutine(PostTwitterScreenshot());
    }

    public void postFace()
    {
        FacebookManager.instance.ShareLink();
    }

    private IEnumerator PostTwitterScreenshot()
    {
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        int level = 0;
        string Caption;
        var unityScript = GameObject.Find("Scripts");
        // A GameObject converts to false when Find returns null, so level is read only when an
        // object named "Scripts" exists.
        if (unityScript)
        {
            // Adds one to GameManager.level, so a stored level of 0 gives 1.
            level = unityScript.GetComponent<GameManager>().level + 1;
            Caption = "Big fish eat small fish : https://play.google.com/store/apps/details?id=com.velneto.FeedAndGrowFish";
        }
        else
        {
            Caption = "Big fish eat small fish : https://play.google.com/store/apps/details?id=com.velneto.FeedAndGrowFish";
        }

        Destroy(tex);
    }

    private IEnumerator PostFBScreenshot()
    {
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        // Requires a GameObject named "Scripts" with a GameManager component in the scene.
        int level = GameObject.Find("Scripts").GetComponent<GameManager>().level + 1;
        // Reads the caption from languageManager directly instead of the cached field, so it needs
        // Start to have run first.
        string Caption = languageManager.GetTextValue("textShareSocial") + "https://play.google.com/store/apps/details?id=com.velneto.FeedAndGrowFish";
        Destroy(tex);
    }
}
