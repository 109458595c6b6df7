/// <summary>
/// Underlines link.
/// </summary>
//用于给组合控件的link 自动在文本下方生成下划线
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LinkUnderLine : MonoBehaviour {

    void Awake () {

    }

    // Use this for initialization
    void Start () {
        foreach (Transform trans in transform)
        {
            if (trans.GetComponent<Text>() != null)
            {
                CreateLink(trans.GetComponent<Text>(), null);
            }
        }
    }

    /// <summary>
    /// Clones the Text as its own child, stretched over its rect in the same color, and fills the
    /// clone with enough underscores to span the original's width. A null text does nothing. A
    /// Button that calls onClickBtn is added to the original only when a handler is given.
    /// </summary>
    public void CreateLink(Text text, UnityAction onClickBtn)
    {
        if (text == null)
        {
            return;
        }
        Text textUnderline = Instantiate(text)as Text;
        textUnderline.name = "Underline";
        textUnderline.transform.SetParent(text.transform);
        RectTransform rectTransform = textUnderline.rectTransform;
        rectTransform.anchoredPosition3D = Vector3.zero;
        rectTransform.offsetMax = Vector2.zero;
        rectTransform.offsetMin = Vector2.zero;
        rectTransform.anchorMax = Vector2.one;
        rectTransform.anchorMin = Vector2.zero;
		textUnderline.color = text.color;
        textUnderline.transform.localScale = Vector3.one;

        textUnderline.text = "_";
        // The width of a single underscore is the unit for the count below; the clone is then
        // shifted left by half of it.
        var onceWidth = textUnderline.preferredWidth;
        textUnderline.transform.localPosition = new Vector3(-onceWidth/2, 0f, 0f);        
        // For example, text 100 wide with an underscore 7 wide gives 100/7 ≈ 14.3, which rounds to
        // 14; the loop from 1 then writes 13 underscores.
        int num = Mathf.RoundToInt(text.preferredWidth / onceWidth);

        textUnderline.text = "";
        for (int i = 1; i < num; i++)
        {
            textUnderline.text+="_";
        }      
        // Activated explicitly because the clone copies the source's active state.
        textUnderline.gameObject.SetActive(true);

        if (onClickBtn != null)
        {
            var btn = text.gameObject.AddComponent<Button>();
            btn.onClick.AddListener(onClickBtn);
        }
    }
}
