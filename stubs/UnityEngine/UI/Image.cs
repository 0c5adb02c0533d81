// Stand-in of the engine's UI Image: keeps its sprite, the sprite shown in its place, and its fill amount (0 to 1).
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;

        private Sprite m_OverrideSprite;

        private float m_FillAmount = 1f;

        // Reads give the sprite shown: the override when one is set, else the sprite.
        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
            set { m_OverrideSprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }
}
