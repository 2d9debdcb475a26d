using UnityEngine;

/// <summary>
/// Level select: a horizontal swipe shows the next arena (drag left) or the previous one (drag
/// right). A tap leaves the arena as it is.
/// </summary>
public class SwipeControl : MonoBehaviour {

	// Arena shown, 0 to lastValue.
	public int currentValue = 0;

	private int lastValue = 2;
	private float minSwipeDistance = 50;
	private Vector3 pressPosition;
	private bool isPressed = false;

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			pressPosition = Input.mousePosition;
			isPressed = true;
		}

		if(Input.GetMouseButtonUp(0) && isPressed)
		{
			isPressed = false;
			float dx = Input.mousePosition.x - pressPosition.x;
			float dy = Input.mousePosition.y - pressPosition.y;
			// Only a long, mostly sideways drag counts as a swipe.
			if(Mathf.Abs(dx) > minSwipeDistance && Mathf.Abs(dx) > Mathf.Abs(dy))
			{
				if(dx < 0)
					currentValue = Mathf.Min(currentValue + 1, lastValue);
				else
					currentValue = Mathf.Max(currentValue - 1, 0);
			}
		}
	}
}
