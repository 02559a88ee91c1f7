/*
 * Spawns fish from four prefabs at x = -8 or 8 and an integer height from -5 to 4, at most one of
 * each kind per pass, until each kind's count reaches its total. Two coroutines start each other
 * by name after 0.05 seconds each, so Check runs about every 0.1 seconds. Besides the score as
 * HealthScript.level, each fish gets a random FishScript.intelligence: kinds 1 and 2 always have
 * it set to 0 or 1, while kinds 3 and 4 only sometimes have it set to 1.
 */
using UnityEngine;
using System.Collections;

public class AddFishLevel2 : MonoBehaviour {
	public Transform fishPrefab1;
	public Transform fishPrefab2;
	public Transform fishPrefab3;
	public Transform fishPrefab4;
	public int numberFish1;
	public int numberFish2;
	public int numberFish3;
	public int numberFish4;
	public int numberFish1curnet;
	public int numberFish2curnet;
	public int numberFish3curnet;
	public int numberFish4curnet;

	public int scoreFish1;
	public int scoreFish2;
	public int scoreFish3;
	public int scoreFish4;

	public int maxScoreFishPlayer;


	void Start () {
		StartCoroutine("BeginCheckEndGame");
	}

	IEnumerator Wait() {
		yield return new WaitForSeconds(0.05f);
		Check ();
		StartCoroutine("BeginCheckEndGame");
	}

	/// <summary>
	/// This and Wait keep restarting each other, making one Check per 0.1 seconds.
	/// </summary>
	IEnumerator BeginCheckEndGame() {
		yield return new WaitForSeconds(0.05f);
		StartCoroutine("Wait");
	}

	void Check() {
		if (numberFish1curnet < numberFish1) {
			// The int overload of Random.Range excludes 2, so side is 0 or 1.
			int side = Random.Range (0,2);
			if (side == 0) {
				addFish1 (-8);
			} else {
				addFish1 (8);
			}
			// The count is raised only after the spawn call returns, so a spawn that throws leaves
			// it unchanged and the fish is tried again on the next pass.
			numberFish1curnet++;
		}
		if (numberFish2curnet < numberFish2) {
			int side = Random.Range (0,2);
			if (side == 0) {
				addFish2 (-8);
			} else {
				addFish2 (8);
			}
			numberFish2curnet++;
		}
		if (numberFish3curnet < numberFish3) {
			int side = Random.Range (0,2);
			if (side == 0) {
				addFish3 (-8);
			} else {
				addFish3 (8);
			}
			numberFish3curnet++;
		}
		if (numberFish4curnet < numberFish4) {
			int side = Random.Range (0,2);
			if (side == 0) {
				addFish4 (-8);
			} else {
				addFish4 (8);
			}
			numberFish4curnet++;
		}
	}

	void addFish1(int x) {
		// The int Range excludes its maximum, so y is one of -5 to 4 and never 5.
		int y = UnityEngine.Random.Range (-5, 5);
		Transform newObject = Instantiate(fishPrefab1);
		newObject.position = new Vector3(x, y, -1);
		newObject.gameObject.name = "1001";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish1;
		// Range(0, 3) yields 0, 1 or 2, so one fish in three on average gets intelligence 0 and
		// two in three get 1.
		if (UnityEngine.Random.Range (0, 3) == 1) {
			newObject.gameObject.GetComponent<FishScript> ().intelligence = 0;
		} else {
			newObject.gameObject.GetComponent<FishScript> ().intelligence = 1;
		}
	}

	void addFish2(int x) {
		int y = UnityEngine.Random.Range (-5, 5);
		Transform newObject = Instantiate(fishPrefab2);
		newObject.position = new Vector3(x, y, -1);
		newObject.gameObject.name = "1002";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish2;
		if (UnityEngine.Random.Range (0, 3) == 1) {
			newObject.gameObject.GetComponent<FishScript> ().intelligence = 0;
		} else {
			newObject.gameObject.GetComponent<FishScript> ().intelligence = 1;
		}
	}

	void addFish3(int x) {
		int y = UnityEngine.Random.Range (-5, 5);
		Transform newObject = Instantiate(fishPrefab3);
		newObject.position = new Vector3(x, y, -1);
		newObject.gameObject.name = "1003";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish3;
		// Half the time intelligence is set to 1; otherwise the prefab's FishScript keeps the
		// value it already had.
		if (UnityEngine.Random.Range (0, 2) == 1) {
			newObject.gameObject.GetComponent<FishScript> ().intelligence = 1;
		}
	}

	void addFish4(int x) {
		int y = UnityEngine.Random.Range (-5, 5);
		Transform newObject = Instantiate(fishPrefab4);
		newObject.position = new Vector3(x, y, -1);
		newObject.gameObject.name = "1004";
		newObject.gameObject.GetComponent<HealthScript> ().level = scoreFish4;
		// Same odds as kind 3: the value is changed only when the draw is 1.
		if (UnityEngine.Random.Range (0, 2) == 1) {
			newObject.gameObject.GetComponent<FishScript> ().intelligence = 1;
		}
	}
}
