/*
 * Turns drags on this UI element into a horizontal value, the pointer's x delta times speed, which
 * returns to zero on release or when no drag arrives between updates. IsPressed tracks whether a
 * pointer is down.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Touchpad : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler {

    public float speed = 1f;

    private bool isPressed;
    private float horizontalValue;

    private bool isDragged;

    public float HorizontalValue
    {
        get {
            return horizontalValue;
        }
    }

    public bool IsPressed
    {
        get {
            return isPressed;
        }
    }

    void Update() {
        // OnDrag sets the flag and this clears it, so a value lasts only until the next update
        // that has no new drag.
        if(!isDragged) {
            horizontalValue = 0f;
        }
        isDragged = false;
    }
    #region IDragHandler implementation
    public void OnDrag(PointerEventData eventData) {
        isDragged = true;
        horizontalValue = eventData.delta.x*speed;
    }
    #endregion

    #region IPointerDownHandler implementation
    public void OnPointerDown(PointerEventData eventData) {
        isPressed = true;

    }
    #endregion

    #region IPointerUpHandler implementation
    public void OnPointerUp(PointerEventData eventData) {
        isPressed = false;
        horizontalValue = 0f;
    }
    #endregion
}
