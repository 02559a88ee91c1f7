using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends the menus' analytics events, one custom event each.
/// </summary>
public class UnityAnalyticsManager : MonoBehaviour {
	public static UnityAnalyticsManager instance;

	void Awake () {
		instance = this;
	}

	public void ClickTutorial(){
		ActionEvent("Click Tutorial");
	}

	public void ClickRate(){
		ActionEvent("Click Rate");
	}

	public void ActionEvent(string name){
		Analytics.CustomEvent(name);
	}
}
