/*
 * Creates and saves an Outlook calendar appointment through COM interop, returning a status code
 * and keeping the last exception message in a shared static field.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Security.Cryptography;
using TelneRo;

namespace BeldaTro
{
    public static class FendatraApointmentClasss
    {

        /// <summary>
        /// Returns 0 once the appointment is saved and 2 on any exception, whose message goes to
        /// m_ErrorMsg; the initial 1 is replaced on both paths.
        /// </summary>
        public static int CreateOutlook(string sSubject, string sBody, DateTime Dat )
        {
            int iRet = 1;
            try
            {
                Microsoft.Office.Interop.Outlook.Application Application = new Microsoft.Office.Interop.Outlook.Application();
                Microsoft.Office.Interop.Outlook.AppointmentItem Appointment = Application.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem) as Microsoft.Office.Interop.Outlook.AppointmentItem;
                {
                     Appointment.Subject = sSubject;
                        Appointment.Body = sBody;
                        Appointment.Location = "";
                        Appointment.Start = Convert.ToDateTime(Dat);
                        // Start and End both take Dat, so the appointment has zero duration.
                        Appointment.End = Convert.ToDateTime(Dat);
                        Appointment.ReminderSet = true;
                        Appointment.BusyStatus = Microsoft.Office.Interop.Outlook.OlBusyStatus.olBusy;
                        Appointment.Save();
                        iRet = 0;
                }
            }
            catch (System.Exception ex)
            {
                m_ErrorMsg = ex.Message;
                iRet = 2;
            }
            return iRet;
        }

        /// <summary>
        /// Never cleared on success, so it may still hold an earlier failure's message.
        /// </summary>
        public static string m_ErrorMsg = "";

    }
}
