/*
 * Runs a feedback form. Init looks up the Content, MailAddr, Summit and Back objects through
 * GameObjectRef, wires their listeners and resolves FeedbackService from the uFrame container, so
 * it must run before Open, which uses the fields. Open empties both inputs. Submit checks the
 * content, sends a QuestionDto holding the mail address and content, shows the result as a toast,
 * and closes the panel only on success.
 */
using System;
using System.Text.RegularExpressions;
using FensaBex.Common;
using Newtonsoft.Json;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class OpinionGui : BaseGui
    {
        private readonly string FailTip = "发送内容不能为空";
        private readonly string SucceedTip = "提交成功";
        private InputField mMailAddr;
        private InputField mQuestion;
        private GameObject mSummitGo;
        private FeedbackService FeedbackService;

        public override void Init()
        {
            GameObjectRef mGameObjectRef = GetComponent<GameObjectRef>();
            mQuestion = mGameObjectRef["Content"].GetComponent<InputField>();
            mMailAddr = mGameObjectRef["MailAddr"].GetComponent<InputField>();
            mSummitGo = mGameObjectRef["Summit"];
            mQuestion.onValueChanged.AddListener(EnterContent);
            mMailAddr.onValueChanged.AddListener(OnMailInputChanged);
            EventTriggerListener.Get(mSummitGo).OnClick += Summit_OnClick;
            EventTriggerListener.Get(mGameObjectRef["Back"]).OnClick += Back_OnClick;
            FeedbackService = uFrameKernel.Container.Resolve<FeedbackService>();
        }

        public override void Open()
        {
            base.Open();
            Clear();
        }

        private void Clear()
        {
            mQuestion.text = "";
            mMailAddr.text = "";
        }

        private void EnterContent(string content)
        {
        }

        public void OnMailInputChanged(string strPwd)
        {
            // Removes runs of CJK ideographs in U+4E00–U+9FA5 from the mail field as the user
            // types.
            mMailAddr.text = Regex.Replace(mMailAddr.text, @"[\u4e00-\u9fa5]+", "");
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private async void Summit_OnClick(GameObject obj)
        {
            string questionStr = mQuestion.text;
            // Only the content is required; an empty mail address is sent as it is.
            if (string.IsNullOrEmpty(questionStr))
            {
                Toast.Instance.ShowMessage(FailTip);
                return;
            }

            // Length counts UTF-16 code units, so the limit is 100 such units.
            if (questionStr.Length > 100)
            {
                Toast.Instance.ShowMessage("提交内容最多100个字");
                return;
            }
            QuestionDto questionDto = new QuestionDto();
            questionDto.MailAddr = mMailAddr.text;
            questionDto.Content = questionStr;
            var result = await FeedbackService.CreateQuestion(questionDto);
            // On failure the service's error message is shown and the form stays open with its
            // text kept.
            Toast.Instance.ShowMessage(result.Success ? SucceedTip : result.Error.Message);
            if (result.Success)
            {
                GuiManager.Instance.Close(this);
            }
        }
    }
}
