/*
 * Carries a single value, the id of an award.
 */
namespace Assets.Code.Grade.Services
{
    public class AwardStore
    {
        public int AwardId { get; set; }
    }
}
