using UnityEngine;

/// <summary>
/// Holds the card strip of the store and upgrade screens. The cards are this object's children
/// (each with SwipeGUI); dragging sideways slides them all, so the cards to the right come into
/// view.
/// </summary>
public class SwipeManager : MonoBehaviour {

	// The rect the cards are drawn in, in 1280x800 units.
	public float x1;
	public float x2;
	public float x3;
	public float x4;

	public Texture[] levels;
	public Texture buyBtn;
	public Texture TEX_GLOW;

	// The card last tapped.
	public int selectedIndex = 0;

	private Transform[] cards;
	private float[] startX;
	// How far the strip is slid, from -(last start - first start) up to 0.
	private float slide = 0;
	private float minSlide = 0;
	private float lastMouseX;
	private bool isDragging = false;

	static SwipeManager _instance = null;
	public static SwipeManager SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(SwipeManager)) as SwipeManager;
			}
			return _instance;
		}
	}

	void Start () {
		cards = new Transform[transform.childCount];
		startX = new float[transform.childCount];
		float firstX = 0;
		float lastX = 0;
		for(int i = 0; i < cards.Length; i++)
		{
			cards[i] = transform.GetChild(i);
			startX[i] = cards[i].localPosition.x;
			if(i == 0 || startX[i] < firstX) firstX = startX[i];
			if(i == 0 || startX[i] > lastX) lastX = startX[i];
		}
		// At the far end the last card stands where the first one started.
		minSlide = firstX - lastX;
	}

	void Update () {
		if(cards.Length == 0) return;

		if(Input.GetMouseButtonDown(0))
		{
			isDragging = true;
			lastMouseX = Input.mousePosition.x;
		}
		else if(isDragging && Input.GetMouseButton(0))
		{
			// Mouse pixels to 1280-wide layout units.
			float delta = (Input.mousePosition.x - lastMouseX) * 1280f / Screen.width;
			lastMouseX = Input.mousePosition.x;
			slide = Mathf.Clamp(slide + delta, minSlide, 0);
			for(int i = 0; i < cards.Length; i++)
			{
				Vector3 pos = cards[i].localPosition;
				cards[i].localPosition = new Vector3(startX[i] + slide, pos.y, pos.z);
			}
		}

		if(Input.GetMouseButtonUp(0))
		{
			isDragging = false;
		}
	}
}
