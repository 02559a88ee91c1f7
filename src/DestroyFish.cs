using UnityEngine;

public class DestroyFish : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Removes anything that enters this trigger, such as fish and items that have left the play
    /// area.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        Destroy(col.gameObject);
    }
}
