// Stand-in for the NGUI interface library: only the members that src/ and the player call.
using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour {
	public Action<GameObject> onClick, onDragStart, onDragEnd;
	public Action<GameObject, Vector2> onDrag;
	public static UIEventListener Get(GameObject go) {
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UISlider : MonoBehaviour {
	/// <summary>
	/// A plain field here, while NGUI's slider value is a property clamped to 0–1 that fires
	/// onChange.
	/// </summary>
	public float value;
	internal override string Show() {
		return value.ToString();
	}
}

public class UILabel : MonoBehaviour {
	public string text;
	internal override string Show() {
		return "\"" + text + "\"";
	}
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
	internal override string Show() {
		return mainTexture?.name;
	}
}

public static class NGUITools {
	public static void SetLayer(GameObject go, int layer) {
		go.layer = layer;
		foreach (Transform child in go.transform.children) {
			SetLayer(child.gameObject, layer);
		}
	}
}
