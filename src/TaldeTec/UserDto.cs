/*
 * Holds a user's account and profile values: id, username, administrator flag, icon, nickname,
 * sex, birthday and grade.
 */
using System;

namespace TaldeTec
{
    public class UserDto
    {
        public int Id { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// A plain settable flag, so nothing here restricts who can set it.
        /// </summary>
        public bool IsAdministrator { get; set; }
        /// <summary>
        /// 头像URL
        /// </summary>
        public string IconName { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname { get; set; }
        /// <summary>
        /// true-男
        /// </summary>
        public bool Sex { get; set; }
        /// <summary>
        /// Nullable, so an unknown birthday stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? Birthday { get; set; }
        public int Grade { get; set; }
    }
}
