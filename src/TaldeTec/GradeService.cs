using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// The signed-in user's points (grade).
    /// </summary>
    public class GradeService : SystemService
    {
        private const string Api = "/services/app/Grade/";

        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// The user's points; 0 when signed out or the server fails.
        /// </summary>
        public async Task<int> GetUserGrade()
        {
            var res = await RestService.Get<int>(Api + "GetUserGrade");
            return res.Success ? res.Result : 0;
        }

        /// <summary>
        /// Adds grade points to the user (a negative grade takes them); false when the server refuses.
        /// </summary>
        public async Task<bool> AddUserGrade(int grade)
        {
            return (await RestService.Post<bool>(Api + "AddUserGrade?grade=" + grade)).Result;
        }
    }
}
