/*
 * Drives a phone-binding panel that follows a third-party login. The opener passes the login type
 * and token through SetArgs. The user enters a phone number and a verification code, and both are
 * checked locally before any server call. The server is then asked whether the number already
 * belongs to another account. If it does not, the bind call runs and its outcome goes out as a
 * LoginEvent. OnLogin consumes that event, and it can also receive LoginEvents published by the
 * login controllers.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System.Text.RegularExpressions;

namespace TaldeTec
{
public class BindPhoneGui : BaseGui {

	InputField _inputCode;
	InputField _inputNumber;
	GameObject _loginBtnGo;

	string _type;
	string _token;

    public override void Init()
    {
        base.Init();

		// Children are found by name through GameObjectRef, so the prefab must contain entries
		// named Number, Code, Login and Back.
		GameObjectRef goRef = GetComponent<GameObjectRef>();

		_inputNumber = goRef["Number"].GetComponent<InputField>();
		_inputCode = goRef["Code"].GetComponent<InputField>();
		_loginBtnGo = goRef["Login"];

		EventTriggerListener.Get(goRef["Back"]).OnClick += Close_OnClick;
		EventTriggerListener.Get(_loginBtnGo).OnClick += Login_OnClick;

		// DisposeWith ties this subscription to the panel's lifetime, so events stop arriving
		// after disposal.
		this.OnEvent<LoginEvent>().Subscribe(
			OnLogin).DisposeWith(this);
    }

	public override void Open()
	{
		base.Open();

	}

	public override void SetArgs()
	{
		base.SetArgs();
		// Requires args to hold at least two entries: the login type first, then the token.
		_type = args[0].ToString();
		_token = args[1].ToString();
	}

	public override void Close ()
    {
        base.Close();

		// After closing, the panel is handed back to GuiManager for release.
		GuiManager.Instance.ReleaseGui(this);

	}

    void Close_OnClick(GameObject obj)
    {
		GuiManager.Instance.Close(this);
	}

	void Login_OnClick(GameObject obj)
	{
		LoginByCode();
	}

	void LoginByCode()
	{
		var userName = _inputNumber.text;

		var code = _inputCode.text;

		if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(code))
		{
			Toast.Instance.ShowMessage("手机号或者验证码不能为空");
			return;
		}

		// Empty fields are rejected first, so the regex never sees an empty string.
		if (!VerifyCellphoneNum(userName))
		{
			Toast.Instance.ShowMessage("手机号码规范不符合");
			return;
		}

		LoginSuccess(userName,code);
	}

	async void LoginSuccess(string username, string code)
	{
		// A true result means the number is not tied to another account, so binding can go ahead.
		var isNotSameUser = await UserService.Instance.BindByThirdLoginValidate(username, _type, _token);

		if (isNotSameUser)
		{
			var isSuccess = await UserService.Instance.BindByThirdLogin(username, code, _type, _token);
			this.Publish(new LoginEvent() { IsSuccess = isSuccess });
			return;
		}

		TipManager.Instance.ShowPop_Double("此手机号已绑定其他账号，是否验证登录", "验证登录", "取消", OkBtnCallback, CancleBtnCallback, null);
	}

	void CancleBtnCallback()
	{
		TipManager.Instance.ClosePop();
	}

	void OkBtnCallback()
	{
		TipManager.Instance.ClosePop();

		Close_OnClick(null);
		// _inputNumber still holds the typed number after Close, so the login panel opens
		// prefilled with it.
		GuiManager.Instance.Open<LoginGui>(_inputNumber.text);
	}


	bool VerifyCellphoneNum(string input)
	{
		// Matches exactly 11 characters: a leading 1, one character from the class, then nine
		// digits. For example, 13812345678 matches and 12812345678 does not.
		string regex = @"^1[3|4|5|6|7|8|9][0-9]\d{8}$";
		return Regex.IsMatch(input, regex);
	}

	async void OnLogin(LoginEvent evt)
	{
		if (evt.IsSuccess)
		{
			// LoginEvent is also published by the password and code login controllers, so success
			// handling only runs while this panel is open.
			if (!IsOpened)
			{
				return;
			}

			Toast.Instance.ShowMessage("绑定成功!");

			// If the account still has a default password, the set-password panel opens in
			// AddPassword mode before this panel closes.
			if (await UserService.Instance.IsDefaultPassword())
			{
				var setPasswordGui = await GuiManager.Instance.OpenAsync<SetPasswordGui>();
				setPasswordGui.SetEntryMode(SetPasswordGui.EntryMode.AddPassword);
			}

			Close_OnClick(null);
			this.Publish(new RefreshLoveEvent());
		}
		else
		{
			Toast.Instance.ShowMessage("验证码错误！");
		}
	}
}
}
