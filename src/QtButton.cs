/*
 * Toggle button that shows one of two images. A click reports the current IsActive to OnClick
 * subscribers and then flips it. Update sees IsActive differ from the last applied state, then
 * swaps which image is shown and recolors the text. Because the event carries the value from
 * before the flip, a listener sees true, false, true on successive clicks when IsActive starts
 * true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class QtButton : MonoBehaviour, IPointerClickHandler
{
    [Header("按钮图片设置")]

    [Tooltip("激活时所用图片")]
    public Image ActiveImage;

    [Tooltip("激活时图片所用颜色")]
    public Color ActiveImageColor = Color.white;

    [Tooltip("禁用时所用图片")]
    public Image InactiveImage;
    
    [Tooltip("禁用时图片所用颜色")]
    public Color InactiveImageColor = Color.white;

    [Tooltip("按钮是否激活")]
    public bool IsActive = true;

    /// <summary>
    /// Starts false, so when IsActive starts true the first Update applies the state again after
    /// Awake.
    /// </summary>
    bool mLastState = false;

    [Header("按钮文字设置")]

    [Tooltip("按钮文本")]
    public Text Text = null;

    [Tooltip("激活时文本所用颜色")]
    public Color ActiveTextColor = Color.black;

    [Tooltip("禁用时文本所用颜色")]
    public Color InactiveTextColor = Color.black;

    public event Action<GameObject, bool> OnClick;

    public void OnPointerClick(PointerEventData eventData)
    {
        if(OnClick != null)
            OnClick.Invoke(gameObject, IsActive);
        IsActive = !IsActive;
    }

    void Awake()
    {
        //初始化按钮状态
        SetState(IsActive);
    }

    void Update()
    {
        //状态改变时重设状态
        if (mLastState != IsActive)
        {
            SetState(IsActive);
            mLastState = IsActive;
        }
    }

    /// <summary>
    /// Needs ActiveImage, InactiveImage and Text assigned. It can also be called directly to apply
    /// a state without changing IsActive.
    /// </summary>
    public void SetState(bool isActive)
    {
        //依照isActive设置按钮的图片和文本状态
        if (isActive)
        {
            InactiveImage.enabled = false;
            ActiveImage.enabled = true;
            ActiveImage.color = ActiveImageColor;
            Text.color = ActiveTextColor;
        }
        else
        {
            ActiveImage.enabled = false;
            InactiveImage.enabled = transform == null ? false : true;
            InactiveImage.color = InactiveImageColor;
            Text.color = InactiveTextColor;
        }
    }

    public void SetText(string text)
    {
        Text.text = text;
    }
}
