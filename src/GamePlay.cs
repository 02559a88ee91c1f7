using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lane mode's round: the score, the fish level it earns, the tutorial on the first plays and the
/// game-over panel.
/// </summary>
public class GamePlay : MonoBehaviour {
	public static GamePlay instance;
	public int score;
	/// <summary>
	/// The score at which each fish level starts; index 0 is the first form.
	/// </summary>
	public int[] scoreLevels;
	public Text textScore;
	public GameObject gameOverPanel;
	public GameObject tutorialPanel;
	public FishPlayerControler playerControler;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// While the player is in the tutorial its panel shows; the first tap closes it and play
	/// starts.
	/// </summary>
	void Update () {
		if (playerControler.state == StateFishPlayer.TUTORIAL) {
			tutorialPanel.SetActive(true);
			if (Input.GetMouseButtonDown(0)) {
				tutorialPanel.SetActive(false);
				PlayerPrefs.SetInt(MyConstan.Key_ShowTutorial_Number, PlayerPrefs.GetInt(MyConstan.Key_ShowTutorial_Number) + 1);
				playerControler.state = StateFishPlayer.DEFAULT;
			}
		}
	}

	public void UpdateScore(int number){
		score += number;
		textScore.text = score.ToString();
	}

	public void UpdateLevelFish(){
		int next = playerControler.indexFish + 1;
		if (next < scoreLevels.Length && score >= scoreLevels[next]) {
			playerControler.UpFishLevel();
		}
	}

	/// <summary>
	/// Called after the player's fish has gone down: the score goes back to the start of its level.
	/// </summary>
	public void DownFishLevel(){
		score = scoreLevels[playerControler.indexFish];
		textScore.text = score.ToString();
	}

	public void GameOver(){
		playerControler.state = StateFishPlayer.LOSE;
		if (score > PlayerPrefs.GetInt(MyConstan.Key_Best_Score)) {
			PlayerPrefs.SetInt(MyConstan.Key_Best_Score, score);
		}
		gameOverPanel.SetActive(true);
	}
}
