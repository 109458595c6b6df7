using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// The signed-in user's points (grade), daily sign-in and daily tasks.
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
    
        /// <summary>
        /// Whether the user signed in today and for how many days in a row; null when the server fails.
        /// </summary>
        public async Task<UserSignDto> GetUserSign()
        {
            var res = await RestService.Get<UserSignDto>(Api + "GetUserSign");
            return res.Success ? res.Result : null;
        }

        /// <summary>
        /// Signs in for today, for points; false when already signed in today.
        /// </summary>
        public async Task<bool> Sign()
        {
            return (await RestService.Post<bool>(Api + "Sign")).Result;
        }

        /// <summary>
        /// Today's tasks; null when the server fails.
        /// </summary>
        public async Task<List<GradeTaskDto>> GetGradeTasks()
        {
            var res = await RestService.Get<List<GradeTaskDto>>(Api + "GetGradeTasks");
            return res.Success ? res.Result : null;
        }

        /// <summary>
        /// Claims a task's points; false unless it is done today and not yet claimed.
        /// </summary>
        public async Task<bool> FinishGradeTask(int taskId)
        {
            return (await RestService.Post<bool>(Api + "FinishGradeTask?taskId=" + taskId)).Result;
        }
    }
}
