using UnityEngine;

/// <summary>
/// On the object "MenuMapLevel" of the level map.
/// </summary>
public class MenuMapLevel : MonoBehaviour {
	public GameObject popupUnlock;

	public void ShowPopupUnlock(){
		popupUnlock.SetActive(true);
	}
}
