/*
 * Draws barcode labels onto a Graphics surface in Code 128, Code 39 or EAN-13, with the layout
 * picked by numeric codes read from CConfBC. DrawLabel checks m_Code39, m_Code128 and m_CodeEAN in
 * that order and calls the draw method for each code that is nonzero. Each draw method checks the
 * barcode text and encodes the bars at CConfBC X3/Y3 shifted by Position. It then switches on its
 * layout code to place the text lines at the configured coordinates. Draw128 stores Position and
 * the Graphics in the static fields m_Position and m_Graphics, and Line1 to Line4 read them from
 * there, so those helpers depend on a prior Draw128 call. ErrorMsg and m_Title are static too and
 * are shared by all three symbologies.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BarcodeLib;
using Fendatra;

namespace IxroZa
{
    /// <summary>
    /// Classe regroupant les fonctions pour générer les étiquettes
    /// Cette classe utilise les classes Barcode128 et CEan13 pour générer les codes barres
    /// </summary>
    public static class CLabel2
    {
        /// <summary>
        /// DrawEAN uses this as the upper length bound and 12 as the lower one, so only 12 or 13
        /// characters pass its length check.
        /// </summary>
        private const int MAX_CHAR = 13;    //Pas plus que 13 chiffres dans un EAN13

        /// <summary>
        /// F_Light0, at size 7, is used where the longest text is allowed: 64 characters in Code
        /// 128 layout 11 and Code 39 layout 11, and 40 characters in layouts 21 and 25.
        /// </summary>
        private static Font F_Light0 = new Font("Verdana", 7);
        private static Font F_Light1 = new Font("Verdana", 8);
        private static Font F_Light2 = new Font("Verdana", 16);
        private static Font F_Bold1 = new System.Drawing.Font("Verdana", 10, FontStyle.Bold);
        private static Font F_Bold2 = new System.Drawing.Font("Verdana", 20, FontStyle.Bold);

        /// <summary>
        /// The single black brush is used for every text line on every label.
        /// </summary>
        private static SolidBrush brush = new SolidBrush(Color.Black);
        /// <summary>
        /// This one Barcode128 instance serves every label, so its size and position are reassigned
        /// before each encode. Draw39 does not set Zoom, so it keeps the last value Draw128
        /// assigned.
        /// </summary>
        private static Barcode128 BC = new Barcode128();

        /// <summary>
        /// The caller sets this. Code 128 layouts 11, 12, 13, 15, 16, 17 and 24, Code 39 layout 11
        /// and EAN layout 8 print it.
        /// </summary>
        public static string m_Title = "";  //Titre de l'étiquette
        /// <summary>
        /// Only failures write this field, and nothing here clears it on success, so it can still
        /// hold an older message. Draw128's early returns 1 and 2, and Draw39's empty-text return,
        /// leave it unchanged.
        /// </summary>
        public static string ErrorMsg = "";

        #region Private Methods

        /// <summary>
        /// These seven punctuation characters, plus digits and A–Z, make up the 43-character Code
        /// 39 set that FilterCode39 accepts.
        /// </summary>
        private static bool CarOK(char car)
        {
            switch (car)
            {
                case ' ':
                    return true;
                case '-':
                    return true;
                case '$':
                    return true;
                case '%':
                    return true;
                case '.':
                    return true;
                case '/':
                    return true;
                case '+':
                    return true;
            }

            return false;
        }

        private static bool CarNum(char car)
        {
            // The comparison uses raw char codes, so only ASCII '0' to '9' pass and other Unicode
            // digits are rejected.
            if (car < '0') return false;
            if (car > '9') return false;

            //la code 39 ne gère pas les accents
            return true;
        }

        private static bool CarAlpha(char car)
        {
            // Only uppercase ASCII passes. FilterCode39 upper-cases first, so 'a' is accepted, but
            // 'é' becomes 'É', which is outside A–Z and is rejected.
            if (car >= 'A' && car <= 'Z') return true;
            return false;
        }

        #endregion Private Methods

        #region Line Methods

        /// <summary>
        /// Draws at X1/Y1 plus m_Position. DY adds a further downward shift: layout 19 uses 6 to
        /// put the client reference under the reference, and layout 23 uses 20.
        /// </summary>
        private static void Line1(string Text, Font fonte, int DY=0)
        {
            float X = CConfBC.X1 + m_Position.X;
            float Y = CConfBC.Y1 + m_Position.Y;
            Y += DY;
            m_Graphics.DrawString(Text, fonte, brush, X, Y);
        }

        private static void Line2(string Text, Font fonte)
        {
            float X = CConfBC.X2 + m_Position.X;
            float Y = CConfBC.Y2 + m_Position.Y;
            m_Graphics.DrawString(Text, fonte, brush, X, Y);
        }

        /// <summary>
        /// Text goes below the bars: Y3 plus the barcode height plus 10. With Y3 = 40, m_Hauteur =
        /// 30 and Position.Y = 0, the text lands at Y = 80.
        /// </summary>
        private static void Line3(string Text, Font fonte)
        {
            float X = CConfBC.X3 + m_Position.X;
            float Y = CConfBC.Y3 + m_Position.Y;
            Y += CConfBC.m_Hauteur + 10;
            m_Graphics.DrawString(Text, fonte, brush, X, Y);
        }

        private static void Line4(string Text, Font fonte)
        {
            float X = CConfBC.X4 + m_Position.X;
            float Y = CConfBC.Y4 + m_Position.Y;
            m_Graphics.DrawString(Text, fonte, brush, X, Y);
        }

        #endregion Line Methods

        #region Code 128


        /// <summary>
        /// These fields stay at the origin and null until a Draw128 call gets past its two input
        /// checks. Line1 to Line4 use them instead of taking parameters.
        /// </summary>
        private static PointF m_Position = new PointF(0, 0);
        private static Graphics m_Graphics = null;

        //Dessnine une étiquette code 128 telle que prévu dans la config du labo
        public static int Draw128(Graphics g, CLabel4 Lab, PointF Position)
        {
            // line1 and line2 are label texts and line3 is the barcode. Layouts 16 to 19 and 21,
            // 22, 24 and 25 read line4 directly.
            string Text1 = Lab.line1;
            string Text2 = Lab.line2;
            string Barcode = Lab.line3;

            // Returns 1 when IsValidString2 rejects the barcode, without writing ErrorMsg.
            if (!TelneRo.Tools.IsValidString2(Barcode))
            {
                return 1;   //aucun code barre
            }

            int err = 0;

            // Only é and è are checked here, and the method returns 2 without a message.
            if (Barcode.Contains("é") || Barcode.Contains("è"))
            {
                return 2; //pas d'accent
            }

            // These must be set before any LineN call below, because those helpers read them.
            m_Position = Position;
            m_Graphics = g;

            // Layouts 10 and 23 print text only, so no bars are encoded and err stays 0 unless the
            // switch changes it. For the other layouts the switch still runs whatever Encode128
            // returned.
            if (CConfBC.m_Code128 != 10 && CConfBC.m_Code128 != 23)
            {
                BC.Width = CConfBC.m_Largeur;
                BC.Height = CConfBC.m_Hauteur;
                BC.XPos = CConfBC.X3 + Position.X;
                BC.YPos = CConfBC.Y3 + Position.Y;
                BC.Zoom = CConfBC.m_Zoom;
                err = BC.Encode128(g, Barcode);
            }

            // Any change to Barcode from here on affects only the printed text, because the bars
            // were already encoded from the original value.
            switch (CConfBC.m_Code128)
            {
                #region labos

                case 1:     //désignation en gras seule
                    Line1(Text1, F_Bold1);
                    break;

                case 2:     //lab4: simple
                    Line1(Text1, F_Light1);
                    Line2(Text2, F_Light1);
                    break;

                case 3:     //lab4_1: désignation + ref
                    Line1(Text1, F_Bold1);
                    Line2(Text2, F_Light1);
                    break;

                case 4:     //lab5_1: 2 lignes
                    // The barcode text and Text1 are joined with two spaces into one line. For
                    // example, "A123" and "Vis" give "A123  Vis".
                    Barcode = Barcode + "  " + Text1;
                    Line2(Barcode, F_Light1);
                    break;

                case 5:     //lab5_2: ref + description + 2 ref
                    Text1 = TelneRo.Tools.CutString(Text1, 32);
                    Line1(Text1, F_Bold1);
                    // Text2 and the barcode are joined with two spaces and then passed through
                    // CutString with a limit of 32.
                    string reference = Text2 + "  " + Barcode;
                    reference = TelneRo.Tools.CutString(reference, 32);
                    Line2(reference, F_Light1);
                    break;

                case 6:     //lab6_1
                    Line1(Text1, F_Light1);
                    Barcode = TelneRo.Tools.CutString(Barcode, 12);
                    Line2(Barcode, F_Light1);
                    break;

                case 7:     //"Labo6_2"
                    Line1(Text1, F_Bold1);
                    Barcode = TelneRo.Tools.CutString(Barcode, 24);
                    Line2(Barcode, F_Light1);
                    break;

                case 8:     //"Labo7_2"
                    Line1(Barcode, F_Light1);
                    break;

                case 9:     //"Labo8_2"
                    Barcode = TelneRo.Tools.CutString(Barcode, 24);
                    Line1(Barcode, F_Light1);
                    break;

                case 10:    //"Labo9"
                    // The large bold Text2 goes at X1/Y1 and the barcode text in a 16-point font
                    // at X2/Y2, with no bars drawn.
                    Line1(Text2, F_Bold2, 0);
                    Barcode = TelneRo.Tools.CutString(Barcode, 12);
                    Line2(Barcode, F_Light2);
                    break;

                case 11:    //"Labo10"
                    Line1(m_Title, F_Bold1);
                    Text2 = TelneRo.Tools.CutString(Text2, 64);
                    Line2(Text2, F_Light0);
                    break;

                case 12:    //"Labo11"
                    Line1(m_Title, F_Bold1);
                    Line2(Text2, F_Light1);
                    break;

                case 13:    //"Labo12"
                    // The title, a space and Text1 (after CutString 32) are combined into one
                    // large bold line.
                    Text1 = m_Title + " " + TelneRo.Tools.CutString(Text1, 32);
                    Text2 = TelneRo.Tools.CutString(Text2, 32);
                    Line1(Text1, F_Bold2, 0);
                    Line2(Text2, F_Light1);
                    break;

                case 14: //"Labo13" (ref --- laref--- code barre)
                    Line1(Text1, F_Light1);
                    Text2 = TelneRo.Tools.CutString(Text2, 32);
                    Line2(Text2, F_Light1);
                    break;

                case 15: //"Labo14"
                    Line1(Text1, F_Bold1);
                    Line2(Text2 + " " + m_Title, F_Light1);
                    break;

                case 16: //"Labo15"
                    Line1(Text1, F_Bold1);
                    Line2(Text2 + " " + m_Title, F_Light1);
                    // Line4 goes under the bars through Line3, which adds the barcode height and
                    // 10 to Y3.
                    Line3(Lab.line4, F_Light1);
                    break;

                case 17: //"Labo16"
                    Line1(Text1, F_Bold1);
                    Line2(Text2 + " " + m_Title, F_Light1);
                    Line3(Lab.line4, F_Light1);
                    break;

                case 18: //"Labo17"
                    Line1(Text1, F_Light1);
                    Line2(Text2 + " " + Lab.line4, F_Light1);
                    break;

                case 19: //Labo18   Référence client fond gris : 1 ligne (le fond gris n'est pas géré.Attendre une demande client et ajuster suivant besoin)
                    // Both lines start at X1/Y1, and the client reference is shifted 6 units lower
                    // than the reference.
                    Line1(Text1, F_Light1, 0);  //Ref
                    Line1(Lab.line4, F_Light1, 6);//RefClient
                    Line2(Text2, F_Bold1);  //Libellé
                    break;

                case 20: //Labo19   Référence client : 1 ligne
                    Line1(Text1, F_Bold1);  //Ref
                    Line2(Text2, F_Light1);  //Libellé
                    break;

                case 21: //Labo20: Ref courte + Longue description 
                    Line1(Lab.line4, F_Light1);  //Ref
                    Text2 = TelneRo.Tools.CutString(Text2, 40);
                    Line2(Text2, F_Light0);

                    break;

                case 22: //Labo21: Ref gras, cde simple, ref etablissement
                    Line1(Text1, F_Bold1);
                    Line2(Text2, F_Light1);  //Libellé
                    Line4(Lab.line4, F_Light1);
                    break;

                case 23: //Labo22

                    // The large bold Text2 is drawn 20 units below Y1, and no bars are drawn for
                    // this layout.
                    Line1(Text2, F_Bold2,20);
                    Line2(Text1, F_Light1);
                    break;

                case 24: //Labo23: ref+désignation + ref client + libellé client
                    Line1(m_Title, F_Bold1);
                    // The two parts each pass through CutString 32 before being joined with two
                    // spaces, so each side is limited on its own.
                    Text1 = TelneRo.Tools.CutString(Text1, 32) + "  " + TelneRo.Tools.CutString(Lab.line4, 32);
                    Line2(Text1, F_Light1);
                    Line4(Text2, F_Light1);
                    break;

                case 25: //Labo24: Ref & cde & désignation longue
                    Line1(Text1, F_Bold1);
                    Text2 = TelneRo.Tools.CutString(Text2, 40);
                    Line4(Text2, F_Light0);
                    Line2(Lab.line4, F_Light1);
                    break;


                #endregion labos

                // For an unknown layout the bars may already be drawn, and err is set to 1 over
                // whatever Encode128 returned.
                default:
                    err = 1;
                    ErrorMsg = "Code " + CConfBC.m_Code128.ToString() + " non défini dans GSM";
                    break;
            }

            // Returns 0 on success, 1 for an empty barcode or an unknown layout, 2 for an accent,
            // or otherwise Encode128's result.
            return err;
        }
        #endregion Code 128

        #region Code 39


        /// <summary>
        /// The input is upper-cased, and any character outside the Code 39 set stops the scan with
        /// ErrorMsg set and null returned. Otherwise the result equals the upper-cased input:
        /// "ab-12" gives "AB-12", "a_b" gives null with the message naming '_', and "" gives "".
        /// </summary>
        private static string FilterCode39(string txt)
        {
            string ret = "";
            txt = txt.ToUpperInvariant();

            foreach(char car in txt)
            {
                if (CarNum(car))
                {
                    ret += car;
                }
                else if (CarAlpha(car))
                {
                    ret += car;
                }
                else if (CarOK(car))
                {
                    ret += car;
                }
                else
                {
                    ErrorMsg = "Caractère " + car.ToString() + " interdit dans le code barre CODE39";
                    return null;
                }

              }

            return ret;
            }

        //Dessnine une étiquette code 39 telle que prévue dans la config du labo
        public static int Draw39(Graphics g, CLabel4 Lab, PointF Position)
        {
            // Maps line1, line2 and line3 to the string overload. line4 is not passed.
            return Draw39(g, Lab.line1, Lab.line2, Lab.line3, Position);
        }
        public static int Draw39(Graphics g, string Text1, string Text2, string Text3, PointF Position)
        {
            // Returns 1 without a message, the same code as a filter failure. Only ErrorMsg tells
            // the two cases apart.
            if (!TelneRo.Tools.IsValidString2(Text3))
            {
                return 1;   //aucun code barre
            }

            int err = 0;

            Text3 = FilterCode39(Text3);
            if (Text3 == null)
            {
                return 1;
            }
            // Coordinates are computed locally, so Draw39 neither reads nor changes m_Position or
            // m_Graphics.
            float X1 = CConfBC.X1 + Position.X;
            float Y1 = CConfBC.Y1 + Position.Y;
            float X2 = CConfBC.X2 + Position.X;
            float Y2 = CConfBC.Y2 + Position.Y;
            float X3 = CConfBC.X3 + Position.X;
            float Y3 = CConfBC.Y3 + Position.Y;

            BC.Width = CConfBC.m_Largeur;
            BC.Height = CConfBC.m_Hauteur;
            BC.XPos = X3;
            BC.YPos = Y3;
            // The bars are encoded before the layout check, so an unknown layout still leaves bars
            // drawn.
            err = BC.Encode39(g, Text3);

            switch (CConfBC.m_Code39)
            {                  
                // Layout 11 is the only one defined. Unlike Code 128 layout 11, it prefixes Text1
                // with the title.
                case 11: //"Labo10"                    

                    Text1 = m_Title + " " + TelneRo.Tools.CutString(Text1, 32);
                    g.DrawString(Text1, F_Light1, brush, X1, Y1);

                    Text2 = TelneRo.Tools.CutString(Text2, 64);
                    g.DrawString(Text2, F_Light0, brush, X2, Y2);
                    break;

                default:
                    // Here code 2 means an unknown layout, while Draw128 uses 2 for accents and 1
                    // for an unknown layout.
                    err = 2;
                    ErrorMsg = "Code " + CConfBC.m_Code39.ToString() + " non défini dans GSM";
                    break;
            }

            return err;

        }
        #endregion Code 39


        #region Code EAN


        //Dessnine une étiquette code Ean telle que prévue dans la config du labo
        public static int DrawEAN(Graphics g, CLabel3 Lab, PointF Position)
        {
            // Maps line1, line2 and line3 of the CLabel3 to the string overload.
            return IxroZa.CLabel2.DrawEAN(g, Lab.line1, Lab.line2, Lab.line3, Position);
        }
        public static int DrawEAN(Graphics g, string Text1, string Text2, string Barcode, PointF Position)
        {
            long ll = 0;
            // EAN errors use codes 11 to 14, and each one sets ErrorMsg, so the caller can tell
            // them from Code 39 and Code 128 codes.
            if (!TelneRo.Tools.IsValidString2(Barcode))
            {
                ErrorMsg = "Aucun code barre!";
                return 11;  //Pas de code barre
            }
            // The parse only serves as a numeric check. Thirteen digits fit easily in a long.
            if (!long.TryParse(Barcode, out ll))
            {
                ErrorMsg = "Le code barre doit être numérique : " + Barcode;
                return 12;  //pas de code barre
            }
            // For example, an 11-character "12345678901" fails here with code 13.
            if (Barcode.Length < 12 || Barcode.Length > MAX_CHAR)
            {
                ErrorMsg = "Le code barre doit faire 12  ou 13 chiffres : " + Barcode;
                return 13;  //pas de code barre
            }

            // A new CEan13 is created for each call, unlike the shared Barcode128.
            BarcodeLib.CEan13 Ean = new BarcodeLib.CEan13();

            int err = 0;

            // Layouts 2, 3, 4 and 10 draw only text at Position with no bars. Layouts 5 to 8 draw
            // bars at X3/Y3.
            switch (CConfBC.m_CodeEAN)
            {
                case 2: //Labo2_1 : réallocation des données
                case 3: //Labo2_2 : réallocation des données

                    Barcode = TelneRo.Tools.CutString(Text2, 32);
                    // Text2 is drawn unmodified at Position.
                    g.DrawString(Text2,F_Light1, brush, Position);
                    break;

                case 4: //Labo3: Désignation + Unité vente + Ref + Barcode

                    Text1 = TelneRo.Tools.CutString(Text1, 32);
                    Text2 = TelneRo.Tools.CutString(Text2, 32); 
                    g.DrawString(Text1, F_Bold2, brush, Position);
                    // PointF is a struct passed by value, so this moves only the local copy.
                    // Position (10, 20) puts Text2 at (10, 70).
                    Position.Y += 50;
                    g.DrawString(Text2, F_Light1, brush, Position);
                    break;

                case 5: //Labo4: code barre 13 digits / Ref + Desi

                    Text1 = TelneRo.Tools.CutString(Text1, 32);
                    Text2 = TelneRo.Tools.CutString(Text2, 32);
                    // A 12-digit code gets the digit from ChecksumDigit2 appended. A 13-digit code
                    // is passed on as given.
                    if (Barcode.Length == 12)
                    {
                        Barcode = Barcode + BarcodeLib.CEan13.ChecksumDigit2(Barcode);
                    }
                    // Layouts 5 to 8 add Position to the configured coordinates.
                    g.DrawString(Text1, F_Bold1, brush, CConfBC.X1 + Position.X, CConfBC.Y1 + Position.Y);
                    g.DrawString(Text2, F_Light1, brush, CConfBC.X2 + Position.X, CConfBC.Y2 + Position.Y);

                    Ean.XPos = CConfBC.X3 + Position.X;
                    Ean.YPos = CConfBC.Y3 + Position.Y;
                    Ean.Height = CConfBC.m_Hauteur;
                    Ean.Width = CConfBC.m_Largeur;
                    // Only layout 5 passes true as the third argument. Layouts 6 to 8 pass false.
                    Ean.DrawEan(g, Barcode, true);

                    break;

                case 6: //Labo5: Ref + 2 Designations + code bare , filtre

                    Text1 = TelneRo.Tools.CutString(Text1, 32);
                    Text2 = TelneRo.Tools.CutString(Text2, 32);

                    if (Barcode.Length == 12)
                    {
                        Barcode = Barcode + BarcodeLib.CEan13.ChecksumDigit2(Barcode);
                    }
                    g.DrawString(Text1, F_Bold1, brush, CConfBC.X1 + Position.X, CConfBC.Y1 + Position.Y);
                    g.DrawString(Text2, F_Light1, brush, CConfBC.X2 + Position.X, CConfBC.Y2 + Position.Y);

                    
                    Ean.XPos = CConfBC.X3 + Position.X;
                    Ean.YPos = CConfBC.Y3 + Position.Y;
                    Ean.Height = CConfBC.m_Hauteur;
                    Ean.Width = CConfBC.m_Largeur;
                    Ean.DrawEan(g, Barcode, false);

                    break;

                case 7: //   Labo6: Ref + Désignation + Nomenclature + Code barre, filtre

                    Text1 = TelneRo.Tools.CutString(Text1, 32);
                    Text2 = TelneRo.Tools.CutString(Text2, 32);

                    if (Barcode.Length == 12)
                    {
                        Barcode = Barcode + BarcodeLib.CEan13.ChecksumDigit2(Barcode);
                    }
                    // Layout 7 draws Text1 in the light font, where layouts 5, 6 and 8 use bold.
                    g.DrawString(Text1, F_Light1, brush, CConfBC.X1 + Position.X, CConfBC.Y1 + Position.Y);
                    g.DrawString(Text2, F_Light1, brush, CConfBC.X2 + Position.X, CConfBC.Y2 + Position.Y);

                    Ean.XPos = CConfBC.X3 + Position.X;
                    Ean.YPos = CConfBC.Y3 + Position.Y;
                    Ean.Height = CConfBC.m_Hauteur;
                    Ean.Width = CConfBC.m_Largeur;
                    Ean.DrawEan(g, Barcode, false);

                    break;

                case 8: //Labo7: Titre + Ref + DEsi, barcode, filtre

                    // The caller's Text1 is replaced by the title and never printed in this
                    // layout.
                    Text1 = m_Title;
                    Text2 = TelneRo.Tools.CutString(Text2, 32);
                    if (Barcode.Length == 12)
                    {
                        Barcode = Barcode + BarcodeLib.CEan13.ChecksumDigit2(Barcode);
                    }
                    g.DrawString(Text1, F_Bold1, brush, CConfBC.X1 + Position.X, CConfBC.Y1 + Position.Y);
                    g.DrawString(Text2, F_Light1, brush, CConfBC.X2 + Position.X, CConfBC.Y2 + Position.Y);

                    Ean.XPos = CConfBC.X3 + Position.X;
                    Ean.YPos = CConfBC.Y3 + Position.Y;
                    Ean.Height = CConfBC.m_Hauteur;
                    Ean.Width = CConfBC.m_Largeur;
                    Ean.DrawEan(g, Barcode, false);

                    break;

                case 10: //"Labo9"

                    Text1 = TelneRo.Tools.CutString(Text1, 32);
                    Text2 = TelneRo.Tools.CutString(Text2, 32);
                    Barcode = TelneRo.Tools.CutString(Barcode, 32);
                    g.DrawString(Text1, F_Bold2, brush, Position);
                    Position.Y += 50;
                    g.DrawString(Text2, F_Light1, brush, Position);
                    Position.Y += 50;
                    g.DrawString(Barcode, F_Light1, brush, Position);
                    break;


                default:
                    err = 14;
                    ErrorMsg = "Code " + CConfBC.m_CodeEAN.ToString() + " non défini dans GSM";
                    break;
            }
            // Returns 0 for a known layout, including the text-only layouts.
            return err;
        }
#endregion Code EAN


        /// <summary>
        /// Err stays 99 when all three layout codes are zero. When several are nonzero, each
        /// symbology is drawn at the same Position and only the last result is returned. For
        /// example, m_Code39 = 11 and m_CodeEAN = 5 draw both labels and return DrawEAN's code. The
        /// casts throw InvalidCastException unless Lab is a CLabel4 for Code 39 or 128 and a
        /// CLabel3 for EAN.
        /// </summary>
        public static int DrawLabel(Graphics G, CLab Lab, PointF Position)
        {
            int Err = 99;

            if (CConfBC.m_Code39 != 0)
            {
                Err = Draw39(G, (CLabel4)Lab, Position);
            }

            if (CConfBC.m_Code128 != 0)
            {
                Err = Draw128(G, (CLabel4)Lab, Position);
            }

            if (CConfBC.m_CodeEAN != 0)
            {
                Err = DrawEAN(G, (CLabel3)Lab, Position);
            }

            return Err;

        }

        public static void FormFeed(Graphics G)
        {
            // The carriage-return, line-feed and form-feed characters are drawn as a text string
            // at (0, 0) through DrawString.
            G.DrawString("\r\n\f", F_Bold2, brush, new Point(0, 0));

        }
    }
}
