using UnityEngine;

/// <summary>
/// Turns a finger's drag into one-frame swipe flags. A swipe counts once the drag passes the dead
/// zone, along its longer axis; the drag then starts over.
/// </summary>
public class MobileInput : MonoBehaviour
{
    public static MobileInput Instance { set; get; }

    public float deadZone = 100f;

    private bool isDraging;
    private Vector2 startTouch;

    public bool SwipeLeft { get; private set; }
    public bool SwipeRight { get; private set; }
    public bool SwipeUp { get; private set; }
    public bool SwipeDown { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        SwipeLeft = SwipeRight = SwipeUp = SwipeDown = false;

        if (Input.GetMouseButtonDown(0))
        {
            isDraging = true;
            startTouch = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isDraging = false;
        }

        if (!isDraging)
        {
            return;
        }

        Vector2 swipeDelta = (Vector2)Input.mousePosition - startTouch;
        if (swipeDelta.magnitude > deadZone)
        {
            if (Mathf.Abs(swipeDelta.x) > Mathf.Abs(swipeDelta.y))
            {
                SwipeLeft = swipeDelta.x < 0;
                SwipeRight = swipeDelta.x > 0;
            }
            else
            {
                SwipeDown = swipeDelta.y < 0;
                SwipeUp = swipeDelta.y > 0;
            }
            isDraging = false;
        }
    }
}
