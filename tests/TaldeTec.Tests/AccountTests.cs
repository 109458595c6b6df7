using System.Linq;
using Xunit;

namespace TaldeTec.Tests
{
    [Collection("Kernel")]
    public class AccountTests
    {
        [Fact]
        public void SignInKeepsTheTokenAndLogoutForgetsItAndPublishesLogoutEvent()
        {
            using (var app = new App())
            {
                var users = app.Resolve<UserService>();
                var settings = app.Resolve<SettingService>();
                Assert.False(users.IsLogin());

                app.SignIn("13800000001");
                Assert.True(users.IsLogin());
                Assert.Equal("138****0001", users.GetMaskUsername());
                var token = settings.Token;
                Assert.Equal(2, app.Server.State.Tokens[token]);
                Assert.Equal("游客", app.Await(app.Resolve<UserInfoService>().GetPersonalInfoOutput()).Nickname);

                var logouts = app.Events<LogoutEvent>();
                users.Logout();
                Assert.Single(logouts);
                Assert.False(users.IsLogin());
                Assert.Equal("", settings.Token);
                app.RunUntil(() => !app.Server.State.Tokens.ContainsKey(token));
            }
        }
    }
}
