/*
 * When the required Combobox reports a selection, shows only the direct children of Container
 * whose names start with the chosen text, ignoring case; "All" shows every child.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

[RequireComponent(typeof(Combobox))]
public class SampleFilter : MonoBehaviour {

	public GameObject Container;

	void Start () {
		var combobox = GetComponent<Combobox>();

		combobox.OnSelect.AddListener( (index, item) => {
			foreach (Transform child in Container.transform)
			{
				var visible = (item == "All") ? true : child.gameObject.name.StartsWith(item, StringComparison.OrdinalIgnoreCase);

				child.gameObject.SetActive(visible);
			}
		});
	}
}
