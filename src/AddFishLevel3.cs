/*
 * Spawns up to four kinds of fish at the left or right edge until each kind reaches its configured
 * count. Start begins two coroutines that restart each other, each waiting 0.05 seconds, so Check
 * runs about every 0.1 seconds of scaled time. Each Check adds at most one fish per kind still
 * under its target, so a target of 3 fills after three checks.
 */
using UnityEngine;
using System.Collections;

public class AddFishLevel3 : MonoBehaviour {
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

	// Use this for initialization
	void Start () {
		StartCoroutine ("BeginCheckEndGame");
	}

	/// <summary>
	/// Runs Check and then restarts the loop; an exception inside Check ends this coroutine before
	/// the restart, which stops all later spawning.
	/// </summary>
	IEnumerator Wait(){
		yield return new WaitForSeconds (0.05f);
		Check ();
		StartCoroutine ("BeginCheckEndGame");
	}

	IEnumerator BeginCheckEndGame(){
		yield return new WaitForSeconds (0.05f);
		StartCoroutine ("Wait");

	}

	void Check () {
		// The counter rises only after the spawn call, and Check never lowers it, so it counts
		// fish spawned rather than fish alive.
		if (numberFish1curnet < numberFish1) {
			// Integer Random.Range excludes its upper bound, so this is 0 or 1: an even chance of
			// x = -8 or x = 8.
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish1 (-8);
			} else {
				addFish1 (8);
			}
			numberFish1curnet = numberFish1curnet + 1;
		}
		if (numberFish2curnet < numberFish2) {
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish2 (-8);
			} else {
				addFish2 (8);
			}
			numberFish2curnet = numberFish2curnet + 1;
		}
		if (numberFish3curnet < numberFish3) {
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish3 (-8);
			} else {
				addFish3 (8);
			}
			numberFish3curnet = numberFish3curnet + 1;
		}
		if (numberFish4curnet < numberFish4) {
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish4 (-8);
			} else {
				addFish4 (8);
			}
			numberFish4curnet = numberFish4curnet + 1;
		}
	}

	void addFish1(int x){
		// Y is a whole number from -5 to 4.
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(fishPrefab1);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1001";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish1;
        // Speed is 1 or 2; the roll of 0 to 2 equals 1 one time in three, giving intelligence 0,
        // otherwise 1.
        fish.gameObject.GetComponent<FishScript>().speed = Random.Range(0, 2) + 1;
        if (Random.Range(0, 3) == 1) {
            fish.gameObject.GetComponent<FishScript>().intelligence = 0;
        } else {
            fish.gameObject.GetComponent<FishScript>().intelligence = 1;
        }
	}
	void addFish2(int x){
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(fishPrefab2);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1002";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish2;
        fish.gameObject.GetComponent<FishScript>().speed = Random.Range(0, 2) + 1;
        if (Random.Range(0, 3) == 1) {
            fish.gameObject.GetComponent<FishScript>().intelligence = 0;
        } else {
            fish.gameObject.GetComponent<FishScript>().intelligence = 1;
        }
	}
	void addFish3(int x){
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(fishPrefab3);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1003";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish3;
        // Here the roll is 0 or 1, so half of kind 3 get intelligence 0; kinds 3 and 4 keep the
        // prefab's speed.
        if (Random.Range(0, 2) == 1) {
            fish.gameObject.GetComponent<FishScript>().intelligence = 0;
        } else {
            fish.gameObject.GetComponent<FishScript>().intelligence = 1;
        }
	}
	void addFish4(int x){
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(fishPrefab4);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1004";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish4;
        if (Random.Range(0, 3) == 1) {
            fish.gameObject.GetComponent<FishScript>().intelligence = 0;
        } else {
            fish.gameObject.GetComponent<FishScript>().intelligence = 1;
        }
	}
}
