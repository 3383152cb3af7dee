/*
 * Replaces the ListView's Strings with 10, 100 or 1000 numeric strings counting up from "1",
 * logging a wall-clock time before and after so the gap shows how long the assignment took.
 */
using System;
using System.Linq;
using UnityEngine;
using UIWidgets;

public class TestListViewPerformance : MonoBehaviour {

	[SerializeField]
	ListView lv;

	public void Test10()
	{
		// Millisecond precision lets the two log lines be compared.
		Debug.Log(DateTime.Now.ToString("HH:mm:ss.fff"));
		lv.Strings = Enumerable.Range(1, 10).Select(x => x.ToString()).ToList();
		Debug.Log(DateTime.Now.ToString("HH:mm:ss.fff"));
	}

	public void Test100()
	{
		Debug.Log(DateTime.Now.ToString("HH:mm:ss.fff"));
		lv.Strings = Enumerable.Range(1, 100).Select(x => x.ToString()).ToList();
		Debug.Log(DateTime.Now.ToString("HH:mm:ss.fff"));
	}

	public void Test1000()
	{
		Debug.Log(DateTime.Now.ToString("HH:mm:ss.fff"));
		lv.Strings = Enumerable.Range(1, 1000).Select(x => x.ToString()).ToList();
		Debug.Log(DateTime.Now.ToString("HH:mm:ss.fff"));
	}
}
