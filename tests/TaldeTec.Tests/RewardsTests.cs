using Xunit;

namespace TaldeTec.Tests
{
    [Collection("Kernel")]
    public class RewardsTests
    {
        [Fact]
        public void PointsAndBoxesAreKeptPerUserAndTooFewPointsOrBoxesAreRefused()
        {
            using (var app = new App())
            {
                app.SignIn("13800000001");
                var grades = app.Resolve<GradeService>();
                var awards = app.Resolve<AwardService>();
                Assert.True(app.Await(grades.AddUserGrade(30)));
                Assert.False(app.Await(grades.AddUserGrade(-31)));
                Assert.True(app.Await(grades.AddUserGrade(-10)));
                Assert.Equal(20, app.Await(grades.GetUserGrade()));

                Assert.True(app.Await(awards.AddreasureBox(3)));
                Assert.Equal(2, app.Await(awards.GetUserTreatureBoxByCount(2)).Count);
                Assert.True(app.Await(awards.UseTreasureBox(2)));
                Assert.Single(app.Await(awards.GetUserBoxs()));
                Assert.False(app.Await(awards.UseTreasureBox(2)));
            }
        }
    }
}
