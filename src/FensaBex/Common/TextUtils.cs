using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// Line measuring for a Text: text wraps at the rect's width, character by character (as
    /// Chinese text does), measured with the Text's font and size, and also breaks at '\n'.
    /// </summary>
    public static class TextUtils
    {
        public static int GetLineCount(this Text label, string text)
        {
            return LineEnds(label, text).Count;
        }

        /// <summary>
        /// The start of text that fills the first lineCount lines.
        /// </summary>
        public static string GetLineText(this Text label, string text, int lineCount)
        {
            var ends = LineEnds(label, text);
            return ends.Count <= lineCount ? text : text.Substring(0, ends[lineCount - 1]);
        }

        /// <summary>
        /// Shows as many lines of text as the rect's height holds (at least one), ending with "..."
        /// when some was left out.
        /// </summary>
        public static void SetTextomit(this Text label, string text)
        {
            text = text ?? "";
            var lines = Mathf.Max(1, Mathf.FloorToInt(label.rectTransform.rect.height / (label.fontSize * 1.15f)));
            if (GetLineCount(label, text) > lines)
            {
                var shown = GetLineText(label, text, lines);
                text = shown.Substring(0, Mathf.Max(0, shown.Length - 2)) + "...";
            }

            label.text = text;
        }

        /// <summary>
        /// The index in text where each line ends; a '\n' belongs to the line it ends.
        /// </summary>
        private static List<int> LineEnds(Text label, string text)
        {
            var ends = new List<int>();
            text = text ?? "";
            var width = label.rectTransform.rect.width;
            label.font.RequestCharactersInTexture(text, label.fontSize, label.fontStyle);
            float x = 0;
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    ends.Add(i + 1);
                    x = 0;
                    continue;
                }

                CharacterInfo info;
                label.font.GetCharacterInfo(text[i], out info, label.fontSize);
                if (width > 0 && x > 0 && x + info.advance > width)
                {
                    ends.Add(i);
                    x = 0;
                }

                x += info.advance;
            }

            ends.Add(text.Length);
            return ends;
        }
    }
}
