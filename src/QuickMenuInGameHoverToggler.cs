/*
 * Checks what is under the mouse every updateInterval seconds and fades the in-game quick menu in
 * while any UI hit is named InGameHoverToggler, and out otherwise. Awake takes the CanvasGroup
 * from UIController, Start finds the raycaster and event system by tag, and Update raycasts and
 * calls ShowMenu on each poll. Each call stops the previous fade on SoundController and starts a
 * new one from the current alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class QuickMenuInGameHoverToggler : MonoBehaviour
{
    public float updateInterval;
    public float fadeDuration;

    private CanvasGroup quickMenuCanvasGroup;
    private float updateTimer;
    private GraphicRaycaster graphicRaycaster;
    private PointerEventData pointerEventData;
    private EventSystem eventSystem;
    private Coroutine showCoroutine;
    
    private void Start()
    {
        graphicRaycaster = GameObject.FindGameObjectWithTag(Tags.Canvas).GetComponent<GraphicRaycaster>();
        eventSystem = GameObject.FindGameObjectWithTag(Tags.EventSystem).GetComponent<EventSystem>();
    }

    private void Update()
    {
        if (updateTimer < Time.time){
            // This is the next poll time. For example, at Time.time 4.0 with updateInterval 0.25,
            // the next raycast runs once Time.time passes 4.25.
            updateTimer = Time.time + this.updateInterval;
            pointerEventData = new PointerEventData(eventSystem);
            pointerEventData.position = Input.mousePosition;

            //Create a list of Raycast Results
            List<RaycastResult> results = new List<RaycastResult>();

            //Raycast using the Graphics Raycaster and mouse position
            graphicRaycaster.Raycast(pointerEventData, results);
            var hitFound = false;

            //Check whether any result returned is the hover toggler on the Canvas
            foreach (RaycastResult result in results)
            {
                // The hit object's name must match exactly, so renaming it in the scene stops the
                // menu from showing.
                if (result.gameObject.name == "InGameHoverToggler"){
                    hitFound = true;
                    break;
                }
            }

            // This is called on every poll, even when the result has not changed. A fade longer
            // than updateInterval is therefore restarted before it reaches its final snap, and
            // only the MoveTowards steps carry alpha toward the target.
            this.ShowMenu(hitFound);
        }
    }

    private void ShowMenu(bool state)
    {
        if (showCoroutine != null){
            Singleton<SoundController>.instance.StopCoroutine(showCoroutine);    
        }

        showCoroutine = Singleton<SoundController>.instance.StartCoroutine(ShowMenuCo(state));
    }

    private IEnumerator ShowMenuCo(bool state)
    {
        var speed = Time.fixedDeltaTime / fadeDuration;
        var elapsed = 0.0f;
        while(elapsed <= fadeDuration)
        {
            if (quickMenuCanvasGroup != null){
                quickMenuCanvasGroup.alpha = Mathf.MoveTowards(quickMenuCanvasGroup.alpha, state == false ? 0 : 1, speed);    
            }

            elapsed += Time.fixedDeltaTime;
            
            yield return new WaitForFixedUpdate();
        }   

        if (quickMenuCanvasGroup != null){
            quickMenuCanvasGroup.alpha = state == false ? 0 : 1;    
        }
    }

    private void Awake()
    {
        quickMenuCanvasGroup = Singleton<UIController>.instance.quickMenuController.screenGo.GetComponent<CanvasGroup>();
    }
}
