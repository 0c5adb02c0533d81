// Stand-in of the engine's RectTransformUtility: converts between world, screen and rectangle-local points.
// A null camera means a screen-space overlay canvas, where screen and world x/y are the same.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
            {
                return new Vector2(worldPoint.x, worldPoint.y);
            }
            Vector3 screen = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(screen.x, screen.y);
        }

        // Casts the screen point straight into the screen (along +z) onto the rectangle's plane and gives the hit in
        // the rectangle's local space; false when the plane is edge-on. Only the overlay case (null camera) is
        // served, the one the scripts use.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (cam != null)
            {
                throw new System.NotSupportedException("RectTransformUtility stand-in: only a null camera (overlay canvas) is served.");
            }
            Vector3 origin = new Vector3(screenPoint.x, screenPoint.y, 0f);
            Vector3 direction = Vector3.forward;
            Vector3 normal = rect.rotation * Vector3.back;
            float facing = Vector3.Dot(normal, direction);
            if (Mathf.Abs(facing) < 1e-6f)
            {
                return false;
            }
            float distance = Vector3.Dot(normal, rect.position - origin) / facing;
            Vector3 world = origin + direction * distance;
            Vector3 local = rect.InverseTransformPoint(world);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }
    }
}
