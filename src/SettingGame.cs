using UnityEngine;

/// <summary>
/// On the object tagged "SettingGame": the level's world scale.
/// </summary>
public class SettingGame : MonoBehaviour {
	public float scaleWold = 1;
}
