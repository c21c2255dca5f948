using System;
using UnityEngine;

/// <summary>
/// Picks today's daily lesson: one stage a day, counted from a fixed first day and starting over
/// after the last daily stage.
/// </summary>
public class DailyLessonRefreshCounterScript : MonoBehaviour
{
    private static readonly DateTime FIRST_DAY = new DateTime(2016, 1, 1);

    /// <summary>
    /// The index of today's lesson in WorldData.getDailyStages(), from the system date. A date
    /// before the first day still gives an index inside the list.
    /// </summary>
    public int getDailyNumber()
    {
        int dailyStageCount = WorldData.getInstance().getDailyStages().Count;
        int daysPassed = (int)(DateTime.Now.Date - FIRST_DAY).TotalDays;
        return ((daysPassed % dailyStageCount) + dailyStageCount) % dailyStageCount;
    }
}
