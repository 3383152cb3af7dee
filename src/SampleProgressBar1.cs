/*
 * Each click of the attached Button toggles the bar: it stops a running animation, or otherwise
 * starts one.
 */
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

public class SampleProgressBar1 : MonoBehaviour {

	public Progressbar bar;

	// Use this for initialization
	void Start () {
		var btn = GetComponent<Button>();
		btn.onClick.AddListener(Click);
	}

	void Click()
	{
		if(bar.IsAnimationRun)
			bar.Stop();
		else
			bar.Animate();
	}
}
