/*
 * Scrolls a ScrollRect vertically when its up or down arrow images are pressed. Awake finds the
 * ScrollRect on this object and wires an EventTrigger on each assigned arrow with PointerDown,
 * PointerEnter and PointerExit entries that call the virtual handlers. Enter and exit set a
 * per-arrow hover flag, and a press only scrolls while that flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollviewController : MonoBehaviour
{
    public Image upArrowImage;
    public Image downArrowImage;

    public float arrowScrollSpeed;

    private ScrollRect scrollRect;
    private bool mouseOverUpArrow;
    private bool mouseOverDownArrow;


    /// <summary>
    /// Each press moves verticalNormalizedPosition once, where 1 is the top. For example,
    /// arrowScrollSpeed 3 with deltaTime 0.02 adds 0.06, and from 0.98 the result 1.04 is clamped
    /// to 1.
    /// </summary>
    public virtual void OnUpArrowPointerDown(PointerEventData data)
    {
        if (mouseOverUpArrow){
            scrollRect.verticalNormalizedPosition += arrowScrollSpeed * Time.deltaTime;
            scrollRect.verticalNormalizedPosition = Mathf.Clamp01(scrollRect.verticalNormalizedPosition);
        }
    }

    public virtual void OnUpArrowPointerEnter(PointerEventData data)
    {
        mouseOverUpArrow = true;
    }

    public virtual void OnUpArrowPointerExit(PointerEventData data)
    {
        mouseOverUpArrow = false;
    }

    public virtual void OnDownArrowPointerDown(PointerEventData data)
    {
        if (mouseOverDownArrow){
            // Subtracting moves toward the bottom at 0, and the clamp keeps the value in the 0 to
            // 1 range the ScrollRect uses.
            scrollRect.verticalNormalizedPosition -= arrowScrollSpeed * Time.deltaTime;
            scrollRect.verticalNormalizedPosition = Mathf.Clamp01(scrollRect.verticalNormalizedPosition);
        }
    }
    
    public virtual void OnDownArrowPointerEnter(PointerEventData data)
    {
        mouseOverDownArrow = true;
    }

    public virtual void OnDownArrowPointerExit(PointerEventData data)
    {
        mouseOverDownArrow = false;
    }
        
    
    private void Awake()
    {
        // A ScrollRect is required on the same GameObject, because the press handlers use it
        // without a null check.
        scrollRect = GetComponent<ScrollRect>();
        // An unassigned arrow is skipped, so its handlers are never wired.
        if (upArrowImage) {
            EventTrigger trigger = upArrowImage.gameObject.GetOrAddComponent<EventTrigger>();
            var dragEntry = new EventTrigger.Entry();
            // The trigger is bound to PointerDown, which an image raises when pressed, and whose
            // event data is the PointerEventData the handler takes.
            dragEntry.eventID = EventTriggerType.PointerDown;
            // The trigger passes BaseEventData, so the cast is needed to match the handler's
            // signature.
            dragEntry.callback.AddListener((data) => { OnUpArrowPointerDown((PointerEventData)data); });
            trigger.triggers.Add(dragEntry);

            var enterEntry = new EventTrigger.Entry();
            enterEntry.eventID = EventTriggerType.PointerEnter;
            enterEntry.callback.AddListener((data) => { OnUpArrowPointerEnter((PointerEventData)data); });
            trigger.triggers.Add(enterEntry);

            var exitEntry = new EventTrigger.Entry();
            exitEntry.eventID = EventTriggerType.PointerExit;
            exitEntry.callback.AddListener((data) => { OnUpArrowPointerExit((PointerEventData)data); });
            trigger.triggers.Add(exitEntry);
        }

        // These are the same three entries as for the up arrow, bound to the down handlers.
        // Entries are appended, so any already on the trigger stay.
        if (downArrowImage) {
            EventTrigger trigger = downArrowImage.gameObject.GetOrAddComponent<EventTrigger>();
            var dragEntry = new EventTrigger.Entry();
            dragEntry.eventID = EventTriggerType.PointerDown;
            dragEntry.callback.AddListener((data) => { OnDownArrowPointerDown((PointerEventData)data); });
            trigger.triggers.Add(dragEntry);

            var enterEntry = new EventTrigger.Entry();
            enterEntry.eventID = EventTriggerType.PointerEnter;
            enterEntry.callback.AddListener((data) => { OnDownArrowPointerEnter((PointerEventData)data); });
            trigger.triggers.Add(enterEntry);

            var exitEntry = new EventTrigger.Entry();
            exitEntry.eventID = EventTriggerType.PointerExit;
            exitEntry.callback.AddListener((data) => { OnDownArrowPointerExit((PointerEventData)data); });
            trigger.triggers.Add(exitEntry);
        }
    }
}
