// Stand-in of the engine's CanvasGroup: the fade (alpha, kept within 0 to 1) and raycast switch of a UI panel.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1f;

        public bool blocksRaycasts = true;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }
    }
}
