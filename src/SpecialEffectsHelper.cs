using UnityEngine;

/// <summary>
/// Puts short-lived effects in the sea.
/// </summary>
public class SpecialEffectsHelper : MonoBehaviour {
	public static SpecialEffectsHelper Instance;
	public Transform botDopMoiPrefab;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Bubbles where a fish was eaten, for a second.
	/// </summary>
	public void BotDopMoi(Vector3 position){
		Transform effect = Instantiate(botDopMoiPrefab);
		effect.position = position;
		Destroy(effect.gameObject, 1f);
	}
}
