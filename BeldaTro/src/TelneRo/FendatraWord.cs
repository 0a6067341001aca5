using Microsoft.Office.Interop.Word;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TelneRo
{
    public class FendatraWord
    {
        private Object MSV_true = true;
        private Object MSV_false = false;
        private Object MSV = Missing.Value;
      
        //Objets globaux
        Microsoft.Office.Interop.Word.Application m_Word = new Microsoft.Office.Interop.Word.Application();
        Microsoft.Office.Interop.Word.Document m_Doc;

        //Ins
         public string m_Message;


        //outs
        public static string m_FileName;
        
        //Méthodes

        //Imprimer
        public int Print()
        {
            m_Doc.PrintOut();
            return 0;
        }

        //Rendre Word visible ou non
        public void Visible(Boolean val)
        {
            m_Word.Visible = val;
        }

        //Remplacer des chaînes
        //Ca plante si la longueur du nouveau fichier est trop grande
        public int Replace(Object findText, Object replaceText )
        {
            int i=1;
           
            try
            {
                
                Object replace = 1;
            Object wrap = 2;

            m_Word.Selection.Find.Execute(ref findText
                , ref MSV_true
                , ref MSV_true
                , ref MSV_false
                , ref MSV_false
                , ref MSV_false
                , ref MSV_true
                , ref replace
                , ref MSV_false
                , ref replaceText
                , ref wrap
                , ref MSV
                , ref MSV
                , ref MSV
                , ref MSV);

            i = 0;
            }
            catch(Exception e)
            {
                i = 2;
                MessageBox.Show("Le remplacement de "+findText?.ToString()+" par "+replaceText?.ToString()+" a échoué\r\n"+e.Message);
            }
            return i;
        }

        public int Replace2(string findText, string replaceText)
        {
            int i = 0;

            try
            {
                var DocRange = m_Doc.Content;

                Find PlaceCarFind = DocRange.Find;

                object oReplace1 = Type.Missing;
                object oReplace2 = Type.Missing;
                object oReplace3 = Type.Missing;
                object oReplace4 = Type.Missing;
                object oReplace5 = Type.Missing;
                object oReplace6 = Type.Missing;
                object oReplace7 = Type.Missing;
                object oReplace8 = Type.Missing;
                object oReplace9 = Type.Missing;
                object oReplace10 = Type.Missing;
oReplace1 = findText;

               bool trouve = PlaceCarFind.Execute(ref oReplace1,ref oReplace2,ref oReplace3,ref oReplace4,ref oReplace5,
                                      ref oReplace6,ref oReplace7,ref oReplace8,ref oReplace9,
                                      ref oReplace10,ref oReplace2,ref oReplace3,ref oReplace4,
                                      ref  oReplace5,ref oReplace6); 



                object oTerme = DocRange.Start;
                object oparagraph = DocRange.End;
                Range LeRange = m_Doc.Range(ref oTerme, ref oparagraph);

                if (trouve) LeRange.Text = replaceText;
            }
            catch (Exception e)
            {
                i = 2;
                System.Windows.Forms.MessageBox.Show("Le remplacement de " + findText + " par " + replaceText + " a échoué\r\n" + e.Message);
            }

            return i;
        }

        //Ouvrir un fichier
        public int Open (Object FileName, Boolean visi)
        {
            m_Word.Visible = visi;
            int i = 1;
             try
            {
                m_Doc = m_Word.Documents.Open(ref FileName, ref MSV
                        , ref MSV, ref MSV, ref MSV
                                , ref MSV, ref MSV, ref MSV, ref MSV, ref MSV, ref MSV
                                , ref MSV_true, ref MSV, ref MSV, ref MSV, ref MSV);
                m_Doc.Activate();
            }
            catch (Exception e)
            {
                i = 2;
                System.Windows.Forms.MessageBox.Show("Impossible d'ouvrir "+(string)FileName+"\r\n" + e.Message);
            }
            return i;
        }

        //Ouvrir un fichier et afficher Word
        public int Open(Object FileName)
        {
            return Open(FileName, true);
        }

        //Fermer
        public void Close ( Boolean Save)
        {
            if (Save)
            {
                m_Word.Quit(ref MSV_true, ref MSV, ref MSV);
            }
            else
            {
                m_Word.Quit(ref MSV_false, ref MSV, ref MSV);
            }
        }

        //Sauver en pdf
        public void SaveAsPDF (string filePath)
        {
            string fileName = filePath + Path.GetFileNameWithoutExtension(m_Doc.Name) + ".pdf";

            m_Doc.ExportAsFixedFormat(
                                outputFileName: fileName,       //The name of your created file
                                exportFormat: WdExportFormat.wdExportFormatPDF,                     //Very important that this refers to   PDF
                                openAfterExport: false,                                         //This will import your PDF into Adobe Reader
                                optimizeFor: WdExportOptimizeFor.wdExportOptimizeForPrint,          //Optimises the PDF for both online 
                                Range: WdExportRange.wdExportAllDocument,                          //Exports the entire document to PDF       
                                From: 1,                                                        //Don't change this
                                To: 1,                                                          //Don't change this
                                Item: WdExportItem.wdExportDocumentContent,                       //Exports the contents of the document to PDF. If your document has Markup, such as tracked changes, set this argument to 
                                                                                                //ExportDocumentWithMarkup to include markup in the PDF file
                                IncludeDocProps: false,                                           //Includes doc properties in PDF
                                KeepIRM: true,                                                  //This will keep any Information Rights Management permissions applied to your doc in the PDF
                                CreateBookmarks: WdExportCreateBookmarks.wdExportCreateNoBookmarks,                   //Allows you to export your doc headings as bookmarks in the PDF
                                DocStructureTags: true,                                        //Not important
                                BitmapMissingFonts: true,                                      //PDF documents that have been exported with BitmapMissingFonts set to true might have missing printing information. WdExportOptimizeFor
                                                                                                //settings can also affect missing font behavior
                                UseISO19005_1: false);
        }

        //Sauver en pdf
        public void SaveAsPDF(string filePath, string newFileName)
        {
            newFileName = newFileName.Replace('/', '-');
            string fileName = filePath + newFileName + ".pdf";
            fileName =fileName.Replace('\n', ' ');



            m_Doc.ExportAsFixedFormat(
                                outputFileName: fileName,       //The name of your created file
                                exportFormat: WdExportFormat.wdExportFormatPDF,                     //Very important that this refers to   PDF
                                openAfterExport: false,                                         //This will import your PDF into Adobe Reader
                                optimizeFor: WdExportOptimizeFor.wdExportOptimizeForPrint,          //Optimises the PDF for both online 
                                Range: WdExportRange.wdExportAllDocument,                          //Exports the entire document to PDF       
                                From: 1,                                                        //Don't change this
                                To: 1,                                                          //Don't change this
                                Item: WdExportItem.wdExportDocumentContent,                       //Exports the contents of the document to PDF. If your document has Markup, such as tracked changes, set this argument to 
                                                                                                //ExportDocumentWithMarkup to include markup in the PDF file
                                IncludeDocProps: false,                                           //Includes doc properties in PDF
                                KeepIRM: true,                                                  //This will keep any Information Rights Management permissions applied to your doc in the PDF
                                CreateBookmarks: WdExportCreateBookmarks.wdExportCreateNoBookmarks,                   //Allows you to export your doc headings as bookmarks in the PDF
                                DocStructureTags: true,                                        //Not important
                                BitmapMissingFonts: true,                                      //PDF documents that have been exported with BitmapMissingFonts set to true might have missing printing information. WdExportOptimizeFor
                                                                                                //settings can also affect missing font behavior
                                UseISO19005_1: false);
        }


        public int Open2(object FileName, Boolean visi)
        {
            m_Word.Visible = visi;
            int i = 0;
            try
            {
                m_Doc = m_Word.Documents.Open(ref FileName, ref MSV
                        , ref MSV, ref MSV, ref MSV
                                , ref MSV, ref MSV, ref MSV, ref MSV, ref MSV, ref MSV
                                , ref MSV_true, ref MSV, ref MSV, ref MSV, ref MSV);
                m_Doc.Activate();
            }

            catch (Exception e)
            {
                i = 2;
                System.Windows.Forms.MessageBox.Show("Impossible d'ouvrir " + (string)FileName + "\r\n" + e.Message);
            }

            return i;
        }



        public int StartWordDocument(string Modele, string FileName, string Ext,Boolean visible=false)
        {

            if (FileName.EndsWith(Ext))
                m_FileName = FileName;
            else
                m_FileName = FileName + Ext;


            //Copie de la facture pour la modifier et l'imprimer
            int i = CopyFromModel(Modele, m_FileName);
            if (i != 0)
            {
                MessageBox.Show(Environment.CurrentDirectory + "\r\n" + m_Message);
                return i * 10;
            }


            //Ouverture de la facture
            return Open2(m_FileName, visible);

        }



        //Copier un fichier depuis un modèle
        public int CopyFromModel(string ModelName, string Name)
        {

            //Vérifier s'il existe
            if (System.IO.File.Exists(Name))
            {
                try
                {
                    //Supprimer s'il existe
                    System.IO.File.Delete(Name);
                }
                catch (Exception e)
                {
                    m_Message = e.Message;
                    return 2;
                }
            }
            if (!System.IO.File.Exists(ModelName))
            {


                if (TelneRo.Local.IsFrench())
                    m_Message = "Le modèle " + ModelName + " est introuvable";
                else
                    m_Message = "Model " + ModelName + " is missing";


                return 3;
            }
            else
            {

                try
                {
                    System.IO.File.Copy(ModelName, Name, false);
                }
                catch
                {
                    m_Message = "Le fichier destination " + Name + " est en cours d'utilisation";
                    return 4;
                }



                m_Message = "OK";
                return 0;
            }
        }
       
    }

    }
