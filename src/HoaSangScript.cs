using UnityEngine;

/// <summary>
/// Pickup that steers toward random points and widens the player's light when the player touches
/// it.
/// </summary>
public class HoaSangScript : MonoBehaviour {

	public float speed;
	public Vector3 taget;
	public float maxX = 6.5f;
	public float maxY = 6f;
	public Vector2 velocity;

	void Start () {
		// The first target lies within ±maxX by ±maxY of the origin.
		taget=new Vector3(Random.Range(-maxX,maxX),Random.Range(-maxY,maxY));
	}
	
	// Update is called once per frame
	void Update () {

		// A new target within the same bounds is chosen once within 0.5 units.
		if (Vector2.Distance(transform.position, taget) < 0.5f)
		{
			taget=new Vector3(Random.Range(-maxX,maxX),Random.Range(-maxY,maxY),transform.position.z);
		}
		Vector2 v = new Vector2(this.transform.position.x, this.transform.position.y);

		// Lấy vận tốc hiện có của đối tượng.
		velocity = GetComponent<Rigidbody2D>().velocity;

		// Tính độ dài dự kiến theo biến thiên
		float fish_length = speed * Random.Range(1,3);
		// max_force biểu diễn lực mà đối tượng có thể tạo ra.
		// Giá trị của max_force càng lớn thì đối tượng di chuyển càng mượt,
		// Ở đây, tôi thiết lập thủ công giá trị cho nó, bạn có thể thay đổi nó thách thức để xem chuyện gì xảy ra.
		float max_force = 0.4f;
		Vector2 position = new Vector2(this.taget.x, this.taget.y);

		// Tìm vector hướng theo theo đích (target - đối tượng).
		// Chúng ta sẽ tính toán và thiết lập nó bằng độ dài đã biết.
		Vector2 desired_velocity = new Vector2(position.x - v.x, position.y - v.y);
		desired_velocity.Normalize();
		desired_velocity *= fish_length * speed;

		// Để đối tượng di chuyển mượt mà, chúng ta sẽ tìm vector lực và cắt bỏ đi một phần
		// vector vận tốc hiện có (tính ngược lại vector vận tốc)
		// hoặc ngược lại dựa trên giá trị đầu vào.
		Vector2 steeringForce = new Vector2(desired_velocity.x - velocity.x, desired_velocity.y - velocity.y);
		steeringForce = TruncateVector(steeringForce, max_force);
		 
		this.velocity = TruncateVector(new Vector2(velocity.x + steeringForce.x, 
			                                       velocity.y + steeringForce.y), fish_length);
	}
	void FixedUpdate()
	{
		GetComponent<Rigidbody2D>().velocity = velocity;
	}
	private Vector2 TruncateVector(Vector2 a, float maxLength)
	{
		float length = a.magnitude;
		float scaling = maxLength / length;
		scaling = (scaling < 1.0f ? scaling : 1.0f);
		a.x = a.x * scaling;
		a.y = a.y * scaling;
		return a;
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name == "Player")
		{
			// Each pickup adds 15 to the light's spot angle, which LightScript then shrinks again.
			// This needs an object named "lightPlayer" in the scene.
			GameObject.Find("lightPlayer").gameObject.GetComponent<LightScript>().spotAngle+=15;
			Destroy(this.gameObject);
		}
	}
}
