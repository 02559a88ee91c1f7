/*
 * Moves a school of fish between random points and settles the group once it is empty. When
 * numberFishPassTaget reaches numberFish, a new group target is picked and each child fish gets
 * its own point near it. When numberFish hits zero, the group plays a sound, pays out scoreGr on
 * some levels, and destroys itself.
 */
using UnityEngine;

public class GroupFishScript : MonoBehaviour {
	public int numberFishPassTaget = 0; //tinh so fish di qua target

	public int numberFish;//so fish that
	public Vector2 target;
	public float time;

	public int scoreGr;//score cua group fish

	public Transform scoreFishPrefab;//score prefab

	public int intelligence;//doi voi lv 18
	public int timeLife = 25;

	// Use this for initialization
	void Start () {
		// The int overload and integer division give whole-number coordinates: x from -6 to 5, y
		// from -5 to 4 (e.g. 599/100 becomes 5).
		target = new Vector2(Random.Range(-600,600)/100,Random.Range(-500,500)/100);
	}
	
	// Update is called once per frame
	void Update () {



		time += Time.deltaTime;//cong dan


		//ko cho khung ko bi am thanh

		if(numberFish == 0){
			SoundEffectsHelper.Instance.MakeDopMoiItemSound();

			// Only these level numbers award points and lower a spawner count; any other level
			// just plays the sound and destroys the group.
			switch(GameObject.Find("Scripts").GetComponent<GameManager>().level){
			case 7:case 8:
				GameObject.Find("Player").GetComponent<HealthScript>().scores += scoreGr;

				Transform scoreFish;
				scoreFish = Instantiate(scoreFishPrefab);
				scoreFish.position = new Vector3(GameObject.Find("Player").transform.position.x, GameObject.Find("Player").transform.position.y,-2);
				// The popup gets the same scoreGr just added to the player.
				scoreFish.gameObject.GetComponent<ScoreFishScript>().scores = scoreGr;

				// The counter to lower is picked by the instance's clone name, so a group with any
				// other name lowers neither count.
				if(gameObject.name == "GroupFish1(Clone)"){
					GameObject.Find("AddFish").GetComponent<AddFishLevel4>().numberGroupFish1curnet--;
				}

				if(gameObject.name == "GroupFish2(Clone)"){
					GameObject.Find("AddFish").GetComponent<AddFishLevel4>().numberGroupFish2curnet--;
				}

				break;
			// Levels 15 to 18 report to AddGroupFish instead of AddFish, with otherwise the same
			// steps.
			case 15: case 16:
				GameObject.Find("Player").GetComponent<HealthScript>().scores += scoreGr;

				Transform scoreFish1;
				scoreFish1 = Instantiate(scoreFishPrefab);
				scoreFish1.position = new Vector3(GameObject.Find("Player").transform.position.x, GameObject.Find("Player").transform.position.y,-2);
				scoreFish1.gameObject.GetComponent<ScoreFishScript>().scores = scoreGr;


				if(gameObject.name == "GroupFish1(Clone)"){
					GameObject.Find("AddGroupFish").GetComponent<AddgroupFishScript>().numberGroupFish1curnet -= 1;
				}
					
				if(gameObject.name == "GroupFish2(Clone)"){
					GameObject.Find("AddGroupFish").GetComponent<AddgroupFishScript>().numberGroupFish2curnet -= 1;
				}

				break;
			case 17: case 18:
				GameObject.Find("Player").GetComponent<HealthScript>().scores += scoreGr;

				Transform scoreFish2;
				scoreFish2 = Instantiate(scoreFishPrefab);
				scoreFish2.position = new Vector3(GameObject.Find("Player").transform.position.x, GameObject.Find("Player").transform.position.y,-2);
				scoreFish2.gameObject.GetComponent<ScoreFishScript>().scores = scoreGr;


				if(gameObject.name == "GroupFish1(Clone)"){
					GameObject.Find("AddGroupFish").GetComponent<AddgroupFishScript>().numberGroupFish1curnet -= 1;
				}
					
				if(gameObject.name == "GroupFish2(Clone)"){
					GameObject.Find("AddGroupFish").GetComponent<AddgroupFishScript>().numberGroupFish2curnet -= 1;
				}

				break;
			}

			Destroy(gameObject);
		}

		if(numberFishPassTaget >= numberFish){
			target = new Vector2(Random.Range(-600,600)/100,Random.Range(-500,500)/100);
			foreach(Transform member in transform){
				FishScript fish = member.gameObject.GetComponent<FishScript>();

				// Float division keeps fractions: offsets run from -2 to 1.99 in x and from -1.4
				// to 1.24 in y. Every child needs a FishScript.
				fish.taget = new Vector2(target.x + Random.Range(-200,200)/100f ,target.y + Random.Range(-140,125)/100f);
			}
			numberFishPassTaget = 0;
		}


	}




}
