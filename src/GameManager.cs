using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;
using Facebook.Unity;

/// <summary>
/// Attached to an object named "Scripts", which GroupFishScript finds by that name to read the
/// current level.
/// </summary>
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Holds the singleton only so Start can subscribe OnChangeLanguage to its language change
	/// event.
	/// </summary>
	private LanguageManager languageManager;


	public int level;
	public bool isWin;
	/// <summary>
	/// Set once the round is won or finally lost; every branch in Check tests it so the score and
	/// level are saved only once.
	/// </summary>
	public bool endGame;//chi dung 1 lan
	public int maxScores;

	/// <summary>
	/// Ad revives left this round; each rewarded-ad popup takes one, so at most two revives before
	/// game over.
	/// </summary>
	int numberGetLife = 2;
	/// <summary>
	/// The saved level is never raised past this.
	/// </summary>
	int maxLevel = 40;

	public GameObject popUpGameOver;
	public GameObject popupShowAdGetLife;
	public GameObject popUpGameComplete;


	//popup rate
	public string rateText = "If you enjoy using this game, please rate for us. Thanks for your support!";
	string rateUrl = "market://details?id=com.example.fishgame";

	private float sizeDefault = 1;//size default background

	/// <summary>
	/// This field initializer runs before the scene is ready, so SetSizeCamera reads the screen
	/// size again.
	/// </summary>
	private float screenRatio = (float) Screen.width / Screen.height;
	/// <summary>
	/// Reference width to height ratio at which the background scale is 1, about 16:9 (1708/960).
	/// </summary>
	private float targetRatio = 1.7791667f;

	public GameObject tienCa;
	public bool isTienCa;
	bool upLevel;

	/// <summary>
	/// Checking and camera sizing start after a short delay, so the Player and background objects
	/// exist before they are looked up.
	/// </summary>
	void Start () {
		languageManager = LanguageManager.Instance;
		languageManager.OnChangeLanguage += OnChangeLanguage;
		SetLanguage(PlayerPrefs.GetInt("Language"));
		//neu scene bat dau thi ghi du lieu ngon ngu vao


		//end boi am
		GameObject.Find("Sounds").GetComponent<SoundScript>().SetBeginSound();

		// Started by name, so only StopCoroutine("BeginCheckEndGame") or disabling this object can
		// halt the loop.
		StartCoroutine("BeginCheckEndGame");
		StartCoroutine("SetSizeCamera");

	}


	/// <summary>
	/// Stretches the background width by screen ratio over the reference, e.g. 4:3 gives
	/// 1.333/1.779 = 0.75.
	/// </summary>
	IEnumerator SetSizeCamera(){
		yield return new WaitForSeconds(0.1f);
		screenRatio = (float) Screen.width / Screen.height;
		targetRatio = 1.7791667f;


		float scale = screenRatio/targetRatio;//he so scale

		//set camera
		if(GameObject.Find("BachGround")){
			GameObject.Find("BachGround").transform.localScale = new Vector3(sizeDefault*scale,1,1);
		}
	}

	/// <summary>
	/// With BeginCheckEndGame this forms a loop that runs Check every 0.2 s for the life of the
	/// scene.
	/// </summary>
	IEnumerator Wait(){
		yield return new WaitForSeconds(0.1f);
		//check end game
		Check();

		StartCoroutine("BeginCheckEndGame");

	}

	//bat dau check cac dieu kien de cho Win hoac Game Over
	IEnumerator BeginCheckEndGame(){
		
		yield return new WaitForSeconds(0.1f);

		StartCoroutine("Wait");
		
		
	}

	//chuyen ngon ngu
	void SetLanguage(int index){
		// The saved index must match this order; an unknown index leaves the current language
		// unchanged.
		switch(index){

		case 0:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("zh-CN");
			break;
		case 1:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("da");
			break;
		case 2:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("nl");
			break;
		case 3:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
			break;
		case 4:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("fr");
			break;
		case 5:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("de");
			break;
		case 6:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("hi-IN");
			break;
		case 7:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("id");
			break;
		case 8:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("it-IT");
			break;
		case 9:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("ja-JP");
			break;
		case 10:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("ko");
			break;
		case 11:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("ms");
			break;
		case 12:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("no");
			break;
		case 13:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("pt");
			break;
		case 14:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("ru");
			break;
		case 15:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("es");
			break;
		case 16:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("th-TH");
			break;
		case 17:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("tr");
			break;
		case 18:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("vi");
			break;

		default:
			break;
		}
	}

	//action change language
	public void OnChangeLanguage(LanguageManager thisLanguageManager)
	{
		// Runs on each language change, so rateText follows the chosen language.
		rateText = thisLanguageManager.GetTextValue("textRatePopup"); //popup rate
	}

	//show popup complete game
	IEnumerator ShowPopupComplete(){
		yield return new WaitForSeconds(0.2f);
		popUpGameComplete.SetActive(true);
		popUpGameComplete.GetComponent<Animator>().SetBool("show", true);

		// Find returns only active objects, so this throws if WinPopup has already been hidden.
		GameObject.Find("WinPopup").SetActive(false);
	}

	//show popup win
	void ShowPopupWin(){
		if(GameObject.Find("WinPopup"))
		GameObject.Find("WinPopup").GetComponent<Animator>().SetBool("show", true);

		SoundEffectsHelper.Instance.MakeGameWinSound();
		//start effect win
		AddEffectWin();

		StartCoroutine("ShowAds");

	}

	void AddEffectWin(){
		// The folder name is spelled "Praticles" on disk and must stay so for Resources.Load to
		// find it.
		GameObject effect = (GameObject)Instantiate(Resources.Load("Praticles/PraticleWin", typeof(GameObject)));

		if(GameObject.Find("Main Camera"))//cai default khi bat dau game
			effect.transform.position = new Vector2(GameObject.Find("Main Camera").transform.position.x,GameObject.Find("Main Camera").transform.position.y);

		// The effect removes itself after 9 seconds.
		Destroy(effect, 9.0f);


	}

	/// <summary>
	/// Adds 1.5 s to the 0.2 s in ShowPopupComplete, so the complete popup replaces the win popup
	/// about 1.7 s after a win.
	/// </summary>
	IEnumerator ShowAds(){
		yield return new WaitForSeconds(1.5f);
		StartCoroutine("ShowPopupComplete");
	}

	//show popup game over
	void ShowGameOver(){
		popUpGameOver.GetComponent<Animator>().SetBool("show", true);
	}


	//check mang
	void Check(){

		// Target score reached with fewer than 3 lives wins at once; with exactly 3 lives the next
		// branch must finish first.
		if(GameObject.Find("Player").GetComponent<HealthScript>().scores >= GameObject.Find("Player").GetComponent<FishPlayerScript>().maxScore && GameObject.Find("Player").GetComponent<HealthScript>().lifes < 3 && !endGame){

			ShowPopupWin();

			//choi xong thi cong xu
			if(GameObject.Find("Player") && !endGame){
				// The saved total gains this round's score here, once.
				PlayerPrefs.SetInt("Score", GameObject.Find("Player").GetComponent<HealthScript>().scores + PlayerPrefs.GetInt("Score"));
			}

			// The level goes up only when the player wins their highest unlocked level; replaying
			// an older level does not.
			if(PlayerPrefs.GetInt("level") < maxLevel && !upLevel && PlayerPrefs.GetInt("level") == level){
				upLevel = true;
				//lan dau tien choi xong level thi len level
				//up level
				PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
			}

			endGame = true;

			//score end game
			SetScoreEndGame();

			return;

		}else
		if(GameObject.Find("Player").GetComponent<HealthScript>().scores >= GameObject.Find("Player").GetComponent<FishPlayerScript>().maxScore && GameObject.Find("Player").GetComponent<HealthScript>().lifes == 3 && !endGame){

			//hien bam vao
			tienCa.SetActive(true);
			// Stays set, so the check below keeps watching after the score condition no longer
			// holds.
			isTienCa = true;

			//neu bam vao thi end game
			if(tienCa.transform.position.x >= tienCa.GetComponent<TienCaScript>().maxX - 1 ){
				
				ShowPopupWin();

				//choi xong thi cong xu
				if(GameObject.Find("Player") && !endGame){
					PlayerPrefs.SetInt("Score", GameObject.Find("Player").GetComponent<HealthScript>().scores + PlayerPrefs.GetInt("Score"));
				}

				if(PlayerPrefs.GetInt("level") < maxLevel && !upLevel && PlayerPrefs.GetInt("level") == level){
					upLevel = true;
					//lan dau tien choi xong level thi len level
					//up level
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
				}

				endGame = true;

				//score end game
				SetScoreEndGame();
			}
			

			return;
		}

		if(isTienCa && !endGame){
			if(tienCa.transform.position.x >= tienCa.GetComponent<TienCaScript>().maxX - 1 ){
				
				ShowPopupWin();

				//choi xong thi cong xu
				if(GameObject.Find("Player") && !endGame){
					PlayerPrefs.SetInt("Score", GameObject.Find("Player").GetComponent<HealthScript>().scores + PlayerPrefs.GetInt("Score"));
				}

				if(PlayerPrefs.GetInt("level") < maxLevel && !upLevel && PlayerPrefs.GetInt("level") == level){
					upLevel = true;
					//lan dau tien choi xong level thi len level
					//up level
					PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
				}

				endGame = true;

				//score end game
				SetScoreEndGame();
			}
		}

		if(GameObject.Find("Player").GetComponent<HealthScript>().lifes <= 0 && !endGame){

			Debug.Log("key noads: " + PlayerPrefs.GetInt("NoAds"));

			SoundEffectsHelper.Instance.MakeGameLoseSound();
			
			// A player who owns no-ads gets no revive and goes straight to game over.
			if(PlayerPrefs.GetInt("NoAds") != 1 && numberGetLife > 0){
				//tinh mang
				//start ham show ads va hoi sinh lai mang

				numberGetLife--;

				popupShowAdGetLife.SetActive(true);

				// Pauses the game while the revive popup is open; the code that closes it must set
				// timeScale back.
				Time.timeScale = 0;
			
			}else{
				endGame = true;
				ShowGameOver();//complete
			}

		
		}
			
	}


	/// <summary>
	/// Check has already saved the round score, so nothing is added here.
	/// </summary>
	void SetScoreEndGame(){
	}






	void ShowPopupRate(){
		if(PlayerPrefs.GetInt("Rate") == 0){
		}
	}

	/// <summary>
	/// True only for the listed levels, read from the saved level, not from the level field.
	/// </summary>
	bool IsLevelShowRatePopup(){

		//Level thì sẽ hiện popup rate:  3,6,10,13,15,18, 22, 27, 32, 37, 40
		int level = PlayerPrefs.GetInt("level");
		if(level == 3 || level == 6 || level == 10 || level== 13 || level == 15 || level == 18 || level == 22 || level == 27 || level == 32 || level == 37 || level == 40){
			return true;
		}
		return false;
	}

}
