/*
 * Polls about every 0.1 seconds, through two coroutines that start each other by name, to spawn
 * bongden items. A spawn happens only when the object named lightPlayer has its LightScript
 * spotAngle at or below spotAngleMin. The total number of spawns is capped by numberBongDen, and
 * numberBongDencurnet counts them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class AddLightScript : MonoBehaviour
{
    public Transform hoasangPrefab;
    public Transform bongdenPrefab;
    public int numberHoaSang;
    public int numberBongDen;
    public int numberHoaSangcurnet;
    public int numberBongDencurnet;
    void Start()
    {
        StartCoroutine("BeginCheckEndGame");
    }
    /// <summary>
    /// Runs the check after the second 0.05 second wait, then restarts BeginCheckEndGame to keep
    /// the loop going.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.05f);
        Check();
        StartCoroutine("BeginCheckEndGame");
    }
    IEnumerator BeginCheckEndGame()
    {
        yield return new WaitForSeconds(.05f);
        StartCoroutine("Wait");
    }
    void Check()
    {
        // Once numberBongDencurnet reaches numberBongDen, no further checks spawn anything, though
        // polling continues.
        if (numberBongDencurnet < numberBongDen)
        {
            if (GameObject.Find("lightPlayer").GetComponent<LightScript>().spotAngle
                     <= GameObject.Find("lightPlayer").GetComponent<LightScript>().spotAngleMin)
            {
                // The int Random.Range(0, 2) returns 0 or 1, choosing x -10 or 10 with even odds.
                int side = Random.Range(0, 2);
                if (side == 0)
                {
                    addBongDen(-10);
                }
                else
                {
                    addBongDen(10);
                }

                numberBongDencurnet++;
            }
        }
    }
    void addHoaSang(int x)
    {
        int RandomPositionY = Random.Range(-5, 5);
        var hoasang = Instantiate(hoasangPrefab);
        hoasang.position = new Vector3(x, RandomPositionY, -1);
        hoasang.gameObject.name = "hoasang";
    }
    void addBongDen(int x)
    {
        // The int range excludes 5, so y is a whole number from -5 to 4.
        int RandomPositionY = Random.Range(-5, 5);
        var bongden = Instantiate(bongdenPrefab);
        bongden.position = new Vector3(x, RandomPositionY, -1);
        bongden.gameObject.name = "bongden";
    }

}
