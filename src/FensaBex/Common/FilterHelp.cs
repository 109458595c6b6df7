using System;
using System.Linq;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// The sensitive-word filter for names the user types: a text containing one of Words, in any case.
    /// </summary>
    public class FilterHelp : MonoBehaviour
    {
        public string[] Words = { "admin", "管理员", "客服", "官方", "fuck", "shit", "傻逼", "操你", "尼玛", "色情", "赌博", "毒品" };

        /// <summary>
        /// True when the text contains a sensitive word.
        /// </summary>
        public bool OnValueChanged(string text)
        {
            return !string.IsNullOrEmpty(text) && Words.Any(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
