/*
 * Spins the object about its vertical axis when the first touch or the left mouse button is
 * dragged sideways, and lets the spin fade out after release. Each frame the pointer's horizontal
 * movement is turned into degrees and applied as a rotation. The stored position is then reset to
 * the current one, so the next frame measures only fresh movement.
 */
using UnityEngine;

public class CarRotator : MonoBehaviour
{
    float oldInputPosition;
    float newInputPosition;
    float diffPosition;
    float pixelsPerDegree = 2;
    float spinDecay = 0.9f;

    // Use this for initialization
    void Start()
    {

        animation.Play("Smoke");
        animation["Smoke"].normalizedSpeed = 0.15f;
        animation.wrapMode = WrapMode.Loop;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (touch.fingerId == 0)
                    {
                        oldInputPosition = touch.position.x;
                    }
                }

                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                {
                    if (touch.fingerId == 0)
                    {
                        newInputPosition = touch.position.x;
                    }
                }

                if (touch.phase == TouchPhase.Ended)
                {
                    if (touch.fingerId == 0)
                    {
                        oldInputPosition = newInputPosition;
                    }
                }
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            oldInputPosition = Input.mousePosition.x;
        }
        if (Input.GetMouseButton(0))
        {
            newInputPosition = Input.mousePosition.x;
        }
        if (Input.GetMouseButtonUp(0))
        {
            oldInputPosition = newInputPosition;
        }
        if (oldInputPosition != newInputPosition)
        {
            // With pixelsPerDegree at 2, a 40-pixel drag within one frame gives 20 degrees of
            // turn.
            diffPosition = (newInputPosition - oldInputPosition) / pixelsPerDegree;
        }
        else
        {
            // With no new movement, the last spin is scaled by 0.9 every frame, so 20 degrees
            // becomes 18, then 16.2, fading toward zero.
            diffPosition = diffPosition * spinDecay;
        }

        // The drag amount is negated, and 0.05 degrees are added every frame so the object keeps
        // turning slowly when idle.
        transform.Rotate(0, -diffPosition + (0.05f), 0);

        // This makes the next frame's difference zero unless the pointer moves, which lets the
        // decay branch take over.
        oldInputPosition = newInputPosition;
    }


}
