/*
 * Spawns two kinds of single fish and two kinds of fish group at x = -8 or 8 until each reaches
 * its target count. The same pair of 0.05-second coroutines as the other spawners calls Check
 * about every 0.1 seconds, and each call adds at most one of each of the four. Single fish get a
 * level and a fixed name; groups only get an intelligence and a position.
 */
using UnityEngine;
using System.Collections;

public class AddFishLevel4 : MonoBehaviour {
	public Transform fishPrefab1;
	public Transform fishPrefab2;
	public Transform groupFishPrefab1;
	public Transform groupFishPrefab2;

	public int numberFish1;
	public int numberFish2;
	public int numberGroupFish1;
	public int numberGroupFish2;

	public int numberFish1curnet;
	public int numberFish2curnet;
	public int numberGroupFish1curnet;
	public int numberGroupFish2curnet;

	public int scoreFish1;
	public int scoreFish2;

	public int maxScoreFishPlayer;

	// Use this for initialization
	void Start () {
		StartCoroutine ("BeginCheckEndGame");
	}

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
		// Same test as for the single fish with the operands swapped: spawn while the target is
		// still above the counter.
		if (numberGroupFish1 > numberGroupFish1curnet) {
			int random = Random.Range (0, 2);
			if (random == 0) {
				addGroupFish1 (-8);
			} else {
				addGroupFish1 (8);
			}
			numberGroupFish1curnet = numberGroupFish1curnet + 1;
		}
		if (numberGroupFish2 > numberGroupFish2curnet) {
			int random = Random.Range (0, 2);
			if (random == 0) {
				addGroupFish2 (-8);
			} else {
				addGroupFish2 (8);
			}
			numberGroupFish2curnet = numberGroupFish2curnet + 1;
		}
	}

	void addFish1(int x){
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(fishPrefab1);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1001";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish1;
        // Intelligence is any of 0, 1, 2 or 3 with equal chance; speed is left as the prefab set
        // it.
        fish.gameObject.GetComponent<FishScript>().intelligence = Random.Range(0, 4);
	}
	void addFish2(int x){
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(fishPrefab2);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1002";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish2;
        fish.gameObject.GetComponent<FishScript>().intelligence = Random.Range(0, 4);
	}

	void addGroupFish1(int x){
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(groupFishPrefab1);
		// Groups use GroupFishScript rather than FishScript and get no name or health level;
		// setting intelligence before the position makes no difference, as neither step reads the
		// other.
		fish.gameObject.GetComponent<GroupFishScript>().intelligence = Random.Range(0, 4);
		fish.transform.position = new Vector3(x, randomY, -1);
	}
	void addGroupFish2(int x){
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(groupFishPrefab2);
		fish.gameObject.GetComponent<GroupFishScript>().intelligence = Random.Range(0, 4);
		fish.transform.position = new Vector3(x, randomY, -1);
	}
}
