/*
 * Starts the Windows Forms application with visual styles and GDI-based text rendering, then runs
 * AA_MainCashForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace Cash
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AA_MainCashForm());
        }
    }
}
