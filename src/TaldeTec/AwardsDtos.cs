/*
 * Data shapes for awards, treasure boxes and exchange results. The award controller maps
 * ExchangeAwardDto and TreasureBoxDto onto item view models.
 */
using System;

namespace TaldeTec
{
    public class ExchangeAwardDto
    {
        public int ItemId { get; set; }
        public string Name { get; set; }
        public string IconName { get; set; }
        public string Intro { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Number of days added to StartTime to get the use-by date shown for the award.
        /// </summary>
        public int DateLine { get; set; }
        /// <summary>
        /// Cast to int when copied into the item view model's Type.
        /// </summary>
        public ItemType Type { get; set; }
        public DateTime StartTime { get; set; }
        public string Code { get; set; }
        public bool IsUse { get; set; }
    }

    public class ExchangeAwardResultDto
    {
        public long UserId { get; set; }
        public int ItemId { get; set; }
    }

    public class TreasureBoxDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Intro { get; set; }
        public string Picture { get; set; }
    }

    /// <summary>
    /// 礼盒表
    /// </summary>
    public class UserTreasureBoxDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Intro { get; set; }
        public string Picture { get; set; }
        public int GetNumber { get; set; }
    }
}
