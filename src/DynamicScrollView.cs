using UnityEngine;

/// <summary>
/// The language list: one flag sprite per language index.
/// </summary>
public class DynamicScrollView : MonoBehaviour {
	public Sprite[] iconFlags;
}
