/*
 * Tests the account flows against the server that App runs: sign-in by SMS code or password, the
 * forgotten-password reset, third-party sign-in with phone binding, number binding, setting and
 * changing a password, sign-out, and editing the profile and the first role. Each test builds an
 * App in a using block. It then either fires view-model commands directly or builds screens from
 * named child objects and taps and types into them. It waits with app.RunUntil, then checks
 * toasts, published events and the server's state. The xUnit collection "Kernel" keeps these tests
 * from running in parallel with others in that collection.
 */
using System;
using System.IO;
using System.Linq;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TaldeTec.Tests
{
    [Collection("Kernel")]
    public class AccountTests
    {
        /// <summary>
        /// An account that already exists on the server, with the password "visitor123" and the
        /// nickname shown as 游客 in the tests below.
        /// </summary>
        const string Visitor = "13800000001";
        /// <summary>
        /// A phone with no account at the start; the tests check FindUser returns null for it until
        /// a sign-in or binding creates one.
        /// </summary>
        const string NewPhone = "13900000002";

        /// <summary>
        /// Tests fire commands on these view models directly, with no view or screen bound to them.
        /// </summary>
        static T Vm<T>() where T : ViewModel
        {
            return MVVMKernelExtensions.CreateViewModel<T>();
        }

        /// <summary>
        /// Asserts that the request succeeded, then reads the code the server recorded for the
        /// phone in SmsCodes, so the caller can type or send it as a user would.
        /// </summary>
        static string SendCode(App app, string phone)
        {
            Assert.True(app.Await(app.Resolve<UserService>().RequestVerificationCode(phone)));
            return app.Server.State.SmsCodes[phone];
        }

        static LoginEvent LoginByCode(App app, string phone, string code)
        {
            // The event list is taken before the command is fired, so a LoginEvent published
            // during the command is still counted.
            var logins = app.Events<LoginEvent>();
            var vm = Vm<LoginByCodeViewModel>();
            vm.Username = phone;
            vm.Code = code;
            vm.LoginByCode.OnNext(new LoginByCodeCommand { Sender = vm });
            // Waits for exactly one event and returns it; a second LoginEvent arriving in the same
            // run would make the count skip 1 and the wait never end.
            app.RunUntil(() => logins.Count == 1);
            return logins[0];
        }

        static LoginEvent LoginByPassword(App app, string phone, string password)
        {
            var logins = app.Events<LoginEvent>();
            var vm = Vm<LoginViewModel>();
            vm.Username = phone;
            vm.Password = password;
            vm.Login.OnNext(new LoginCommand { Sender = vm });
            app.RunUntil(() => logins.Count == 1);
            return logins[0];
        }

        static bool SetPassword(App app, string password)
        {
            var events = app.Events<SetPasswordEvent>();
            var vm = Vm<SetPasswordViewModel>();
            // Both fields get the same text so the mismatch check cannot refuse it; only the
            // password rules decide IsSuccess.
            vm.Password1 = vm.Password2 = password;
            vm.SetPassword.OnNext(new SetPasswordCommand { Sender = vm });
            app.RunUntil(() => events.Count == 1);
            return events[0].IsSuccess;
        }

        static T Part<T>(Component screen, string name) where T : Component
        {
            // Finds the child by name and returns its component of type T, which is null when that
            // child has no such component.
            return App.Child(screen.gameObject, name).GetComponent<T>();
        }

        static void Enter(Component screen, string name, string text)
        {
            Part<InputField>(screen, name).text = text;
        }

        static void Tap(Component screen, string name)
        {
            App.Tap(App.Child(screen.gameObject, name));
        }

        /// <summary>Each nickname entered in NameInput and sent with SureBtn is refused with its toast.</summary>
        static void Refuses(App app, Component screen, params (string Name, string Message)[] names)
        {
            foreach (var (name, message) in names)
            {
                Enter(screen, "NameInput", name);
                Tap(screen, "SureBtn");
                // Nothing waits between the tap and this check, so each refusal must set the toast
                // during the tap itself.
                Assert.Equal(message, app.Toasted);
            }
        }

        /// <summary>The code sign-in part of a screen: LoginByCodeView on the child "CodeView", bound to the
        /// screen's Number and Code, with its get-code button (GetCodeButton) on "CodeView/GetCode".</summary>
        static LoginByCodeView CodeView(GameObject screen)
        {
            var part = App.Child(screen, "CodeView");
            var view = part.AddComponent<LoginByCodeView>();
            // The code view and the screen share the Number field; on the sign-in screen LoginView
            // reads that same field for the password sign-in.
            App.Wire(view, "_UsernameInput", App.Child(screen, "Number").GetComponent<InputField>());
            App.Wire(view, "_CodeInput", App.Child(screen, "Code").GetComponent<InputField>());
            var button = part.AddComponent<GetCodeButton>();
            button.Button = App.Child(screen, "GetCode");
            App.Wire(view, "_GetCodeButton", button);
            return view;
        }

        /// <summary>Makes the screens active, and runs frames until their views are bound to their view models.</summary>
        static void Show(App app, params Component[] screens)
        {
            foreach (var screen in screens)
            {
                screen.gameObject.SetActive(true);
            }
            // IsBound turns true only once ViewModelObject is set, which ViewService does after
            // each view publishes ViewCreatedEvent when the kernel loads.
            app.RunUntil(() => screens.SelectMany(s => s.GetComponentsInChildren<uFrame.MVVM.Views.ViewBase>()).All(v => v.IsBound));
        }

        /// <summary>The sign-in screen: code or password (LoginMethodToggle), the terms, forgotten password.</summary>
        static LoginGui LoginScreen()
        {
            // A name written as "Name:Type" gives that child the component; the GetComponent calls
            // below rely on this for the InputField and Toggle children.
            var ui = App.Screen("LoginGui", "Number:InputField", "Code:InputField", "Password:InputField", "Login",
                "LoginMethodToggle:Toggle", "Back", "ForgetPassword", "Law", "Privacy", "Agree", "Icon", "ThirdLoginGui",
                "PasswordView", "CodeView", "CodeView/GetCode");
            var login = ui.AddComponent<LoginGui>();
            login.LoginView = App.Child(ui, "PasswordView").AddComponent<LoginView>();
            App.Wire(login.LoginView, "_UsernameInput", App.Child(ui, "Number").GetComponent<InputField>());
            App.Wire(login.LoginView, "_PasswordInput", App.Child(ui, "Password").GetComponent<InputField>());
            // The returned view is not kept; the screen's own code works with it through the
            // objects it sits on.
            CodeView(ui);
            return login;
        }

        /// <summary>The forgotten-password screen: a code sign-in of its own.</summary>
        static ForgetPasswordGui ForgetPasswordScreen()
        {
            var ui = App.Screen("ForgetPasswordGui", "Number:InputField", "Code:InputField", "Login", "Back", "CodeView", "CodeView/GetCode");
            CodeView(ui);
            return ui.AddComponent<ForgetPasswordGui>();
        }

        /// <summary>The set-password screen, its two fields bound through SetPasswordView on "View".</summary>
        static SetPasswordGui SetPasswordScreen()
        {
            var ui = App.Screen("SetPasswordGui", "InputPassword1:InputField", "InputPassword2:InputField", "Ok", "UserName:Text", "Skip", "Back", "View");
            var view = App.Child(ui, "View").AddComponent<SetPasswordView>();
            App.Wire(view, "_Password1Input", App.Child(ui, "InputPassword1").GetComponent<InputField>());
            App.Wire(view, "_Password2Input", App.Child(ui, "InputPassword2").GetComponent<InputField>());
            return ui.AddComponent<SetPasswordGui>();
        }

        static BindPhoneGui BindPhoneScreen()
        {
            return App.Screen("BindPhoneGui", "Number:InputField", "Code:InputField", "Login", "Back").AddComponent<BindPhoneGui>();
        }

        /// <summary>The question pop that TipManager opens.</summary>
        static ShowPopGui PopScreen()
        {
            return App.Screen("ShowPopGui", "Message:Text", "OkBtn:Text", "CancelBtn:Text").AddComponent<ShowPopGui>();
        }

        /// <summary>From the sign-in screen's 忘记密码 to the forgotten-password screen, its code asked for and typed,
        /// then its 登录: LoginGui, told that this is the forgotten-password path, opens SetPasswordGui.</summary>
        static void ForgetPassword(App app, SetPasswordGui setPassword, string phone)
        {
            var login = LoginScreen();
            var forget = ForgetPasswordScreen();
            Show(app, login, forget);
            // The sign-in screen must be open before the tap, since the test then checks that the
            // tap opens the forgotten-password screen.
            GuiManager.Instance.Open<LoginGui>();
            Tap(login, "ForgetPassword");
            Assert.True(forget.IsOpened);

            Enter(forget, "Number", phone);
            // Drops any code left from an earlier round, so the wait below ends only when the tap
            // has produced a fresh code.
            app.Server.State.SmsCodes.TryRemove(phone, out _);
            Tap(forget, "GetCode");
            app.RunUntil(() => app.Server.State.SmsCodes.ContainsKey(phone));
            Enter(forget, "Code", app.Server.State.SmsCodes[phone]);
            Tap(forget, "Login");
            app.RunUntil(() => setPassword.IsOpened);
            Assert.Equal("验证成功!", app.Toasted);
            Assert.False(forget.IsOpened || login.IsOpened);
            // Destroyed Unity objects compare equal to null, so this waits until both screens are
            // gone; a second call then builds new ones.
            app.RunUntil(() => forget == null && login == null);
        }

        [Fact]
        public void LogInWithAnSmsCodeSignsUpANewPhoneWithoutPassword()
        {
            using (var app = new App())
            {
                var vm = Vm<LoginByCodeViewModel>();
                vm.Username = NewPhone;
                // GetCode sends the code through the view model alone, without the UserService
                // request that SendCode makes.
                vm.GetCode.OnNext(new GetCodeCommand { Sender = vm });
                app.RunUntil(() => app.Server.State.SmsCodes.ContainsKey(NewPhone));

                Assert.True(LoginByCode(app, NewPhone, app.Server.State.SmsCodes[NewPhone]).IsSuccess);
                var users = app.Resolve<UserService>();
                Assert.True(users.IsLogin());
                // The mask keeps the first three and the last four digits: 13900000002 shows as
                // 139****0002.
                Assert.Equal("139****0002", users.GetMaskUsername());
                var user = app.Server.State.FindUser(NewPhone);
                // The server maps the token saved in SettingService to the new user's Id, which
                // shows the sign-in stored the server's token.
                Assert.Equal(user.Id, app.Server.State.Tokens[app.Resolve<SettingService>().Token]);
                Assert.True(app.Await(users.IsDefaultPassword()));
            }
        }

        [Fact]
        public void CodeLoginRefusesABadPhoneAWrongCodeAndAUsedCode()
        {
            using (var app = new App())
            {
                var users = app.Resolve<UserService>();
                // Both are refused before any code is stored: the first has a prefix that is not
                // accepted, the second has only ten digits.
                Assert.False(app.Await(users.RequestVerificationCode("12800000000")));
                Assert.False(app.Await(users.RequestVerificationCode("1380000000")));
                Assert.Empty(app.Server.State.SmsCodes);

                var code = SendCode(app, Visitor);
                // Adds one to the code and wraps at six digits, so the result always differs from
                // the code: 123456 becomes 123457, and 999999 becomes 000000.
                var wrong = ((int.Parse(code) + 1) % 1000000).ToString("D6");
                Assert.False(LoginByCode(app, Visitor, wrong).IsSuccess);
                Assert.False(users.IsLogin());

                Assert.True(LoginByCode(app, Visitor, code).IsSuccess);
                users.Logout();
                // After sign-out, the code that already signed the user in is refused, so a code
                // works once only.
                Assert.False(LoginByCode(app, Visitor, code).IsSuccess);
            }
        }

        [Fact]
        public void LogInWithAPasswordOnlyWithTheRightOne()
        {
            using (var app = new App())
            {
                var logins = app.Events<LoginEvent>();
                var guides = app.Events<ShowGuideEvent>();
                var login = LoginScreen();
                Show(app, login);
                GuiManager.Instance.Open<LoginGui>();
                login.SetLoginMethod(LoginGui.LoginMethod.LoginByPassword);
                Enter(login, "Number", Visitor);
                Enter(login, "Password", "visitor124");
                Tap(login, "Login");
                // With the terms not agreed, the tap only shows this toast and sends no sign-in.
                Assert.Equal("请先同意《用户协议》和《隐私政策》", app.Toasted);
                Tap(login, "Agree");
                // Three attempts: wrong password, unknown phone, then the right pair; only the
                // third may succeed.
                foreach (var (phone, password) in new[] { (Visitor, "visitor124"), ("13900000009", "visitor123"), (Visitor, "visitor123") })
                {
                    Enter(login, "Number", phone);
                    Enter(login, "Password", password);
                    Tap(login, "Login");
                    app.RunUntil(() => logins.Count > 0);
                    // Single() also checks that each tap published exactly one LoginEvent; the
                    // list is cleared so the next attempt starts from zero.
                    Assert.Equal(password == "visitor123" && phone == Visitor, logins.Single().IsSuccess);
                    logins.Clear();
                }

                // After the only success: the success toast, the screen closed, and one
                // ShowGuideEvent published.
                Assert.Equal("登录成功!", app.Toasted);
                Assert.False(login.IsOpened);
                Assert.Single(guides);
                Assert.Equal(Visitor, app.Resolve<UserService>().UserName);
            }
        }

        [Fact]
        public void AForgottenPasswordIsResetFromTheSignInScreenAndLeavingWithoutOneSignsOut()
        {
            using (var app = new App())
            {
                var users = app.Resolve<UserService>();
                var setPassword = SetPasswordScreen();
                // The set-password screen is shown before the flow, so ForgetPassword can wait for
                // it to open.
                Show(app, setPassword);

                ForgetPassword(app, setPassword, Visitor);
                Assert.True(users.IsLogin());
                Assert.Equal("138****0001", Part<Text>(setPassword, "UserName").text);
                // On the forgotten-password path the Skip button is hidden; on a third-party
                // sign-up it shows.
                Assert.False(App.Child(setPassword.gameObject, "Skip").activeSelf);
                Tap(setPassword, "Back");
                Assert.False(setPassword.IsOpened);
                // Leaving with Back without a new password signs the user out, and the server
                // keeps the old password.
                Assert.False(users.IsLogin());
                Assert.Equal("visitor123", app.Server.State.FindUser(Visitor).Password);

                ForgetPassword(app, setPassword, Visitor);
                Enter(setPassword, "InputPassword1", "newpass1");
                Enter(setPassword, "InputPassword2", "newpass2");
                Tap(setPassword, "Ok");
                // Different entries are refused with this toast and the screen stays open; the
                // second try below makes them match.
                Assert.Equal("两次输入的密码不一致", app.Toasted);
                Enter(setPassword, "InputPassword2", "newpass1");
                Tap(setPassword, "Ok");
                app.RunUntil(() => !setPassword.IsOpened);
                Assert.Equal("设置密码成功", app.Toasted);
                Assert.True(users.IsLogin());
                Assert.Equal("newpass1", app.Server.State.FindUser(Visitor).Password);

                users.Logout();
                Assert.False(LoginByPassword(app, Visitor, "visitor123").IsSuccess);
                // Only the new password works after the reset; the old one is refused.
                Assert.True(LoginByPassword(app, Visitor, "newpass1").IsSuccess);
            }
        }

        [Fact]
        public void ThirdPartyLoginBindsAPhoneOnceThenSignsInByTheToken()
        {
            using (var app = new App())
            {
                // The test goes on only if the common data it fetches has IOSFunction set.
                Assert.True(app.Await(app.Resolve<CommonService>().GetCommonData()).IOSFunction);
                var users = app.Resolve<UserService>();
                var logins = app.Events<LoginEvent>();
                var bind = BindPhoneScreen();
                var setPassword = SetPasswordScreen();
                Show(app, bind, setPassword);
                string token = null;
                var vm = Vm<ThirdLoginViewModel>();
                // Keeps the token the share service reports, so it can be compared with the one
                // the server stores for the account.
                ShareService.Instance.LoginSuccess += t => token = t;

                // No account has this WeChat token yet: the phone-binding screen opens for it.
                vm.LoginWX.OnNext(new LoginWXCommand { Sender = vm });
                app.RunUntil(() => bind.IsOpened);
                // No LoginEvent is published before a phone is bound.
                Assert.Empty(logins);

                Enter(bind, "Number", NewPhone);
                Enter(bind, "Code", SendCode(app, NewPhone));
                Tap(bind, "Login");
                app.RunUntil(() => setPassword.IsOpened);
                Assert.Equal("绑定成功!", app.Toasted);
                Assert.True(logins.Single().IsSuccess);
                Assert.False(bind.IsOpened);
                // The share token is stored on the account the phone created.
                Assert.Equal(token, app.Server.State.FindUser(NewPhone).ThirdTokens[1]);
                Assert.True(users.IsLogin());

                // The new account has no password: the screen offers to add one, and it can be skipped.
                Assert.True(App.Child(setPassword.gameObject, "Skip").activeSelf);
                Tap(setPassword, "Skip");
                Assert.False(setPassword.IsOpened);
                Assert.True(users.IsLogin());
                Assert.True(app.Await(users.IsDefaultPassword()));
                users.Logout();

                // The same third-party sign-in now finds the bound account and signs in directly,
                // without the binding screen.
                vm.LoginWX.OnNext(new LoginWXCommand { Sender = vm });
                app.RunUntil(() => logins.Count == 2);
                Assert.True(logins[1].IsSuccess);
                Assert.Equal(NewPhone, users.UserName);
            }
        }

        [Fact]
        public void ThirdPartyLoginNeedsTheTermsAndAPhoneNotBoundToAnotherAccount()
        {
            using (var app = new App())
            {
                var users = app.Resolve<UserService>();
                var vm = Vm<ThirdLoginViewModel>();
                var bind = BindPhoneScreen();
                var pop = PopScreen();
                var login = LoginScreen();
                Show(app, bind, pop, login);
                string token = null;
                ShareService.Instance.LoginSuccess += t => token = t;
                // With the terms not agreed, the QQ command shows the toast, the share service
                // reports no token, and the binding screen stays closed.
                app.Publish(new LoginAgreeEvent { IsAgree = false });
                vm.LoginQQ.OnNext(new LoginQQCommand { Sender = vm });
                Assert.Equal("请先同意《用户协议》和《隐私政策》", app.Toasted);
                Assert.Null(token);
                Assert.False(bind.IsOpened);

                app.Publish(new LoginAgreeEvent { IsAgree = true });
                vm.LoginQQ.OnNext(new LoginQQCommand { Sender = vm });
                app.RunUntil(() => bind.IsOpened);

                Enter(bind, "Number", "12800000000");
                Enter(bind, "Code", "000000");
                Tap(bind, "Login");
                // The bad phone is refused during the tap, before any server call.
                Assert.Equal("手机号码规范不符合", app.Toasted);

                // Only the number changes; the Code field still holds "000000", and no code was
                // sent to NewPhone, so the server refuses it and creates no account.
                Enter(bind, "Number", NewPhone);
                Tap(bind, "Login");
                app.RunUntil(() => app.Toasted == "验证码错误！");
                Assert.Null(app.Server.State.FindUser(NewPhone));

                // The visitor's phone is bound to another QQ account: a code sign-in with that phone is offered.
                app.Server.State.FindUser(Visitor).ThirdTokens[2] = "another-qq-account";
                Enter(bind, "Number", Visitor);
                Enter(bind, "Code", SendCode(app, Visitor));
                Tap(bind, "Login");
                app.RunUntil(() => pop.IsOpened);
                Assert.Equal("此手机号已绑定其他账号，是否验证登录", Part<Text>(pop, "Message").text);
                Assert.Equal("验证登录", Part<Text>(pop, "OkBtn").text);
                Tap(pop, "OkBtn");
                Assert.False(pop.IsOpened || bind.IsOpened);
                Assert.True(login.IsOpened);
                // The sign-in screen opens with the phone already filled in for a code sign-in.
                Assert.Equal(Visitor, Part<InputField>(login, "Number").text);

                // The refused binding leaves the account's token as it was and signs nobody in.
                Assert.Equal("another-qq-account", app.Server.State.FindUser(Visitor).ThirdTokens[2]);
                Assert.False(users.IsLogin());
            }
        }

        [Fact]
        public void BindANumberAfterTheCodeCheck()
        {
            using (var app = new App())
            {
                // No screen of the app opens BinddingNumberGui: it is a scene object that inits itself on Awake.
                var ui = App.Ui("BinddingNumberGui", "Number", "Code", "GetCode/Label", "Ok", "Message", "MessageText", "Back");
                App.Child(ui, "Number").AddComponent<InputField>();
                App.Child(ui, "Code").AddComponent<InputField>();
                App.Child(ui, "GetCode").AddComponent<Image>();
                App.Child(ui, "Label").AddComponent<Text>();
                App.Child(ui, "Message").AddComponent<Image>();
                App.Child(ui, "MessageText").AddComponent<Text>();
                // Hidden at the start, so the check below shows that the refusal made it visible.
                App.Child(ui, "Message").SetActive(false);
                var gui = ui.AddComponent<BinddingNumberGui>();
                // Activating the object runs the screen's Awake, which sets it up.
                ui.SetActive(true);

                Enter(gui, "Number", "1380000000");
                Tap(gui, "GetCode");
                Assert.True(App.Child(ui, "Message").activeSelf);
                Assert.Equal("手机号码输入不符合规范", Part<Text>(gui, "MessageText").text);
                // A ten-digit number is refused on the screen, and no code reaches the server.
                Assert.Empty(app.Server.State.SmsCodes);

                Enter(gui, "Number", Visitor);
                Tap(gui, "GetCode");
                app.RunUntil(() => app.Server.State.SmsCodes.ContainsKey(Visitor));
                // After a code is sent, the button's label switches to this text with a countdown.
                Assert.StartsWith("再次发送(", Part<Text>(gui, "Label").text);
                Enter(gui, "Code", app.Server.State.SmsCodes[Visitor]);
                Tap(gui, "Ok");
                // Waits until the server records a binding under the key "1", then checks it holds
                // the visitor's phone.
                app.RunUntil(() => app.Server.State.NumberBindings.ContainsKey("1"));
                Assert.Equal(Visitor, app.Server.State.NumberBindings["1"]);
                Assert.Equal(Visitor, app.Resolve<UserService>().UserName);
            }
        }

        [Fact]
        public void SetAFirstPasswordThenChangeItWithinTheRule()
        {
            using (var app = new App())
            {
                var users = app.Resolve<UserService>();
                app.SignIn(NewPhone);
                Assert.True(app.Await(users.IsDefaultPassword()));
                // Refused: "abc12" has five characters, "abc_123" has an underscore, and the third
                // has 19 characters; "abc123" passes.
                Assert.False(SetPassword(app, "abc12"));
                Assert.False(SetPassword(app, "abc_123"));
                Assert.False(SetPassword(app, new string('a', 19)));
                Assert.True(SetPassword(app, "abc123"));
                Assert.False(app.Await(users.IsDefaultPassword()));

                var updates = app.Events<UpdatePasswordEvent>();
                var vm = Vm<UpdatePasswordViewModel>();
                // A wrong old password first; only OldPassword is changed for the second try, so
                // NewPassword stays "xyz789".
                vm.OldPassword = "abc124";
                vm.NewPassword = "xyz789";
                vm.UpdatePassword.OnNext(new UpdatePasswordCommand { Sender = vm });
                app.RunUntil(() => updates.Count == 1);
                vm.OldPassword = "abc123";
                vm.UpdatePassword.OnNext(new UpdatePasswordCommand { Sender = vm });
                app.RunUntil(() => updates.Count == 2);
                // The first update fails, the second succeeds, and the server stores the new
                // password.
                Assert.False(updates[0].IsSuccess);
                Assert.True(updates[1].IsSuccess);
                Assert.Equal("xyz789", app.Server.State.FindUser(NewPhone).Password);
            }
        }

        [Fact]
        public void LogOutPublishesLogoutEventAndTheUserCentreEmpties()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                // The user centre shows the user's name from its first opening.
                App.UserCentre();
                var nick = App.Child(GuiManager.Instance.Open<UserCenterGui>().gameObject, "Nick").GetComponent<Text>();
                app.RunUntil(() => nick.text == "游客");
                // The token is read before sign-out, so the check below can see that the server
                // dropped it.
                var token = app.Resolve<SettingService>().Token;

                var logouts = app.Events<LogoutEvent>();
                var vm = Vm<LogoutViewModel>();
                vm.Logout.OnNext(new LogoutCommand { Sender = vm });
                // Checked with no wait, so the LogoutEvent is published during the command itself.
                Assert.Single(logouts);
                Assert.False(app.Resolve<UserService>().IsLogin());
                // The nickname is cleared and the server forgets the token later, so both are
                // waited for.
                app.RunUntil(() => nick.text == "" && !app.Server.State.Tokens.ContainsKey(token));
            }
        }

        /// <summary>The personal-info screen, opened as MineGui's UserInfoBtn opens it: with the icon and the nickname
        /// that the user's info shows.</summary>
        static PersonalInfoGui OpenPersonalInfo(UserInfoViewModel info)
        {
            var gui = App.Screen<PersonalInfoGui>("NameInput:InputField", "Icon:Image", "CloseBtn", "SureBtn");
            // PersonalInfoGui works with a FilterHelp component on the same object, added here as
            // the scene holds it.
            gui.gameObject.AddComponent<FilterHelp>();
            GuiManager.Instance.Open<PersonalInfoGui>(info.Icon, info.UserNick);
            return gui;
        }

        [Fact]
        public void PersonalInfoShowsAndChangesTheNicknameAndIcon()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var user = app.Server.State.FindUser(Visitor);
                var info = Vm<UserInfoViewModel>();
                // Waits until the user's info has loaded both the nickname and an icon, so the
                // screen opens with real values.
                app.RunUntil(() => info.UserNick == "游客" && info.Icon != null);
                var gui = OpenPersonalInfo(info);
                Assert.Equal("游客", Part<InputField>(gui, "NameInput").text);

                // The picture picked in the gallery: 64x48, opaque.
                var picked = new Texture2D(64, 48);
                picked.SetPixels32(Enumerable.Repeat(new Color32(200, 30, 30, 255), 64 * 48).ToArray());
                // Writes the picture as a PNG to a file and points HostSettings.GalleryImage at
                // it, so tapping Icon picks this file as the gallery image.
                HostSettings.GalleryImage = Path.Combine(HostSettings.DataPath, "picked.png");
                File.WriteAllBytes(HostSettings.GalleryImage, picked.EncodeToPNG());
                try
                {
                    Tap(gui, "Icon");
                    app.RunUntil(() => user.Icon != null && info.Icon == Part<Image>(gui, "Icon").sprite.texture);
                }
                finally
                {
                    // Reset in finally so later tests do not pick this picture, even when the wait
                    // above fails.
                    HostSettings.GalleryImage = null;
                }
                // The user's info shows the picture 200 px square, cut to a circle; the server stores the same.
                Assert.Equal((200, 200), (info.Icon.width, info.Icon.height));
                var pixels = info.Icon.GetPixels32();
                // Unity lists pixels row by row, so 100 * 200 + 100 = 20100 is the centre, which
                // stays opaque; pixel 0 is a corner, cleared by the circle cut.
                Assert.Equal(255, pixels[100 * 200 + 100].a);
                Assert.Equal(0, pixels[0].a);
                // The server holds the same PNG bytes as the icon the user's info shows.
                Assert.Equal(info.Icon.EncodeToPNG(), user.Icon);

                Enter(gui, "NameInput", "小明");
                Tap(gui, "SureBtn");
                app.RunUntil(() => !gui.IsOpened && info.UserNick == "小明");
                Assert.Equal("小明", user.Nickname);
            }
        }

        [Fact]
        public void TheProfileEditorShowsTheUsersInfoFromItsFirstOpenAndSendsItsChangesOnBack()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var user = app.Server.State.FindUser(Visitor);
                // Set on the server before the editor opens, so the editor must show the server's
                // value.
                user.Birthday = new DateTime(1990, 5, 1);
                // The prefab: the nickname, sex and birthday fields, the birthday picker's group (hidden), the Back
                // button and the user's icon.
                var prefab = App.Prefab<EditPersonalInfoGui>("NicknameFrame:InputField", "Man:Toggle", "InputField:InputField",
                    "SetBirthday/QtDatePicker", "Birthday", "BirthdayBtn", "Btn", "NickFrame", "Nickname", "NickClose", "NickArrow",
                    "Icon:Image");
                // The birthday picker's group starts hidden, as in the prefab.
                App.Child(prefab.gameObject, "SetBirthday").SetActive(false);
                prefab.EditPersonalView = prefab.gameObject.AddComponent<EditPersonalInfoView>();
                App.Wire(prefab.EditPersonalView, "_NicknameInput", Part<InputField>(prefab, "NicknameFrame"));
                App.Wire(prefab.EditPersonalView, "_SexToggle", Part<Toggle>(prefab, "Man"));
                App.Wire(prefab.EditPersonalView, "_BirthdayInput", Part<InputField>(prefab, "InputField"));
                prefab.UserIconView = App.Child(prefab.gameObject, "Icon").AddComponent<UserIconView>();
                App.Wire(prefab.UserIconView, "_IconImage", Part<Image>(prefab, "Icon"));
                App.Child(prefab.gameObject, "QtDatePicker").AddComponent<QtDatePicker>();

                // Opened through GuiManager, so the checks below read this object's parts rather
                // than the prefab's.
                var gui = GuiManager.Instance.Open<EditPersonalInfoGui>();
                app.RunUntil(() => Part<InputField>(gui, "NicknameFrame").text == "游客");
                // ToShortDateString follows the current culture, so the expected text uses the
                // same format as the field.
                Assert.Equal(new DateTime(1990, 5, 1).ToShortDateString(), Part<InputField>(gui, "InputField").text);
                Assert.False(Part<Toggle>(gui, "Man").isOn);
                // Checks that opening and filling the editor logged no error.
                app.NoErrorLogged();

                Enter(gui, "NicknameFrame", "小明");
                Part<Toggle>(gui, "Man").isOn = true;
                // Tapping Btn sends the edited nickname and sex and closes the editor.
                Tap(gui, "Btn");
                app.RunUntil(() => user.Nickname == "小明" && !gui.IsOpened);
                Assert.True(user.Sex);
                // The birthday was not edited and comes back unchanged.
                Assert.Equal(new DateTime(1990, 5, 1), user.Birthday);
            }
        }

        [Fact]
        public void ANicknameOverTheLimitOrWithASensitiveWordIsRefused()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var info = Vm<UserInfoViewModel>();
                app.RunUntil(() => info.UserNick == "游客");
                var gui = OpenPersonalInfo(info);
                // Refused in order: a space, seven characters, and a sensitive word, each with its
                // own toast.
                Refuses(app, gui, ("小 明", "昵称格式不正确"), ("一二三四五六七", "昵称限制6字以内"), ("小Admin", "昵称不能包含敏感词！"));

                // A name that passes the checks but that the server does not store keeps the screen open.
                var hints = app.Events<ShowHintCommand>();
                // With the app offline, the name passes the checks on the screen but the server
                // never stores it.
                app.SetOnline(false);
                Enter(gui, "NameInput", "小明");
                Tap(gui, "SureBtn");
                app.RunUntil(() => hints.Count == 1);
                Assert.Equal("昵称修改失败", hints[0].Message);
                Assert.True(gui.IsOpened);
                // The screen stays open and the server keeps the old nickname.
                Assert.Equal("游客", app.Server.State.FindUser(Visitor).Nickname);
            }
        }

        [Fact]
        public void CreateARoleAfterTheFirstLogin()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var user = app.Server.State.FindUser(Visitor);
                var gui = App.Screen("CreatRoleGui", "NameInput:InputField", "Boy:Toggle", "SureBtn").AddComponent<CreatRoleGui>();
                gui.gameObject.AddComponent<FilterHelp>();
                Show(app, gui);
                var refreshes = app.Events<RefreshUserInfoEvent>();
                var guides = app.Events<ContinueGuideEvent>();

                // As LoginGui asks for it once the first sign-in finds no role.
                app.Publish(new ShowCreatRoleEvent());
                Assert.True(gui.IsOpened);
                // The messages differ from the personal-info screen's for the same kinds of names.
                Refuses(app, gui, ("一二三四五六七", "昵称限制6字以内，且不能有空格"), ("我是管理员", "昵称不能包含敏感词！"),
                    ("小 明", "昵称限制6字以内，且不能有空格"));
                Assert.True(gui.IsOpened);
                // No refused name creates the role.
                Assert.False(user.Created);

                Enter(gui, "NameInput", "小明");
                Part<Toggle>(gui, "Boy").isOn = true;
                Tap(gui, "SureBtn");
                app.RunUntil(() => !gui.IsOpened);
                Assert.True(user.Created);
                Assert.Equal("小明", user.Nickname);
                Assert.True(user.Sex);
                // One success publishes exactly one RefreshUserInfoEvent and one
                // ContinueGuideEvent.
                Assert.Single(refreshes);
                Assert.Single(guides);
            }
        }

    }
}
