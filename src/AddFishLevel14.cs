/*
 * Spawns fish from five prefabs at the left or right edge until each kind's spawned count reaches
 * its total, adding at most one of each kind per pass. Two coroutines start each other by name
 * after 0.05 seconds each, so Check runs about every 0.1 seconds. Each new fish gets a random
 * height within ±maxY, its kind's score as HealthScript.level, the bounds as FishScript.maxX and
 * maxY, and lightMaterial on its Renderer. Kinds 4 and 5 are always scaled by myScale, and kind 3
 * is scaled except on GameManager levels 19 and 20.
 */
using UnityEngine;
using System.Collections;

public class AddFishLevel14 : MonoBehaviour {
	public Transform fishPrefab1;
	public Transform fishPrefab2;
	public Transform fishPrefab3;
	public Transform fishPrefab4;
	public Transform fishPrefab5;
	/// <summary>
	/// Totals to spawn for each kind; zero or less means none of that kind.
	/// </summary>
	public int numberFish1;
	public int numberFish2;
	public int numberFish3;
	public int numberFish4;
	public int numberFish5;
	/// <summary>
	/// Spawned counts; in this class only Check raises them, and spawning for a kind ends once its
	/// count is no longer below its total.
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
	/// Put on every spawned fish's Renderer, so each prefab needs a Renderer component or
	/// GetComponent returns null and the assignment throws.
	/// </summary>
	public Material lightMaterial;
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
	/// This and Wait restart each other, making one Check per 0.1 seconds for as long as the loop
	/// runs.
	/// </summary>
	IEnumerator BeginCheckEndGame() {
		yield return new WaitForSeconds(0.05f);
		StartCoroutine("Wait");
	}

	void Check() {
		// The count rises before the spawn, so a spawn that throws is still counted and not tried
		// again.
		if (numberFish1curnet < numberFish1) {
			numberFish1curnet++;
			// The int overload of Random.Range excludes 2, so side is 0 or 1 with equal odds.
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
		// 0 or 1 plus one gives a speed of 1 or 2.
		newObject.gameObject.GetComponent<FishScript> ().speed = Random.Range(0, 2) + 1;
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
		newObject.gameObject.GetComponent<FishScript> ().speed = Random.Range(0, 2) + 1;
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
		newObject.gameObject.GetComponent<Renderer> ().material = lightMaterial;
		// Every level but 19 and 20 scales this kind; the GameManager is found through the Scripts
		// object on each spawn.
		if (GameObject.Find ("Scripts").GetComponent<GameManager> ().level != 19 && GameObject.Find ("Scripts").GetComponent<GameManager> ().level != 20) {
			newObject.localScale *= myScale;
		}
	}

	void addFish4(float x) {
		float y = Random.Range (-maxY, maxY);
		Transform newObject = Instantiate(fishPrefab4);
		newObject.position = new Vector3 (x, y, -1);
		newObject.gameObject.name = "1004";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish4;
		newObject.gameObject.GetComponent<FishScript> ().maxX = maxX;
		newObject.gameObject.GetComponent<FishScript> ().maxY = maxY;
		newObject.gameObject.GetComponent<Renderer> ().material = lightMaterial;
		// A myScale of 1 keeps the prefab's size.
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
		// Fixed speed 2 for this kind; kinds 3 and 4 keep the prefab's own FishScript speed.
		newObject.gameObject.GetComponent<FishScript> ().speed = 2;
		newObject.gameObject.GetComponent<Renderer> ().material = lightMaterial;
		newObject.localScale *= myScale;
	}
}
