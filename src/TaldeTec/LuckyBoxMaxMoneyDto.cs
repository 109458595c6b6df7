/*
 * Plain data holder carrying a single float value, MaxMoney.
 */
namespace TaldeTec
{
    public class LuckyBoxMaxMoneyDto
    {
        public float MaxMoney { get; set; }
    }
}
