/*
 * Spawns fish from five prefabs at the left or right edge, at most one of each kind per pass,
 * until each kind's count reaches its total. Two coroutines restart each other by name every 0.05
 * seconds, so Check runs about every 0.1 seconds. Every new fish gets a random height within
 * ±maxY, its kind's score as HealthScript.level, its kind's configured speed and the bounds on
 * FishScript, and lightMaterial on its Renderer. Kinds 3, 4 and 5 are also scaled by myScale on
 * every level, with no lookup of any game level.
 */
using UnityEngine;
using System.Collections;

public class AddFishLevel16 : MonoBehaviour {
	public Transform fishPrefab1;
	public Transform fishPrefab2;
	public Transform fishPrefab3;
	public Transform fishPrefab4;
	public Transform fishPrefab5;
	/// <summary>
	/// Totals to spawn for each kind; zero or less spawns none.
	/// </summary>
	public int numberFish1;
	public int numberFish2;
	public int numberFish3;
	public int numberFish4;
	public int numberFish5;
	/// <summary>
	/// Spawned counts, raised only by Check in this class; a kind stops once its count is no longer
	/// below its total.
	/// </summary>
	public int numberFish1curnet;
	public int numberFish2curnet;
	public int numberFish3curnet;
	public int numberFish4curnet;
	public int numberFish5curnet;

	public int scoreFish1;
	public int scoreFish2;
	public int scoreFish3;
	public int scoreFish4;
	public int scoreFish5;

	public int maxScoreFishPlayer;
	/// <summary>
	/// Assigned to every spawned fish's Renderer, so each prefab needs a Renderer component.
	/// </summary>
	public Material lightMaterial;
	/// <summary>
	/// Per-kind speeds copied into FishScript.speed at spawn, so all fish of one kind share a
	/// speed; these fields default to 0.
	/// </summary>
	public float speed1;
	public float speed2;
	public float speed3;
	public float speed4;
	public float speed5;
	/// <summary>
	/// Fish appear at x = -maxX or +maxX with y from -maxY to maxY.
	/// </summary>
	public float maxX = 12f;
	public float maxY = 8f;
	public float myScale = 1f;

	void Start () {
		StartCoroutine("BeginCheckEndGame");
	}

	IEnumerator Wait() {
		yield return new WaitForSeconds(0.05f);
		Check ();
		StartCoroutine("BeginCheckEndGame");
	}

	/// <summary>
	/// This and Wait start each other in turn, giving one Check per 0.1 seconds.
	/// </summary>
	IEnumerator BeginCheckEndGame() {
		yield return new WaitForSeconds(0.05f);
		StartCoroutine("Wait");
	}

	void Check() {
		// The count rises before the spawn, so a spawn that throws is still counted and not
		// retried.
		if (numberFish1curnet < numberFish1) {
			numberFish1curnet++;
			// Random.Range(0, 2) with ints returns 0 or 1, an even chance of either edge.
			int side = Random.Range (0,2);
			if (side == 0) {
				addFish1 (-maxX);
			} else {
				addFish1 (maxX);
			}
		}
		if (numberFish2curnet < numberFish2) {
			numberFish2curnet++;
			int side = Random.Range (0,2);
			if (side == 0) {
				addFish2 (-maxX);
			} else {
				addFish2 (maxX);
			}
		}
		if (numberFish3curnet < numberFish3) {
			numberFish3curnet++;
			int side = Random.Range (0,2);
			if (side == 0) {
				addFish3 (-maxX);
			} else {
				addFish3 (maxX);
			}
		}
		if (numberFish4curnet < numberFish4) {
			numberFish4curnet++;
			int side = Random.Range (0,2);
			if (side == 0) {
				addFish4 (-maxX);
			} else {
				addFish4 (maxX);
			}
		}
		if (numberFish5curnet < numberFish5) {
			numberFish5curnet++;
			int side = Random.Range (0,2);
			if (side == 0) {
				addFish5 (-maxX);
			} else {
				addFish5 (maxX);
			}
		}
	}

	void addFish1(float x) {
		float y = Random.Range (-maxY, maxY);
		Transform newObject = Instantiate(fishPrefab1);
		newObject.position = new Vector3(x, y, -1);
		newObject.gameObject.name = "1001";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish1;
		// Unlike kinds 3 to 5, kinds 1 and 2 are never rescaled here and keep the prefab's size.
		newObject.gameObject.GetComponent<FishScript> ().speed = speed1;
		newObject.gameObject.GetComponent<FishScript> ().maxX = maxX;
		newObject.gameObject.GetComponent<FishScript> ().maxY = maxY;
		newObject.gameObject.GetComponent<Renderer> ().material = lightMaterial;
	}

	void addFish2(float x) {
		float y = Random.Range (-maxY, maxY);
		Transform newObject = Instantiate(fishPrefab2);
		newObject.position = new Vector3 (x, y, -1);
		newObject.gameObject.name = "1002";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish2;
		newObject.gameObject.GetComponent<FishScript> ().speed = speed2;
		newObject.gameObject.GetComponent<FishScript> ().maxX = maxX;
		newObject.gameObject.GetComponent<FishScript> ().maxY = maxY;
		newObject.gameObject.GetComponent<Renderer> ().material = lightMaterial;
	}

	void addFish3(float x) {
		float y = Random.Range (-maxY, maxY);
		Transform newObject = Instantiate(fishPrefab3);
		newObject.position = new Vector3 (x, y, -1);
		newObject.gameObject.name = "1003";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish3;
		newObject.gameObject.GetComponent<FishScript> ().maxX = maxX;
		newObject.gameObject.GetComponent<FishScript> ().maxY = maxY;
		newObject.gameObject.GetComponent<FishScript> ().speed = speed3;
		newObject.gameObject.GetComponent<Renderer> ().material = lightMaterial;
		// Multiplies the prefab's scale; with myScale 1 the size is unchanged, and with 0.5 a
		// prefab of scale (2, 2, 2) becomes (1, 1, 1).
		newObject.localScale *= myScale;
	}

	void addFish4(float x) {
		float y = Random.Range (-maxY, maxY);
		Transform newObject = Instantiate(fishPrefab4);
		newObject.position = new Vector3 (x, y, -1);
		newObject.gameObject.name = "1004";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish4;
		newObject.gameObject.GetComponent<FishScript> ().maxX = maxX;
		newObject.gameObject.GetComponent<FishScript> ().maxY = maxY;
		newObject.gameObject.GetComponent<FishScript> ().speed = speed4;
		newObject.gameObject.GetComponent<Renderer> ().material = lightMaterial;
		newObject.localScale *= myScale;
	}

	void addFish5(float x) {
		float y = Random.Range (-maxY, maxY);
		Transform newObject = Instantiate(fishPrefab5);
		newObject.position = new Vector3 (x, y, -1);
		newObject.gameObject.name = "1005";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish5;
		newObject.gameObject.GetComponent<FishScript> ().maxX = maxX;
		newObject.gameObject.GetComponent<FishScript> ().maxY = maxY;
		newObject.gameObject.GetComponent<FishScript> ().speed = speed5;
		newObject.gameObject.GetComponent<Renderer> ().material = lightMaterial;
		newObject.localScale *= myScale;
	}
}
