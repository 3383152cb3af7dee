/*
 * Replaces the required Progressbar's text formatter with one showing its current Value over Max.
 */
using UnityEngine;
using UIWidgets;

[RequireComponent(typeof(Progressbar))]
public class SampleProgressbar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		var progress = GetComponent<Progressbar>();
		
		progress.TextFunc = (x) => string.Format("Exp to next level: {0} / {1}", x.Value, x.Max);
	}
}
