// Stand-in for the standard-asset touch Joystick: position is the held pointer's offset from the joystick, at most 1 long.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 position;
    public float radius = 100;

    void Update()
    {
        bool touching = Input.touchCount > 0 && Input.GetTouch(0).phase != TouchPhase.Ended && Input.GetTouch(0).phase != TouchPhase.Canceled;
        if (!touching && !Input.GetMouseButton(0))
        {
            position = Vector2.zero;
            return;
        }
        Vector2 pointer = touching ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
        position = (pointer - (Vector2)Camera.main.WorldToScreenPoint(transform.position)) / radius;
        if (position.magnitude > 1) position = position.normalized;
    }
}
