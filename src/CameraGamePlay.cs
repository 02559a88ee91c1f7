/*
 * Sets the orthographic size from the screen aspect so that the visible world width is always 2 ×
 * size × fix.
 */
using UnityEngine;

public class CameraGamePlay : MonoBehaviour
{
    public float size = 5f;
    public float fix = 0.5620609f;
    void Start()
    {
        var cSize = size * (fix / ((float)Screen.width / Screen.height));
        Debug.Log(cSize);
        gameObject.GetComponent<Camera>().orthographicSize =(cSize);
    }
}
