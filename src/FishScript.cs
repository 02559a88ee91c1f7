using UnityEngine;

/// <summary>
/// Every enemy fish. It steers its Rigidbody2D velocity toward taget, as HoaSangScript does, and
/// turns to face the way it swims, as FishPlayerScript does. A lone fish picks a new random taget
/// on arrival; a fish in a school tells its GroupFishScript once per taget and waits for the next.
/// </summary>
public class FishScript : MonoBehaviour {
	public int intelligence;
	public float speed = 1;
	public float maxX = 8;
	public float maxY = 5;
	public bool inGroup;
	public Vector2 taget;
	public Vector2 velocity;
	public bool quayDau;
	private Vector2 tagetPass = new Vector2(1000, 1000);
	private Vector3 positionPrev;
	private GameObject player;

	void Start () {
		positionPrev = transform.position;
		player = GameObject.Find("Player");
		if (!inGroup) {
			NewTaget();
		}
	}

	void NewTaget(){
		taget = new Vector2(Random.Range(-maxX, maxX), Random.Range(-maxY, maxY));
	}

	void Update () {
		Vector2 v = new Vector2(transform.position.x, transform.position.y);
		if (Vector2.Distance(v, taget) < 0.5f) {
			if (!inGroup) {
				NewTaget();
			} else if (tagetPass != taget) {
				tagetPass = taget;
				transform.parent.gameObject.GetComponent<GroupFishScript>().numberFishPassTaget++;
			}
		}

		// A clever fish within 2 units per point of intelligence chases a smaller player and flees
		// a bigger one.
		Vector2 goal = taget;
		if (intelligence > 0 && player && Vector2.Distance(v, player.transform.position) < 2 * intelligence) {
			Vector2 playerPosition = player.transform.position;
			int levelPlayer = player.GetComponent<HealthScript>().level;
			int levelMe = GetComponent<HealthScript>().level;
			if (levelMe > levelPlayer) {
				goal = playerPosition;
			} else if (levelMe < levelPlayer) {
				goal = v + (v - playerPosition);
			}
		}

		velocity = GetComponent<Rigidbody2D>().velocity;
		Vector2 desired_velocity = goal - v;
		desired_velocity.Normalize();
		desired_velocity *= speed;
		Vector2 steeringForce = TruncateVector(desired_velocity - velocity, 0.4f);
		velocity = TruncateVector(velocity + steeringForce, speed);

		if (transform.position.x < positionPrev.x && !quayDau) {
			transform.Rotate(new Vector3(0, 180, 0));
			quayDau = true;
		}
		if (transform.position.x > positionPrev.x && quayDau) {
			transform.Rotate(new Vector3(0, 180, 0));
			quayDau = false;
		}
		positionPrev = transform.position;
	}

	void FixedUpdate () {
		GetComponent<Rigidbody2D>().velocity = velocity;
	}

	private Vector2 TruncateVector(Vector2 a, float maxLength){
		if (a.magnitude > maxLength) {
			a.Normalize();
			a *= maxLength;
		}
		return a;
	}
}
