/*
 * Init caches the name field, the boy toggle, the word filter and two services, then hooks the
 * confirm button to Create. Create runs its checks in order (length and spaces, then sensitive
 * words, then the server) and stops with a message at the first that fails. Only when the server
 * accepts the role does it close itself and publish its events.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// Creating the role after the first sign-in: a boy or a girl and a nickname (at most 6 characters, no space,
    /// no sensitive word). Once the server has it, the map comes back and an unfinished guide goes on.
    /// </summary>
    public class CreatRoleGui : BaseGui
    {
        private const int NicknameLimit = 6;

        private InputField _nameInput;
        private Toggle _boy;
        private FilterHelp _filterHelp;
        private PersonalInfoService _personalInfoService;
        private SettingService _settingService;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            _nameInput = refs["NameInput"].GetComponent<InputField>();
            _boy = refs["Boy"].GetComponent<Toggle>();
            _filterHelp = GetComponent<FilterHelp>();
            _personalInfoService = uFrameKernel.Container.Resolve<PersonalInfoService>();
            _settingService = uFrameKernel.Container.Resolve<SettingService>();
            EventTriggerListener.Get(refs["SureBtn"]).OnClick += obj => Create();
        }

        private async void Create()
        {
            var name = _nameInput.text;
            // A null or empty name fails here. Length counts UTF-16 chars, so a six-character
            // Chinese name passes and a seventh character fails.
            if (string.IsNullOrEmpty(name) || name.Contains(" ") || name.Length > NicknameLimit)
            {
                Toast.Instance.ShowMessage("昵称限制6字以内，且不能有空格");
                return;
            }

            // A true result from the filter rejects the name.
            if (_filterHelp.OnValueChanged(name))
            {
                Toast.Instance.ShowMessage("昵称不能包含敏感词！");
                return;
            }

            if (!await _personalInfoService.CreateRole(name, _boy.isOn))
            {
                Publish(new ShowHintCommand("创建角色失败"));
                return;
            }

            GuiManager.Instance.Close(this);
            Publish(new OnlyShowMapEvent { OnlyShowMap = false });
            Publish(new RefreshUserInfoEvent());
            // IsGuideEnd is set once GuiService hears EndGuideEvent, so a finished guide is not
            // resumed.
            if (!_settingService.IsGuideEnd)
            {
                Publish(new ContinueGuideEvent());
            }
        }
    }
}
