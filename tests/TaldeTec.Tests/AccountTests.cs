using System;
using FensaBex.Common;
using TaldeTec.SimpleClasses;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using Xunit;

namespace TaldeTec.Tests
{
    [Collection("Kernel")]
    public class AccountTests
    {
        const string Visitor = "13800000001";
        const string NewPhone = "13900000002";

        static T Vm<T>() where T : ViewModel
        {
            return MVVMKernelExtensions.CreateViewModel<T>();
        }

        static string SendCode(App app, string phone)
        {
            Assert.True(app.Await(app.Resolve<UserService>().RequestVerificationCode(phone)));
            return app.Server.State.SmsCodes[phone];
        }

        static LoginEvent LoginByCode(App app, string phone, string code)
        {
            var logins = app.Events<LoginEvent>();
            var vm = Vm<LoginByCodeViewModel>();
            vm.Username = phone;
            vm.Code = code;
            vm.LoginByCode.OnNext(new LoginByCodeCommand { Sender = vm });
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
            vm.Password1 = vm.Password2 = password;
            vm.SetPassword.OnNext(new SetPasswordCommand { Sender = vm });
            app.RunUntil(() => events.Count == 1);
            return events[0].IsSuccess;
        }

        [Fact]
        public void LogInWithAnSmsCodeSignsUpANewPhoneWithoutPassword()
        {
            using (var app = new App())
            {
                var vm = Vm<LoginByCodeViewModel>();
                vm.Username = NewPhone;
                vm.GetCode.OnNext(new GetCodeCommand { Sender = vm });
                app.RunUntil(() => app.Server.State.SmsCodes.ContainsKey(NewPhone));

                Assert.True(LoginByCode(app, NewPhone, app.Server.State.SmsCodes[NewPhone]).IsSuccess);
                var users = app.Resolve<UserService>();
                Assert.True(users.IsLogin());
                Assert.Equal("139****0002", users.GetMaskUsername());
                var user = app.Server.State.FindUser(NewPhone);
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
                Assert.False(app.Await(users.RequestVerificationCode("12800000000")));
                Assert.False(app.Await(users.RequestVerificationCode("1380000000")));
                Assert.Empty(app.Server.State.SmsCodes);

                var code = SendCode(app, Visitor);
                var wrong = ((int.Parse(code) + 1) % 1000000).ToString("D6");
                Assert.False(LoginByCode(app, Visitor, wrong).IsSuccess);
                Assert.False(users.IsLogin());

                Assert.True(LoginByCode(app, Visitor, code).IsSuccess);
                users.Logout();
                Assert.False(LoginByCode(app, Visitor, code).IsSuccess);
            }
        }

        [Fact]
        public void LogInWithAPasswordOnlyWithTheRightOne()
        {
            using (var app = new App())
            {
                Assert.False(LoginByPassword(app, Visitor, "visitor124").IsSuccess);
                Assert.False(LoginByPassword(app, "13900000009", "visitor123").IsSuccess);
                Assert.False(app.Resolve<UserService>().IsLogin());

                Assert.True(LoginByPassword(app, Visitor, "visitor123").IsSuccess);
                Assert.Equal(Visitor, app.Resolve<UserService>().UserName);
            }
        }

        [Fact]
        public void ForgottenPasswordLogsInByCodeThenSetsANewOne()
        {
            using (var app = new App())
            {
                Assert.True(LoginByCode(app, Visitor, SendCode(app, Visitor)).IsSuccess);
                Assert.True(SetPassword(app, "newpass1"));
                Assert.Equal("newpass1", app.Server.State.FindUser(Visitor).Password);

                app.Resolve<UserService>().Logout();
                Assert.False(LoginByPassword(app, Visitor, "visitor123").IsSuccess);
                Assert.True(LoginByPassword(app, Visitor, "newpass1").IsSuccess);
            }
        }

        [Fact]
        public void ThirdPartyLoginBindsAPhoneOnceThenSignsInByTheToken()
        {
            using (var app = new App())
            {
                Assert.True(app.Await(app.Resolve<CommonService>().GetCommonData()).IOSFunction);
                var users = app.Resolve<UserService>();
                var logins = app.Events<LoginEvent>();
                string token = null;
                var vm = Vm<ThirdLoginViewModel>();
                ShareService.Instance.LoginSuccess += t => token = t;

                vm.LoginWX.OnNext(new LoginWXCommand { Sender = vm });
                app.RunUntil(() => token != null);
                Assert.Null(app.Await(users.CheckThirdLogin(ThirdLoginType.WeChat, token)));
                Assert.Empty(logins);

                // BindPhoneGui, opened with the type "1" and the token.
                Assert.True(app.Await(users.BindByThirdLoginValidate(NewPhone, "1", token)));
                Assert.True(app.Await(users.BindByThirdLogin(NewPhone, SendCode(app, NewPhone), "1", token)));
                Assert.True(users.IsLogin());
                Assert.True(app.Await(users.IsDefaultPassword()));
                users.Logout();

                vm.LoginWX.OnNext(new LoginWXCommand { Sender = vm });
                app.RunUntil(() => logins.Count == 1);
                Assert.True(logins[0].IsSuccess);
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
                var authorized = false;
                ShareService.Instance.LoginSuccess += t => authorized = true;
                app.Publish(new LoginAgreeEvent { IsAgree = false });
                vm.LoginQQ.OnNext(new LoginQQCommand { Sender = vm });
                Assert.Equal("请先同意《用户协议》和《隐私政策》", Toast.Instance.LastMessage);

                app.Server.State.FindUser(Visitor).ThirdTokens[2] = "another-qq-account";
                Assert.False(app.Await(users.BindByThirdLoginValidate(Visitor, "2", "token-QQ")));
                Assert.False(app.Await(users.BindByThirdLogin(Visitor, SendCode(app, Visitor), "2", "token-QQ")));
                Assert.False(app.Await(users.BindByThirdLogin(NewPhone, "000000", "2", "token-QQ")));
                Assert.False(users.IsLogin());
                Assert.False(authorized);
            }
        }

