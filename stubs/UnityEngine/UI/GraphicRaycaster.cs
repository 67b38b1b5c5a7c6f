// Stand-in for the Unity engine (UnityEngine.UI); not part of the game.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Finds the UI graphics under a screen point on this canvas (the raycaster's object and its
    /// children).
    /// </summary>
    public class GraphicRaycaster : UIBehaviour
    {
        /// <summary>
        /// Adds a result for every graphic under the canvas that is active and enabled, is a raycast
        /// target, is not under a CanvasGroup with blocksRaycasts off, and whose rect holds the
        /// pointer. As for Unity's screen-space overlay canvas, the screen point is taken as a world
        /// point, brought into the RectTransform's local space and tested against its rect.
        /// Results come topmost first: later in the hierarchy is drawn on top.
        /// </summary>
        public virtual void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Graphic[] graphics = GetComponentsInChildren<Graphic>();
            for (int i = graphics.Length - 1; i >= 0; i--)
            {
                Graphic graphic = graphics[i];
                if (!graphic.IsActive() || !graphic.raycastTarget || graphic.rectTransform == null)
                {
                    continue;
                }
                if (!BlocksRaycasts(graphic.transform) || !Contains(graphic.rectTransform, eventData.position))
                {
                    continue;
                }
                RaycastResult result = new RaycastResult();
                result.gameObject = graphic.gameObject;
                resultAppendList.Add(result);
            }
        }

        private static bool Contains(RectTransform rectTransform, Vector2 screenPoint)
        {
            Vector3 local = rectTransform.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
            return rectTransform.rect.Contains(new Vector2(local.x, local.y));
        }

        /// <summary>False when an enabled CanvasGroup on the object or a parent has blocksRaycasts off.</summary>
        private static bool BlocksRaycasts(Transform transform)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (group.enabled && !group.blocksRaycasts)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
