// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): only what src/
// calls. Graphics hold what they would show; nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic {
		public Sprite sprite;

		// Sprites here carry no size, so the size stays as it is.
		public void SetNativeSize() {
		}
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Button : MonoBehaviour {
		public UnityEvent onClick = new UnityEvent();
	}

	public class InputField : MonoBehaviour {
		static InputField focused;
		public string text = "";
		public bool isFocused { get { return focused == this; } }

		public void Select() {
			focused = this;
		}
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent {
		UnityAction calls;

		public void AddListener(UnityAction call) {
			calls += call;
		}

		public void Invoke() {
			if (calls != null)
				calls();
		}
	}

	public class UnityEvent<T0, T1> {
		UnityAction<T0, T1> calls;

		public void AddListener(UnityAction<T0, T1> call) {
			calls += call;
		}

		public void Invoke(T0 arg0, T1 arg1) {
			if (calls != null)
				calls(arg0, arg1);
		}
	}
}
