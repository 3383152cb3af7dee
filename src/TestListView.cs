/*
 * Each click of the attached Button adds a fixed string to listView and removes the item "Caster".
 */
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

public class TestListView : MonoBehaviour {
	public ListView listView;
	public ListView listView2;

	void Start () {
		var btn = GetComponent<Button>();
		btn.onClick.AddListener(Click);
	}
	
	void Click()
	{
		listView.Add("0script added");
		listView.Remove("Caster");
	}
}
