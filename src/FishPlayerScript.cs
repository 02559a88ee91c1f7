/*
 * Steers the player fish toward a clicked or tapped point when the saved control type is touch. A
 * press sets the target point and a unit direction toward it, and in touch mode moves the
 * touchPoint marker there. Dragging re-aims the direction at the finger. Update translates the
 * fish each frame until it comes within 0.1 of the target, enters a "Sua" trigger or the game
 * ends. When its x motion changes sign, it turns the fish 180 degrees about Y and swaps the body
 * and mouth collider offsets, recording the facing in quayDau.
 */
using System;
using UnityEngine;

public class FishPlayerScript : MonoBehaviour
{

    /// <summary>
    /// Position at the end of the previous Update; its x decides whether the fish turns this frame.
    /// </summary>
    private Vector3 positionPrev;
    private Vector3 positionNext;
    public bool quayDau;
    public Vector2 taget;
    public Vector2 velocity;
    public Vector2 deriction;
    public float speed;
    public float centerDauXXuoi;
    public float centerDauXNguoc;
    public float centerXXuoi;
    public float centerXNguoc;
    public int maxScore;
    public bool stopMove;
    public bool stopMoveTouch;
    public GameObject joyStick;
    public bool isUpSpeed;
    public float timeUpSpeed = 8;
    /// <summary>
    /// Target of the last press in world space; coming within 0.1 of it stops movement.
    /// </summary>
    Vector2 touchPosition;
    Vector2 touchPositionPrev;
    GameManager gameManager;
    Transform touchPointTransform;
    GameObject dauGameObject;
    void Awake()
    {
        gameManager = GameObject.Find("Scripts").GetComponent<GameManager>();
        dauGameObject = gameObject.transform.Find("dau").gameObject;
        if (GameObject.Find("touchPoint"))
        {
            touchPointTransform = GameObject.Find("touchPoint").transform;
        }
    }
    // Use this for initialization
    void Start()
    {
        // The reversed offsets start equal to the forward ones, so both facings use the same x
        // unless changed after Start.
        centerDauXNguoc = centerDauXXuoi;
        centerXNguoc = centerXXuoi;
        transform.position = new Vector3(transform.position.x, transform.position.y, -1);
        positionPrev = transform.position;
        // Applied once: an Inspector speed of 5 becomes 8.
        speed = speed * 1.6f;
    }

    // Update is called once per frame
    void Update()
    {
        // The boost timer counts down in scaled time. Once it reaches zero, a set isUpSpeed is
        // cleared a single time and speed is divided by 1.5.
        if (timeUpSpeed > 0)
        {
            timeUpSpeed -= Time.deltaTime;
        }
        else if (isUpSpeed)
        {
            isUpSpeed = false;
            speed = speed / 1.5f;
        }

        // Unity reports a tap as a left mouse press by default, so this also runs for taps. Each
        // new press clears stopMoveTouch so an arrived fish moves again.
        if (Input.GetMouseButtonDown(0) && !gameManager.endGame)
        {
            stopMoveTouch = false;
            Vector3 Mouse_Pos = Input.mousePosition;
            Vector3 Object_Pos = Camera.main.ScreenToWorldPoint(Mouse_Pos);
            touchPosition = Object_Pos;
            deriction = new Vector2(Object_Pos.x - transform.position.x, Object_Pos.y - transform.position.y);
            // Unit length, so speed alone sets distance per second. A press exactly on the fish
            // normalizes to zero and the fish stays put.
            deriction.Normalize();

            if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch)
            {
                if (touchPointTransform)
                {
                    touchPointTransform.position = new Vector3(Object_Pos.x, Object_Pos.y, 0);
                }
            }
            else if (touchPointTransform)
            {
                // In other control modes the marker is parked at (1000, 1000), the same place
                // MoveTouchOutScene uses.
                touchPointTransform.position = new Vector3(1000, 1000, 0);
            }
        }

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            Vector3 Object_Pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y));
            if (touch.phase == TouchPhase.Began)
            {
                if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch)
                {
                    joyStick.SetActive(false);
                }
            }
            if (touch.phase == TouchPhase.Moved)
            {
                // Re-aims from the fish's current position to the finger, but touchPosition keeps
                // the press point. The arrival check therefore still uses where the finger went
                // down.
                deriction = new Vector2(Object_Pos.x - transform.position.x, Object_Pos.y - transform.position.y);
                deriction.Normalize();
            }
            if (touch.phase == TouchPhase.Stationary && PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_Touch)
            {
            }
            if (touch.phase == TouchPhase.Canceled)
            {
                if (PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_Touch)
                {

                }

            }
            if (touch.phase == TouchPhase.Ended && PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_Touch)
            {
            }
        }

        if (transform.position.x < positionPrev.x && !quayDau)
        {
            // A 180-degree turn about Y mirrors the fish. Each turn is undone by the opposite
            // branch below, and quayDau records which facing is in effect.
            transform.Rotate(new Vector3(0, 180, 0));
            quayDau = true;
            BoxCollider2D BoxCollider = gameObject.GetComponent<Collider2D>() as BoxCollider2D;
            BoxCollider.offset = new Vector2(centerXNguoc, BoxCollider.offset.y);
            BoxCollider2D BoxColliderMouth = dauGameObject.GetComponent<Collider2D>() as BoxCollider2D;
            BoxColliderMouth.offset = new Vector2(centerDauXNguoc, BoxColliderMouth.offset.y);
        }
        if (transform.position.x > positionPrev.x && quayDau)
        {
            transform.Rotate(new Vector3(0, 180, 0));
            quayDau = false;
            BoxCollider2D BoxCollider = gameObject.GetComponent<Collider2D>() as BoxCollider2D;
            BoxCollider.offset = new Vector2(centerXXuoi, BoxCollider.offset.y);
            BoxCollider2D BoxColliderMouth = dauGameObject.GetComponent<Collider2D>() as BoxCollider2D;
            BoxColliderMouth.offset = new Vector2(centerDauXXuoi, BoxColliderMouth.offset.y);
        }

        positionPrev = transform.position;

        // For example, a target at (2,1) and the fish at (1.95,1.05) are about 0.07 apart, which
        // is within 0.1, so movement stops until the next press.
        if (Vector2.Distance(transform.position, touchPosition) <= 0.1f)
        {
            stopMoveTouch = true;

        }
        // The fish moves only under touch control, while the game runs, outside any "Sua" trigger
        // and before reaching the target.
        if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch && !gameManager.endGame && !stopMove && !stopMoveTouch)
        {
            if (gameObject.GetComponent<FishPlayerScript>().quayDau)
            {
                // Translate is in local space and the 180-degree turn reverses local x, so x is
                // negated to keep heading toward the world target.
                transform.Translate(new Vector3(-deriction.x * Time.deltaTime * speed, deriction.y * Time.deltaTime * speed));
            }
            else
            {
                transform.Translate(new Vector3(deriction.x * Time.deltaTime * speed, deriction.y * Time.deltaTime * speed));

            }
        }

    }
    void MoveTouchOutScene()
    {
        touchPointTransform.position = new Vector3(1000, 1000, 0);
    }
    void FixedUpdate()
    {
    }
    /// <summary>
    /// A single flag rather than a count: leaving any "Sua" collider clears it, even while another
    /// still overlaps.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Sua")
        {
            stopMove = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Sua")
        {
            stopMove = false;
        }
    }
}
