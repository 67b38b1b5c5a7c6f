/*
 * Fades the shared quick menu in or out when the pointer enters this object, then hides this
 * object and switches two lists of objects on and off. Awake caches the menu's CanvasGroup from
 * MainMenuController, and OnPointerEnter starts the fade through ShowMenu before deactivating
 * itself. The fade runs on the SoundController singleton, so it keeps going after this object is
 * inactive. Its handle is static, so any instance cancels another's fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class QuickMenuHoverToggler : MonoBehaviour, IPointerEnterHandler
{
    public bool willShow;
    public bool startActiveState;
    public List<GameObject> onEnterToggleOn;
    public List<GameObject> onEnterToggleOff;
    public float fadeDuration;

    private CanvasGroup quickMenuCanvasGroup;
    public static Coroutine showCoroutine;
    

    public void Reset() 
    { 
        gameObject.SetActive(startActiveState);
        if (showCoroutine != null){
            Singleton<SoundController>.instance.StopCoroutine(showCoroutine);    
        }
    } 

    public void OnPointerEnter(PointerEventData eventData)
    {
        ShowMenu(willShow);
        gameObject.SetActive(false);
        onEnterToggleOn.ForEach(x => x.SetActive(true));
        onEnterToggleOff.ForEach(x => x.SetActive(false));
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
        // This is the alpha step per fixed step. For example, fixedDeltaTime 0.02 and fadeDuration
        // 0.5 give 0.04, so a full 0-to-1 fade takes 25 steps before the final snap.
        var speed = Time.fixedDeltaTime / fadeDuration;
        var elapsed = 0.0f;
        while(elapsed <= fadeDuration)
        {
            quickMenuCanvasGroup.alpha = Mathf.MoveTowards(quickMenuCanvasGroup.alpha, state == false ? 0 : 1, speed);
            
            elapsed += Time.fixedDeltaTime;
            
            yield return new WaitForFixedUpdate();
        }   

        quickMenuCanvasGroup.alpha = state == false ? 0 : 1; 
    }

    private void Awake()
    {
        quickMenuCanvasGroup = Singleton<MainMenuController>.instance.quickMenuController.screenGo.GetComponent<CanvasGroup>();
    }
}