        [Fact]
        public void BindANumberAfterTheCodeCheck()
        {
            using (var app = new App())
            {
                var users = app.Resolve<UserService>();
                Assert.True(app.Await(users.LoginByCode(Visitor, SendCode(app, Visitor))).IsSuccess);
                Assert.False(app.Await(users.BinddingNumber("1", NewPhone)));
                Assert.True(app.Await(users.BinddingNumber("1", Visitor)));
                Assert.Equal(Visitor, app.Server.State.NumberBindings["1"]);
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
                Assert.False(SetPassword(app, "abc12"));
                Assert.False(SetPassword(app, "abc_123"));
                Assert.False(SetPassword(app, new string('a', 19)));
                Assert.True(SetPassword(app, "abc123"));
                Assert.False(app.Await(users.IsDefaultPassword()));

                var updates = app.Events<UpdatePasswordEvent>();
                var vm = Vm<UpdatePasswordViewModel>();
                vm.OldPassword = "abc124";
                vm.NewPassword = "xyz789";
                vm.UpdatePassword.OnNext(new UpdatePasswordCommand { Sender = vm });
                vm.OldPassword = "abc123";
                vm.UpdatePassword.OnNext(new UpdatePasswordCommand { Sender = vm });
                app.RunUntil(() => updates.Count == 2);
                Assert.False(updates[0].IsSuccess);
                Assert.True(updates[1].IsSuccess);
                Assert.Equal("xyz789", app.Server.State.FindUser(NewPhone).Password);
            }
        }

        [Fact]
        public void LogOutPublishesLogoutEventAndTheUserInfoEmpties()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var info = Vm<UserInfoViewModel>();
                app.RunUntil(() => info.UserNick == "游客");
                var token = app.Resolve<SettingService>().Token;

                var logouts = app.Events<LogoutEvent>();
                var vm = Vm<LogoutViewModel>();
                vm.Logout.OnNext(new LogoutCommand { Sender = vm });
                Assert.Single(logouts);
                Assert.False(app.Resolve<UserService>().IsLogin());
                app.RunUntil(() => info.UserNick == null && !app.Server.State.Tokens.ContainsKey(token));
            }
        }

        [Fact]
        public void PersonalInfoShowsAndChangesTheNicknameIconBirthdayAndSex()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var info = Vm<UserInfoViewModel>();
                app.RunUntil(() => info.UserNick == "游客");

                var renamed = false;
                app.Publish(new ResetUserNameEvent { Name = "小明", Callback = () => renamed = true });
                app.RunUntil(() => renamed);
                app.Publish(new RefreshUserInfoEvent());
                app.RunUntil(() => info.UserNick == "小明");

                var picked = new Texture2D(64, 48).ScaleTexture(200, 200);
                picked.CutCircle(100);
                Assert.True(app.Await(app.Resolve<UserService>().SetUserIcon(picked.GetRawTextureData())));
                var icon = app.Await(app.Resolve<ImageCacheService>().LoadTexture2DFromServer("UserIcons/2"));
                Assert.Equal(200, icon.width);

                var edit = Vm<PersonalInfoViewModel>();
                edit.GetPersonalInfo.OnNext(new GetPersonalInfoCommand { Sender = edit });
                app.RunUntil(() => edit.Nickname == "小明");
                edit.Sex = true;
                edit.BirthdayData = new DateTime(1990, 5, 1);
                edit.ChangePersonalInfo.OnNext(new ChangePersonalInfoCommand { Sender = edit });
                var user = app.Server.State.FindUser(Visitor);
                app.RunUntil(() => user.Birthday == new DateTime(1990, 5, 1));
                Assert.True(user.Sex);
            }
        }

        [Fact]
        public void ANicknameOverTheLimitOrWithASensitiveWordIsRefused()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var hints = app.Events<ShowHintCommand>();
                var renamed = false;
                app.Publish(new ResetUserNameEvent { Name = "一二三四五六七", Callback = () => renamed = true });
                app.RunUntil(() => hints.Count == 1);
                Assert.False(renamed);
                Assert.Equal("游客", app.Server.State.FindUser(Visitor).Nickname);

                var filter = new GameObject().AddComponent<FilterHelp>();
                Assert.True(filter.OnValueChanged("我是ADMIN"));
                Assert.False(filter.OnValueChanged("小明"));
            }
        }

        [Fact]
        public void CreateARoleAfterTheFirstLogin()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var personal = app.Resolve<PersonalInfoService>();
                Assert.False(app.Await(personal.GetPersonalInfo()).Created);

                Assert.False(app.Await(personal.CreateRole("一二三四五六七", false)));
                Assert.True(app.Await(personal.CreateRole("小红", false)));
                var created = app.Await(personal.GetPersonalInfo());
                Assert.True(created.Created);
                Assert.Equal("小红", created.Nickname);
                Assert.False(created.Sex);
            }
        }
    }
}
