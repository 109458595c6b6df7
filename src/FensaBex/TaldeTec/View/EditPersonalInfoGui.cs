/*
 * Edit screen for the user's personal info. Init looks up named children through GameObjectRef and
 * attaches click handlers for birthday, nickname and back. Open slides the panel in from x = -1000
 * and refreshes EditPersonalView, while Close slides it back out before hiding it. A birthday is
 * chosen through a date picker only while the birthday text is empty, and is written both to that
 * text and to EditPersonalView.PersonalInfo. The nickname editor keeps the text from when it
 * opened so it can restore it on cancel or when the text is too wide. Back sends the collected
 * changes and then closes through GuiManager.
 */
using UnityEngine;
using FensaBex.Common;
using UnityEngine.UI;
using System;
using UniRx;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
using DG.Tweening;
using TaldeTec;


namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Each reference key looked up in Init must exist on this object's GameObjectRef, or Init
    /// fails before the later handlers are attached.
    /// </summary>
    public class EditPersonalInfoGui : BaseGui
    {
        // 项视图
        public EditPersonalInfoView EditPersonalView;
        /// <summary>
        /// Unbound together with EditPersonalView in Cleanup.
        /// </summary>
        public UserIconView UserIconView;
        // 设置生日组
        GameObject _mSetBirthday;
        // 时间选择器
        QtDatePicker _mQtDatePicker;
        // 显示时间文本
        InputField _mBirthdayText;
        // 昵称
        InputField _mNickname;
        // 昵称框架
        GameObject _mNickFrame;
        // 性别
        Toggle _man;
        // 开始昵称
        string mStartNickname;

        #region 初始化

        /// <summary>
        /// base.Init runs first, then children are fetched by key; the same child object also
        /// serves as the click target for some keys.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // 引用
            GameObjectRef reference = GetComponent<GameObjectRef>();

            // 生日组
            _mSetBirthday = reference["SetBirthday"];
            // Displays the chosen birthday; an empty text means no birthday has been set yet,
            // which gates the picker in Birthday_OnClick.
            _mBirthdayText = reference["InputField"].GetComponent<InputField>();
            _mQtDatePicker = reference["QtDatePicker"].GetComponent<QtDatePicker>();

            // 设置生日
            EventTriggerListener.Get(reference["Birthday"]).OnClick += Birthday_OnClick;
            EventTriggerListener.Get(reference["BirthdayBtn"]).OnClick += BirthdayBtn_OnClick;

            // 返回按钮
            EventTriggerListener.Get(reference["Btn"]).OnClick += Back_OnClick;

            // 昵称
            _mNickFrame = reference["NickFrame"];
            _mNickname = reference["NicknameFrame"].GetComponent<InputField>();
            // 点击昵称
            EventTriggerListener.Get(reference["Nickname"]).OnClick += Nickname_OnClick;
            // 点击关闭按钮
            EventTriggerListener.Get(reference["NickClose"]).OnClick += NickClose_OnClick;
            // 点击保存按钮
            EventTriggerListener.Get(reference["NickArrow"]).OnClick += NickArrow_OnClick;

            //性别
            _man = reference["Man"].GetComponent<Toggle>();
        }

        /// <summary>
        /// Detaches both views after the base cleanup.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            EditPersonalView.Unbind();
            UserIconView.Unbind();
        }
        #endregion

        #region 打开界面


        /// <summary>
        /// The panel is hidden and snapped to x = -1000 with a zero-length tween, base.Open runs
        /// from that tween's completion, and a 0.35 s tween then moves it to 0. RefreshData is
        /// called right away and does not wait for either tween.
        /// </summary>
        override public void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
            RefreshData();




        }
        #endregion

        #region 关闭界面


        /// <summary>
        /// base.Close runs only after the 0.35 s slide to x = -1000 finishes, so the panel stays
        /// visible while it moves out.
        /// </summary>
        override public void Close()
        {
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }
        #endregion

        /// <summary>
        /// One character class of ASCII and full-width punctuation plus the space; every match is
        /// removed by Filtration, so "a b!c" becomes "abc".
        /// </summary>
        readonly Regex reg = new Regex(@"[`~!@#$^&*()=|{}':;',\[\].<>/?~！@#￥……&*（）——|{}【】‘；：”“'。，、？ ]");

        private void RefreshData()
        {
            EditPersonalView.RefreshData();
        }

        #region 生日
        /// <summary>
        /// 点击生日文本框
        /// </summary>
        /// <param name="obj"></param>
        void Birthday_OnClick(GameObject obj)
        {
            print("点击生日");
            // 如果是没有输入过生日文本框
            if (string.IsNullOrEmpty(_mBirthdayText.text))
            {
                print("没有设置过生日");
                // When no birthday is set yet, the picker opens at 1 January 1990 before the
                // birthday group is shown.
                _mQtDatePicker.DefaultDate = new DateTime(1990, 1, 1);
                _mSetBirthday.SetActive(true);
            }else {
                print("已经设置生日，不可重复设置");
            }
        }

        /// <summary>
        /// 设置生日
        /// </summary>
        /// <param name="obj"></param>
        void BirthdayBtn_OnClick(GameObject obj)
        {
            // 设置生日
            _mBirthdayText.text = _mQtDatePicker.CurrentDate.ToShortDateString();
            // The picker date is stored in PersonalInfo, which Back_OnClick later sends; the
            // display text uses ToShortDateString, so its format follows the current culture.
            EditPersonalView.PersonalInfo.BirthdayData = _mQtDatePicker.CurrentDate;
            _mSetBirthday.SetActive(false);
        }

        #endregion

        #region 返回发送修改数据
        /// <summary>
        /// 返回并且发送修改数据
        /// </summary>
        /// <param name="obj"></param>
        void Back_OnClick(GameObject obj)
        {
            // Changes are sent before the close request, so they leave while this view and its
            // data are still bound.
            EditPersonalView.ExecuteChangePersonalInfo();
            GuiManager.Instance.Close(this);
        }
        #endregion

        #region 昵称
        /// <summary>
        /// 点击昵称文本框
        /// </summary>
        /// <param name="obj"></param>
        void Nickname_OnClick(GameObject obj)
        {
            // 记录   开始昵称
            mStartNickname = _mNickname.text;
            // The text saved just before the frame opens is what NickClose_OnClick and an
            // over-long nickname restore.
            _mNickFrame.SetActive(true);
        }
        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        /// <param name="obj"></param>
        void NickClose_OnClick(GameObject obj)
        {
            // Cancelling drops any typed edits by putting back the saved nickname.
            _mNickname.text = mStartNickname;
            _mNickFrame.SetActive(false);
        }
        /// <summary>
        /// 点击箭头按钮
        /// </summary>
        /// <param name="obj"></param>
        void NickArrow_OnClick(GameObject obj)
        {
            // 获取字符长度
            int length = CalculateLengthOfText(_mNickname.text, _mNickname.textComponent);
            // The length is the total glyph advance in pixels, not a character count; if each
            // glyph advanced 20, 12 characters give 240 and 11 give 220.
            print("当前长度：" + length);

            // 如果字符长度大于直接返回
            if (length > 232)
            {
                _mNickname.text = mStartNickname;
                Toast.Instance.ShowMessage("昵称过长，请重新输入");
            }
            else
            {
                _mNickFrame.SetActive(false);
            }
        }

        void NickChanged(string content)
        {
            // Writes the input back with every character matched by reg removed.
            _mNickname.text = Filtration(content);
        }
        /// <summary>
        /// 过滤字符串
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        string Filtration(string content)
        {   
            // 过滤某些字符特殊字符
            return reg.Replace(content, "");
        }
        /// <summary>
        /// 计算字符串长度
        /// </summary>
        /// <param name="message"></param>
        /// <param name="tex"></param>
        /// <returns></returns>
        int CalculateLengthOfText(string message, Text tex)
        {
            // The sum of the advance values of each character's glyph at the text component's font
            // size; an empty message gives 0.
            int totalLength = 0;

            Font myFont = tex.font; 
            // Glyphs are requested at this size and style first, so GetCharacterInfo can find them
            // in the font texture.
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo;
            characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize);
                totalLength += characterInfo.advance;
            }

            return totalLength;
        }
        #endregion
    }
}
