/*
 * Spawns a speed item from itemSpeedPrefab every timeDelayAdd seconds, timing with the frame delta
 * in Update and giving each new item lightMaterial when isBongToi is set.
 */
using UnityEngine;

public class AddItemSpeed : MonoBehaviour
{
    public Transform itemSpeedPrefab;

    private float time;

    public float timeDelayAdd;

    public bool isBongToi;

    public Material lightMaterial;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (time < timeDelayAdd)
        {
            time += Time.deltaTime;
        }
        else
        {
            time = 0;

            // The int overload of Random.Range excludes its maximum, so x is a whole number from
            // -6 to 6.
            var position = new Vector3(Random.Range(-6, 7), -8, -2);

            var speedItem = Instantiate(itemSpeedPrefab);

            speedItem.position = position;

            if (isBongToi)
            {
                speedItem.gameObject.GetComponent<Renderer>().material = lightMaterial;
            }
        }
    }
}
