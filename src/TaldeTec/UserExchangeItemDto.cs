/*
 * Holds one user's exchange award record as plain settable properties with no logic: ids linking a
 * user to an item, the award's kind and value, a validity window, and a redemption code with its
 * used flag.
 */
using System;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.Events;
using System.Linq.Expressions;
using uFrame.Kernel.Serialization;
using Random = UnityEngine.Random;

namespace TaldeTec
{
    public class UserExchangeItemDto
    {
        public int Id { get; set; }

        /// <summary>
        /// UserId is a long, while Id and ItemId are ints.
        /// </summary>
        public long UserId { get; set; }

        public int ItemId { get; set; }

        /// <summary>
        /// 类型(1.大转盘 2.兑换商店)
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// The award kind is an enum, separate from the integer Type above; no check limits Type to
        /// its documented values.
        /// </summary>
        public AwardType AwardType { get; set; }

        public float MinOder { get; set; }
        /// <summary>
        /// 奖励名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 奖励数额
        /// </summary>
        public float Amount { get; set; }

        /// <summary>
        /// 奖励等级
        /// </summary>
        public int Grade { get; set; }

        /// <summary>
        /// 有效开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 有效结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 兑换码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 是否已使用
        /// </summary>
        public bool IsUse { get; set; }
    }
}
