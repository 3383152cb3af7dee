using UnityEngine;

public class objFunctions : MonoBehaviour {
	public float speed = 1;
	
	private Vector3 moveDir;
	private float zRotation;
	private float spinSpeed;
	
	// Use this for initialization
	void Start () {
		// Falls 100 units per second, times speed.
		moveDir = new Vector3 (0, -100, 0);
		zRotation = 1;
		// The int overload excludes the maximum, giving -315 to 314 degrees per second.
		spinSpeed = Random.Range (-315, 315);
		// Destroyed after 12 s, after falling about 1200 × speed units.
		Destroy (gameObject, 12f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = transform.position + (moveDir * Time.deltaTime * speed);
		transform.Rotate (0, 0, Time.deltaTime * zRotation * spinSpeed);
	}
}
