// Stand-in for the Unity engine (UnityEngine.UI); not part of the game.
using System;

namespace UnityEngine.UI
{
    /// <summary>A text label.</summary>
    public class Text : MaskableGraphic
    {
        [SerializeField]
        private string m_Text = string.Empty;

        [SerializeField]
        private FontStyle m_FontStyle = FontStyle.Normal;

        [SerializeField]
        private int m_FontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            // Unity keeps an empty string, never null.
            set { m_Text = value ?? string.Empty; }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set { m_FontStyle = value; }
        }

        /// <summary>
        /// Width the text needs on one line. No font is loaded here, so this is a plain
        /// approximation: the longest line's character count × fontSize × 0.5. Rich-text tags take no
        /// room, as in Unity.
        /// </summary>
        public virtual float preferredWidth
        {
            get
            {
                int longestLine = 0;
                foreach (string line in System.Text.RegularExpressions.Regex.Replace(m_Text, "</?(b|i|size|color|material|quad)(=[^>]*)?>", string.Empty).Split('\n'))
                {
                    longestLine = Math.Max(longestLine, line.TrimEnd('\r').Length);
                }
                return longestLine * m_FontSize * 0.5f;
            }
        }
    }
}
