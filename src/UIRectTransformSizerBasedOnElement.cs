/*
 * Sizes this RectTransform from a target's sizeDelta. Execute copies the chosen axes and adds
 * their offsets, and GetCurrentOffset measures the present difference from the target.
 */
using UnityEngine;

public class UIRectTransformSizerBasedOnElement : MonoBehaviour
{  
    public RectTransform targetRectTransform;
    public bool copyWidth;
    public bool copyHeight; 
    public float widthOffset;
    public float heightOffset;

    private RectTransform currentRectTransform;

    public void Execute()
    {
        if (currentRectTransform == null){
            currentRectTransform = GetComponent<RectTransform>();    
        }
        
        // For example, with a target of 200 by 50, copyWidth only and widthOffset 20, the width
        // becomes 200 and then 220, and the height stays as it was.
        currentRectTransform.sizeDelta = new Vector2(copyWidth ? targetRectTransform.sizeDelta.x : currentRectTransform.sizeDelta.x, copyHeight ? targetRectTransform.sizeDelta.y : currentRectTransform.sizeDelta.y);
        // The offset applies only to a copied axis, so calling Execute again keeps the same size.
        currentRectTransform.sizeDelta += new Vector2(copyWidth ? widthOffset : 0f, copyHeight ? heightOffset : 0f);
    }

    public Vector2 GetCurrentOffset()
    {  
        // Without a target the offset is zero. On an axis Execute copied, this returns that axis's
        // offset, such as 20 in the example above.
        if (targetRectTransform != null){
            var myRectTransform = GetComponent<RectTransform>();

            return new Vector2(myRectTransform.sizeDelta.x - targetRectTransform.sizeDelta.x,
                                myRectTransform.sizeDelta.y - targetRectTransform.sizeDelta.y);
        }
        return Vector2.zero;

    }

}
