using System;
using TelneRo;
using TaltalixLib;

namespace TALTALIX
{
    /// <summary>
    /// Online calendar: opens the calendar's event page for the next meeting.
    /// URL from GSM.ini [TALTALIX] GOOGLECALENDAR.
    /// </summary>
    public static class GoogleAPI
    {
        public static void CallCalendar(DateTime Date)
        {
            string url = CConfigTALTALIX.GetValue("TALTALIX", "GOOGLECALENDAR", "https://calendar.google.com/calendar/render?action=TEMPLATE");
            string d = Date.ToString("yyyyMMddTHHmmss");
            Tools.Launcher(url + "&text=Taltalix&dates=" + d + "/" + Date.AddHours(1).ToString("yyyyMMddTHHmmss"), true);
        }
    }
}
