/*
 * Moves a pickup upward and, when a collider named "dau" whose parent is named Player touches it
 * before the game ends, speeds up the player and removes itself. Awake scales it by the
 * SettingGame world scale, Update moves and culls it above y = 8, and the trigger grants the
 * boost, plays a sound and spawns a thunder effect.
 */
using UnityEngine;

public class ItemSpeedScript : MonoBehaviour {
	public float speed;
	public Transform prefabThunder;
	// Use this for initialization

	void Awake(){
		if(GameObject.FindWithTag("SettingGame")){
			float scale=GameObject.FindWithTag("SettingGame").GetComponent<SettingGame>().scaleWold;
			Vector3 oldScale=gameObject.transform.localScale;
			gameObject.transform.localScale=new Vector3(scale*oldScale.x,scale*oldScale.y,scale*oldScale.z);
		}
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (new Vector3(0, Time.deltaTime*speed,0));
		if(transform.position.y>8f){
			Destroy(gameObject);
		}
	}
	void AddThunder(){
		Transform thunder=Instantiate(prefabThunder);
		// The thunder is placed seven units below the pickup and destroyed after two seconds.
		thunder.position=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y-7,gameObject.transform.position.z);
		Destroy(thunder.gameObject,2f);
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name.CompareTo("dau")==0 && !GameObject.Find("Scripts").GetComponent<GameManager>().endGame){
			GameObject player=col.gameObject.transform.parent.gameObject;
			FishPlayerScript playerScript=player.GetComponent<FishPlayerScript>();
			if(player.name.CompareTo("Player")==0)
			{
				// The boost applies only when none is active, so pickups never stack or refresh
				// the timer: speed 4 becomes 6 once, with timeUpSpeed set to 5.
				if(!playerScript.isUpSpeed){
					playerScript.speed=playerScript.speed*1.5f;
					playerScript.isUpSpeed=true;
					playerScript.timeUpSpeed=5;
				}
				if(PlayerPrefs.GetInt("sound_fx")==MyConstan.Value_sound_fx_on){
					SoundEffectsHelper.Instance.MakeEatItemUpSpeedSound();
				}
				AddThunder();
				Destroy(gameObject);
			}
		}	
	}
}
