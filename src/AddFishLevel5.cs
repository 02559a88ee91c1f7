/*
 * Spawns four kinds of fish at x = -8 or 8, one per kind per Check, until each kind's counter
 * reaches its target. Start begins two coroutines that hand off to each other after 0.05 seconds
 * each, so Check runs about every 0.1 seconds. Unlike the level 3 spawner, each counter is raised
 * before the fish is created; the kinds differ in how often a fish gets intelligence 0.
 */
using UnityEngine;
using System.Collections;

public class AddFishLevel5 : MonoBehaviour {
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
	/// After Check it restarts BeginCheckEndGame; without that call spawning would stop after one
	/// Check.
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
		if (numberFish1curnet < numberFish1) {
			// Raising the counter first means a spawn that throws is already counted, and the
			// exception also ends the coroutine loop.
			numberFish1curnet = numberFish1curnet + 1;
			// 0 or 1, as the integer upper bound is excluded: left or right edge with even odds.
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish1 (-8);
			} else {
				addFish1 (8);
			}
		}
		if (numberFish2curnet < numberFish2) {
			numberFish2curnet = numberFish2curnet + 1;
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish2 (-8);
			} else {
				addFish2 (8);
			}
		}
		if (numberFish3curnet < numberFish3) {
			numberFish3curnet = numberFish3curnet + 1;
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish3 (-8);
			} else {
				addFish3 (8);
			}
		}
		if (numberFish4curnet < numberFish4) {
			numberFish4curnet = numberFish4curnet + 1;
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish4 (-8);
			} else {
				addFish4 (8);
			}
		}
	}

	void addFish1(int x){
		// Y is an integer from -5 to 4; speed below is 1 or 2.
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(fishPrefab1);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1001";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish1;
        fish.gameObject.GetComponent<FishScript>().speed = Random.Range(0, 2) + 1;
        // The roll is 0 to 3, so one fish of kind 1 in four gets intelligence 0 and the rest 1;
        // kinds 2 and 3 use one in three, kind 4 one in four.
        if (Random.Range(0, 4) == 1) {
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
        // Kinds 3 and 4 set no speed, so the prefab's value stays.
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish3;
        if (Random.Range(0, 3) == 1) {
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
        if (Random.Range(0, 4) == 1) {
            fish.gameObject.GetComponent<FishScript>().intelligence = 0;
        } else {
            fish.gameObject.GetComponent<FishScript>().intelligence = 1;
        }
	}
}
