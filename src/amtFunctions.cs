using UnityEngine;

public class amtFunctions : MonoBehaviour {
	public float speed = 1;

	private Vector3 moveDir;
	
	// Use this for initialization
	void Start () {
		// Random drift of up to 365 units per second on each axis, scaled by speed.
		moveDir = new Vector3 (Random.Range (-365f, 365f), Random.Range (-365f, 365f), 0);
		// Removed after one second.
		Destroy (gameObject, 1f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = transform.position + (moveDir * Time.deltaTime * speed);
	}
}
