// Stands in for the Unity engine's UI and events: texts, images, input fields and buttons.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T>(T arg);

	public class UnityEvent {
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke() => calls.ToList().ForEach(c => c());

		// For a copied object: a listener on a script of the original calls the copy's script.
		internal UnityEvent Copy(Dictionary<Object, Object> map) => new UnityEvent {
			calls = calls.Select(c => c.Target is Object t && map.TryGetValue(t, out var n)
				? (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), n, c.Method) : c).ToList()
		};
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public float fillAmount = 1;
	}

	public class InputField : Component {
		public string text = "";
	}

	public class Button : Component {
		public UnityEvent onClick = new UnityEvent();
	}
}
