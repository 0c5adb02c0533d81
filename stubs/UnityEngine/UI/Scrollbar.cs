// Stand-in of the engine's UI Scrollbar: keeps the handle position, a value from 0 to 1.
namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        private float m_Value = 0f;

        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp01(value); }
        }
    }
}
