// Stand-in for the swipe-control asset that Example3DObjects calls, written from its callers:
// a whole number that a sideways drag moves by one, and a smoothed copy of it for the carousel.
using UnityEngine;

public class SwipeControl : MonoBehaviour {
	public bool skipAutoSetup;
	public bool clickEdgeToSwitch = true;
	public int maxValue;
	public int currentValue;
	public int startValue;
	public float partWidth;
	public float smoothValue;
	Rect mouseRect;
	bool pressed;
	float pressX;

	void Start () {
		if (!skipAutoSetup) Setup();
	}

	public void SetMouseRect (Rect rect) {
		mouseRect = rect;
	}

	public void Setup () {
		currentValue = startValue;
		smoothValue = startValue;
	}

	void Update () {
		float x = Input.mousePosition.x;
		if (Input.GetMouseButtonDown(0) && mouseRect.Contains(Input.mousePosition)) {
			pressed = true;
			pressX = x;
		}
		if (Input.GetMouseButtonUp(0) && pressed) {
			pressed = false;
			// Dragging left shows the next item, dragging right the previous one.
			int step = x <= pressX - partWidth ? 1 : x >= pressX + partWidth ? -1 : 0;
			if (step == 0 && clickEdgeToSwitch)
				step = x < partWidth ? -1 : x > Screen.width - partWidth ? 1 : 0;
			currentValue = (int)Mathf.Clamp(currentValue + step, 0, maxValue);
		}
		smoothValue = Mathf.Lerp(smoothValue, currentValue, Time.deltaTime * 10);
	}
}
