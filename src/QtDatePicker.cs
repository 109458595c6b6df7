/*
 * Drives three DateScrollList wheels as a date picker. Start bounds the year wheel from 1900 to
 * the year before the current one and scrolls all three wheels to DefaultDate. Each wheel's change
 * event rebuilds CurrentDate. A year or month change also re-bounds the day wheel to that month's
 * length, and OnDateChanged fires only when the combined date actually differs.
 */
using UnityEngine;
using System;
using FensaBex.Common;

public class QtDatePicker : MonoBehaviour {

    [SerializeField]
    DateScrollList mDayList;

    [SerializeField]
    DateScrollList mMonthList;

    [SerializeField]
    DateScrollList mYearList;

    /// <summary>
    /// 默认日期
    /// </summary>
    public DateTime DefaultDate { get; set; }

    /// <summary>
    /// 当前的日期
    /// </summary>
    public DateTime CurrentDate { get; private set; }

    public event Action<DateTime> OnDateChanged;

    public void Awake()
    {
        mYearList.OnChangeValue += YearList_OnChangeValue;
        mMonthList.OnChangeValue += MonthList_OnChangeValue;
        mDayList.OnChangeValue += DayList_OnChangeValue;
    }

    public void Start()
    {
        InitDate();
    }

    void InitDate()
    {
        mYearList.isInit = true;
        mMonthList.isInit = true;
        mDayList.isInit = true;
        mYearList.SetBounds(1900, DateTime.Now.Year -1);
        mMonthList.SetBounds(1, 12);
        int endDays = DateTime.DaysInMonth(DefaultDate.Year, DefaultDate.Month);
        mDayList.SetBounds(1, endDays);
        // With one list item per bound value, this index works out to DefaultDate.Year - 1900. The
        // month index works out to Month - 1 and the day index to Day - 1.
        mYearList.ScrollTo(mYearList.mItemList.Count - (DateTime.Now.Year - 1 - DefaultDate.Year) - 1);
        mMonthList.ScrollTo(mMonthList.mItemList.Count - (12 - DefaultDate.Month) - 1);
        mDayList.ScrollTo(mDayList.mItemList.Count - (endDays - DefaultDate.Day) - 1);
    }

    void YearList_OnChangeValue()
    {
        //当年份改变时，修改周天的范围
        if (mYearList.Value > 0 && mMonthList.Value >= 1 && mMonthList.Value <= 12)
        {
            var days = DateTime.DaysInMonth(mYearList.Value, mMonthList.Value);
            mDayList.SetBounds(1, days);
            DateScrollList_OnChangeValue();
        }
    }

    void MonthList_OnChangeValue()
    {
        //当月份改变时，修改周天的范围
        if (mYearList.Value > 0 && mMonthList.Value >= 1 && mMonthList.Value <= 12)
        {
            var days = DateTime.DaysInMonth(mYearList.Value, mMonthList.Value);
            mDayList.SetBounds(1, days);
            DateScrollList_OnChangeValue();
        }
    }

    void DayList_OnChangeValue()
    {
        DateScrollList_OnChangeValue();
    }

    void DateScrollList_OnChangeValue()
    {
        try
        {
            if (CurrentDate.Year != mYearList.Value ||
                CurrentDate.Month != mMonthList.Value ||
                CurrentDate.Day != mDayList.Value)
            {
                // The DateTime constructor throws when the day exceeds the month's length, for
                // instance day 31 with month 4. The catch leaves CurrentDate unchanged and raises
                // no event.
                CurrentDate = new DateTime(mYearList.Value, mMonthList.Value, mDayList.Value);
                if (OnDateChanged != null)
                    OnDateChanged.Invoke(CurrentDate);
            }
        }
        catch
        {
        }
    }
}
