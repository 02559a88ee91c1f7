/*
 * Behaviour shared by spawned fish and the player's forms: a level used in size comparisons, an
 * animation poll loop, and collision handling that only the player uses. OnEnable starts
 * CheckAnimation and CheckAnimation1, which call each other forever and turn the one-shot dopmoi
 * and die flags into Animator bools. On contact the player's handler eats smaller fish or ends the
 * game, and it applies items through GamePlay, the Player's FishPlayerControler and the sound
 * helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fish : MonoBehaviour
{
    /// <summary>
    /// Compared on contact: a higher-level player eats the other fish, a lower one loses unless
    /// protected or hunting, and equal levels do nothing.
    /// </summary>
    public int level = 0;
    public float minY;
    public float maxY;
    public bool isPlayer;
    public Animator anim;
    /// <summary>
    /// One-shot request for the eating animation: the next poll sets the Animator bool true and
    /// clears the flag, and the poll after that sets the bool back to false.
    /// </summary>
    public bool dopmoi;
    public bool die = false;
    FishPlayerControler playerControler;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        StartCoroutine(Load());
    }

    /// <summary>
    /// Coroutines stop when the object is deactivated, so each activation, as when the player
    /// switches form, has to start the poll loop again here.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(CheckAnimation(0.02f));
        playerControler = GameObject.Find("Player").GetComponent<FishPlayerControler>();
    }

    IEnumerator Load()
    {
        yield return new WaitForSeconds(0.5f);
        playerControler = GameObject.Find("Player").GetComponent<FishPlayerControler>();
    }
    
    IEnumerator CheckAnimation(float time)
    {
        yield return new WaitForSeconds(time);
        StartCoroutine(CheckAnimation1(0.02f));
      
    }
    /// <summary>
    /// One full pass takes about 0.07 s (0.02 s here plus 0.05 s in CheckAnimation), so a bool set
    /// true lasts about one pass.
    /// </summary>
    IEnumerator CheckAnimation1(float time)
    {
        yield return new WaitForSeconds(time);
        if (dopmoi==true)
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

        // Only the object named Player drives the die bool, and it does so without a parameter
        // check, so that controller must define die.
        if (this.gameObject.name == "Player")
        {
            if (die == true)
            {
                anim.SetBool("die", true);
                die = false;
            }
            else
            {
                anim.SetBool("die", false);
            }
        }

        StartCoroutine(CheckAnimation(0.05f));
    }

    /// <summary>
    /// Applies the same flag logic as CheckAnimation1 at once instead of at the next poll; a true
    /// argument leaves dopmoi cleared, so the following poll resets the bool.
    /// </summary>
    public void ChangeAnimation(bool dopMoi)
    {
        dopmoi = dopMoi;
        if (dopMoi== true)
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
        if (this.gameObject.name == "Player")
        {
            if (die == true)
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

    /// <summary>
    /// Scans the Animator's parameters by exact name so that SetBool is only called on controllers
    /// that define the parameter.
    /// </summary>
    private bool CheckParamInAnim(string paramName)
    {
        foreach (AnimatorControllerParameter par in anim.parameters)
        {
            if (par.name.CompareTo(paramName) == 0)
            {
                return true;
            }
        }

        return false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (isPlayer == true && playerControler.state!= StateFishPlayer.LOSE)
        {
            if (col.gameObject.tag == "fish")
            {
                // The other fish must not be a player; its level is added to the score before it
                // is destroyed.
                if (level > col.gameObject.GetComponent<Fish>().level && !col.gameObject.GetComponent<Fish>().isPlayer)
                {
                    dopmoi = true;
                    GamePlay.instance.UpdateScore(col.gameObject.GetComponent<Fish>().level);

                    Destroy(col.gameObject);
                    GamePlay.instance.UpdateLevelFish();
                    SoundEffectsHelper.Instance.MakeDopMoiCaSound();

                }
                else if (level < col.gameObject.GetComponent<Fish>().level && playerControler.isProtect==false && playerControler.isHunting==false && playerControler.state != StateFishPlayer.LOSE)
                {
                    // Reached only when the other fish has the higher level and neither protection
                    // nor hunting is active; while either is active, bigger fish pass through.
                    GamePlay.instance.GameOver();
                    SoundEffectsHelper.Instance.MakeBiDopSound();
                }
            }

            if (col.gameObject.tag == "item")
            {
                if (col.gameObject.GetComponent<Items>().type == ItemType.STARFISH)
                {
                    dopmoi = true;
                    GamePlay.instance.UpdateScore(15);
                    // The particle prefab is loaded from Resources on each pickup, placed over the
                    // starfish at z -3 and destroyed after 2.5 s.
                    var effect =
                        (GameObject) Instantiate(Resources.Load("Praticles/ParticleEatStar", typeof(GameObject)));
                    effect.transform.position = new Vector3(col.gameObject.transform.position.x,
                        col.gameObject.transform.position.y, -3f);
                    Destroy(effect,2.5f);
                    Destroy(col.gameObject);
                    SoundEffectsHelper.Instance.MakeDopMoiItemSound();
                }

                if (col.gameObject.GetComponent<Items>().type == ItemType.PROTECT)
                {
                    dopmoi = true;
                    GameObject.Find("Player").GetComponent<FishPlayerControler>().ShowProtect();
                    Destroy(col.gameObject);
                    SoundEffectsHelper.Instance.MakeDopMoiItemSound();
                }

                if (col.gameObject.GetComponent<Items>().type == ItemType.UPLEVEL)
                {
                    dopmoi = true;
                    // At the last form UpFishLevel does nothing, but the item is still consumed.
                    GameObject.Find("Player").GetComponent<FishPlayerControler>().UpFishLevel();
                    Destroy(col.gameObject);
                    SoundEffectsHelper.Instance.MakeEatItem1UpSound();
                }

                if (col.gameObject.GetComponent<Items>().type == ItemType.MUSHROOM)
                {

                    dopmoi = true;
                    // DownFishLevel does nothing at form 0 or while hunting, but the mushroom is
                    // still destroyed and its sound played.
                    GameObject.Find("Player").GetComponent<FishPlayerControler>().DownFishLevel();
                    Destroy(col.gameObject);
                    SoundEffectsHelper.Instance.MakeSamSetBgSound();
                }

                if (col.gameObject.GetComponent<Items>().type == ItemType.UPSPEED)
                {
                    dopmoi = true;
                    GameObject.Find("Player").GetComponent<FishPlayerControler>().UpSpeed();
                    Destroy(col.gameObject);
                    SoundEffectsHelper.Instance.MakeEatItemUpSpeedSound();
                }

                if (col.gameObject.GetComponent<Items>().type == ItemType.HUNTTING)
                {
                    dopmoi = true;
                    GameObject.Find("Player").GetComponent<FishPlayerControler>().ShowBoss();
                    Destroy(col.gameObject);
                    SoundEffectsHelper.Instance.MakeBienHinhSound();
                }
            }
        }
    }
    
}
