// Stand-in of the engine's Camera: nothing is rendered; it keeps its field of view and projects
// world points to the screen with plain perspective maths over the whole screen.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // Vertical field of view in degrees.
        public float fieldOfView = 60f;

        // x, y in pixels from the bottom-left corner; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float width = Screen.width;
            float height = Screen.height;
            float aspect = height > 0f ? width / height : 1f;
            float halfHeight = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * local.z;
            if (Mathf.Abs(halfHeight) < 1e-6f)
            {
                return new Vector3(width * 0.5f, height * 0.5f, local.z);
            }
            float ndcX = local.x / (halfHeight * aspect);
            float ndcY = local.y / halfHeight;
            return new Vector3((ndcX + 1f) * 0.5f * width, (ndcY + 1f) * 0.5f * height, local.z);
        }
    }
}
