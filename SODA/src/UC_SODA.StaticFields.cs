/*
 * Keeps static state shared by every instance of the control: a print document used to read the
 * default printer name, a search string, last-file values and one preallocated bitmap.
 */
using System.Drawing;
using System.IO.Ports;
using System.Net.Mail;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Web;
using TelneRo;
using SODA.Properties;
using Yocto;
using Zebra.Sdk.Comm;
using Zebra.Sdk.Printer;
using Zebra.Sdk.Printer.Discovery;
using System.Speech.Synthesis;
using System.Dynamic;
using Excel = Microsoft.Office.Interop.Excel;
using IronPdf;
using SODA.Models;
using Image = System.Drawing.Image;
using System.Drawing.Printing;

namespace SODA
{
    public partial class UC_SODA : TelneRo.UC_Mother
    {
        public static int m_WatchDogLogout = 0;

        private static System.Drawing.Printing.PrintDocument prtdoc = new System.Drawing.Printing.PrintDocument();
        /// <summary>
        /// Read once during type initialization, so prtdoc must already be initialized, which its
        /// earlier position in this file ensures.
        /// </summary>
        static string DefaultPrinter = prtdoc.PrinterSettings.PrinterName;
        public static string m_SearchedString = "";
        static int m_LastTempFile = 0;
        static string m_LastFile = "etiquette.csv";
        static Bitmap Img = new Bitmap(1600, 1600);
    }
}
