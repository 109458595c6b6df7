/*
 * Records an award held by a user, with its name, icon, code and status; CreateTime is nullable,
 * so it may be absent.
 */
using System;

namespace TaldeTec
{
    public class UserAwardDto
    { 
        public int AwardId;
        public int UserId;
        public string AwardName;
        public string IconName;
        public string AwardCode;
        public UserAwardDtoStatus Status;
        public DateTime? CreateTime;

    }
}
