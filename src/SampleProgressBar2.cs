/*
 * Each Button click stops a running animation on the bar; otherwise it animates to Max when the
 * value is 0, or back to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

public class SampleProgressBar2 : MonoBehaviour {
	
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
			if(bar.Value==0)
				bar.Animate(bar.Max);
			else
				bar.Animate(0);
	}
}
