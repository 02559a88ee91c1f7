/*
 * Spawns fish from up to five prefabs at the left or right edge, at most one of each kind per
 * pass, until each kind's spawned count reaches its set total. Start begins a loop of two
 * coroutines that start each other by name after 0.05 seconds each, so Check runs about every 0.1
 * seconds. Each addFish method places the new instance at a random height within ±maxY, copies
 * that kind's score into HealthScript.level and passes maxX and maxY on to FishScript.
 */
using UnityEngine;
using System.Collections;

public class AddFishLevel10 : MonoBehaviour {
	public Transform fishPrefab1;
	public Transform fishPrefab2;
	public Transform fishPrefab3;
	public Transform fishPrefab4;
	public Transform fishPrefab5;
	/// <summary>
	/// Totals to spawn for each kind; a total of zero or less spawns none of that kind.
	/// </summary>
	public int numberFish1;
	public int numberFish2;
	public int numberFish3;
	public int numberFish4;
	public int numberFish5;
	/// <summary>
	/// Counts already spawned for each kind; in this class only Check raises them, and a kind stops
	/// spawning once its count is no longer below its total.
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
	/// Fish appear at x = -maxX or +maxX, and y is drawn from -maxY to maxY.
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
	/// Each of this and Wait starts the other by name, so the loop keeps running with two
	/// 0.05-second waits per Check.
	/// </summary>
	IEnumerator BeginCheckEndGame() {
		yield return new WaitForSeconds(0.05f);
		StartCoroutine("Wait");
	}

	void Check() {
		// The count is raised before the spawn call, so a spawn that throws still counts and is
		// not retried.
		if (numberFish1curnet < numberFish1) {
			numberFish1curnet++;
			// Random.Range with int bounds excludes the upper bound, so side is 0 or 1, giving an
			// even chance of either edge.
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
		// The z of -1 is the same for every kind.
		newObject.position = new Vector3(x, y, -1);
		newObject.gameObject.name = "1001";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish1;
		// Random.Range(0, 2) gives 0 or 1, so the speed is 1 or 2.
		newObject.gameObject.GetComponent<FishScript> ().speed = Random.Range(0, 2) + 1;
		newObject.gameObject.GetComponent<FishScript> ().maxX = maxX;
		newObject.gameObject.GetComponent<FishScript> ().maxY = maxY;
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
	}

	void addFish3(float x) {
		float y = Random.Range (-maxY, maxY);
		Transform newObject = Instantiate(fishPrefab3);
		newObject.position = new Vector3 (x, y, -1);
		newObject.gameObject.name = "1003";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish3;
		newObject.gameObject.GetComponent<FishScript> ().maxX = maxX;
		newObject.gameObject.GetComponent<FishScript> ().maxY = maxY;
		// Only for this kind does scaling depend on the GameManager level: the scale is multiplied
		// by myScale on levels 12 and 13 alone, and the Scripts object is looked up on every
		// spawn.
		if (GameObject.Find ("Scripts").GetComponent<GameManager> ().level == 12 || GameObject.Find ("Scripts").GetComponent<GameManager> ().level == 13) {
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
		// With the default myScale of 1 the prefab's size is unchanged.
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
		// This kind always gets speed 2, while kinds 3 and 4 keep whatever speed their prefab's
		// FishScript holds.
		newObject.gameObject.GetComponent<FishScript> ().speed = 2;
		newObject.localScale *= myScale;
	}
}
