/*
 * Works out file locations for a company document under the process's current directory. The
 * constructor gets a file name from TelneRo.CExcelDoc.GetNextDocumentName using the given name,
 * company id and Nom. It puts that file name in the DOC folder, and the given name itself in the
 * MODELE folder as the model path. MyPath creates its folder when missing, while GetPath and
 * TestPath build the same string without creating anything.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TaltalixLib
{
    public class CDocParams
    {
        //
        // Main
        //
        const string DIR_DOC = "DOC";
        const string DIR_MODELE = "MODELE";
        // Nom du modèle
        public string Model;
        // Chemin complet
        public string Path;
        // Nom du fichier document
        public string FileName;
        // Static
        public static bool m_Belvera = false;
        //
        // A mettre sur le répertoire standard de travail
        //
        public static string MyPath(string Name)
        {
            // The result ends with a backslash so a file name can be appended directly; Name "DOC"
            // gives "<current directory>\DOC\".
            string DirName = Environment.CurrentDirectory + @"\" + Name + @"\";
            if (Directory.Exists(DirName) == false)
                Directory.CreateDirectory(DirName);
            return DirName;
        }
        public static bool TestPath(string Name)
        {
            string DirName = Environment.CurrentDirectory + @"\" + Name + @"\";
            return Directory.Exists(DirName);
        }
        public static string GetPath(string Name)
        {
            return Environment.CurrentDirectory + @"\" + Name + @"\";
        }
        private static string GetDocumentName2(ELMERIA.CCompany Comp, string DocName)
        {   return TelneRo.CExcelDoc.GetNextDocumentName(DocName, Comp.id, Comp.Nom);
        }
        /// <summary>
        /// Returns only the folder name, not the full path that MyPath builds.
        /// </summary>
        public string GetModelPath()
        {   // Le modèle est enregistré dans le répertoire Modèle du
            // du GP Net
            return DIR_MODELE;
        }
        public CDocParams(ELMERIA.CCompany Comp, string Name)
        {
            FileName = GetDocumentName2(Comp, Name);
            Model = MyPath(DIR_MODELE) + Name;
            Path = MyPath(DIR_DOC) + FileName;
        }
    }
}
