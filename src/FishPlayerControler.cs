/*
 * Controls the player fish: lane moves from clicks, keys and swipes, level changes between the
 * fishs forms, and three timed power-ups (protection, boss hunting and speed). Start picks the
 * TUTORIAL or DEFAULT state, shows the first form and starts three timer loops. Each loop
 * alternates two coroutines every 0.5 s, so its timer loses one unit per second of scaled time.
 * Level changes make AddFish rebuild its spawn pools, and Fish and AddFish read state, isProtect,
 * isHunting and indexFish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FishPlayerControler : MonoBehaviour
{

    /// <summary>
    /// Current lane from 0 to 3; MoveLeft and MoveRight keep it in that range and shift the
    /// position by the field x per step.
    /// </summary>
    public int indexPosition;
    public float x = 2;
    /// <summary>
    /// Starts at -1 so that the UpFishLevel call in Start shows form 0.
    /// </summary>
    public int indexFish = -1;
    public GameObject[] fishs;
    public Transform praticleUplevel;
    public Transform praticleDownlevel;
    public GameObject protect;
    public GameObject speedEffect;
    public AddFish addFish;
    public StateFishPlayer state;
    public GameObject bossFish;
    public Transform TopPositionTouch;
    /// <summary>
    /// Remaining protection in timer ticks of about one second each; pickups add to it, so two
    /// protections in a row give about 20.
    /// </summary>
    public float timeProtectNow;
    private float timeProtect = 10f;
    public float timeBossNow;
    private float timeBoss = 10f;
    public float timeUpSpeedNow;
    private float timeUpSpeed = 10f;
    /// <summary>
    /// WaitForSeconds runs on scaled time, so while this scale is active every timer here counts
    /// down 1.5 times faster, and ten speed ticks last about 6.7 real seconds.
    /// </summary>
    private float timeScaleUpSpeed = 1.5f;
    public bool isProtect;
    public bool isHunting;
    public Text textTimeProtect;
    public Text textTimeBoss;
    public GameObject NotiBoss;
    public GameObject NotiProtect;

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;



    void Start()
    {
        // GetInt returns 0 when the key is missing, so a first run starts in TUTORIAL whenever
        // numberShowTutorial is above 0.
        if (PlayerPrefs.GetInt("TutorialNumber" )< MyConstan.numberShowTutorial)
        {
            state = StateFishPlayer.TUTORIAL;
        }
        else
        {
            state = StateFishPlayer.DEFAULT;
        }
        UpFishLevel();
        StartCoroutine(HideBoss());
        StartCoroutine(HideProtect());
        StartCoroutine(StopUpSpeed());
    }

    /// <summary>
    /// Shows the next fish form and hides the previous one; at the last form it does nothing.
    /// While hunting the boss form stays the only one shown; HideBoss shows the form at its end.
    /// </summary>
    public void UpFishLevel()
    {
        if (indexFish < fishs.Length-1)
        {
            indexFish++;
            fishs[indexFish].SetActive(!isHunting);
            if (indexFish > 0)
            {
                fishs[indexFish - 1].SetActive(false);
            }

            addFish.LoadArrayFishAdd();

            var praticle = Instantiate(praticleUplevel);
            praticle.parent = transform;
            praticle.position = new Vector3(transform.position.x, transform.position.y, -3);
            Destroy(praticle.gameObject, 3);
        }
    }

    /// <summary>
    /// Drops one form unless already at form 0 or hunting, reloads the AddFish pools and notifies
    /// GamePlay; the particle goes at a fixed y of -1.9 instead of the player's y.
    /// </summary>
    public void DownFishLevel()
    {
        if (indexFish > 0 && isHunting == false)
        {
            indexFish--;
            fishs[indexFish].SetActive(true);
            if (indexFish < fishs.Length - 1)
            {
                fishs[indexFish+1].SetActive(false);
            }

            addFish.LoadArrayFishAdd();
            GamePlay.instance.DownFishLevel();
            var praticle = Instantiate(praticleDownlevel);
            praticle.parent = transform;
            praticle.position = new Vector3(transform.position.x, -1.9f, -3);
            Destroy(praticle.gameObject, 3);
        }
    }

    /// <summary>
    /// HideBoss reverses this once timeBossNow reaches 0, showing whichever form indexFish names at
    /// that moment.
    /// </summary>
    public void ShowBoss()
    {
        isHunting = true;
        fishs[indexFish].SetActive(false);
        bossFish.SetActive(true);
        timeBossNow += timeBoss;
        NotiBoss.SetActive(false);
    }

    IEnumerator HideBoss()
    {
        yield return new WaitForSeconds(0.5f);
        if (timeBossNow > 0)
        {
            timeBossNow--;
            // The warning shows once fewer than 5 ticks remain and counts down 4, 3, 2, 1, 0; the
            // tick after 0 hides it.
            if (timeBossNow < 5)
            {
               NotiBoss.SetActive(true);
                textTimeBoss.text = timeBossNow.ToString();
            }
            
        }
        else if(timeBossNow<=0 && isHunting==true)
        {
            isHunting = false;
            bossFish.SetActive(false);
            fishs[indexFish].SetActive(true);
            NotiBoss.SetActive(false);
        }

        StartCoroutine(WaitBoss());
    }
    IEnumerator WaitBoss()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(HideBoss());
    }

    /// <summary>
    /// Adds 10 ticks to any speed-up already running; only StopUpSpeed resets the time scale.
    /// </summary>
    public void UpSpeed()
    {
        
        Time.timeScale = timeScaleUpSpeed;
        speedEffect.SetActive(true);
        timeUpSpeedNow += timeUpSpeed;
    }

    IEnumerator StopUpSpeed()
    {
        yield return new WaitForSeconds(0.5f);
        if (timeUpSpeedNow > 0)
        {
            timeUpSpeedNow--;
        }
        else if(timeUpSpeedNow<=0 && Time.timeScale>1)
        {
          // Restores normal speed only when the scale is above 1, so a scale of 0 or 1 set
          // elsewhere is left alone.
          Time.timeScale = 1f;
            speedEffect.SetActive(false);
        }

        StartCoroutine(WaitUpSpeed());
    }
    IEnumerator WaitUpSpeed()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(StopUpSpeed());
    }
    private void Update()
    {
        if (state != StateFishPlayer.LOSE)
        {
            bool Press = Input.GetMouseButtonDown(0);//checking if touch is beign pressed

            if (Press)
            {

                Vector3 mousePos = Input.mousePosition; //getting positon of touch

                Vector3 worldMousePos = Camera.main.ScreenToWorldPoint(mousePos); //List position convert to world position

                //if the the touch being pressed is on the right semi or left semi of the screen

                if (worldMousePos.y < TopPositionTouch.position.y&& Time.timeScale>0)
                {
                    // Taps count only below TopPositionTouch and while time is running; the screen
                    // is split at world x 0, and a tap exactly on 0 moves nowhere.
                    if (worldMousePos.x > 0) //Right semi

                    {
                        MoveRight();
                    }
                    else if (worldMousePos.x < 0) //Left semi
                    {
                        MoveLeft();
                    }
                }
            }

            if (Input.GetKeyDown(KeyCode.A)|| Input.GetKeyDown(KeyCode.LeftArrow)) //checking if Left key or A is pressed then the hero will move to left place

            {
                MoveLeft();
            }

            if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow)) //checking Right key and D

            {
                MoveRight();
            }

            if (Input.GetKeyDown(KeyCode.W)) 

            {
                UpFishLevel();
            }

            Swipe();
        }
    }
    /// <summary>
    /// Reads only the first touch and, on release, uses the normalized drag: mostly vertical drags
    /// are ignored and mostly horizontal ones move one lane. Anything else, including a tap with no
    /// movement (a zero vector fails every test), counts as a tap on the side of the release point.
    /// E.g. a drag of (100, 20) normalizes to about (0.98, 0.20) and moves right, while (70, 70)
    /// gives (0.71, 0.71) and falls through to the tap rule.
    /// </summary>
    public void Swipe()
    {
        if (Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                firstPressPos = new Vector2(t.position.x, t.position.y);
            }
            if (t.phase == TouchPhase.Ended)
            {
                secondPressPos = new Vector2(t.position.x, t.position.y);
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                currentSwipe.Normalize();

                if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    Debug.Log("up swipe");
                    return;
                }
                if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    Debug.Log("down swipe");
                    return;
                }
                if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    Debug.Log("left swipe");
                    MoveLeft();
                    return;
                }
                if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    Debug.Log("right swipe");

                    MoveRight();
                    return;
                }

                Vector3 mousePos = Camera.main.ScreenToWorldPoint(secondPressPos); //List position convert to world position

                if (mousePos.x > 0) //Right semi

                {
                    MoveRight();
                }
                else if (mousePos.x < 0) //Left semi
                {
                    MoveLeft();
                }
            }
        }
    }

    /// <summary>
    /// The tween time is 0, so the move is effectively immediate and relative to the current
    /// position; indexPosition must stay in step with it for lanes to line up.
    /// </summary>
    public void MoveLeft()
    {
        if (indexPosition > 0)
        {
            iTween.MoveTo(gameObject,
                iTween.Hash("x", transform.position.x - x, "easeType", iTween.EaseType.easeInOutQuad, "time", 0f, "delay", 0));
            indexPosition--;
            SoundEffectsHelper.Instance.MakeMoveSound();
        }
    }
    public void MoveRight()
    {
        if (indexPosition < 3)
        {
            iTween.MoveTo(gameObject,
                iTween.Hash("x", transform.position.x + x, "easeType", iTween.EaseType.easeInOutQuad, "time", 0f, "delay", 0));
            indexPosition++;
            SoundEffectsHelper.Instance.MakeMoveSound();
        }
    }

    //Protect
    public void ShowProtect()
    {
        // Setting DEFAULT here also ends the TUTORIAL state; protection time stacks like the other
        // power-ups.
        protect.SetActive(true);
        isProtect = true;
        state = StateFishPlayer.DEFAULT;
        timeProtectNow += timeProtect;
        NotiProtect.SetActive(false);
    }

    IEnumerator HideProtect()
    {
        yield return new WaitForSeconds(0.5f);
        if (timeProtectNow > 0)
        {
            timeProtectNow--;
            if (timeProtectNow < 5)
            {
                NotiProtect.SetActive(true);
                textTimeProtect.text = timeProtectNow.ToString();
            }
        }
        else if(timeProtectNow <= 0 && isProtect==true)
        {
            // Runs once after the timer runs out; the isProtect check keeps it from repeating on
            // later ticks.
            protect.SetActive(false);
            isProtect = false;
            NotiProtect.SetActive(false);
        }

        StartCoroutine(WaitProtect());
    }
    IEnumerator WaitProtect()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(HideProtect());
    }
}
