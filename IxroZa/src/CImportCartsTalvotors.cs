/*
 * Turns a supplier document, read as PDF text, into a cart of stock movements. ImportTalvotor
 * recognises the layout from markers on fixed early lines and runs the matching parser. That
 * parser returns entries of four '!'-separated fields and sets m_sNum. A cart named after m_sNum
 * is then created, and each entry goes to InsertCartTalvotor, which creates a product under a
 * generated reference when none exists and records a negative movement for it. m_sNum, m_sSupplier
 * and m_sEntite are written during parsing and read during insertion, so parsing must come first.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IxroZa
{
    public class CImportCartsTalvotors : CImportCarts
    {
        string m_sNum;         //Numero de document client
        string m_sSupplier;    //Le fournisseur de l'article
        /// <summary>
        /// Stored in Ref[0] of each product this class creates; ImportTalvotor may replace it
        /// before inserting.
        /// </summary>
        private string m_sEntite = "TALVOTORS";
        /// <summary>
        /// Field 0 becomes the designation, field 2 the quantity and field 3 the price; field 1 is
        /// not read. Returns 0 for an entry with fewer than three fields, 1 when the product cannot
        /// be created, otherwise the InsertEntreeSortie code, with the entry and m_GSM.ErrorMsg
        /// written to SW on failure.
        /// </summary>
        private int InsertCartTalvotor(string sLine, int ID, StreamWriter SW)
        {

            int code=0;

            //On charge le bac virtuel
            CBac Bac = new CBac();

            string[] SplittedLines = sLine.Split('!');
            if (SplittedLines.Length < 3)
                return 0;

            TelneRo.CLog.Trace("TALVOTOR Str=" + sLine);
            //On construit une reference unique pour l'article
            int id = m_GSM.GetMaxID("t_mouvements");
            id++;

            string Date = DateTime.Now.ToString("dd-MM-yyyy");
            string sRef = (m_sNum ?? "").Replace(" ", "");
            string RefClientialeArticle = ID + "_" + id + "_" + sRef + "_" + Date;

            //Pour les entree sortie on construit la quantite - pas comme habituellement
            string Designation = SplittedLines[0]; 
            string Fournisseur = m_sSupplier;
            decimal Quantite = TelneRo.Tools.ConvToDecimal2(SplittedLines[2]);
            decimal PrixA = TelneRo.Tools.ConvToDecimal(SplittedLines[3]);

            string Entite = m_sEntite;

            // The quantity is negated, so 3 from the entry becomes a movement of -3.
            Bac.quantite = -Quantite;
            Bac.reference = RefClientialeArticle;

            //On rajoute cette ref dans la base
            CProduct P = m_GSM.GetProductByReference(RefClientialeArticle);

            // A product is inserted only when none has this reference; it gets family ImportPanier
            // and m_sSupplier as supplier.
            if (P == null)
            {

                SW.WriteLine("Création produit inconnu: " + RefClientialeArticle);
                CProduct Produit = new CProduct();
                Produit.Famille = "ImportPanier";
                Produit.Reference = RefClientialeArticle;
                Produit.Designation = Designation;
                Produit.Fournisseur = Fournisseur;
                Produit.PUA = PrixA;
                Produit.Ref[0] = Entite;

                code = m_GSM.InsertProduct(Produit);
                if (code != 0)
                {
                    SW.WriteLine("Erreur création produit: " + sLine);
                    SW.WriteLine(m_GSM.ErrorMsg);
                    return 1;
                }
            }

            //On ajoute l'ecart
            CMouvement M = new CMouvement();
            M.id_cart = ID;
            M.bac = Bac;

            code = m_GSM.InsertEntreeSortie(M);
            if (code != 0)
            {
                SW.WriteLine(sLine);
                SW.WriteLine(m_GSM.ErrorMsg);
            }

            return code;
        }
        public int ImportTalvotor(string FileName)
        {
            bool FiltersunTag = false;
            bool SomfyTag = false;
            bool FlipTag = false;
            bool AlseccoTag = false;
            bool AtulamTag = false;
            bool CorrezeTag = false;
            bool KLineTag = false;
            bool LakalTag = false;
            bool MCFranceTag = false;
            bool NicolasTag = false;
            int code = 0;

            //On crée la liste des éléments
            List<string> l = new List<string>();

            // Cart name used when no parser has set m_sNum.
            string Num = "2222";

            TelneRo.FendatraPdf P = new TelneRo.FendatraPdf();
            string PDF = P.GetFromPdf(FileName);
            string[] Lines = PDF.Split('\n');
            TelneRo.FendatraFile.StringToFile(PDF, "talvotor.txt");
            TelneRo.CLog.Trace("TALVOTOR: Lines" + Lines.Length.ToString());

            // Thirty lines also cover every fixed index read below, up to Lines[9].
            if (Lines.Length < 30)
            {
                System.Windows.Forms.MessageBox.Show("Seulement " + Lines.Length.ToString() + "lignes");
                return 1;
            }

            // Each marker is tested on a fixed line (counting from 0), and more than one tag can
            // be true.
            SomfyTag = Lines[1].Contains("ACCUSE");
            FlipTag = Lines[1].Contains("FLIP sas");
            AlseccoTag = Lines[0].Contains("ZPHU ALSECCO");
            for (int i = 0; i < 10; i++)
            {
                if (Lines[i].Contains("atulam"))
                {
                    AtulamTag = Lines[i].Contains("atulam");
                    break;
                }
            }
            CorrezeTag = Lines[1].Contains("COMMANDE");
            FiltersunTag = Lines[0].Contains("FILTERSUN");
            KLineTag = Lines[0].Contains("ACCUSE") && Lines[1].Contains("K");
            LakalTag = Lines[4].Contains("LAKAL");
	    MCFranceTag = Lines[7].Contains("MC");
            NicolasTag = Lines[0].Contains("NICOLAS");

            if (!FlipTag && !SomfyTag && !AlseccoTag && !AtulamTag && !CorrezeTag && !FiltersunTag && !KLineTag && !LakalTag && !MCFranceTag && !NicolasTag )
            {
                System.Windows.Forms.MessageBox.Show("Ligne 1: format inconnu");
                return 1;
            }

            List<string> lCarts = null;

            // The branches run in this order and each match overwrites lCarts and m_sSupplier, so
            // the last true tag decides; an earlier parser still runs, and its m_sNum stays if the
            // later one sets none. Lines[0] with ACCUSE and Lines[1] with ACCUSE and a K set
            // SomfyTag and KLineTag, and KLineTag's parser wins.
            if (SomfyTag)
            {
                lCarts = TalvotorSomfy(Lines);
                m_sSupplier = "SOMFY";
            }

            if (FlipTag)
            {
                lCarts = TalvotorFlip(Lines);
                m_sSupplier = "FLIP";
            }

            if (AlseccoTag)
            {
                lCarts = TalvotorAlsecco(Lines);
                m_sSupplier = "ALSECCO";
            }

            if (AtulamTag)
            {
                lCarts = TalvotorAtulam(Lines);
                m_sSupplier = "ATULAM";
            }
            
            if (FiltersunTag)
            {
                // Clearing CorrezeTag stops the next branch, which would also match COMMANDE on
                // Lines[1], from overwriting this result.
                CorrezeTag = false;
                lCarts = TalvotorFilterSun(Lines);
                m_sSupplier = "FILTERSUN";
            }

            if (CorrezeTag)
            {
                lCarts = TalvotorCorreze(Lines);
                m_sSupplier = "CORREZE";
            }

            if (KLineTag)
            {
                lCarts = TalvotorKLine(Lines);
                m_sSupplier = "KLINE";
            }

            if (LakalTag)
            {
                lCarts = TalvotorLakal(Lines);
                m_sSupplier = "LAKAL";
            }

	    if (MCFranceTag)
            {
                lCarts = TalvotorMCFrance(Lines);
                m_sSupplier = "MCFRANCE";
            }

            if (NicolasTag)
            {
                lCarts = TalvotorNicolas(Lines);
                m_sSupplier = "NICOLAS";
            }


            if (m_sNum != null)
                Num = m_sNum;

            //Detection de l'entite
            for (int i = 0; i < 50 && i < Lines.Length; i++)
            {
                if (Lines[i].Contains("PORTAIL DU JARDIN"))
                {
                    m_sEntite = "BOUTIQUE EXEMPLE";
                    break;
                }
            }
            //On insert tout cela dans la base 
            TelneRo.CLog.Trace("TALVOTOR: 0");
            foreach (string str in lCarts)
                TelneRo.CLog.Trace(str);
            TelneRo.CLog.Trace("TALVOTOR: 1");

            m_GSM.Open();
            

            int IDCart = CreateCart(Num);
            if (IDCart == 0)
            {
                m_GSM.Close();
                return 1;
            }

            int a = 0;
            StreamWriter SW = new StreamWriter(ERROR_FILE);
            try
            {
            foreach (string Art in lCarts)
            {
                TelneRo.CLog.Trace("TALVOTOR: article " + Art);

                // Entries go in parser order and the first nonzero code stops the loop; SW and
                // m_GSM are closed before Launcher opens the error file.
                a = InsertCartTalvotor(Art, IDCart,SW);
                if (a != 0)
                {
                	break;
		}
            }
            }
            finally
            {
                SW.Close();
                m_GSM.Close();
            }

            if( a != 0)
                TelneRo.Tools.Launcher(ERROR_FILE);

            TelneRo.CLog.Trace("TALVOTOR: FIN ");
            return a;
        }

        /// <summary>
        /// The order number is Lines[4] minus its prefix; reading runs from Lines[20] until 'Nos
        /// délais' or 'litige'. A line counts when its first token is numeric (the quantity), it
        /// has at least seven tokens and one token contains the marker digits; that token, the next
        /// and the one four places on give fields 0, 1 and 3. Tokens '2 A B M C D E F' with M
        /// matching give 'M!C!2!F'.
        /// </summary>
        private List<string> TalvotorSomfy(string[] Lines)
        {
            List<string> l = new List<string>();

            string str = Lines[4];
            str = str.Replace("de la commande n° ", "");
            m_sNum = str;

            string sClient = Lines[6];

            int LineCount = 20;

            while (true)
            {
                TelneRo.CLog.Trace("TALVOTOR: Line" + LineCount.ToString());

                string sLine = Lines[LineCount++];

                if (sLine.Contains("Nos délais"))
                    break;

                if (sLine.Contains("litige"))
                    break;

                sLine = FilterSpaces(sLine);
                string[] tableau = sLine.Split(' ');

                string qte = tableau[0];
                if (!TelneRo.Tools.IsNum(qte))
                    continue;

                TelneRo.CLog.Trace("TALVOTOR: quantité: " + qte);

                //On vérifie qu'on a des colonnes suffissantes
                int iSize = tableau.Length;
                if (iSize < 7)
                    continue;

                int iWhat = -1;

                for (int i = 0; i < tableau.Length; i++)
                {
                    if (tableau[i].Contains("366084"))
                    {
                        iWhat = i;
                        TelneRo.CLog.Trace("TALVOTOR: CB OK366084" );
                        break;
                    }
                }

                if (iWhat == -1)
                    continue;

                string _ref = tableau[iWhat];
                string _design = tableau[iWhat + 1];
                string _prix = tableau[iWhat + 4];

                string sKey = _ref + "!" + _design + "!" + qte + "!" + _prix;

                l.Add(sKey);
            }

            return l;
        }

        private List<string> TalvotorFlip(string[] Lines)
        {
            List<string> l = new List<string>();

            //On recupere le numero de commande Client
            m_sNum = Lines[15];

            int LineCount = 20;

            while(LineCount < 30)
            {
                string str = Lines[LineCount++];
                if (str.Contains("Repère"))
                    break;
            }

            //On traite les psatrilles
            string sClient = Lines[LineCount];

            while (true)
            {
                TelneRo.CLog.Trace("TALVOTOR: Line" + LineCount.ToString());

                string sLine = Lines[LineCount++];

                if (sLine.Contains("T.T.C. €"))
                    break;

                if (sLine.Contains("FIN DE MOIS"))
                    break;

                if (sLine.Contains(","))
                {
                    //On filtre les espaces avant et apres la ligne
                    sLine = FilterSpaces(sLine);

                    //On filtre la fin
                    string _ch = sLine.Split().Last();
                    char _c;
                    if (_ch=="")
                        _c = ' ';
                    else
                        _c = _ch.ToCharArray().Last();

                    // A line qualifies when its last whitespace token contains a comma and ends in
                    // a digit; an empty last token, from trailing whitespace, becomes ' ' and
                    // fails.
                    if (_ch.Contains(",") && TelneRo.Tools.IsNum(_c.ToString()))
                    {

 
                        //On a trouvé un truc bien placé
                        int iPosVirgule = sLine.IndexOf(',');

                        //la definition est l'accumulation des ligines entre la précédente et la nouvelle
                        sClient = sClient + " " + sLine.Split(' ')[0];

                        string qte = "1";
                        // Quantity is always 1; the price starts three characters past the first
                        // comma: in 'ABC 12,50 99,00' the comma is at 6, giving ' 99,00'.
                        string prix = sLine.Substring(iPosVirgule + 3);

                        string sKey = sClient + "!xxx!" + qte + "!" + prix;

                        l.Add(sKey);
                    }
                }
            }

            return l;
        }

	/// <summary>
	/// The order number is the text after the colon of the first 'Ref client:' line in
	/// Lines[5..29], cut at '-' and trimmed: 'Ref client: 4512 - X' gives '4512'. Articles run from
	/// Lines[20] until 'Montant a payer'.
	/// </summary>
	private List<string> TalvotorAlsecco(string[] Lines)
        {
            List<string> l = new List<string>();

            int LineCount = 5;

            while (LineCount < 30)
            {
                string sLine = Lines[LineCount++];

                if (sLine.Contains("Ref client:"))
                {
                    string sAdresse = sLine.Substring(sLine.IndexOf(':') + 1);
                    string[] tabAdd = sAdresse.Split('-');
                    sAdresse = tabAdd[0];
                    sAdresse = sAdresse.Trim();

                    m_sNum = sAdresse;
                    break;
                }
            }

            //On traite maintenant les articles
            LineCount = 20;

            while (true)
            {
                TelneRo.CLog.Trace("TALVOTOR: Line" + LineCount.ToString());

                string sLine = Lines[LineCount++];

                if (sLine.Contains("Montant a payer"))
                    break;

                //On recherche des articles
                if (sLine.IndexOf(' ') == 1)
                {
                    sLine = FilterSpaces(sLine);

                    // Designation is the text after the first space minus its last character, then
                    // the first token; quantity is the last character: '5 Plaque X 5' gives
                    // 'Plaque X 5' and 5.
                    string _ref = sLine.Substring(sLine.IndexOf(' ') + 1);
                    _ref = _ref.Remove(_ref.Length - 1);
                    _ref += sLine.Split(' ')[0];

                    string qte = sLine.Substring(sLine.Length-1);
                    string pas = "0";

                    // Lines are consumed up to 'Valeur de position', whose price starts four
                    // characters past the first comma: '... 1,23 45,60' gives '45,60'. The outer
                    // loop resumes after that line.
                    while(true)
                    {
                        sLine = Lines[LineCount++];
                        if (sLine.Contains("Valeur de position"))
                        {
                            int iPosVirgule = sLine.IndexOf(',');
                            pas = sLine.Substring(iPosVirgule + 4);
                            break;
                        }
                    }

                    string sKey = _ref + "!xxx!" + qte + "!" + pas;

                    l.Add(sKey);
                }
            }

            return l;
        }

	/// <summary>
	/// The order number starts two characters after the colon of the first 'Référence' line in
	/// Lines[5..24]. Articles run from Lines[20] until 'TVA', each anchored on a line containing
	/// 'Ligne'.
	/// </summary>
	private List<string> TalvotorAtulam(string[] Lines)
        {
            List<string> l = new List<string>();

            int LineCount = 5;

            while (LineCount < 25)
            {
                string sLine = Lines[LineCount++];

                if (sLine.Contains("Référence"))
                {
                    m_sNum = sLine.Substring(sLine.IndexOf(':')+2);
    
                    break;
                }
            }

            //On traite maintenant les articles
            LineCount = 20;

            while (true)
            {
                TelneRo.CLog.Trace("TALVOTOR: Line" + LineCount.ToString());

                string sLine = Lines[LineCount++];

                if (sLine.Contains("TVA"))
                    break;

                //On recherche des articles
                if (sLine.Contains("Ligne"))
                {
                    sLine = FilterSpaces(sLine);

                    // Price is the text two characters past the first 'x' minus its last two
                    // characters; quantity is the last space token before that 'x': '... 3x 12,50
                    // €' gives 3 and '12,50'.
                    string prix = sLine.Substring(sLine.IndexOf('x') + 2);
                    prix = prix.Remove(prix.Length-2);

                    string qte = sLine.Split('x')[0];
                    qte = qte.Split(' ')[qte.Split(' ').Length - 1]; 

                    // LineCount already points past the 'Ligne' line, so LineCount - 2 is the line
                    // before it; unless that line holds '----', its part after the first ':' is
                    // the reference.
                    string sDesi = Lines[LineCount - 2];
                    sDesi = FilterSpaces(sDesi);
                    string _Ref = "";
                    if(!Lines[LineCount - 2].Contains("----"))
                    _Ref = sDesi.Split(':')[1];

                    string sLine2 = Lines[LineCount];
                    if (sLine2 != "")
                    {
                        char[] chars = sLine2.ToCharArray();

                        bool _b = false;
                        _b = TelneRo.Tools.IsUpper(chars[chars.Length - 1]);
                        // A next line ending in an upper-case letter extends the reference, and
                        // the designation is then taken three lines after 'Ligne' instead of two.
                        if(_b)
                        {
                            _Ref = _Ref + " " + sLine2;
                            sLine2 = Lines[LineCount + 2];
                        }
                        else
                        sLine2 = Lines[LineCount + 1];
                    }
                    else
                        sLine2 = Lines[LineCount + 1];


                    string _Def = sLine2;
                    if(_Ref!="")
                    _Def = _Def + " - " + _Ref;
                    string sKey = _Def + "!xxx!" + qte + "!" + prix;
                    if(!_Def.Contains("Eco-participation"))
                        l.Add(sKey);
                }
            }

            return l;
        }

	/// <summary>
	/// The order number is the first word after the first space of the first 'Réf.client' line in
	/// Lines[5..39]: 'Réf.client 8841 du' gives '8841'. From Lines[20], each later 'Réf.client'
	/// line opens a block whose next line prefixes its designations.
	/// </summary>
	private List<string> TalvotorCorreze(string[] Lines)
        {
            List<string> l = new List<string>();

            int LineCount = 5;

            while (LineCount < 40)
            {
                string sLine = Lines[LineCount++];

                if (sLine.Contains("Réf.client"))
                {
                    m_sNum = sLine.Substring(sLine.IndexOf(' ')+1);
                    m_sNum = m_sNum.Split(' ')[0];
                    break;
                }
            }

            //On traite maintenant les articles
            LineCount = 20;

            while (true)
            {
                TelneRo.CLog.Trace("TALVOTOR: Line" + LineCount.ToString());

                // The inner loop can consume the 'Signature' line, so the line just read is
                // checked too.
                if (Lines[LineCount - 1].Contains("Signature"))
                    break;

                string sLine = Lines[LineCount++];

                if (sLine.Contains("Signature"))
                    break;

                //On recherche des articles
                if (sLine.Contains("Réf.client"))
                {
                    sLine = Lines[LineCount++];
                    sLine = FilterSpaces(sLine);

                    string sBon = sLine;

                    while(true)
                    {
                        if (sLine.Contains("Page") || sLine.Contains("Signature"))
                            break;

		        sLine = Lines[LineCount++];
			sLine = FilterSpaces(sLine);
			char[] chars = sLine.ToCharArray();


                        // An item line starts with a digit then '/'; its text after '/' joins the
                        // prefix with '-'. The next line with PCPAL gives field 2 from its first
                        // token and the price from its last, '.' turned to ','.
                        if (chars.Length > 1 && TelneRo.Tools.IsNum(chars[0].ToString()) && chars[1] == '/')
                        {
                            string def = sBon;
                            def = def + "-" + sLine.Substring(sLine.IndexOf('/')+1);

                            while (!sLine.Contains("PCPAL"))
                                sLine = Lines[LineCount++];

                            string[] Tableau = sLine.Split(' ');
                            string refe = Tableau[0];
                            string prix = Tableau[Tableau.Length - 1];
                            prix = prix.Replace('.',',');

                            string sKey = def + "!xxx!" + refe + "!" + prix;

                            l.Add(sKey);
                            // Steps back so the next inner read returns the last line read, the
                            // PCPAL one, again.
                            LineCount--;
                        }
                    }
                }
            }

            return l;
        }

	/// <summary>
	/// The order number is the filtered line after the first 'rences' line in Lines[5..39], taken
	/// after its first space. Articles run from Lines[15] until 'LCR'.
	/// </summary>
	private List<string> TalvotorFilterSun(string[] Lines)
        {
            List<string> l = new List<string>();
            int LineCount = 5;
            while (LineCount < 40)
            {
                string sLine = Lines[LineCount++];

                if (sLine.Contains("rences"))
                {
                    sLine = Lines[LineCount++];
                    sLine = FilterSpaces(sLine);

                    m_sNum = sLine.Substring(sLine.IndexOf(' ') + 1);

                    break;
                }
            }

            //On traite maintenant les articles
            LineCount = 15;

            while (true)
            {
                TelneRo.CLog.Trace("TALVOTOR: Line" + LineCount.ToString());

                string sLine = Lines[LineCount++];

                if (sLine.Contains("LCR"))
                    break;

                //On recherche des articles
                if (sLine.Contains("-") && sLine.Contains("³"))
                {
                    sLine = FilterSpaces(sLine);
                    
                    string str = sLine.Split('-')[0];
                    char[] chars = str.ToCharArray();

                    bool bInt = true;
                    foreach( char c in chars)
                        if(!TelneRo.Tools.IsNum(c.ToString()))
			    {
				bInt = false;
				break;
			    }

                    if (!bInt)
                        continue;

                    sLine = Lines[LineCount++];
                    sLine = FilterSpaces(sLine);
                    // Part 0 is the designation and part 3 fills field 2; lines are then read,
                    // this one first, until 'Total' or 'prix', whose last token is the price.
                    string[] Tableau = sLine.Split('³');

                    //on remplie la def
                    string def = Tableau[0];
                    string refe = Tableau[3];

                    //on recherche le montant
                    while(!sLine.Contains("Total") && !sLine.Contains("prix"))
		    {
		      sLine = Lines[LineCount++];
		    }
                    sLine = FilterSpaces(sLine);
                    Tableau = sLine.Split(' ');
                    string prix = Tableau[Tableau.Length-1];

                    string sKey = def + "!xxx!" + refe + "!" + prix;

                    l.Add(sKey);
                }
            }

            return l;
        }

	/// <summary>
	/// The order number is the filtered line just before the first 'Référence :' line in
	/// Lines[5..29]; LineCount - 2 because LineCount already points past the match. Articles run
	/// from Lines[20] until 'TOTAL NET'.
	/// </summary>
	private List<string> TalvotorKLine(string[] Lines)
        {
            List<string> l = new List<string>();

            int LineCount = 5;

            while (LineCount < 30)
            {
	      string sLine = Lines[LineCount++];

	      if (sLine.Contains("Référence :"))
              {
                    sLine = Lines[LineCount-2];
                    sLine = FilterSpaces(sLine);

                    m_sNum = sLine;

                    break;
              }
            }

            //On traite maintenant les articles
            LineCount = 20;

            while (true)
            {
                TelneRo.CLog.Trace("TALVOTOR: Line" + LineCount.ToString());

                string sLine = Lines[LineCount++];

                if (sLine.Contains("TOTAL NET"))
                    break;

		//On recherche des articles
                if (sLine.Contains("Repère:"))
                {
                   string _Line = sLine;
                   string _Line1 = Lines[LineCount];

                   _Line = FilterSpaces(_Line);
                   _Line1 = FilterSpaces(_Line1);

                   string _Ref = _Line.Substring(_Line.IndexOf(':') + 1);
                   // A reference of X ends the whole parse, not just this entry.
                   if (_Ref == "X")
                       break;

                   string _Def = _Line1.Substring(_Line1.IndexOf(' ')+1);
                   _Def = _Def.Split('-')[0];
                   _Def = _Def + " - " + _Ref;

                   string[] TabEnd = _Line1.Split('-');
                   string _Qte = TabEnd[TabEnd.Length - 1];
                        char[] chars = _Qte.ToCharArray();

			// In the last '-' segment leading non-digits are skipped, index 0 being kept when none
			// is found; the first token fills field 2 and the rest is the price: ' 4 12,30' gives
			// '4' and '12,30'.
			int iPold = 0;
			for (int i = 0; i < chars.Length-1; i++)
			{
			  if (TelneRo.Tools.IsNum(chars[i].ToString()))
			 {
			  iPold = i;
			  break;
			 }
			}

			 _Qte = _Qte.Substring(iPold); 
			 
                        string _Pas = _Qte.Split(' ')[0];
                        string _Pu = _Qte.Substring(_Qte.IndexOf(' ')+1);

 			string sKey = _Def + "!xxx!" + _Pas + "!" + _Pu;

                   l.Add(sKey);
                }
            }

            return l;
       }

       /// <summary>
       /// The order number is the second space token after the first ':' of a 'No./Réf.' line in
       /// Lines[3..16]; with a space after the colon token 0 is empty, so ': 123 X' gives '123'.
       /// Articles run from Lines[15] until lower-case 'total net'.
       /// </summary>
       private List<string> TalvotorLakal(string[] Lines)
       {
            List<string> l = new List<string>();

   	    //On recherche le numero de commande
	    int LineCount = 3;
            while (LineCount < 17)
            {
                string sLine = Lines[LineCount++];
                sLine = FilterSpaces(sLine);

                if (sLine.Contains("No./Réf."))
		 {
		   m_sNum = sLine.Split(':')[1];
		   m_sNum = m_sNum.Split(' ')[1];
		   break;
		 }
            }

	    //On recherche les articles
	    LineCount = 15;

            //On traite maintenant les articles
            while (true)
            {
                TelneRo.CLog.Trace("TALVOTOR: Line" + LineCount.ToString());

                string sLine = Lines[LineCount++];

                if (sLine.Contains("total net"))
                    break; 

 		sLine = FilterSpaces(sLine);

		if(sLine.Split().Length < 2 || !TelneRo.Tools.IsNum(sLine.Split()[1]))
			continue;
		
		sLine = sLine.Trim();
		string _Def = sLine.Substring(sLine.IndexOf(' ')+1);

		//La qte et le prix
                while (true)
                {
                    // Lines are skipped to 'Votre Pos. No.'; its text after the second ':' up to a
                    // double space, apostrophes made spaces, is appended to the designation.
                    sLine = Lines[LineCount++];
		    if(!sLine.Contains("Votre Pos. No."))
			continue;

                    string _P = sLine.Substring(sLine.IndexOf(':') + 1);
                    _P = _P.Substring(_P.IndexOf(':') + 1);
                    _P = _P.Split(new string[] { "  " }, StringSplitOptions.None)[0];

		    _P = _P.Replace('\'',' ');
                    _Def = _Def + " - " + _P;

                    break;
                }


		// The next line holds quantity, before the first comma and after any 'précédente', and
		// price, after 'pce' up to a double space: '12,00 pce 34,50  EUR' gives 12 and '34,50'.
		sLine = Lines[LineCount++];
		sLine = sLine.Trim();

  		string qte = "";
		qte = sLine.Split(',')[0];
 		if(qte.Contains("précédente"))
		     qte = qte.Split(new string[] { "précédente" }, StringSplitOptions.None)[1];

                qte = qte.Trim();

		
		//on recherche le montant
		string prix ="";
                prix = sLine.Split(new string[] { "pce" }, StringSplitOptions.None)[1];
                prix = prix.Trim();

		prix = prix.Split(new string[] { "  " }, StringSplitOptions.None)[0];

		string sKey = _Def + "!xxx!" + qte + "!" + prix;

                l.Add(sKey);
            }

      return l;
    }

    /// <summary>
    /// The order number is the second space token of the first filtered 'Réf' line in
    /// Lines[10..29], dots removed: 'Réf 12.345' gives '12345'. LineCount is not reset, so articles
    /// are read on from there until 'NET A PAYER'.
    /// </summary>
    private List<string> TalvotorMCFrance(string[] Lines)
    {
    	List<string> l = new List<string>();

   	    //On recherche le numero de commande
	    int LineCount = 10;
            while (LineCount < 30)
            {
                string sLine = Lines[LineCount++];
                sLine = FilterSpaces(sLine);

                if (sLine.Contains("Réf"))
		{
		     m_sNum = sLine.Split(' ')[1];
		     m_sNum = m_sNum.Replace(".","");			
		     break;
		}
            }

	    //On recherche les articles

            //On traite maintenant les articles
            while (true)
            {

                string sLine = Lines[LineCount++];

		if(sLine.Contains("NET A PAYER"))
			break;

		//on fout dec le trim pour analyser la def
 		char[] _ch = sLine.ToCharArray();
		// Only lines of zero or one character are taken, and that line fills field 2.
		if(_ch.Length>1)
			continue;
		//ici la ref est en début de ligne et sans espace ajout on recupere la ligne avec
		string _refe = sLine;
         
		//on recherche ici la designation sur la ligne precedente       
		string _def = Lines[LineCount-2];
 
		// The line before loses three leading tokens, then trailing digits, spaces and dots: '1 2
		// 3 Pompe X 12.50 3' gives 'Pompe X'.
		_def = _def.Substring(_def.IndexOf(' ')+1);
		_def = _def.Substring(_def.IndexOf(' ')+1);
		_def = _def.Substring(_def.IndexOf(' ')+1);

		char[] _c = _def.ToCharArray();

 		int _length = 0;
		for (int i=_c.Length-1;i>=0;i--)
		{
			if(TelneRo.Tools.IsNum(_c[i].ToString())||_c[i] == ' '||_c[i] == '.')
				continue;
			else
			{
				_length=i+1;
				break;
			}
		}
		_def = _def.Substring(0, _length);

		//Ok ya plus que la quantité et le prix 
		string _pu ="";
		string _qte = "";
		//on boucle jusqu'a trouver les informations
    		while (true)
    		{
       		    sLine = Lines[LineCount++];

		    // After the first ':' the first token is the quantity, appended to the designation;
		    // the rest is the price, '.' made ',' and spaces dropped: '2 1 234.50' gives
		    // '1234,50'.
		    if (!sLine.Contains("Total Ensemble"))
		       continue;

		    string str = sLine.Split(':')[1];
		    str = str.Trim();
		    _qte = str.Split(' ')[0];
		    _pu = str.Substring(str.IndexOf(' ')+1);
		    _pu = _pu.Trim();
		    _pu = _pu.Replace(".",",");
		    _pu = _pu.Replace(" ","");

		    break;
		}

		 _def = _def + " - " + _qte;
		 string sKey = _def + "!xxx!" + _refe + "!" + _pu;

                 l.Add(sKey);

            }

            return l;
    }

    /// <summary>
    /// The order number is the trimmed text between the first and second ':' of the first
    /// 'Référence Bis' line in Lines[10..29]; reading continues until 'Net à Payer'.
    /// </summary>
    private List<string> TalvotorNicolas(string[] Lines)
    {
        List<string> l = new List<string>();

        //On recherche le numero de commande
        int LineCount = 10;
        while (LineCount < 30)
        {
            string sLine = Lines[LineCount++];
            sLine = FilterSpaces(sLine);

            if (sLine.Contains("Référence Bis"))
            {
                m_sNum = sLine.Split(':')[1];
                m_sNum = m_sNum.Trim(); 
                break;
            }
        }

        //On recherche les articles

        //On traite maintenant les articles
        while (true)
        {

            string sLine = Lines[LineCount++];

            if (sLine.Contains("Net à Payer"))
                break;

            //on fout dec le trim pour analyser la def
            char[] _ch = sLine.ToCharArray();
            // An article line starts with a space then a digit, and is skipped when the line
            // before contains '*'.
            if ((_ch.Length < 2) || (_ch[0] != ' ') || !TelneRo.Tools.IsNum(_ch[1].ToString() ) )
                continue;

            //Dans le cas d'un bon on doit passer aux tickets suivants
            if (Lines[LineCount - 2].Contains("*"))
                continue;

            //ici la ref est en début de ligne
            sLine=sLine.Trim();
            string _refe = sLine.Split(' ')[0];

            // The first token fills field 2; the price starts three characters past the first
            // comma: ' 3 ART 1,00 2,50' gives '2,50'.
            string _pu = sLine.Substring(sLine.IndexOf(',')+3);   //On recupere le prix total
            _pu = _pu.Trim();

            //on recherche ici la designation sur la ligne precedente       
            string def = Lines[LineCount - 2];
            string[] deff = def.Split(' ');
            // On the unfiltered previous line the third space token moves to the end: 'A B CODE
            // Long name' gives 'Long name - CODE'.
            string _def = deff[2];
            string sec_def = def.Substring(def.IndexOf(_def) + _def.Length);
            sec_def = sec_def.Trim();

            sec_def = sec_def + " - " + _def;
          
            string sKey = sec_def + "!xxx!" + _refe + "!" + _pu;

            l.Add(sKey);
        }

        return l;
    }
   }
}
