/*
 * Spawns two kinds of fish group at x = -8 or 8 until each kind reaches its target count. Start
 * begins two coroutines that restart each other after 0.05 seconds each, so Check runs about every
 * 0.1 seconds and adds at most one of each kind.
 */
using UnityEngine;
using System.Collections;

public class AddgroupFishScript : MonoBehaviour {
	public Transform groupFishPrefab1;
	public Transform groupFishPrefab2;

	public int numberGroupFish1;
	public int numberGroupFish2;

	public int numberGroupFish1curnet;
	public int numberGroupFish2curnet;

	public int maxScore;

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
		// Spawns while the target exceeds the counter; the counter rises after the spawn and is
		// never lowered here.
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

	void addGroupFish1(int x){
		// Integer y from -5 to 4; groups get only a position.
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(groupFishPrefab1);
		fish.transform.position = new Vector3(x, randomY, -1);

	}
	void addGroupFish2(int x){
		int randomY = Random.Range (-5, 5);
		var fish = Instantiate(groupFishPrefab2);
		fish.transform.position = new Vector3(x, randomY, -1);
	}
}
