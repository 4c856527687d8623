// Stand-in for NGUI's widgets: a label that holds its text, and the listener that hands a tap
// (NGUI's OnClick message) on to onClick. Only the members that src/ calls.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go){
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}

	void OnClick(){
		if(onClick != null) onClick(gameObject);
	}
}
