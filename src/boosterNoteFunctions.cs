using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class boosterNoteFunctions : MonoBehaviour {

	public Sprite[] notes;
	private Image img;
	int noteIndex;

	// Use this for initialization
	void Start () {
		img = gameObject.GetComponent<Image> ();
		noteIndex = 0;
		StartCoroutine ("doit");
	}

	IEnumerator doit() {
		while (true) {
			animateIt();
			// Each sprite shows for 0.1 s, so one full cycle takes 0.4 s.
			yield return new WaitForSeconds(0.1f);
		}
	}

	void animateIt() {
		// Only the first four sprites are cycled, so notes needs at least four entries. The reset
		// before indexing keeps noteIndex between 0 and 3.
		if (noteIndex >= 4) {
			noteIndex = 0;
		}
		img.sprite = notes [noteIndex];
		noteIndex++;
	}
}
