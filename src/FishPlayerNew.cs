/*
 * Moves the player fish by finger drags when the saved control type is touch. Each touch frame
 * turns the change in finger position since the previous frame into a direction of length 2.
 * Update then translates the fish along that direction every frame: it keeps going while the
 * finger rests and stops when the finger lifts. When the x motion changes sign, only the body and
 * mouth collider offsets follow. The facing is read from FishPlayerScript on the same object, so
 * the translation keeps its world direction.
 */
using System;
using UnityEngine;

public class FishPlayerNew : MonoBehaviour
{
    /// <summary>
    /// Position at the end of the previous Update; comparing x against it tells which way the fish
    /// moved this frame.
    /// </summary>
    private Vector3 positionPrev;
    private Vector3 positionNext;
    public bool quayDau;
    public Vector2 taget;
    public Vector2 velocity;
    public Vector2 deriction;
    /// <summary>
    /// World point the next drag is measured from: the fish position at Start, then the finger
    /// position from the last touch frame.
    /// </summary>
    public Vector2 origin;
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
    Vector2 touchPosition;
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
        // The forward offsets are copied into the reversed ones, so a turn writes the same x
        // values unless they are changed after Start.
        centerDauXNguoc = centerDauXXuoi;
        centerXNguoc = centerXXuoi;
        transform.position = new Vector3(transform.position.x, transform.position.y, -1);
        // Recorded after the z change so the first Update sees no x movement and makes no turn.
        positionPrev = transform.position;
        // Scaling happens once here. For example, an Inspector speed of 5 becomes 8, and the boost
        // end later turns that into about 5.33.
        speed = speed * 1.6f;
        origin = transform.position;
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

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            Vector3 Object_Pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y));
            if (touch.phase == TouchPhase.Began)
            {
                // PlayerPrefs.GetInt returns 0 when the key is missing, so an unset preference is
                // compared as 0.
                if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch)
                {
                    joyStick.SetActive(false);
                }
            }
            if (touch.phase == TouchPhase.Moved)
            {
                // The drag is measured from the finger's point in the previous frame, not from the
                // fish. For example, origin (0,0) and finger (0.3,0.4) give (0.6,0.8) after
                // Normalize and (1.2,1.6) after doubling.
                deriction = new Vector2(Object_Pos.x - origin.x, Object_Pos.y - origin.y);

                // Jitter of 0.015 world units or less on both axes counts as no drag and zeroes
                // the direction.
                if (Mathf.Abs(deriction.x) > 0.015f || Mathf.Abs(deriction.y) > 0.015f)
                {
                    deriction.Normalize();
                    deriction *= 2;
                }
                else
                    deriction = Vector2.zero;
            }
            if (touch.phase == TouchPhase.Canceled)
            {
                // Only Ended and Canceled zero the direction; a Stationary finger keeps the last
                // one, so the fish keeps swimming.
                deriction = Vector2.zero;
                if (PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_Touch)
                {

                }

            }
            if (touch.phase == TouchPhase.Ended)
            {
                deriction = Vector2.zero;
                if (PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_Touch)
                {
                }
            }
            // Updated on every touch frame whatever the phase, so the next Moved delta starts from
            // here.
            origin = new Vector2(Object_Pos.x, Object_Pos.y);
        }

        // FishPlayerScript on the same object turns the fish when x changes between frames; here
        // only the collider offsets follow, so the fish is not turned twice.
        if (transform.position.x < positionPrev.x && !quayDau)
        {
            quayDau = true;
            BoxCollider2D BoxCollider = gameObject.GetComponent<Collider2D>() as BoxCollider2D;
            BoxCollider.offset = new Vector2(centerXNguoc, BoxCollider.offset.y);
            BoxCollider2D BoxColliderMouth = dauGameObject.GetComponent<Collider2D>() as BoxCollider2D;
            BoxColliderMouth.offset = new Vector2(centerDauXNguoc, BoxColliderMouth.offset.y);
        }
        if (transform.position.x > positionPrev.x && quayDau)
        {
            quayDau = false;
            BoxCollider2D BoxCollider = gameObject.GetComponent<Collider2D>() as BoxCollider2D;
            BoxCollider.offset = new Vector2(centerXXuoi, BoxCollider.offset.y);
            BoxCollider2D BoxColliderMouth = dauGameObject.GetComponent<Collider2D>() as BoxCollider2D;
            BoxColliderMouth.offset = new Vector2(centerDauXXuoi, BoxColliderMouth.offset.y);
        }

        positionPrev = transform.position;

        if (Vector2.Distance(transform.position, touchPosition) <= 0.1f)
        {
            stopMoveTouch = true;

        }
        // Movement needs only touch control and a running game; stopMove and stopMoveTouch do not
        // gate it here.
        if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch && !gameManager.endGame)
        {
            if (gameObject.GetComponent<FishPlayerScript>().quayDau)
            {
                // Translate works in local space. After FishPlayerScript's 180-degree Y turn,
                // local x points to world -x, so x is negated to keep the drag direction in world
                // terms.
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
    /// A single flag rather than a count: leaving any "Sua" collider clears it.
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
