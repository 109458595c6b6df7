/*
 * Lays out today's date, written with 年, 月 and 日 after the year, month and day, as one cloned text
 * item per character on an arc. Awake fills the clones, which are created under the template's
 * parent, and Update positions them every frame.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TaldeTec
{
    public class SignDateCtr : MonoBehaviour
    {
        [SerializeField] private float _space;

        [SerializeField] private float _radius;

        [SerializeField] private GameObject _textItem;

        private readonly List<RectTransform> _textItems = new List<RectTransform>();

        public void Awake()
        {
            var s = $"{System.DateTime.Now.Year}年{System.DateTime.Now.Month}月{System.DateTime.Now.Day}日";
            var chars = s.ToCharArray();

            for (var i = 0; i < chars.Length; i++)
            {
                RectTransform rt;
                if (this._textItems.Count > i)
                {
                    rt = this._textItems[i];
                }
                else
                {
                    rt = Instantiate(this._textItem).GetComponent<RectTransform>();
                    rt.transform.SetParent(this._textItem.transform.parent, false);
                    this._textItems.Add(rt);
                }

                rt.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = chars[i].ToString();
                rt.gameObject.SetActive(true);
            }
        }

        private void Update()
        {
            for (var i = 0; i < this._textItems.Count; i++)
            {
                // Item i from the end sits at i*_space degrees on a circle of _radius and is
                // rotated by the same angle, so the last character is at 0°. With _space 10 and
                // three items, the angles are 20°, 10° and 0° in reading order.
                var degree = i * this._space;
                var index = this._textItems.Count - i - 1;
                Vector2 pos = this._radius * new Vector2(Mathf.Cos(degree * Mathf.Deg2Rad),
                                  Mathf.Sin(degree * Mathf.Deg2Rad));

                this._textItems[index].anchoredPosition = pos;
                this._textItems[index].localEulerAngles = new Vector3(0f, 0f, degree);
            }
        }
    }
}
