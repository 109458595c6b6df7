/*
 * Edits the user's name and head icon. SetArgs fills in the current icon and name. The confirm
 * button checks the name in order: empty or with a space, then longer than 6, then a
 * sensitive-word filter. A passing name goes out in a ResetUserNameEvent whose callback closes and
 * clears the panel. Tapping the icon picks a gallery image, crops it to a 200 by 200 circle, shows
 * and caches it, then uploads it.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PersonalInfoGui : BaseGui
    {
        Image _icon;
        InputField _nameInput;
        const int HeadiconWidth = 200;
        const int HeadiconHeight = 200;
        FilterHelp _filterHelp;

        public override void Init()
        {
            base.Init();

            var refs = GetComponent<GameObjectRef>();
            _filterHelp = GetComponent<FilterHelp>();
            _nameInput = refs["NameInput"].GetComponent<InputField>();
            _icon = refs["Icon"].GetComponent<Image>();

            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += obj => { GuiManager.Instance.Close(this); };
            EventTriggerListener.Get(refs["Icon"]).OnClick += obj => ChangeIcon();

            EventTriggerListener.Get(refs["SureBtn"]).OnClick += obj =>
            {
                if (string.IsNullOrEmpty(_nameInput.text) || _nameInput.text.Contains(" "))
                {
                    Toast.Instance.ShowMessage("昵称格式不正确");
                    return;
                }

                // Length counts UTF-16 units, so six Chinese characters pass and seven fail.
                if (_nameInput.text.Length > 6)
                {
                    Toast.Instance.ShowMessage("昵称限制6字以内");
                    return;
                }

                if (Filter(_nameInput.text))
                {
                    Toast.Instance.ShowMessage("昵称不能包含敏感词！");
                    return;
                }

                // The callback runs only when the event's handler calls it; until then the panel
                // and input stay as they are.
                this.Publish(new ResetUserNameEvent()
                {
                    Name = _nameInput.text,
                    Callback = () =>
                    {
                        GuiManager.Instance.Close(this);
                        _nameInput.text = "";
                        this.Publish(new RefreshUserInfoEvent());
                    }
                });
            };
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // The icon and name are set only after Init has set _icon and when an icon texture is
            // passed; a null icon leaves the old name too.
            if (_icon != null && args[0] != null)
            {
                _icon.ChangeImageSprite((Texture2D) args[0]);
                _nameInput.text = args[1].ToString();
            }
        }

        public override void Close()
        {
            base.Close();
        }

        bool Filter(string nick)
        {
            print("敏感词的过滤！");
            // True means the name holds a filtered word and is rejected.
            return _filterHelp.OnValueChanged(nick);
        }

        void ChangeIcon()
        {
            Debug.Log("更换头像");
            NativeGallery.GetImageFromGallery(async (path) =>
            {
                Debug.Log("Image path: " + path);
                // A null path leaves the icon unchanged.
                if (path != null)
                {
                    // The texture is loaded readable so that scaling, cropping and
                    // GetRawTextureData can read its pixels.
                    var nativeTexture = NativeGallery.LoadImageAtPath(path, 40000, false, true);
                    if (nativeTexture == null)
                    {
                        Debug.Log("Couldn't load texture from " + path);
                        return;
                    }

                    // A 200 by 200 image with a circle of radius 100 keeps the largest circle that
                    // fits.
                    nativeTexture = nativeTexture.ScaleTexture(HeadiconWidth, HeadiconHeight);
                    nativeTexture.CutCircle(HeadiconWidth / 2f);
                    var data = nativeTexture.GetRawTextureData();
                    Debug.Log(string.Format("Upload Data Length:{0}", data.Length));
                    // The icon is shown and cached before the upload, so it changes even while the
                    // upload is pending; RefreshUserInfoEvent goes out after the upload's await.
                    _icon.ChangeImageSprite(nativeTexture);
                    ImageCacheService.Instance.SetUserIcon(nativeTexture);
                    await UserService.Instance.SetUserIcon(data);
                    this.Publish(new RefreshUserInfoEvent());
                }
            }, "选择照片", "image/*");
        }
    }
}
