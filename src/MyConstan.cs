/*
 * Holds project-wide constants: store and share links, third-party IDs, PlayerPrefs key names,
 * setting values, coin amounts and tutorial counts. Every member is const, so other classes read
 * them through the class name, such as MyConstan.Key_SoundFx, without needing an instance in a
 * scene.
 */
using UnityEngine;

public class MyConstan : MonoBehaviour
{

    // link
    public const string linkAppAll = "https://play.google.com/store/apps/developer?id=evbevik";
    public const string linkApp = "https://play.google.com/store/apps/details?id=com.velneto.FeedAndGrowFish";
    public const string rateLinkApp = "market://details?id=com.velneto.FeedAndGrowFish";

    // Key facebook
    public const string faceAppID = "YOUR_FACEBOOK_APP_ID";

    // Key buy IAP
    public const string noAdsProductID = "com.soldenia.fishfrenzy.RemoveAds";

    // Key Id Ads. Unity Ads
    public const string IDUnityAds = "YOUR_UNITY_ADS_GAME_ID";

    // Key device ID 
    public const string DeviceIDSamsungS4Bravanix = "YOUR_TEST_DEVICE_ID_1";
    public const string testIdDeviceTorriVik = "YOUR_TEST_DEVICE_ID_2";
    public const string testIdDeviceHuaweiMiderio = "YOUR_TEST_DEVICE_ID_3";
    public const string deviceIdIpad = "YOUR_TEST_DEVICE_ID_4";

    /// <summary>
    /// The zone name passed when requesting a rewarded Unity Ads video.
    /// </summary>
    public const string zoneUnityAdReward = "rewardedVideoZone";

    // Keys PlayerPref
    public const string Key_NoAds = "NoAds";
    /// <summary>
    /// These strings are PlayerPrefs key names. Renaming one makes values saved under the old name
    /// unreachable, and reads then return the default 0.
    /// </summary>
    public const string Key_Unlock = "unlock";
    public const string Key_Rate = "Rate";
    public const string Key_Rate_Number = "RateNumber";
    public const string Key_ShowTutorial_Number = "TutorialNumber";
    public const string Key_ShowTutorialItem_Number = "TutorialItems";
    public const string Key_MaxLevelFishNow = "Key_MaxLevelFishNow";
    public const string Key_Score = "Score";

    /// <summary>
    /// The three settings keys read and written by the option menus. Their stored ints come from
    /// the Value_ constants below.
    /// </summary>
    public const string Key_SoundFx = "sound_fx";
    public const string Key_Music_Bg = "music_bg";
    public const string Key_TypeController = "typeControler";
    public const string Key_Is_Google_Analytic = "StartGoogleAnalytic";
    public const string Key_Show_Google_Leaderboard = "ShowGoogleLeaderboard";
    public const string Key_Show_Buy_Button = "ShowButtonBuy";
    public const string Key_Language = "Language";
    public const string Key_Coin = "coin";
    public const string Key_Best_Score = "BestScore";

    public const string nameGame = "Feed And Grow Fish";
    public const string linkImageShare = "https://media.example/share/screenshot.png";


    // Value int
    public const int Value_sound_fx_on = 1;
    public const int Value_sound_fx_off = 2;
    /// <summary>
    /// Music uses the same 1 for on and 2 for off as sound effects, but under its own key.
    /// </summary>
    public const int Value_music_bg_on = 1;
    public const int Value_music_bg_off = 2;
    /// <summary>
    /// The three controller types are 1 for touch, 2 for sensor and 3 for gamepad. Handlers compare
    /// against these exact numbers, so any other stored value matches no controller.
    /// </summary>
    public const int Value_TypeController_Touch = 1;
    public const int Value_TypeController_Sensor = 2;
    public const int Value_TypeController_GamePad = 3;

    /// <summary>
    /// Integer coin amounts, stored under the Key_Coin key name defined above.
    /// </summary>
    public const int Coin_ShareSuccess = 100;
    public const int Coin_Video = 100;
    public const int Coin_Unlock = 1000;

    /// <summary>
    /// Integer counts paired with the tutorial counter keys above.
    /// </summary>
    public const int numberShowTutorial = 4;
    public const int numberShowItemTutorial = 2;

}
