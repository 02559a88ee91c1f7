/*
 * Spawns slow, 1Up and bomb items at random spots relative to the minX, MaxX, minY and maxY
 * bounds, one coroutine chain per item kind. Each chain alternates a BeginAdd coroutine with an
 * Add coroutine that re-arms it. The chain for a kind starts only if its prefab is assigned. It
 * stops once that kind's count runs out. Coroutines are started by name, so renaming a method
 * breaks its chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AddItems : MonoBehaviour
{
    public Transform prefabSlowItem;

    public Transform prefab1UpItem;

    public Transform prefabBombItem;

    public int numberSlowItem;

    public int number1UpItem;

    public int numberBombItem;

    public float timeDelayAddSlowItem;

    public float timeDelayAdd1UpItem;

    public float timeDelayAddBombItem;

    public float minX;

    public float MaxX;

    public float minY;

    public float maxY;

    private void Start()
    {
        BeginAdd();
    }

    private void BeginAdd()
    {
        if (prefabSlowItem)
        {
            StartCoroutine("BeginAddSlowItem");
        }

        if (prefab1UpItem)
        {
            StartCoroutine("BeginAdd1UpItem");
        }

        if (prefabBombItem)
        {
            StartCoroutine("BeginAddBombItem");
        }
    }

    /// <summary>
    /// After this delay, spawns one slow item if any remain. Counting the 1 second in
    /// BeginAddSlowItem, items arrive every timeDelayAddSlowItem + 1 seconds; for example, a delay
    /// of 2 gives one item every 3 seconds.
    /// </summary>
    private IEnumerator AddSlowItem()
    {
        yield return new WaitForSeconds(timeDelayAddSlowItem);

        // When the count reaches zero, BeginAddSlowItem is not restarted, so the chain ends; a
        // count of 0 at start yields no items.
        if (numberSlowItem > 0)
        {
            numberSlowItem--;

            var item = Instantiate(prefabSlowItem);

            // Starts 5 units below minY at a random x in the float range minX to MaxX.
            item.position = new Vector2(Random.Range(minX, MaxX), minY - 5f);

            StartCoroutine("BeginAddSlowItem");
        }
    }

    private IEnumerator BeginAddSlowItem()
    {
        yield return new WaitForSeconds(1f);

        StartCoroutine("AddSlowItem");
    }

    private IEnumerator AddBombItem()
    {
        yield return new WaitForSeconds(timeDelayAddBombItem);

        if (numberBombItem > 0)
        {
            numberBombItem--;

            var item = Instantiate(prefabBombItem);

            // Inset 2 units from each side and placed 5 above maxY; for example, minX -5 and MaxX
            // 5 give x between -3 and 3.
            item.position = new Vector2(Random.Range(minX + 2f, MaxX - 2f), maxY + 5);

            StartCoroutine("BeginAddBombItem");
        }
    }

    private IEnumerator BeginAddBombItem()
    {
        yield return new WaitForSeconds(1f);

        StartCoroutine("AddBombItem");
    }
    private IEnumerator Add1UpItem()
    {
        yield return new WaitForSeconds(timeDelayAdd1UpItem);

        if (number1UpItem > 0)
        {
            number1UpItem--;

            var item = Instantiate(prefab1UpItem);

            // Placed at x 0 with y inset 2 units from minY and maxY.
            item.position = new Vector2(0, Random.Range(minY + 2f, maxY - 2f));

            StartCoroutine("BeginAdd1UpItem");
        }
    }

    private IEnumerator BeginAdd1UpItem()
    {
        yield return new WaitForSeconds(1f);

        StartCoroutine("Add1UpItem");
    }
}
