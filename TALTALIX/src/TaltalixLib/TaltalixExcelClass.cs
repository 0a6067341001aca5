using System.IO;
using TelneRo;

namespace TaltalixLib
{
    /// <summary>
    /// The Excel document of F_DocumentChoice: TelneRo.CExcelDoc, plus the templates folder set-up.
    /// </summary>
    public class TaltalixExcelClass : CExcelDoc
    {
        /// <summary>
        /// Creates the templates folder (MODELE) when it is missing.
        /// </summary>
        public static void InitModel(string Dir)
        {
            Directory.CreateDirectory(Dir);
        }
    }
}
