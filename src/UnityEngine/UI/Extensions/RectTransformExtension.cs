/*
 * Extension method that re-expresses one RectTransform's position as an anchored position for
 * another RectTransform, passing through screen coordinates.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public static class RectTransformExtension
    {
        public static Vector2 switchToRectTransform(this RectTransform from, RectTransform to)
        {
            Vector2 localPosition;
            // Pivot offset of the source rect, computed per axis as size times pivot plus the
            // rect's minimum edge.
            Vector2 rectTransformPivotOffset = new Vector2(from.rect.width * from.pivot.x + from.rect.xMin, from.rect.height * from.pivot.y + from.rect.yMin);
            // Passing a null camera converts in the way Unity uses for screen-space-overlay
            // canvases.
            Vector2 newScreenPoint = RectTransformUtility.WorldToScreenPoint(null, from.position);
            newScreenPoint += rectTransformPivotOffset;

            RectTransformUtility.ScreenPointToLocalPointInRectangle(to, newScreenPoint, null, out localPosition);

            Vector2 pivotBasedOffset = new Vector2(to.rect.width * to.pivot.x + to.rect.xMin, to.rect.height * to.pivot.y + to.rect.yMin);

            // Adds to's anchoredPosition to the point's local position in to, then subtracts to's
            // own pivot offset.
            return to.anchoredPosition + localPosition - pivotBasedOffset;
        }
    }
}
