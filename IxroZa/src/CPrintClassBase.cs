using TelneRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IxroZa
{
    public class CPrintClassBase
    {
        // constants
        public const string FILE_IMAGE1 = @".\bordereau.png";
        public const string FILE_IMAGE2 = @".\bordereau.gif";
        public const string FILE_HEADER = @".\bordereau.txt";
        public const string FILE_FOOTER = @".\footer.txt";

        // values

        protected PrintPreviewDialog printPreviewDialog1 = new PrintPreviewDialog();
        protected PrintPreviewDialog printPreviewDialog2 = new PrintPreviewDialog();
        protected System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
    }
    public class CPrintParams
    {
        // Section ini du paramétrage
        // FILENAME
        // PDF
        // DATA_COL
        // DATA_ROW
        // IMAGE_COL
        // IMAGE_ROW
        // Y_header
        // Y_footer
        // X_HEADER_LOGO
        // Y_HEADER_LOGO
        // X_HEADER_TXT
        // Y_HEADER_TXT
        // X_FOOTER_LOGO
        // print_separator
        // PRINT_TEXT1
        // print_text2
        // print_text3
        // print_text4
        // print_text5
        // print_text6
        // print_text7
        // print_text8
        // print_text9
        // print_text10
        // print_text11
        // PU
        // heure
        // decimales
        // style
        // print_col1
        // print_col2
        // print_col3
        // print_col4
        // print_col5
        // print_col6
        // print_col7
        // print_col8
        // print_col9
        // print_col10
        // print_col11

        public string FILENAME = "";
        public bool SHOW = true;
        public string PRINTER = null;
        public bool PDF = false;
        public List<int> ColTab = new List<int>();
        public int position;
        public int X_DATA;
        public int Y_DATA;
        public int X_IMAGE;
        public int Y_IMAGE;
        public int SIZELIG;
        public int M1;
        public int M2;
        public int M3;
        public int M4;
        public int M5;
        public int M6;
        public int M7;
        public int M8;
        public int M9;
        public int M10;
        public int M11;
        public int M12;
        public int Y_HEADER;
        public int Y_FOOTER;
        public int X_HEADER_LOGO;
        public int Y_HEADER_LOGO;
        public int X_HEADER_TXT;
        public int Y_HEADER_TXT;
        public int X_FOOTER_LOGO;
        public int SEPARATOR;
        public int TXT1;
        public int TXT2;
        public int TXT3;
        public int TXT4;
        public int TXT5;
        public int TXT6;
        public int TXT7;
        public int TXT8;
        public int TXT9;
        public int TXT10;
        public int TXT11;
        public bool PU;
        public bool TIME;
        public bool DECIMALES = false;
        public decimal TVA;
        public decimal VAT;
        public int FRAME = 0;
        public bool FAMILY;
        public int COPY;
        public int LINE_STYLE = 0;

        public int LoadParams(string Section)
        {
            FILENAME = CConfig.GetValue(Section, "FILENAME", "");           // nom du fichier image ticket
            X_DATA = CConfig.GetIntValue(Section, "DATA_COL", 2);           // marge X données
            Y_DATA = CConfig.GetIntValue(Section, "DATA_ROW", 18);          // marge Y données
            if (X_DATA == 0) X_DATA = 1;
            if (Y_DATA == 0) Y_DATA = 1;
            X_IMAGE = CConfig.GetIntValue(Section, "IMAGE_COL", 4);         // logo x
            Y_IMAGE = CConfig.GetIntValue(Section, "IMAGE_ROW", 12);        // logo y
            if (X_IMAGE == 0) X_IMAGE = 1;
            if (Y_IMAGE == 0) Y_IMAGE = 1;
            M1 = CConfig.GetIntValue(Section, "print_col1", 10);            // code article
            M2 = CConfig.GetIntValue(Section, "print_col2", 120);           // désignation
            M3 = CConfig.GetIntValue(Section, "print_col3", 200);           // couleurs
            M4 = CConfig.GetIntValue(Section, "print_col4", 400);           // qté commandée
            M5 = CConfig.GetIntValue(Section, "print_col5", 600);           // code scan
            M6 = CConfig.GetIntValue(Section, "print_col6", 700);           // prix
            M7 = CConfig.GetIntValue(Section, "print_col7", 800);           // total
            M8 = CConfig.GetIntValue(Section, "print_col8", 900);           // taille
            M9 = CConfig.GetIntValue(Section, "print_col9", 1000);          // poids
            M10 = CConfig.GetIntValue(Section, "print_col10", 1200);        // différence taille
            M11 = CConfig.GetIntValue(Section, "print_col11", 1300);        // différence couleur
            M12 = CConfig.GetIntValue(Section, "print_col12", 1400);        // différence couleur

            PRINTER = CConfig.GetValue(Section, "PRINTER", null);           // imprimante
            PDF = (CConfig.GetBoolValue(Section, "PDF", false));            // produit un fichier PDF
            Y_HEADER = CConfig.GetIntValue(Section, "Y_header", 10);        // Premier ordonnée du body
            Y_FOOTER = CConfig.GetIntValue(Section, "Y_footer", 1000);      // Dernier ordonnée du body
            X_HEADER_LOGO = CConfig.GetIntValue(Section, "X_HEADER_LOGO", 70);        // Ecart logo header /
            Y_HEADER_LOGO = CConfig.GetIntValue(Section, "Y_HEADER_LOGO", 5);        // ordonnée du logo header
            X_HEADER_TXT = CConfig.GetIntValue(Section, "X_HEADER_TXT", 15);        // Ecart txt header  /
            Y_HEADER_TXT = CConfig.GetIntValue(Section, "Y_HEADER_TXT", 15);        // Ecart entre ligne  txt header
            X_FOOTER_LOGO = CConfig.GetIntValue(Section, "X_FOOTER_LOGO", 15);        // x pos  logo footer
            SEPARATOR = CConfig.GetIntValue(Section, "print_separator", 300);       // Ordonnée sep entre prix ht et ttc
            SHOW = CConfig.GetBoolValue(Section, "SHOW", true);             // montrer la previsu
            TXT1 = CConfig.GetIntValue(Section, "PRINT_TEXT1", 20);         // Ordonnée du txt top number
            TXT2 = CConfig.GetIntValue(Section, "print_text2", 20);         // Ordonnée du txt top date
            TXT3 = CConfig.GetIntValue(Section, "print_text3", 30);         // Ordonnée du txt bottom Type
            TXT4 = CConfig.GetIntValue(Section, "print_text4", 30);         // Ordonnée du txt bottom Number
            TXT5 = CConfig.GetIntValue(Section, "print_text5", 30);         // Ordonnée du txt bottom Date
            TXT6 = CConfig.GetIntValue(Section, "print_text6", 30);         // Ordonnée du txt footer title 1
            TXT7 = CConfig.GetIntValue(Section, "print_text7", 30);         // Ordonnée du txt (1 ligne)
            TXT8 = CConfig.GetIntValue(Section, "print_text8", 30);         // Ordonnée du txt footer title 2
            TXT9 = CConfig.GetIntValue(Section, "print_text9", 30);         // Ordonnée du txt HT (1 ligne
            TXT10 = CConfig.GetIntValue(Section, "print_text10", 30);       // Ordonnée du txt (1 ligne)
            TXT11 = CConfig.GetIntValue(Section, "print_text11", 30);       // Ordonnée du txt (1 ligne)
            PU = (CConfig.GetBoolValue(Section, "PU", false));              // Prix unitaire HT/TTC imprimé avant body
            TIME = (CConfig.GetBoolValue(Section, "heure", false));          // date heure imprimé
            DECIMALES = CConfig.GetBoolValue(Section, "decimales", true);   // affiche ou non les decimales
            FRAME = CConfig.GetIntValue(Section, "PRINT_FRAME", 0);         // affiche sur les cotés verticaux droit et gauche un cadre
            TVA = Tools.ConvToDecimal2(CConfig.GetValue(Section, "print_TVA", "-1"));   // TVA
            VAT = Tools.ConvToDecimal2(CConfig.GetValue(Section, "print_VAT", "-1"));   // TVA
            FAMILY = (CConfig.GetBoolValue(Section, "FAMILLE", true));      // imprime famille et sous famille
            COPY = CConfig.GetIntValue(Section, "COPY", 1);                 // nombre de copies
            LINE_STYLE = CConfig.GetIntValue(Section, "STYLE", 0);             // style de ligne
            return 0;
        }
        public int LoadParams()
        {
            return LoadParams("BORDEREAU");
        }
        public void InitCol()
        {
            ColTab.Add(M1);
            ColTab.Add(M2);
            ColTab.Add(M3);
            ColTab.Add(M4);
            ColTab.Add(M5);
            ColTab.Add(M6);
            ColTab.Add(M7);
            ColTab.Add(M8);
            ColTab.Add(M9);
            ColTab.Add(M10);
            ColTab.Add(M11);
            ColTab.Add(M12);
            position = 0;
        }
        public void NextCol()
        {
            position++;
        }
        public int GetPosition (int col)
        {
            int val = 0; switch (col) {
                case 0: val=M1; break;
                case 1: val=M2; break;
                case 2: val=M3; break;
                case 3: val=M4; break;
                case 4: val=M5; break;
                case 5: val=M6; break;
                case 6: val=M7; break;
                case 7: val=M8; break;
                case 8: val=M9; break;
                case 9: val=M10; break;
                case 10: val=M11; break;
                case 11: val=M12; break;
            }
            return val;
        }
    }
}
