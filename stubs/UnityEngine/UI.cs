// Stand-in for Unity's UI and event system: Texts, Images and Buttons hold what they would draw, and
// the host part calls the pointer handlers and clicks the buttons as a player's touch would.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
		public float fillAmount = 1f;
	}

	public class Button : Behaviour {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			List<Action> listeners = new List<Action> ();
			public void AddListener (Action call) { listeners.Add (call); }
			public void Invoke () {
				foreach (Action call in listeners.ToArray ()) call ();
			}
		}
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
		public Vector2 delta;
	}

	public interface IDragHandler { void OnDrag (PointerEventData eventData); }
	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}
