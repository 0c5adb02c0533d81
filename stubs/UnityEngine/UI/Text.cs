// Stand-in of the engine's UI Text: keeps the string, font, alignment and line spacing the scripts set.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        private string m_Text = string.Empty;

        public Font font;

        public TextAnchor alignment = TextAnchor.UpperLeft;

        public float lineSpacing = 1f;

        // As in the engine, null is kept as an empty string.
        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }
}
