/*
 * Spawns four kinds of fish at the side edges of an area of half-width maxX and half-height maxY
 * until each kind's counter reaches its target. Start begins two coroutines that hand off after
 * 0.05 seconds each, so Check runs about every 0.1 seconds of scaled time and adds at most one
 * fish per kind. Every fish gets the area bounds through FishScript; kinds 1 and 2 also get a
 * random speed of 1 or 2.
 */
using UnityEngine;
using System.Collections;

public class AddFishLevel7 : MonoBehaviour {
	public Transform fishPrefab1;
	public Transform fishPrefab2;
	public Transform fishPrefab3;
	public Transform fishPrefab4;
	/// <summary>
	/// Defaults place fish at x = -12 or 12 and y from -8 to 8.
	/// </summary>
	public float maxX = 12f;
	public float maxY = 8f;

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
	/// Second half of the loop; the StartCoroutine call after Check is what keeps Check repeating.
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
			// Counted before the spawn; Check only raises the counter, so a fish that is later
			// destroyed is still counted and not replaced.
			numberFish1curnet = numberFish1curnet + 1;
			// Integer Range(0, 2) gives 0 or 1, picking the left or right edge with equal odds.
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish1 (-maxX);
			} else {
				addFish1 (maxX);
			}
		}
		if (numberFish2curnet < numberFish2) {
			numberFish2curnet = numberFish2curnet + 1;
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish2 (-maxX);
			} else {
				addFish2 (maxX);
			}
		}
		if (numberFish3curnet < numberFish3) {
			numberFish3curnet = numberFish3curnet + 1;
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish3 (-maxX);
			} else {
				addFish3 (maxX);
			}
		}
		if (numberFish4curnet < numberFish4) {
			numberFish4curnet = numberFish4curnet + 1;
			int random = Random.Range (0, 2);
			if (random == 0) {
				addFish4 (-maxX);
			} else {
				addFish4 (maxX);
			}
		}
	}

	void addFish1(float x){
		// Float Random.Range includes both ends, so y spans -maxY to maxY.
		float randomY = Random.Range (-maxY, maxY);
		var fish = Instantiate(fishPrefab1);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1001";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish1;
        fish.gameObject.GetComponent<FishScript>().speed = Random.Range(0, 2) + 1;
		// Copied after Instantiate, so the fish's Awake still sees the prefab's values; Start and
		// later see these.
		fish.gameObject.GetComponent<FishScript>().maxX = maxX;
		fish.gameObject.GetComponent<FishScript>().maxY = maxY;
        // One fish in three gets intelligence 0 here and for kind 3; kinds 2 and 4 roll 0 to 4, so
        // one in five.
        if (Random.Range(0, 3) == 1) {
            fish.gameObject.GetComponent<FishScript>().intelligence = 0;
        } else {
            fish.gameObject.GetComponent<FishScript>().intelligence = 1;
        }
	}
	void addFish2(float x){
		float randomY = Random.Range (-maxY, maxY);
		var fish = Instantiate(fishPrefab2);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1002";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish2;
        fish.gameObject.GetComponent<FishScript>().speed = Random.Range(0, 2) + 1;
		fish.gameObject.GetComponent<FishScript>().maxX = maxX;
		fish.gameObject.GetComponent<FishScript>().maxY = maxY;
        if (Random.Range(0, 5) == 1) {
            fish.gameObject.GetComponent<FishScript>().intelligence = 0;
        } else {
            fish.gameObject.GetComponent<FishScript>().intelligence = 1;
        }
	}
	/// <summary>
	/// Kinds 3 and 4 set no speed and keep the prefab's.
	/// </summary>
	void addFish3(float x){
		float randomY = Random.Range (-maxY, maxY);
		var fish = Instantiate(fishPrefab3);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1003";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish3;
		fish.gameObject.GetComponent<FishScript>().maxX = maxX;
		fish.gameObject.GetComponent<FishScript>().maxY = maxY;
        if (Random.Range(0, 3) == 1) {
            fish.gameObject.GetComponent<FishScript>().intelligence = 0;
        } else {
            fish.gameObject.GetComponent<FishScript>().intelligence = 1;
        }

	}
	void addFish4(float x){
		float randomY = Random.Range (-maxY, maxY);
		var fish = Instantiate(fishPrefab4);
		fish.transform.position = new Vector3(x, randomY, -1);
		fish.gameObject.name="1004";
        fish.gameObject.GetComponent<HealthScript>().level = scoreFish4;
		fish.gameObject.GetComponent<FishScript>().maxX = maxX;
		fish.gameObject.GetComponent<FishScript>().maxY = maxY;
        if (Random.Range(0, 5) == 1) {
            fish.gameObject.GetComponent<FishScript>().intelligence = 0;
        } else {
            fish.gameObject.GetComponent<FishScript>().intelligence = 1;
        }
	}
}
