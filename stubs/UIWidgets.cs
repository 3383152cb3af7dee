// Stand-in for the UIWidgets UI asset: only the widgets and members that src/ calls, holding and
// changing their state for real. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UIWidgets {
	public class ListViewItem : MonoBehaviour {
	}

	public class ListView : MonoBehaviour {
		public List<string> Strings = new List<string>();

		public void Add(string item) {
			Strings.Add(item);
		}

		public void Remove(string item) {
			Strings.Remove(item);
		}
	}

	public class Combobox : MonoBehaviour {
		public List<string> Items = new List<string>();
		public UnityEvent<int, string> OnSelect = new UnityEvent<int, string>();

		// A pick of the item at index, as a player's click on it.
		public void Select(int index) {
			OnSelect.Invoke(index, Items[index]);
		}
	}

	// Animates Value one step a frame toward its target.
	public class Progressbar : MonoBehaviour {
		public int Value;
		public int Max = 100;
		public Func<Progressbar, string> TextFunc = x => x.Value + " / " + x.Max;
		public bool IsAnimationRun { get; private set; }
		int target;

		public string Label { get { return TextFunc(this); } }

		public void Animate() {
			Animate(Max);
		}

		public void Animate(int targetValue) {
			target = targetValue;
			IsAnimationRun = true;
		}

		public void Stop() {
			IsAnimationRun = false;
		}

		void Update() {
			if (IsAnimationRun)
				Value += Math.Sign(target - Value);
			if (Value == target)
				IsAnimationRun = false;
		}
	}

	public class Dialog : MonoBehaviour {
		public void Show() {
			gameObject.SetActive(true);
		}
	}
}
