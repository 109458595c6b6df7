using System;

namespace TaldeTec
{
    public class PersonalInfoDto
    {
        public string Nickname { get; set; }
        /// <summary>
        /// true: male, as UserDto.Sex.
        /// </summary>
        public bool Sex { get; set; }
        public DateTime? Birthday { get; set; }
        /// <summary>
        /// Whether the user has created a role (CreatRoleGui).
        /// </summary>
        public bool Created { get; set; }
    }
}
