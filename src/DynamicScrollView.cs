using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The language list: one flag sprite per language index, and one button a flag that picks it.
/// </summary>
public class DynamicScrollView : MonoBehaviour {
	public Sprite[] iconFlags;
	public Button btSetLanguage;

	public void ChooseLanguage(int index){
		PlayerPrefs.SetInt(MyConstan.Key_Language, index);
		btSetLanguage.image.sprite = iconFlags[index];
		gameObject.SetActive(false);
	}
}
