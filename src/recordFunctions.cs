/*
 * Spins a clickable record in Update. Each Clicked call plays a random scratch at a random pitch,
 * briefly enlarges the record, and pops a "+ $" text showing GameControl.PPC. It also registers
 * the click and asks GameControl.Instance to spawn an object, flagged true when PPC is above 1000.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class recordFunctions : MonoBehaviour {
	
	public AudioSource scratch;
	public AudioClip[] scratchArray;
	public float rotationSpeed = 3.5f;
	public Text amt;
	public GameObject amtSpawn;
	public Image musicNote;
	public Canvas canvas;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// At the default 3.5 this turns 315 degrees per second, clockwise.
		transform.Rotate (Vector3.forward * -90 * Time.deltaTime * rotationSpeed);
	}

	public void Clicked() {
		// The integer Random.Range excludes its upper bound, which keeps the index in range.
		scratch.clip = scratchArray [Random.Range (0, scratchArray.Length)];
		scratch.pitch = Random.Range (1f, 1.5f);
		scratch.Play ();
		StartCoroutine (expand ());
		spawnAmount ();

		GameControl.addClick ();

		bool spawnMusNote = false;
		if (GameControl.PPC > 1000) {
			spawnMusNote = true;
		}
		GameControl.Instance.spawnAnObject (spawnMusNote);
	}

	private IEnumerator expand()
	{
		transform.localScale += new Vector3 (.2f, .2f, .2f);
		yield return new WaitForSeconds (.03f);
		// Resets to exactly 1 rather than subtracting, so overlapping clicks cannot leave the
		// record enlarged.
		transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	private void spawnAmount() {
		Text popText = (Text)Instantiate (amt, amtSpawn.transform.position, transform.rotation);
		popText.text = "+ $" + GameControl.PPC.ToString ("n2");
		popText.transform.rotation = Camera.main.transform.rotation;
		popText.transform.SetParent (canvas.transform, true);
	}

	private void spawnNote() {
		Image note = (Image)Instantiate (musicNote, amtSpawn.transform.position, transform.rotation);
		note.transform.rotation = Camera.main.transform.rotation;
		note.transform.SetParent (canvas.transform, true);
	}
}   
