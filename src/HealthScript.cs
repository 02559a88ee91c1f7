/*
 * Runs each fish's collisions, scoring, lives and animation flags, for the player and for other
 * fish alike. When one fish's "dau" child touches another fish, OnTriggerEnter2D compares their
 * levels. The lower-level fish is removed, or, if it is the player, loses a life. The player gains
 * or loses score, and checkAddFish may grow it, while checkDeleteFish lowers the spawner's live
 * count for the fish type that was removed. Two pairs of coroutines that restart each other run
 * for the object's whole life: one counts down the post-hit grace timer and the other copies the
 * dopmoi and die flags into the Animator.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The same component sits on the player, which is found by its GameObject name "Player", and on
/// every other fish, so most branches below first check which of the two this object is.
/// </summary>
public class HealthScript : MonoBehaviour {
    /// <summary>
    /// Decides who eats whom: a fish is eaten only by one whose level is strictly higher, so equal
    /// levels never eat each other. checkAddFish rewrites the player's value when it grows.
    /// </summary>
    public int level;
    /// <summary>
    /// For the player this is the running score; it is incremented and decremented on the player's
    /// instance by the fish that collide with it. It can go negative after losing points, and
    /// checkBiDop then resets it to 0.
    /// </summary>
    public int scores;
    public Animator anim;
    
    private Animation myAnimation;
    /// <summary>
    /// One-shot request for the bite animation; CheckAnimation1 or ChangeAnimation sets the
    /// Animator bool and clears this flag again.
    /// </summary>
    public bool dopmoi = false;
    /// <summary>
    /// On the player, a one-shot request for the death animation. On other fish, it marks the fish
    /// as already being removed, so a second trigger during the 0.1 s before Destroy does not count
    /// it twice.
    /// </summary>
    public bool die = false;
    /// <summary>
    /// Set once the player has scored from this fish, so overlapping triggers cannot award points
    /// again.
    /// </summary>
    public bool die1 = false;
    /// <summary>
    /// When true, being touched by the player costs the player points instead of awarding them.
    /// </summary>
    public bool isCaGai;
    public int lifes;
    /// <summary>
    /// Length of the player's invulnerability after a hit, counted in the one-second ticks of the
    /// WaitTimeLifeDelay loop.
    /// </summary>
    public float timeLifeDelay;
    /// <summary>
    /// Remaining grace ticks; the player takes hits only while this is 0 or less. Example:
    /// timeLifeDelay 3 ignores further hits until three decrements have run, which takes roughly
    /// two to three seconds depending on where the loop is in its cycle.
    /// </summary>
    public float timeLifeDelayNow = 0;
    public Transform scoreFishPrefab;
    /// <summary>
    /// Child named "dau"; animation flags are only pushed to the Animator while it exists.
    /// </summary>
    private Transform dau;
    /// <summary>
    /// Counts how many times this fish has grown through addSoundBienHinh.
    /// </summary>
    public int levelBienHinh = 0;
    /// <summary>
    /// Global size multiplier. It stays 0.7 when no "SettingGame" object exists. It scales this
    /// object once in Awake and also multiplies the absolute sizes checkAddFish gives the player.
    /// </summary>
    public float scaleWold = 0.7f;
    private GameManager gameManager;
    private FishScript fishScript;

    void Awake(){
        // The prefab scale is multiplied rather than replaced, so a local scale of (2,2,2) with
        // scaleWold 0.5 becomes (1,1,1).
        if (GameObject.FindWithTag ("SettingGame")) {
			scaleWold = GameObject.FindWithTag ("SettingGame").GetComponent<SettingGame> ().scaleWold;
			Vector3 scaleCur = this.gameObject.transform.localScale;
			this.gameObject.transform.localScale = new Vector3 (scaleWold * scaleCur.x, scaleWold * scaleCur.y, scaleWold * scaleCur.z);
		}
    	// Find returns null when the child is missing, and then dau stays null and every Animator
    	// update in the polling loop is skipped.
    	if (transform.Find ("dau")) {
    		dau = transform.Find ("dau");
        }
        // Cached once here; OnTriggerEnter2D reads its endGame flag and checkAddFish its level.
        gameManager = GameObject.Find("Scripts").GetComponent<GameManager> ();
    }
    // Use this for initialization
    void Start () {
    	anim = GetComponent<Animator>();
    	fishScript = this.gameObject.GetComponent<FishScript> ();
        scores = 0;
        // Both loops restart themselves forever. The first lowers timeLifeDelayNow by 1 once per
        // second (0.5 s in each half). The second updates the Animator every 0.1 s.
        StartCoroutine(WaitTimeLifeDelay(0.5f));
        StartCoroutine(CheckAnimation(0.1f));
        // Only the player gets the three starting lives and the entry sound; other fish keep
        // whatever lifes the Inspector gives them.
        if (this.gameObject.name.CompareTo("Player") == 0)
        {
            lifes = 3;
			if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
			{
				
				SoundEffectsHelper.Instance.MakeThaCaXuongNuocSound();
			}
				
        }
    }
    /// <summary>
    /// Linear scan of the Animator's parameter list by exact name, so a controller without "dopmoi"
    /// is skipped instead of being given a bool it does not have.
    /// </summary>
    bool CheckParamInAnim(string paramName)
    {
        AnimatorControllerParameter parm;
        for (int i = 0; i < anim.parameters.Length;i++ )
        {
            parm = anim.parameters[i];
            if (parm.name.CompareTo(paramName) == 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Second half of the grace countdown loop; waiting 0.5 s and then restarting WaitTimeLifeDelay
    /// gives one decrement per second.
    /// </summary>
    IEnumerator WaitTimeLifeDelay1(float time)
    {
        yield return new WaitForSeconds(time);
        StartCoroutine(WaitTimeLifeDelay(0.5f));
    }
    IEnumerator WaitTimeLifeDelay(float time){
        yield return new WaitForSeconds(time);
        // Clamps at 0, so the value never goes negative while the player is not invulnerable.
        if (timeLifeDelayNow > 0){
            timeLifeDelayNow--;
        }
        StartCoroutine(WaitTimeLifeDelay1(0.5f));
    }

    /// <summary>
    /// First half of the animation polling loop. The first call waits 0.1 s and later calls wait
    /// 0.05 s, so together with CheckAnimation1's 0.05 s the Animator is updated every 0.1 s.
    /// </summary>
    IEnumerator CheckAnimation(float time)
    {
        yield return new WaitForSeconds(time);
        StartCoroutine(CheckAnimation1(0.05f));
    }
    IEnumerator CheckAnimation1(float time){
        yield return new WaitForSeconds(time);
        if (dau)
        {
            // The flag is cleared right after the bool is set true, so the next tick sets it back
            // to false. This produces a pulse of about one tick that the Animator can pick up as a
            // transition.
            if (dopmoi)
            {
                if (CheckParamInAnim("dopmoi"))
                {
                    anim.SetBool("dopmoi", true);
                }
                dopmoi = false;
            }
            else
            {
                if (CheckParamInAnim("dopmoi"))
                {
                    anim.SetBool("dopmoi", false);
                }
            }

            //die
            if(this.gameObject.name == "Player")
            {
                // "die" is pulsed the same way as "dopmoi", but only for the player; other fish
                // are destroyed rather than animated.
                if (die)
                {
                    anim.SetBool("die", true);
                    die = false;
                }
                else
                {
                    anim.SetBool("die", false);

                }
            }
        }
        // Restarting the outer coroutine keeps the loop going for as long as this component is
        // enabled.
        StartCoroutine(CheckAnimation(0.05f));
    }
    
    /// <summary>
    /// Applies the same flag-to-Animator logic at once instead of waiting for the next poll. The
    /// setting it makes is still changed again by the polling loop, because dopmoi is cleared here
    /// and the next tick writes false.
    /// </summary>
    public void ChangeAnimation(bool dopMoi)
    {
        dopmoi = dopMoi;
        if (dau)
        {
            if (dopMoi)
            {
                if (CheckParamInAnim("dopmoi"))
                {
                    anim.SetBool("dopmoi", true);
                }
                // Cleared right away, so the polling loop sets the Animator bool back to false on
                // its next tick.
                dopmoi = false;
            }
            else
            {
                if (CheckParamInAnim("dopmoi"))
                {
                    anim.SetBool("dopmoi", false);
                }
            }

            //die
            if (this.gameObject.name == "Player")
            {
                if (die)
                {
                    anim.SetBool("die", true);
                    die = false;
                }
                else
                {
                    anim.SetBool("die", false);

                }
            }
        }
    }
    void ReSet(){
    }
    
    /// <summary>
    /// Handles two kinds of contact. In the first, another fish's "dau" child touches this object
    /// and the two fish's levels are compared. In the second, a collider tagged "bomb" hits the
    /// player. Both are ignored once the GameManager reports endGame.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
		if (col.gameObject.name.CompareTo("dau") == 0 && !gameManager.endGame) {
			// The "dau" collider is a child, so the fish that owns it, and its HealthScript, are
			// found through its parent.
			GameObject objectOther = col.gameObject.transform.parent.gameObject;
			HealthScript healthScriptOther = objectOther.GetComponent<HealthScript> ();
			// This fish is the prey. Example: level 2 touching a level-3 fish goes through here,
			// while level 3 touching level 3 goes to the else branch.
			if (level < healthScriptOther.level) {
				
				// Scoring happens only when the eater is the player, and die1 limits it to once
				// per prey.
				if (objectOther.name.CompareTo ("Player") == 0 && !die1) {
					if (!isCaGai) {
						
						// Normal prey: the player gets level*10 points, so a level-2 fish gives
						// 20, and a popup showing the same amount is spawned.
						die1 = true;
						healthScriptOther.dopmoi = true;
						healthScriptOther.scores += level * 10;
						Transform objScoreFish = Instantiate (scoreFishPrefab);
						// The popup is placed at z = -2, at the prey's x and y.
						objScoreFish.position = new Vector3 (transform.position.x, transform.position.y, -2);
						ScoreFishScript scoreFish = objScoreFish.gameObject.GetComponent<ScoreFishScript>();
						scoreFish.scores = level * 10;

						if (PlayerPrefs.GetInt ("sound_fx") == MyConstan.Value_sound_fx_on) {
							SoundEffectsHelper.Instance.MakeDopMoiCaSound ();
						}
						// Fish that belong to a group do not trigger the player's growth check.
						if (!this.gameObject.GetComponent<FishScript> ().inGroup) {
							checkAddFish (healthScriptOther, objectOther);
						}
					} else {
						//bi dop
						dopmoi = true;
						// A fish with isCaGai takes the same level*10 away from the player. The
						// fish still falls through to the removal branch below, because it is not
						// the player and die is still false.
						healthScriptOther.scores -= level * 10;
						if (PlayerPrefs.GetInt ("sound_fx") == MyConstan.Value_sound_fx_on) {
							SoundEffectsHelper.Instance.MakeDopMoiCaSound ();
						}
						if (!this.gameObject.GetComponent<FishScript> ().inGroup) {
							checkAddFish (healthScriptOther, objectOther);
							
						}
						// Pushes this fish against its own velocity, with 20 times its speed.
						gameObject.GetComponent<Rigidbody2D> ().AddForce (-gameObject.GetComponent<Rigidbody2D> ().velocity * 20);
					}
				}
				// The prey is the player itself, so it loses a life instead of being destroyed.
				// timeLifeDelayNow > 0 means the player is still in its grace period after the
				// last hit, so the hit is ignored: the branch below is for other fish only.
				if (this.gameObject.name.CompareTo ("Player") == 0 && timeLifeDelayNow <= 0) {
					// Punishes the player: it is sent back to the origin with its movement target
					// below it, one life and part of its score are taken away, and the grace timer
					// is restarted.
					transform.position = new Vector3 (0, 0, transform.position.z);
					this.gameObject.GetComponent<FishPlayerScript> ().taget = new Vector3 (0, -10, transform.position.z);
					this.gameObject.GetComponent<FishPlayerScript> ().stopMove = false;
					die = true;
					lifes = lifes - 1;
					timeLifeDelayNow = timeLifeDelay;
					checkBiDop ();
					if (PlayerPrefs.GetInt ("sound_fx") == MyConstan.Value_sound_fx_on) {
						SoundEffectsHelper.Instance.MakeBiDopSound ();
					}
				} else if (!die && this.gameObject.name.CompareTo ("Player") != 0) {
					die = true;
					if (objectOther.name.CompareTo ("Player") == 0) {
						// Also marks this fish as scored when the player removed it without
						// passing the scoring branch, which is the case for an isCaGai fish.
						die1 = true;
					}
					//destroy fish
					if (this.gameObject.GetComponent<FishScript> ().inGroup) {						
						// A fish in a group is counted by its parent's GroupFishScript; a fish
						// outside a group is counted by the level spawner through checkDeleteFish.
						transform.parent.gameObject.GetComponent<GroupFishScript> ().numberFish--;

					} else {
						checkDeleteFish (this.gameObject);
					}
					SpecialEffectsHelper.Instance.BotDopMoi (transform.position);
					// The short delay lets the effect start and the flags settle before the object
					// disappears.
					Destroy (this.gameObject, 0.1f);
				}
			} else {
				// This fish is not lower than the other, so it only requests its own bite
				// animation. No score or removal happens in this branch.
				dopmoi = true;
			}
		}
        //player bj bom
		if(col.gameObject.tag.CompareTo("bomb") == 0 && this.gameObject.name.CompareTo("Player") == 0 &&!gameManager.endGame && timeLifeDelayNow <= 0){
				// A bomb costs a life exactly as being eaten does, and also has the same grace
				// check, after which the bomb plays its effect and is destroyed.
				transform.position = new Vector3 (0, 0, transform.position.z);
            this.gameObject.GetComponent<FishPlayerScript>().taget = new Vector3(0, -10, transform.position.z);
			this.gameObject.GetComponent<FishPlayerScript>().stopMove = false;
			die = true;
			lifes = lifes-1;
			timeLifeDelayNow = timeLifeDelay;
			checkBiDop();
			//SoundEffects
			if (PlayerPrefs.GetInt("sound_fx")==MyConstan.Value_sound_fx_on)
			{
				SoundEffectsHelper.Instance.MakeBiDopSound();
			}
            col.gameObject.GetComponent<Bomb>().AddEffectBomb();
            Destroy(col.gameObject);
            
        }
        
    }
    
    /// <summary>
    /// Grows the player once its score passes a third, or two thirds, of the current level
    /// spawner's maxScoreFishPlayer. Game levels go in pairs that share a spawner component, and
    /// each pair sets its own player sizes.
    /// </summary>
    public void checkAddFish(HealthScript healthScriptPlayer, GameObject objectPlayer){
        
        // Game levels without a case here, for example 7, 8 and 15 to 18, never grow the player.
        switch (gameManager.level) {
		case 1:
		case 2:
				    AddFishLevel1 level1 = GameObject.Find("AddFish").GetComponent<AddFishLevel1>();
					
					// The thresholds use integer division. Example: maxScoreFishPlayer 100 gives
					// 33 and 66, so growth needs more than 33 points, then more than 66.
					if (healthScriptPlayer.scores > level1.maxScoreFishPlayer / 3 &&
                    healthScriptPlayer.level < level1.scoreFish3)
                    {
                        addSoundBienHinh();
                        // Scale and level are set to absolute values rather than multiplied, so
                        // any number of calls gives the same size. Level scoreFish3+1 lets the
                        // player eat tier-3 fish and also makes the first condition false from
                        // then on.
                        objectPlayer.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f)*scaleWold;
                        objectPlayer.GetComponent<HealthScript>().level = level1.scoreFish3+1;
				    }else    if (healthScriptPlayer.scores > level1.maxScoreFishPlayer*2/3 &&
								healthScriptPlayer.level < level1.scoreFish4 )
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (1f, 1f, 1f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level1.scoreFish4+1;
					}
					break;
		case 3:
		case 4:
				    AddFishLevel2 level2 = GameObject.Find("AddFish").GetComponent<AddFishLevel2>();
					
					if (healthScriptPlayer.scores > level2.maxScoreFishPlayer / 3 &&
                    healthScriptPlayer.level < level2.scoreFish3)
                    {
                        addSoundBienHinh();
                        objectPlayer.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f) * scaleWold;
						objectPlayer.GetComponent<HealthScript>().level = level2.scoreFish3+1;
				    }else    if (healthScriptPlayer.scores > level2.maxScoreFishPlayer*2/3 &&
								healthScriptPlayer.level < level2.scoreFish4 )    
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (1f, 1f, 1f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level2.scoreFish4+1;
					}
					break;
		case 5:
		case 6:
				    AddFishLevel3 level3 = GameObject.Find("AddFish").GetComponent<AddFishLevel3>();
					
					if (healthScriptPlayer.scores > level3.maxScoreFishPlayer / 3 &&
                    healthScriptPlayer.level < level3.scoreFish3)
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level3.scoreFish3+1;
				    }else    if (healthScriptPlayer.scores > level3.maxScoreFishPlayer*2/3 &&
								healthScriptPlayer.level < level3.scoreFish4 )    
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (1f, 1f, 1f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level3.scoreFish4+1;
					}
					break;
		case 9:
		case 10:
				    AddFishLevel5 level5 = GameObject.Find("AddFish").GetComponent<AddFishLevel5>();
					
					if (healthScriptPlayer.scores > level5.maxScoreFishPlayer / 3 &&
                    healthScriptPlayer.level < level5.scoreFish3)
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level5.scoreFish3+1;
				    }else    if (healthScriptPlayer.scores > level5.maxScoreFishPlayer*2/3 &&
								healthScriptPlayer.level < level5.scoreFish4 )    
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (1f, 1f, 1f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level5.scoreFish4+1;
					}
					break;
		case 11:
		case 12:
				    AddFishLevel6 level6 = GameObject.Find("AddFish").GetComponent<AddFishLevel6>();
					
					if (healthScriptPlayer.scores > level6.maxScoreFishPlayer / 3 &&
                    healthScriptPlayer.level < level6.scoreFish3)
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level6.scoreFish3+1;
				    }else    if (healthScriptPlayer.scores > level6.maxScoreFishPlayer*2/3 &&
								healthScriptPlayer.level < level6.scoreFish4 )    
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (1f, 1f, 1f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level6.scoreFish4+1;
					}
					break;
		case 13:
		case 14:
				    AddFishLevel7 level7 = GameObject.Find("AddFish").GetComponent<AddFishLevel7>();
					
					if (healthScriptPlayer.scores > level7.maxScoreFishPlayer / 3 &&
                    healthScriptPlayer.level < level7.scoreFish3)
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level7.scoreFish3+1;
				    }else    if (healthScriptPlayer.scores > level7.maxScoreFishPlayer*2/3 &&
								healthScriptPlayer.level < level7.scoreFish4 )    
					{
						addSoundBienHinh();
						objectPlayer.transform.localScale = new Vector3 (1f, 1f, 1f) * scaleWold;
						objectPlayer.GetComponent<HealthScript> ().level = level7.scoreFish4+1;
					}
					break;
		//new code maps
		case 19:
		case 20:
			AddFishLevel10 level19 = GameObject.Find ("AddFish").GetComponent<AddFishLevel10> ();
			if (healthScriptPlayer.scores > level19.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level19.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level19.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level19.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level19.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (1f, 1f, 1f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level19.scoreFish4+1;
			}
			break;
		case 21:
			case 22:
			AddFishLevel10 level21 = GameObject.Find ("AddFish").GetComponent<AddFishLevel10> ();
			if (healthScriptPlayer.scores > level21.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level21.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level21.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level21.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level21.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (1f, 1f, 1f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level21.scoreFish4+1;
			}
			break;
		case 23:
			case 24:
			AddFishLevel10 level23 = GameObject.Find ("AddFish").GetComponent<AddFishLevel10> ();
			if (healthScriptPlayer.scores > level23.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level23.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.57f, 0.57f, 0.57f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level23.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level23.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level23.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level23.scoreFish4+1;
			}
			break;
		case 25:
			case 26:
			AddFishLevel10 level25 = GameObject.Find ("AddFish").GetComponent<AddFishLevel10> ();
			if (healthScriptPlayer.scores > level25.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level25.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level25.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level25.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level25.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level25.scoreFish4+1;
			}
			break;
		case 27:
			case 28:
			AddFishLevel14 level27 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (healthScriptPlayer.scores > level27.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level27.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.57f, 0.57f, 0.57f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level27.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level27.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level27.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level27.scoreFish4+1;
			}
			break;
		case 29:
			case 30:
			AddFishLevel14 level29 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (healthScriptPlayer.scores > level29.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level29.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.57f, 0.57f, 0.57f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level29.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level29.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level29.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level29.scoreFish4+1;
			}
			break;
		case 31:
			case 32:
			AddFishLevel16 level31 = GameObject.Find ("AddFish").GetComponent<AddFishLevel16> ();
			if (healthScriptPlayer.scores > level31.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level31.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level31.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level31.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level31.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.75f, 0.75f, 0.75f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level31.scoreFish4+1;
			}
			break;
		case 33:
			case 34:
			AddFishLevel16 level33 = GameObject.Find ("AddFish").GetComponent<AddFishLevel16> ();
			if (healthScriptPlayer.scores > level33.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level33.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level33.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level33.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level33.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.75f, 0.75f, 0.75f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level33.scoreFish4+1;
			}
			break;
		case 35:
			case 36:
			AddFishLevel14 level35 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (healthScriptPlayer.scores > level35.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level35.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.57f, 0.57f, 0.57f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level35.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level35.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level35.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.84f, 0.84f, 0.84f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level35.scoreFish4+1;
			}
			break;
		case 37:
			case 38:
			AddFishLevel14 level37 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (healthScriptPlayer.scores > level37.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level37.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.57f, 0.57f, 0.57f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level37.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level37.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level37.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.84f, 0.84f, 0.84f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level37.scoreFish4+1;
			}
			break;
		case 39:
			case 40:
			AddFishLevel14 level39 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (healthScriptPlayer.scores > level39.maxScoreFishPlayer / 3 &&
				healthScriptPlayer.level < level39.scoreFish3) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.57f, 0.57f, 0.57f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level39.scoreFish3+1;
			} else    if (healthScriptPlayer.scores > level39.maxScoreFishPlayer * 2 / 3 &&
				healthScriptPlayer.level < level39.scoreFish4) {
				addSoundBienHinh ();
				objectPlayer.transform.localScale = new Vector3 (0.84f, 0.84f, 0.84f) * scaleWold;
				objectPlayer.GetComponent<HealthScript> ().level = level39.scoreFish4+1;
			}
			break;
		// Any other game level leaves the player as it is.
		default:
			break;
		}
	}

	/// <summary>
	/// Tells the current level's spawner that one fish of a type is gone, picking the counter by
	/// the fish's object name "1001" to "1005". Inside, gameObject is the parameter, which hides
	/// this component's own gameObject property.
	/// </summary>
	void checkDeleteFish(GameObject gameObject){		
		// Looks up the GameManager again rather than using the cached gameManager field; both come
		// from the "Scripts" object.
		switch (GameObject.Find("Scripts").GetComponent<GameManager>().level) {
		case 1:
		case 2:
				    AddFishLevel1 level1 = GameObject.Find ("AddFish").GetComponent<AddFishLevel1> ();
					// A name that matches none of these leaves every counter as it is.
					if (gameObject.name == "1001") {						
						level1.numberFish1curnet--;
					} else if (gameObject.name == "1002") {						
						level1.numberFish2curnet--;
					} else if (gameObject.name == "1003") {						
						level1.numberFish3curnet--;
					} else if (gameObject.name == "1004") {						
						level1.numberFish4curnet--;
					}
					break;
		case 3:
		case 4:
				    AddFishLevel2 level2 = GameObject.Find ("AddFish").GetComponent<AddFishLevel2> ();
					if (gameObject.name == "1001") {						
						level2.numberFish1curnet--;
					} else if (gameObject.name == "1002") {						
						level2.numberFish2curnet--;
					} else if (gameObject.name == "1003") {						
						level2.numberFish3curnet--;
					} else if (gameObject.name == "1004") {						
						level2.numberFish4curnet--;
					}
					break;
		case 5:
		case 6:
				    AddFishLevel3 level3 = GameObject.Find ("AddFish").GetComponent<AddFishLevel3> ();
					if (gameObject.name == "1001") {						
						level3.numberFish1curnet--;
					} else if (gameObject.name == "1002") {						
						level3.numberFish2curnet--;
					} else if (gameObject.name == "1003") {						
						level3.numberFish3curnet--;
					} else if (gameObject.name == "1004") {						
						level3.numberFish4curnet--;
					}
					break;
		// The spawner for levels 7 and 8 tracks only two fish types, so types 1003 and above are
		// not counted there.
		case 7:
		case 8:
				    AddFishLevel4 level4 = GameObject.Find ("AddFish").GetComponent<AddFishLevel4> ();
					if (gameObject.name == "1001") {						
						level4.numberFish1curnet--;
					} else if (gameObject.name == "1002") {						
						level4.numberFish2curnet--;
					}
					break;
		case 9:
		case 10:
				    AddFishLevel5 level5 = GameObject.Find ("AddFish").GetComponent<AddFishLevel5> ();
					if (gameObject.name == "1001") {						
						level5.numberFish1curnet--;
					} else if (gameObject.name == "1002") {						
						level5.numberFish2curnet--;
					} else if (gameObject.name == "1003") {						
						level5.numberFish3curnet--;
					} else if (gameObject.name == "1004") {						
						level5.numberFish4curnet--;
					}
					break;
		case 11:
		case 12:
				    AddFishLevel6 level6 = GameObject.Find ("AddFish").GetComponent<AddFishLevel6> ();
					if (gameObject.name == "1001") {						
						level6.numberFish1curnet--;
					} else if (gameObject.name == "1002") {						
						level6.numberFish2curnet--;
					} else if (gameObject.name == "1003") {						
						level6.numberFish3curnet--;
					} else if (gameObject.name == "1004") {						
						level6.numberFish4curnet--;
					}
					break;
		case 13:
		case 14:
				    AddFishLevel7 level7 = GameObject.Find ("AddFish").GetComponent<AddFishLevel7> ();
					if (gameObject.name == "1001") {						
						level7.numberFish1curnet--;
					} else if (gameObject.name == "1002") {						
						level7.numberFish2curnet--;
					} else if (gameObject.name == "1003") {						
						level7.numberFish3curnet--;
					} else if (gameObject.name == "1004") {						
						level7.numberFish4curnet--;
					}
					break;
		// Spawners from game level 19 onward track a fifth type, "1005".
		case 19:
		case 20:
				    AddFishLevel10 level19 = GameObject.Find ("AddFish").GetComponent<AddFishLevel10> ();
					if (gameObject.name == "1001") {						
						level19.numberFish1curnet--;
					} else if (gameObject.name == "1002") {						
						level19.numberFish2curnet--;
					} else if (gameObject.name == "1003") {						
						level19.numberFish3curnet--;
					} else if (gameObject.name == "1004") {		
						level19.numberFish4curnet--;
					} else if (gameObject.name == "1005") {						
						level19.numberFish5curnet--;
					}
					break;
		case 21:
			case 22:
				    AddFishLevel10 level21 = GameObject.Find ("AddFish").GetComponent<AddFishLevel10> ();
					if (gameObject.name == "1001") {						
						level21.numberFish1curnet--;
					} else if (gameObject.name == "1002") {						
						level21.numberFish2curnet--;
					} else if (gameObject.name == "1003") {						
						level21.numberFish3curnet--;
					} else if (gameObject.name == "1004") {		
						level21.numberFish4curnet--;
					} else if (gameObject.name == "1005") {						
						level21.numberFish5curnet--;
					}
					break;
		case 23:
			case 24:
			AddFishLevel10 level23 = GameObject.Find ("AddFish").GetComponent<AddFishLevel10> ();
			if (gameObject.name == "1001") {						
				level23.numberFish1curnet--;
			} else if (gameObject.name == "1002") {						
				level23.numberFish2curnet--;
			} else if (gameObject.name == "1003") {						
				level23.numberFish3curnet--;
			} else if (gameObject.name == "1004") {		
				level23.numberFish4curnet--;
			} else if (gameObject.name == "1005") {						
				level23.numberFish5curnet--;
			}
			break;
		case 25:
			case 26:
			AddFishLevel10 level25 = GameObject.Find ("AddFish").GetComponent<AddFishLevel10> ();
			if (gameObject.name == "1001") {						
				level25.numberFish1curnet--;
			} else if (gameObject.name == "1002") {						
				level25.numberFish2curnet--;
			} else if (gameObject.name == "1003") {						
				level25.numberFish3curnet--;
			} else if (gameObject.name == "1004") {		
				level25.numberFish4curnet--;
			} else if (gameObject.name == "1005") {						
				level25.numberFish5curnet--;
			}
			break;
		case 27:
			case 28:
			AddFishLevel14 level27 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (gameObject.name == "1001") {						
				level27.numberFish1curnet--;
			} else if (gameObject.name == "1002") {						
				level27.numberFish2curnet--;
			} else if (gameObject.name == "1003") {						
				level27.numberFish3curnet--;
			} else if (gameObject.name == "1004") {		
				level27.numberFish4curnet--;
			} else if (gameObject.name == "1005") {						
				level27.numberFish5curnet--;
			}
			break;
		case 29:
			case 30:
			AddFishLevel14 level29 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (gameObject.name == "1001") {						
				level29.numberFish1curnet--;
			} else if (gameObject.name == "1002") {						
				level29.numberFish2curnet--;
			} else if (gameObject.name == "1003") {						
				level29.numberFish3curnet--;
			} else if (gameObject.name == "1004") {		
				level29.numberFish4curnet--;
			} else if (gameObject.name == "1005") {						
				level29.numberFish5curnet--;
			}
			break;
		case 31:
			case 32:
			AddFishLevel16 level31 = GameObject.Find ("AddFish").GetComponent<AddFishLevel16> ();
			if (gameObject.name == "1001") {						
				level31.numberFish1curnet--;
			} else if (gameObject.name == "1002") {						
				level31.numberFish2curnet--;
			} else if (gameObject.name == "1003") {						
				level31.numberFish3curnet--;
			} else if (gameObject.name == "1004") {		
				level31.numberFish4curnet--;
			} else if (gameObject.name == "1005") {						
				level31.numberFish5curnet--;
			}
			break;
		case 33:
			case 34:
			AddFishLevel16 level33 = GameObject.Find ("AddFish").GetComponent<AddFishLevel16> ();
			if (gameObject.name == "1001") {						
				level33.numberFish1curnet--;
			} else if (gameObject.name == "1002") {						
				level33.numberFish2curnet--;
			} else if (gameObject.name == "1003") {						
				level33.numberFish3curnet--;
			} else if (gameObject.name == "1004") {		
				level33.numberFish4curnet--;
			} else if (gameObject.name == "1005") {						
				level33.numberFish5curnet--;
			}
			break;
		case 35:
			case 36:
			AddFishLevel14 level35 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (gameObject.name == "1001") {						
				level35.numberFish1curnet--;
			} else if (gameObject.name == "1002") {						
				level35.numberFish2curnet--;
			} else if (gameObject.name == "1003") {						
				level35.numberFish3curnet--;
			} else if (gameObject.name == "1004") {		
				level35.numberFish4curnet--;
			} else if (gameObject.name == "1005") {						
				level35.numberFish5curnet--;
			}
			break;
		case 37:
			case 38:
			AddFishLevel14 level37 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (gameObject.name == "1001") {						
				level37.numberFish1curnet--;
			} else if (gameObject.name == "1002") {						
				level37.numberFish2curnet--;
			} else if (gameObject.name == "1003") {						
				level37.numberFish3curnet--;
			} else if (gameObject.name == "1004") {		
				level37.numberFish4curnet--;
			} else if (gameObject.name == "1005") {						
				level37.numberFish5curnet--;
			}
			break;
		case 39:
			case 40:
			AddFishLevel14 level39 = GameObject.Find ("AddFish").GetComponent<AddFishLevel14> ();
			if (gameObject.name == "1001") {						
				level39.numberFish1curnet--;
			} else if (gameObject.name == "1002") {						
				level39.numberFish2curnet--;
			} else if (gameObject.name == "1003") {						
				level39.numberFish3curnet--;
			} else if (gameObject.name == "1004") {		
				level39.numberFish4curnet--;
			} else if (gameObject.name == "1005") {						
				level39.numberFish5curnet--;
			}
			break;
		// Game levels with no case here, for example 15 to 18, change no counter.
		default:
			break;
		}
	   
	}
    /// <summary>
    /// Called after the player is hit. It shows the popup for 2 seconds and snaps the score down to
    /// the start of its current third of FishPlayerScript.maxScore. The level is not changed, so
    /// growth already earned is kept.
    /// </summary>
    void checkBiDop()
    {
		PopUpFishAbleEat popUpScore = GameObject.Find("popUpFishEatAble").GetComponent<PopUpFishAbleEat>(); 
		popUpScore.timeDelay = 2;   
		popUpScore.show();
        // Example with maxScore 90: the bands start at 30 and 60, so a score of 45 becomes 30, 75
        // becomes 60 and 20 becomes 0.
        if (scores >= this.gameObject.GetComponent<FishPlayerScript>().maxScore / 3 && scores < this.gameObject.GetComponent<FishPlayerScript>().maxScore * 2 / 3)
        {
            scores = this.gameObject.GetComponent<FishPlayerScript>().maxScore / 3;
        }
        else if (scores >= this.gameObject.GetComponent<FishPlayerScript>().maxScore * 2 / 3)
        {
            scores = this.gameObject.GetComponent<FishPlayerScript>().maxScore * 2 / 3;
        }
        else if (scores < this.gameObject.GetComponent<FishPlayerScript>().maxScore / 3)
        {
            // This also catches negative scores left by isCaGai penalties and sets them to 0.
            scores = 0;
        }
    }
    /// <summary>
    /// Runs on each growth from checkAddFish. It counts the growth here and in the popup's
    /// levelFish, shows the popup for 3 seconds and plays the growth sound when effects are on.
    /// </summary>
    void addSoundBienHinh()
    {
        levelBienHinh++;
        
		PopUpFishAbleEat popUpScore = GameObject.Find("popUpFishEatAble").GetComponent<PopUpFishAbleEat>();
		popUpScore.timeDelay = 3;   
		// Raised once per growth, so two growths in a level add 2.
		popUpScore.levelFish++;
		popUpScore.show();		
		if (PlayerPrefs.GetInt("sound_fx")==MyConstan.Value_sound_fx_on)
		{
			SoundEffectsHelper.Instance.MakeBienHinhSound();
		}
	}
}
