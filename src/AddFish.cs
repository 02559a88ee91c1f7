/*
 * Spawns enemy fish and occasional power-up items at random start points and tweens them downward.
 * The mix and the pacing depend on the player's current fish form. After a one-second delay it
 * caches the player controller, then WaitAdd2 and WaitAdd run endlessly, each starting the other:
 * wait timeAdd, wait a further random 0–0.39 s, call Add, repeat. LoadArrayFishAdd rebuilds the
 * shared pools and timings from the player's indexFish; the player controller calls it on each
 * level change, and Add calls it when the fish pool is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AddFish : MonoBehaviour
{
    /// <summary>
    /// Indexed by the numbers in listFishAdd, so it needs valid entries for every index
    /// LoadArrayFishAdd uses, up to 21.
    /// </summary>
    public Transform[] fishPrefabs;
    /// <summary>
    /// Indexed by listItemAdd entries taken from the item index fields below, so the prefab order
    /// must match those field values.
    /// </summary>
    public Transform[] itemPrefabs;
    /// <summary>
    /// Pool of fishPrefabs indexes for the current form; Add picks one uniformly at random per
    /// call.
    /// </summary>
    public List<int> listFishAdd;
    /// <summary>
    /// Pool of itemPrefabs indexes; an entry listed twice is twice as likely to be picked, e.g.
    /// with six entries and upSpeedItem twice it gets 2 in 6.
    /// </summary>
    public List<int> listItemAdd;
    public Transform[] positionsStart;
    public FishPlayerControler playerControler;
    private int densityItems;

    /// <summary>
    /// These hold itemPrefabs indexes, not item types; LoadArrayFishAdd adds them to listItemAdd by
    /// name.
    /// </summary>
    private int starFishItem=0;
    private int upSpeedItem=2;
    private int upLevelItem=3;
    private int hunttingItem=4;
    private int mushRoomItem=5;
    private int protectItem=1;
    private int bootItem=6;
    
    /// <summary>
    /// Seconds a spawned fish or item takes to tween down to 30 units below this object; a lower
    /// value means faster falling.
    /// </summary>
    public float timeMove;
    public float timeAdd;
    void Start()
    {
        // Replacing the lists empties them; Add reloads them from the player's form whenever it
        // finds the fish pool empty.
        listFishAdd = new List<int>();
        listItemAdd = new List<int>();
        StartCoroutine(WaitAddFish());

    }

    IEnumerator WaitAddFish()
    {
        // Spawning starts only after this delay and the lookup, so Add never runs before
        // playerControler is assigned.
        yield return new WaitForSeconds(1f);
        playerControler = FindObjectOfType<FishPlayerControler>();
        StartCoroutine(WaitAdd2());
    }

    /// <summary>
    /// Clears both pools, then refills them and sets timeMove, timeAdd and densityItems for the
    /// Player object's indexFish (cases 0 to 17). For any other index no case matches: the pools
    /// stay empty and the three settings keep their previous values.
    /// </summary>
    public void LoadArrayFishAdd()
    {
        if (listFishAdd.Count > 0)
        {
            listFishAdd.Clear();
        }
        if (listItemAdd.Count > 0)
        {
            listItemAdd.Clear();
        }
        // Reads the form from the object named Player instead of the cached field, which is still
        // unset during the first second.
        switch (GameObject.Find("Player").GetComponent<FishPlayerControler>().indexFish) 
        {
            case 0:
                listFishAdd.Add(0);
                listFishAdd.Add(1);
                listFishAdd.Add(4);
                listFishAdd.Add(5);
                timeMove = 7f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(upSpeedItem);
                densityItems = 20;
                break;
            case 1:
                listFishAdd.Add(0);
                listFishAdd.Add(1);
                listFishAdd.Add(5);
                listFishAdd.Add(6);
                timeMove = 6.5f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(upSpeedItem);
                densityItems = 20;
                break;
            case 2:
                listFishAdd.Add(4);
                listFishAdd.Add(3);
                listFishAdd.Add(6);
                listFishAdd.Add(7);
                timeMove = 6f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(protectItem);
                listItemAdd.Add(upSpeedItem);
                densityItems = 25;
                break;
            case 3:
                listFishAdd.Add(5);
                listFishAdd.Add(4);
                listFishAdd.Add(7);
                listFishAdd.Add(8);
                timeMove = 5.8f;
                // Form 3 uses a 0.05 s base delay instead of 0.1 s, so its spawn gap runs 0.05 to
                // 0.44 s.
                timeAdd = 0.05f;
                listItemAdd.Add(protectItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 20;
                break;
            case 4:
                listFishAdd.Add(6);
                listFishAdd.Add(4);
                listFishAdd.Add(8);
                listFishAdd.Add(9);
                timeMove = 5.5f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(mushRoomItem);
                listItemAdd.Add(upLevelItem);
                densityItems = 25;
                break;
            case 5:
                listFishAdd.Add(6);
                listFishAdd.Add(7);
                listFishAdd.Add(9);
                listFishAdd.Add(10);
                timeMove = 6.1f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(protectItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 25;
                break;
            case 6:
                listFishAdd.Add(7);
                listFishAdd.Add(8);
                listFishAdd.Add(10);
                listFishAdd.Add(11);
                timeMove = 6f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(mushRoomItem);
                listItemAdd.Add(upLevelItem);
                densityItems = 20;
                break;
            case 7:
                listFishAdd.Add(9);
                listFishAdd.Add(8);
                listFishAdd.Add(11);
                listFishAdd.Add(12);
                timeMove = 5.5f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 20;
                break;
            case 8:
                listFishAdd.Add(9);
                listFishAdd.Add(10);
                listFishAdd.Add(12);
                listFishAdd.Add(13);
                timeMove = 6f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(protectItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 20;
                break;
            case 9:
                listFishAdd.Add(11);
                listFishAdd.Add(10);
                listFishAdd.Add(13);
                listFishAdd.Add(14);
                timeMove = 6.8f;
                timeAdd = 0.1f;
                listItemAdd.Add(protectItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 20;
                break;
            case 10:
                listFishAdd.Add(11);
                listFishAdd.Add(12);
                listFishAdd.Add(14);
                listFishAdd.Add(15);
                timeMove = 6.5f;
                timeAdd = 0.1f;
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 20;
                break;
            case 11:
                listFishAdd.Add(13);
                listFishAdd.Add(12);
                listFishAdd.Add(15);
                listFishAdd.Add(16);
                timeMove = 6.4f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 20;

                break;
            case 12:
                listFishAdd.Add(13);
                listFishAdd.Add(14);
                listFishAdd.Add(16);
                listFishAdd.Add(17);
                timeMove = 6.1f;
                timeAdd = 0.1f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(protectItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 20;
                break;
            case 13:
                listFishAdd.Add(15);
                listFishAdd.Add(14);
                listFishAdd.Add(17);
                listFishAdd.Add(18);
                timeMove = 6f;
                timeAdd = 0.1f;
                listItemAdd.Add(protectItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                listItemAdd.Add( mushRoomItem);
                densityItems = 25;
                break;
            case 14:
                listFishAdd.Add(15);
                listFishAdd.Add(17);
                listFishAdd.Add(19);
                listFishAdd.Add(18); 
                timeMove = 7f;
                // From form 14 the base delay is 0.41 s, so the gap between spawns ranges from
                // 0.41 to 0.80 s instead of 0.1 to 0.49 s.
                timeAdd = 0.41f;
                listItemAdd.Add(protectItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 25;
                break;
            case 15:
                listFishAdd.Add(15);
                listFishAdd.Add(18);
                listFishAdd.Add(20);
                listFishAdd.Add(19);
                timeMove = 6.5f;
                timeAdd = 0.41f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 30;
                break;
            case 16:
                listFishAdd.Add(16);
                listFishAdd.Add(18);
                listFishAdd.Add(21);
                timeMove = 7f;
                timeAdd = 0.41f;
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 25;
                break;
            case 17:
                listFishAdd.Add(19);
                listFishAdd.Add(21);
                timeMove = 7f;
                timeAdd = 0.41f;
                listItemAdd.Add(starFishItem);
                listItemAdd.Add(protectItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(upSpeedItem);
                listItemAdd.Add(hunttingItem);
                listItemAdd.Add(mushRoomItem);
                listItemAdd.Add(mushRoomItem);
                densityItems = 30;
                break;
        }
    }
    /// <summary>
    /// Spawns one fish, and with a chance of 1 in densityItems one item, unless the player has lost
    /// or is in the tutorial. Each spawn starts at a random positionsStart entry, lowered by a
    /// whole number of units from 0 to 6, and tweens linearly to 30 units below this object in
    /// timeMove seconds.
    /// </summary>
    public void Add()
    {
        if (playerControler.state == StateFishPlayer.LOSE || playerControler.state == StateFishPlayer.TUTORIAL)
        {
            return;
        }
        if (listFishAdd.Count == 0)
        {
            LoadArrayFishAdd();
        }
        // Integer Random.Range excludes the upper bound, so every pool entry is a valid pick.
        int index= Random.Range(0, listFishAdd.Count);

        Transform fish = Instantiate(fishPrefabs[listFishAdd[index]]);
        // Fish more than two levels above the player's form are drawn 1.3 times larger, and fish
        // below form plus two are drawn 0.8 times; e.g. at form 4, level 7 grows, level 6 stays
        // and level 5 shrinks. A level of 20 or more is never enlarged.
        if (fish.gameObject.GetComponent<Fish>().level > playerControler.indexFish + 2 && fish.gameObject.GetComponent<Fish>().level<20)

        {
            fish.localScale = new Vector2(fish.localScale.x*1.3f, fish.localScale.y * 1.3f);
           
        }
        else if(fish.gameObject.GetComponent<Fish>().level < playerControler.indexFish + 2)
        {
            fish.localScale = new Vector2(fish.localScale.x * 0.8f, fish.localScale.y * 0.8f);
        }
        int indexStart = Random.Range(0, positionsStart.Length);
        fish.position = new Vector2(positionsStart[indexStart].position.x, positionsStart[indexStart].position.y- Random.Range(0, 7));
        iTween.MoveTo(fish.gameObject,
            iTween.Hash("y", transform.position.y - 30, "easeType", iTween.EaseType.linear, "time", timeMove));
        // indexItem is drawn even when listItemAdd is empty, but it is only used after the Count
        // check below.
        int indexItem = Random.Range(0, listItemAdd.Count);
        // An item spawns only when this draw hits the single value densityItems/2: with 20 that
        // value is 10, a 1 in 20 chance per Add call; with 25 it is 12, a 1 in 25 chance.
        int indexItemDensity= Random.Range(0, densityItems);
        if (indexItemDensity == densityItems/2 && listItemAdd.Count>0)
        {
            Transform item = Instantiate(itemPrefabs[listItemAdd[indexItem]]);
            int indexStart1 = Random.Range(0, positionsStart.Length);
            // Fish are placed with a Vector2, so their z becomes 0, while items are placed at z
            // -3.
            item.position = new Vector3(positionsStart[indexStart1].position.x, positionsStart[indexStart1].position.y- Random.Range(0, 7), -3);
            iTween.MoveTo(item.gameObject,
                iTween.Hash("y", transform.position.y - 30, "easeType", iTween.EaseType.linear, "time", timeMove));
        }

    }
    /// <summary>
    /// The random wait is an int from 0 to 39 divided by 100, so it ranges from 0.00 to 0.39 s.
    /// </summary>
    IEnumerator WaitAdd()
    {
         float time=(float)Random.Range(0, 40) / 100;
        yield return new WaitForSeconds(time);
        Add();
        StartCoroutine(WaitAdd2());
    }
    IEnumerator WaitAdd2()
    {
        // timeAdd is read at each wait, so a new form's value applies from the next cycle.
        yield return new WaitForSeconds(timeAdd);
        StartCoroutine(WaitAdd());
    }
}
