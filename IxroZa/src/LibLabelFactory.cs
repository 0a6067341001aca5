/*
 * Builds six-line CLabel4 labels for products, lots and contacts, choosing each line from the
 * barcode settings in CConfBC (m_Code128, m_CodeEAN, m_Code2D). LabelNeedsProduct tells GetLabel
 * whether the current code needs a database lookup. If it does, GetLabel calls SpecialLabel;
 * otherwise it builds the label from the values it was given. SpecialLabel opens LibGSM unless
 * Express is set, reads the product and the contacts that share the reference, and closes it
 * again. It then either fills the lines from LABEL1/LABEL2 keywords (code 100) or takes a fixed
 * layout for each code. Some layouts read or prompt for extra values through dialogs, persisted
 * files or the static fields of this class and UC_BarCode.
 */
using System;
using System.Windows.Forms;
using FenviRia;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Stateless apart from the three public static parameter strings; all members are static.
    /// </summary>
    public class LibLabelFactory
    {
        /// <summary>
        /// Returns true when any one of the three code settings selects a layout that needs product
        /// or contact data. The switches are checked in order: Code128, then EAN, then 2D. Example:
        /// m_Code128 = 14 matches no case, so with EAN 0 and 2D 0 the result is false and GetLabel
        /// builds the label without a product.
        /// </summary>
        public static bool LabelNeedsProduct()
        {
            switch (CConfBC.m_Code128)
            {
                case 18:
                case 20:
                case 22:
                case 23:
                case 25:
                case 27:
                case 30:
                case 31:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 41:
                case 42:
                case 43:
                case 52:
                case 53:
                case 54:
                case 55:
                case 58:
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 68:
                case 69:
                case 79:
                case 80:
                case 81:
                case 82:
                case 83:
                case 84:
                case 85:
                case 86:
                case 87:
                case 88:
                case 89:
                case 90:
                case 91:
                case 92:
                case 93:
                case 94:
                case 95:
                case 96:
                case 97:
                case 98:
                case 99:
                case 100:
                case 101:
                case 102:
                case 103:
                case 104:
                case 105:
                case 106:
                case 107:
                case 108:
                case 109:
                case 110:
                case 111:
                case 112:
                case 113:
                case 114:
                case 115:
                    return true;
            }

            // Reached only when m_Code128 matched nothing above; EAN 13 and 14 both need the
            // product.
            switch (CConfBC.m_CodeEAN)
            {
                case 13:
                    return true;
                  
                case 14:
                    return true;
                  
            }

            // 2D codes 1, 51 and 52 are the ones SpecialLabel's Code128 == 0 branch handles with
            // product fields.
            switch (CConfBC.m_Code2D)
            {
                case 1:
                case 51:
                case 52:
                    return true;
                
            }
      

            // Any other combination lets GetLabel build the label from its own arguments.
            return false;
        }

        /// <summary>
        /// Thin wrapper over SpecialLabel with Express false, so the GSM connection is opened and
        /// closed around the lookups.
        /// </summary>
        public static CLabel4 MakeLabelFromProduct2(LibGSM GSM, string reference, string Lot = null, bool multiple = false)
        {
            var plabel = SpecialLabel(GSM, reference, multiple, false, Lot);

            return plabel;
        }

        /// <summary>
        /// Same as MakeLabelFromProduct2, but with Express true SpecialLabel does neither Open nor
        /// Close, so the connection state is left to the caller, for example when printing many
        /// labels inside one open session.
        /// </summary>
        public static CLabel4 MakeLabelFromProduct2Express(LibGSM GSM, string reference, string Lot = null, bool multiple = false)
        {
            var plabel = SpecialLabel(GSM, reference, multiple, true, Lot);

            return plabel;
        }

        /// <summary>
        /// Looks up the lot's product and builds a lot label for a small subset of Code128 layouts;
        /// any other code returns null. The product is dereferenced without a null check, so the
        /// lot's reference must exist.
        /// </summary>
        public static CLabel4 MakeLabelForLot(LibGSM GSM, CLot lot)
        {
            CLabel4 label = null;

            CProduct prod = GSM.GetProductByReference(lot.Reference);

            switch (CConfBC.m_Code128)
            {
                // Code 35 joins the lot name onto the reference in the third line, so each lot
                // gets its own text there.
                case 35:
                    label = new CLabel4(prod.Famille, prod.Designation, prod.Reference + lot.Nom, prod.Ref[0],"", "");
                    break;
                case 36:
                    // CutString2 and CutString3 with 20 split the designation across the second
                    // and fourth lines, as in the same code in SpecialLabel.
                    label = new CLabel4(prod.Famille  + " "+ prod.Fournisseur , Tools.CutString2(prod.Designation, 20), prod.Reference, Tools.CutString3(prod.Designation, 20),"", "");
                    break;
                case 37:
                    label = new CLabel4(prod.Emplacement, Tools.CutString2(prod.Designation, 20), prod.Reference, Tools.CutString3(prod.Designation, 20), "", "");
                    break;
                case 38:
                    label = new CLabel4(prod.Designation, prod.Ref[0], prod.Reference, prod.Ref[1],"", "");
                    break;
                case 39:
                    label = new CLabel4(prod.SousFamille, prod.Designation, prod.Reference , prod.Ref[1], "", "");
                    break;
                case 42:
                    label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.Ref[0], "", "");
                    break;
                case 43:
                    label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.Id.ToString(), "", "");
                    break;
            }
            

            return label;
        }


        /// <summary>
        /// Parameter strings for code 89. This class only reads them, taking the value, long name
        /// and short name onto that layout's lines.
        /// </summary>
        public static string m_ShortParamName = "";
        public static string m_LongParamName = "";
        public static string m_ParamValue = "";

        /// <summary>
        /// Reads key Param from section LABEL1 of the configuration and maps the keyword it holds
        /// to a product field. An unknown or missing keyword yields "". French and English synonyms
        /// (FAMILY/FAMILLE, LOCATION/EMPLACEMENT, PROVIDER/FOURNISSEUR) give the same field.
        /// </summary>
        static string GetMyLine(CProduct Prod, string Param)
        {
            var mvalue = CConfig.GetValue("LABEL1", Param);

            string ret = "";

            switch (mvalue)
            {
                case "MINI":
                    ret = Prod.Mini.ToString();
                    break;
                case "MAXI":
                    ret = Prod.Maxi.ToString();
                    break;
                case "QUANTITE":
                    ret = Prod.Quantite.ToString();
                    break;
                case "FAMILY":
                    ret = Prod.Famille;
                    break;
                case "FAMILLE":
                    ret = Prod.Famille;
                    break;
                case "FOURNISSEUR":
                    ret = Prod.Fournisseur;
                    break;
                case "LOCATION":
                    ret = Prod.Emplacement;
                    break;
                case "EMPLACEMENT":
                    ret = Prod.Emplacement;
                    break;
                case "SUBFAMILY":
                    ret = Prod.SousFamille;
                    break;
                case "DESIGNATION":
                    ret = Prod.Designation;
                    break;
                case "PROVIDER":
                    ret = Prod.Fournisseur;
                    break;
                case "CLIENT":
                    ret = Prod.Client;
                    break;
                case "REFERENCE":
                    ret = Prod.Reference;
                    break;
                // REFn keywords are offset by two: REF2 reads Ref[0] and REF10 reads Ref[8], so
                // Ref must hold at least nine entries for REF10.
                case "REF2":
                    ret = Prod.Ref[0];
                    break;
                case "REF3":
                    ret = Prod.Ref[1];
                    break;
                case "REF4":
                    ret = Prod.Ref[2];
                    break;
                case "REF5":
                    ret = Prod.Ref[3];
                    break;
                case "REF6":
                    ret = Prod.Ref[4];
                    break;
                case "REF7":
                    ret = Prod.Ref[5];
                    break;
                case "REF8":
                    ret = Prod.Ref[6];
                    break;
                case "REF9":
                    ret = Prod.Ref[7];
                    break;
                case "REF10":
                    ret = Prod.Ref[8];
                    break;
                // Numeric fields use ToString() with no format, so they follow the current
                // culture's default number formatting.
                case "PUA":
                    ret = Prod.PUA.ToString();
                    break;
                case "PUV":
                    ret = Prod.PUV.ToString();
                    break;
                case "PTA":
                    ret = Prod.PTA.ToString();
                    break;
                case "PTV":
                    ret = Prod.PTV.ToString();
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Contact counterpart of GetMyLine, reading keywords from section LABEL2. Each field is
        /// converted with ToString(), so a null field for the chosen keyword throws instead of
        /// giving "".
        /// </summary>
        static string GetMyLine2(CContactGSM aff, string Param)
        {
            var mvalue = CConfig.GetValue("LABEL2", Param);

            string ret = "";

            switch (mvalue)
            {
                case "SOCIETE":
                    ret = aff.Societe.ToString();
                    break;
                case "SIGLE":
                    ret = aff.Sigle.ToString();
                    break;
                case "WEB":
                    ret = aff.Web.ToString();
                    break;
                case "CODE":
                    ret = aff.Code.ToString();
                    break;
                case "POSTE":
                    ret = aff.Poste.ToString();
                    break;
                case "NOM":
                    ret = aff.Nom.ToString();
                    break;
                case "PRENOM":
                    ret = aff.Prenom.ToString();
                    break;
                case "ADRESSE":
                    ret = aff.Adresse.ToString();
                    break;
                case "VILLE":
                    ret = aff.Ville.ToString();
                    break;
                case "PAYS":
                    ret = aff.Pays.ToString();
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Fills all six lines from keys LINE1 to LINE6 of LABEL1. A null product gives a label of
        /// six empty strings rather than null, so callers on the code 100 path always receive a
        /// label.
        /// </summary>
        static CLabel4 GetLabelFromConfig1(CProduct Prod)
        {
            CLabel4 label = new CLabel4("", "", "", "", "", "");

            if (Prod == null) return label;

            label.line1 = GetMyLine(Prod, "LINE1");
            label.line2 = GetMyLine(Prod, "LINE2");
            label.line3 = GetMyLine(Prod, "LINE3");
            label.line4 = GetMyLine(Prod, "LINE4");
            label.line5 = GetMyLine(Prod, "LINE5");
            label.line6 = GetMyLine(Prod, "LINE6");

            return label;
        }

        /// <summary>
        /// Same as GetLabelFromConfig1 for a contact, using LABEL2. Projects, suppliers and clients
        /// all go through this, and a missing contact gives six empty lines.
        /// </summary>
        static CLabel4 GetLabelFromConfig2(CContactGSM aff)
        {
            CLabel4 label = new CLabel4("", "", "", "", "", "");

            if (aff == null) return label;

            label.line1 = GetMyLine2(aff, "LINE1");
            label.line2 = GetMyLine2(aff, "LINE2");
            label.line3 = GetMyLine2(aff, "LINE3");
            label.line4 = GetMyLine2(aff, "LINE4");
            label.line5 = GetMyLine2(aff, "LINE5");
            label.line6 = GetMyLine2(aff, "LINE6");

            return label;
        }

        /// <summary>
        /// Loads one contact row by table name and id and lays out its fields by Code128. A missing
        /// contact shows a message and returns null, not an empty label.
        /// </summary>
        public static CLabel4 MakeLabelFromContact(LibGSM GSM, string Table, int ContactID)
        {
            CLabel4 label = null;

            CContactGSM aff = GSM.GetContactByTableAndId(Table, ContactID);

            if (aff == null)
            {
                MessageBox.Show("Contact introuvable: " + ContactID);
                return label;
            }

            switch (CConfBC.m_Code128)
            {
                case 24:
                    label = new CLabel4(aff.Poste + " " + aff.Sigle, aff.Adresse, aff.Societe, "", "", "");
                    break;

                case 25:
                    // Code 25 splits Sigle into two lines using CConfBC.L1 and L2 through
                    // Tools.CutString and CutStringFromIndex, with the company on the third line.
                    label = new CLabel4(Tools.CutString(aff.Sigle, CConfBC.L1), Tools.CutStringFromIndex(aff.Sigle, CConfBC.L2, CConfBC.L1), aff.Societe, "", "", "");
                    break;

                case 36:
                    label = new CLabel4(aff.Societe, aff.Web, aff.Nom, "", "", "");
                    break;

                case 51:
                    label = new CLabel4(aff.Web, aff.Poste, aff.Sigle, "", "", "");
                    break;

                case 78:
                    label = new CLabel4(aff.Nom + " " + aff.Prenom, "", aff.Societe, "", "", "");
                    break;

                // Every other code, including 0, falls back to company, position and Sigle.
                default:
                    label = new CLabel4(aff.Societe, aff.Poste, aff.Sigle, "", "", "");
                    break;
            }

            return label;
        }


        /// <summary>
        /// Returns the shelf span for a family from section ROFA, as 365 days per configured unit.
        /// Example: a value of 2 gives 730 days. A missing or zero value shows a warning and
        /// returns a zero span, so the limit date equals the start date.
        /// </summary>
        static TimeSpan RofaLimitDate(string family)
        {
            int qty = CConfig.GetIntValue("ROFA", family, 0);

            if (qty == 0) MessageBox.Show("Paramètre [ROFA] "+ family + " manquant");

            return new TimeSpan(365 * qty, 0, 0, 0);
        }

        /// <summary>
        /// Central label builder. It loads the data, routes code 100 to the configuration-driven
        /// labels, and otherwise picks a fixed layout from Code128 or, when Code128 is 0, from EAN
        /// and 2D. multiple copies the product quantity into label.count.
        /// </summary>
        public static CLabel4 SpecialLabel(LibGSM GSM, string reference, bool multiple, bool Express, string sLot = null)
        {
            CLabel4 label = null;

            CProduct prod;
            CContactGSM project, fournisseur, client;

            // With Express the connection is neither opened nor closed here, so the caller must
            // already hold it open.
            if (!Express) GSM.Open();
            try
            {
                prod = GSM.GetProductByReference(reference);
        
                // The same reference is used as a product reference and as a company name for the
                // project, supplier and client lookups, so each lookup can return null
                // independently.
                project = GSM.GetProjectByCompany(reference);
                fournisseur = GSM.GetContactByTableAndSociete("t_fournisseurs", reference);
                client = GSM.GetContactByTableAndSociete("t_clients", reference);
            }
            finally
            {
                // Closing in finally keeps the connection from staying open if a lookup throws.
                if (!Express) GSM.Close();
            }

            // Code 100 takes its lines from the LABEL1/LABEL2 configuration, chosen by the
            // selected label tab. An unlisted tab value falls through to the fixed layouts below,
            // where 100 has no case and reaches the default branch.
            if (CConfBC.m_Code128 == 100)
            {
                switch (UC_BarCode.m_EtiquetteSelected)
                {
                    case "INVENTORY":
                    case "PRODUITS":
                        return GetLabelFromConfig1(prod);

                    case "AFFAIRES":
                        return GetLabelFromConfig2(project);

                    case "FOURNISSEURS":
                        return GetLabelFromConfig2(fournisseur);

                    case "CLIENTS":
                        return GetLabelFromConfig2(client);
                }
            }

            // Starting label with the reference on four lines; it is returned as is when the
            // product is missing and stays in place when neither the Code128 nor the Code128 == 0
            // branch runs, for example when both Code128 and EAN are nonzero.
            label = new CLabel4(reference, reference, reference, reference, "", "");

            if (prod == null)
            {
                MessageBox.Show("Référence introuvable: " + reference);
                return label;
            }
         

            // The fixed Code128 layouts apply only when no EAN code is set; many of them index Ref
            // directly, so they rely on the product's Ref array being filled to the highest index
            // used.
            if (CConfBC.m_CodeEAN == 0 && CConfBC.m_Code128 != 0)
            {
                switch (CConfBC.m_Code128)
                {
                    case 1:
                    case 2:
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.Emplacement, "", ""); 
                        break;

                    case 14:
                        // Code 14 puts the lot passed in (possibly null) on the fourth line.
                        label = new CLabel4(prod.Emplacement, prod.Designation, prod.Reference, sLot, "", "");
                        break;

                    case 18:
                        label = new CLabel4(prod.Emplacement, prod.Fournisseur, prod.Reference, prod.Ref[0], "", "");
                        break;
                    case 20:
                        label = new CLabel4(prod.Famille + " "+prod.Ref[0], prod.Designation, reference, "", "", "");
                        break;

                    case 22:
                        // Format "00.00" pads to two integer digits and two decimals, so a PUV of
                        // 5.5 prints as "05.50 €".
                        label = new CLabel4(prod.Famille + " " + prod.PUV.ToString("00.00") + " €", prod.Designation, reference, "", "", "");
                        break;

                    case 27:
                        label = new CLabel4(prod.Designation, prod.Fournisseur, prod.Reference, prod.Ref[0], "", "");
                        break;

                    case 30:
                        label = new CLabel4(prod.PUV.ToString() + " €", prod.Famille, prod.Reference, prod.Designation, "", "");
                        break;

                    case 31:
                        label = new CLabel4(prod.Designation, prod.Ref[0], prod.Reference, "", "", "");
                        break;

                    case 33:
                        label = new CLabel4(prod.Famille , prod.Designation, prod.Reference, prod.Ref[0], "", "" );
                        break;

                    case 25:
                    case 34:
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.Emplacement,"", "" );
                        break;

                    case 35:
                        // Code 35 uses Ref[0] instead of the family when CConfig.Option is
                        // positive; both variants end with the lot.
                        if (CConfig.Option > 0) label = new CLabel4(prod.Ref[0], prod.Designation, prod.Reference, sLot, "", "");
                        else label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, sLot, "", "");
                            break;

                    case 36:
                        label = new CLabel4(prod.Famille + " " + prod.Fournisseur, Tools.CutString2(prod.Designation, 20), prod.Reference, Tools.CutString3(prod.Designation, 20), "", "");
                        break;
                    case 38:
                        label = new CLabel4(prod.Designation,prod.Ref[0], prod.Reference, prod.Ref[1], "", "" );
                        break;

                    case 41:
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.PUV.ToString(), "", "");
                        break;

                    case 42:
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.Ref[0], "", "");
                        break;

                    case 43:
                        // Code 43 leaves the fourth line null and puts the product Id on the
                        // fifth.
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, null, prod.Id.ToString(), "");
                        break;

                    case 52:
                        label = new CLabel4(prod.Famille + " " + prod.Emplacement, prod.Designation, prod.Reference, prod.PUV.ToString("00.00") + " €", "", "");
                        break;

                    case 53:
                        // Asks the user each time a code 53 label is built; with a yes answer, the
                        // fifth line carries PU1 multiplied by 6 and divided by 5, so a PU1 of 10
                        // prints "12.00 € TTC".
                        bool bRes = Local.MyQuestion2(null, "Voulez-vous imprimer les prix TTC ?", "");

                        if(bRes)
                        {
                            var _prodPrice = prod.PU1 * 6 / 5;
                            label = new CLabel4(prod.SousFamille, prod.Designation, reference, prod.Ref[1], _prodPrice.ToString("00.00") + " € TTC", "");
                        }
                        else
                            label = new CLabel4(prod.SousFamille, prod.Designation, reference, prod.Ref[1], "", "");
                        break;

                    case 37:
                    case 54:
                        label = new CLabel4(prod.Emplacement, prod.Designation, reference, "", "", "");
                        break;

                    case 55:
                        label = new CLabel4(prod.Fournisseur, prod.Famille, prod.Reference, "", "", "");
                        break;

                    case 57:
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.Emplacement, "", "");
                        break;

                    case 58:
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.Fournisseur, prod.Emplacement, "");
                        break;

                    case 59:
                        label = new CLabel4(prod.Famille  + " "+ prod.PUV.ToString("00.") + " €", prod.Designation, reference, "", "", "");
                        break;

                    case 60:
                        // Code 60 keeps only the last CConfBC.L4 characters of Ref[0]. Example: L4
                        // = 4 and "ABC12345" give "2345"; a shorter value is kept whole. A null
                        // Ref[0] throws on Length.
                        string r1 = prod.Ref[0];
                        int l1 = r1.Length;

                        if (l1 > CConfBC.L4) r1 = r1.Substring(l1 - CConfBC.L4, CConfBC.L4);

                        label = new CLabel4(prod.Famille, prod.Designation , reference, r1, "", "");
                        break;

                    case 61:
                        label = new CLabel4(prod.Famille , prod.Designation, prod.Ref[0] , "", "", "");
                        break;

                    case 62:
                        // Shows the stock range as "Mini/Maxi", for example "5/20".
                        var pQ = prod.Mini + "/" + prod.Maxi;
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, pQ, "", "");
                        break;

                    case 63:
                        label = new CLabel4(prod.Designation, prod.Unit, prod.Reference, "", "", "");
                        break;

                    case 64:
                        label = new CLabel4(prod.Famille, prod.Designation , prod.Reference , prod.ProprieteDate.ToShortDateString(), "", "");
                        break;

                    case 65:
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.PUV.ToString("00.00") + " " + CConfig.Money, "", "");
                        break;

                    case 66:
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.Ref[1],"", "");
                        break;

                    case 67:
                        var cat = prod.Ref[1];
                        // Falls back to the sub-family when Ref[1] is not a valid string per
                        // Tools.IsValidString, then appends the property date.
                        if (!Tools.IsValidString(cat)) cat = prod.SousFamille;
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, cat + " " + prod.ProprieteDate.ToShortDateString(), "", "");
                        break;

                    case 68:
                        var l1_ = prod.Famille + " " + prod.Ref[1];
                        var l2 = prod.Designation;
                        var l3 = prod.ProprieteDate.ToShortDateString() + " " + prod.Emplacement;
                        // The fourth line is the sub-family, or Ref[0] when the sub-family is not
                        // valid, followed in both cases by Ref[2].
                        var l4 = prod.SousFamille; if (!Tools.IsValidString(prod.SousFamille)) l4 = prod.Ref[0];
                        l4 = l4 + " " + prod.Ref[2];
                        var l5 = prod.Fournisseur ;

                        label = new CLabel4(l1_, l2, prod.Reference, l3, l4, l5);
                        break;

                    case 69:
                        label = new CLabel4(prod.Designation, prod.Emplacement, prod.Reference, prod.Ref[0], "", "");
                        break;

                    case 79:
                        label = new CLabel4(prod.Designation, prod.Ref[1], prod.Reference, sLot, "", "");
                        break;

                    case 80:
                        // The embedded CRLF stacks family and sub-family inside the first line.
                        label = new CLabel4(prod.Famille + "\r\n" + prod.SousFamille, prod.Ref[5], prod.Reference, "SKU : " + prod.Ref[0], "", "");
                        break;


                    case 82:

                        label = new CLabel4(prod.PUV.ToString()+" €" , prod.Designation , prod.Reference , "Merci de bien vouloir conserver \r\ncette étiquette sur le vêtement \r\nen cas de retour.", "", "");
                        break;

                    case 83:
                        string noms_ = "Quantity";
                        string noms2_ = "Container";

                        // noms_ and noms2_ start as prompt texts and are passed by ref to the
                        // dialog; what it leaves in them becomes the quantity and container
                        // values. The quantity is also appended to the reference on the third
                        // line.
                        var f = new FendatraMessageForm();
                        f.GetString(ref noms_, "1", ref noms2_, "X");

                        var nm = prod.Ref[0];
                        var rf = prod.Designation;
                        var dim = prod.Ref[1] + " x " + prod.Ref[2] ;
                        dim = dim + "\r\n\r\nQty: " + noms_;

                        var or_ = "Origin: " + prod.Fournisseur;
                        var cont_ = "Date: " + DateTime.Now.ToShortDateString();
                        cont_ = cont_ + "\r\n\r\nContainer: " + noms2_;

                        label = new CLabel4(nm, rf, prod.Reference + "-" + noms_, dim, or_, cont_);
                        break;

                    case 84:
                        label = new CLabel4(prod.Ref[0], prod.Designation, prod.Reference, "", "", "");
                        break;

                    case 85:
                        label = new CLabel4(prod.Famille + " " + prod.PUV.ToString("00.00") + " €" , prod.Designation, reference, prod.SousFamille, "", "");
                        break;

                    case 86:
                        label = new CLabel4(prod.Famille  , prod.Designation, prod.Reference, prod.Unit, "", "");
                        break;

                    case 87:
                        label = new CLabel4(prod.Designation, prod.Fournisseur, prod.Reference, prod.Emplacement, "", "");
                        break;

                    case 88:
                        var d88 = prod.ProprieteDate.ToShortDateString();
                        label = new CLabel4(prod.Ref[0], prod.Ref[1], prod.Reference, d88,"", "");
                        break;

                    case 89:
                        // The start date defaults to now. If Ref[2] does not parse as a date, a
                        // message is shown and now is kept. b89 is assigned before the parse, so
                        // it keeps Ref[0] even when the date fails.
                        var d89 = DateTime.Now;
                        var b89 = "";
                        try
                        {
                            b89 = prod.Ref[0];
                            d89 = Convert.ToDateTime(prod.Ref[2]);
                        }
                        catch
                        {
                            MessageBox.Show("Erreur date: " + prod.Ref[2]);
                        }

                        // The family is upper-cased before the ROFA lookup, so configuration keys
                        // must be upper case.
                        TimeSpan range = RofaLimitDate(prod.Famille.ToUpper());

                        // Example: a start date plus a two-unit ROFA value gives a limit 730 days
                        // later, shown on the second line.
                        var datelimit = d89 + range;

                        var l11 = datelimit.ToShortDateString();
                        var l21 = d89.ToShortDateString();

                        
                        // The six lines are, in order: parameter value, limit date, blank padding,
                        // long parameter name, Ref[1], and short name joined with Ref[0] by "-".
                        var l31 = m_ParamValue;
                        var l41 =  l11 ;
                        var l51 = "     " ;
                        var l61 =  m_LongParamName ;
                        var l71 = prod.Ref[1];
                        var l81 =  m_ShortParamName + "-" + b89;

                        label = new CLabel4(l31, l41, l51, l61, l71, l81);
                        break;

                    case 90:
                        label = new CLabel4(prod.SousFamille, "", prod.Reference, "", "", "");
                        break;

                    case 91:
                        label = new CLabel4(prod.Designation, "", prod.Reference, "", "", "");
                        break;

                    case 92:
                        label = new CLabel4(prod.Famille, prod.Designation , prod.Reference , prod.Ref[0], "", "");
                        break;

                    case 93:
                        // Code 93 breaks the designation after 55 characters with CRLF; the
                        // quantity and norms come from UC_BarCode's static fields.
                        var l1_93 = CutDesignationTooLong(55, prod.Designation, "\r\n");
                        var l2_93 = "UDS : " + UC_BarCode.m_BitelQte;
                        var l3_93 = prod.Reference;
                        var l4_93 = "N°Lot : " + sLot;
                        var l5_93 = "";
                        var l6_93 = DateTime.Now.ToShortDateString() + " - " + UC_BarCode.m_BitelNormes;
                        label = new CLabel4(l1_93, l2_93, l3_93, l4_93, l5_93, l6_93);
                        break;

                    case 94:
                        label = new CLabel4(prod.Designation, prod.Ref[0], prod.Reference, prod.Ref[8], "", "");
                        break;

                    case 95:
                        label = new CLabel4(prod.Famille, prod.SousFamille, prod.Reference, prod.Mini.ToString(), "", "");
                        break;

                    case 96:
                        label = new CLabel4(prod.Famille, prod.SousFamille, prod.Reference, prod.Designation, "", "");
                        break;

                    case 97:

                        // CUT in section ETIQUETTE sets the split length, 40 when missing.
                        var cutLength4 = CConfig.GetIntValue("ETIQUETTE", "CUT", 40);

                        // CutDesignationTooLong always inserts "_", so Split yields at least two
                        // parts and r44[1] exists. Example: length 5 and "ABCDEFG" give "ABCDE"
                        // and "FG"; "ABC" gives "ABC" and "". An underscore already in the
                        // designation moves the split to that point.
                        var r4 = CutDesignationTooLong(cutLength4, prod.Designation, "_");
                        var r44 = r4.Split('_');

                        label = new CLabel4(r44[0], r44[1], prod.Reference, "", "", "");
                        break;


                    case 98:
                        var cutLength5 = CConfig.GetIntValue("ETIQUETTE", "CUT", 40);

                        var r5 = CutDesignationTooLong(cutLength5, prod.Designation, "\r\n");

                        label = new CLabel4(prod.Famille, r5, reference, "", "", "");
                        break;


                    case 99:
                        label = new CLabel4(prod.Designation, "", prod.Reference + "_" + sLot, "", "", "");
                        break;

                    case 101:
                        label = new CLabel4(prod.Famille, prod.Reference, prod.Reference, prod.PUV.ToString() + " FD", "", "");
                        break;

                    case 102:
                        label = new CLabel4(prod.Fournisseur + " " + prod.Famille , prod.Designation + " " + prod.Ref[1], prod.Reference, prod.Ref[0], prod.Ref[2] + " " + prod.Emplacement, "" );
                        break;

                    case 103:
                        label = new CLabel4(prod.Famille , prod.Designation, prod.Reference +"_" + sLot, "", "", "");
                        break;

                    case 104:
                        // Code 104 reads a stored state. "true" takes the date from
                        // INPUT_LABEL_DATE.txt; "false" asks for a reception date in a picker
                        // dialog. Any other value leaves the all-reference starting label.
                        var sState = Persistant2.Get("INPUT_LABEL.txt");

                        switch(sState)
                        {
                            case "true":
                                var sDate104I = Persistant2.Get("INPUT_LABEL_DATE.txt");
                                var sQte104I = Persistant2.Get("INPUT_LABEL_QTE.txt");
                                label = new CLabel4(prod.Ref[0], prod.Designation, prod.Reference, sDate104I, prod.Ref[4] + "  CTRL : " + prod.Ref[3], prod.Ref[2]);
                                break;
                            case "false":
                                var sp = new FendatraDatePicker();
                                sp.Set("Date de réception", "Etiquette");
                                sp.ShowDialog();
                                var sDate104 = sp.GetDate();
                                label = new CLabel4(prod.Ref[0], prod.Designation, prod.Reference, sDate104.ToShortDateString(), prod.Ref[4] + "  CTRL : " + prod.Ref[3], prod.Ref[2]);
                                break;
                        }
                        break;

                    case 105:
                        label = new CLabel4("Société Exemple", "01.23.45.67.89", prod.Reference, "", "", "");
                        break;


                    case 106:

                        var cutLength = CConfig.GetIntValue("ETIQUETTE", "CUT", 40);

                        var r2 = CutDesignationTooLong(cutLength, prod.Designation, "\r\n");
         
                        label = new CLabel4(prod.Famille, prod.SousFamille, reference, r2, "", "");
                        break;

                    case 107:
                        label = new CLabel4(prod.Fournisseur, "Unit ID AK : " + prod.Designation,prod.Reference, "SN : " + prod.Ref[1], "", "");
                        break;

                    case 108:
                        var f108 = prod.Famille;
                        // Strips every "§" from the family before printing.
                        if (f108.Contains("§")) f108 = f108.Replace("§", "");
                        var s108 = sLot;
                        // The lot gets an "SN : " prefix only when it is non-empty; otherwise the
                        // fifth line stays null or empty as passed.
                        if (!string.IsNullOrEmpty(s108)) s108 = "SN : " + s108;
                        label = new CLabel4(f108, prod.Designation, prod.Reference, prod.Reference, s108, "");
                        break;

                    case 109:
                        label = new CLabel4(prod.Famille , prod.Designation, prod.Reference , "", "", "");
                        break;

                    case 110:
                        label = new CLabel4(prod.Famille , prod.SousFamille , prod.Reference , prod.Designation, DateTime.Now.ToShortDateString(), "");
                        break;

                    case 111:
                        // A family containing "#" prints no expiry date; any other family gets
                        // "Expiry date :" with the property date on the fifth line.
                        if (prod.Famille.Contains("#")) label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, "", "", prod.Ref[0]);
                        else label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, "", "Expiry date : " + prod.ProprieteDate.ToShortDateString(), prod.Ref[0]);
                        break;

                    case 112:
                        label = new CLabel4(prod.Ref[1], prod.Ref[2], prod.Reference, "PCB : " + prod.Unit, "Nombre colis : " + prod.Mini.ToString(), "");
                        break;

                    case 113:
                        label = new CLabel4(prod.Famille, prod.Ref[1], prod.Reference, prod.Designation, prod.PUV.ToString() + " €", "");
                        break;

                    case 114:
                        label = new CLabel4(prod.Famille  , prod.Designation , prod.Reference, prod.Fournisseur, prod.Unit, "");
                        break;

                    case 115:

                        var cutLength6 = CConfig.GetIntValue("ETIQUETTE", "CUT", 40);

                        // Splits the designation at the configured CUT length across the second
                        // and fourth lines, with the unit on the fifth.
                        var ca6 = Tools.CutString2(prod.Designation, cutLength6);
                        var ca7 = Tools.CutString3(prod.Designation, cutLength6);
                        label = new CLabel4(prod.Famille , ca6, prod.Reference, ca7, prod.Unit, "");
                        break;


                    default:
                        // An unlisted code shows a warning but still returns a basic
                        // family/designation/reference label.
                        Local.MsgBox("Code étiquette inconnu", "Unknow label type", CConfBC.m_Code128.ToString());
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, "", "", "");
                        break;
                }
            }

            // With no Code128, the EAN layout is built first and the 2D switch can then replace
            // it.
            if (CConfBC.m_Code128 == 0)
            {
                switch (CConfBC.m_CodeEAN)
                {
                    case 13:
                        // EAN 13 adds the price formatted "00.00" followed by the configured
                        // currency text.
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, prod.PUV.ToString("00.00") + " " + CConfig.Money, "", "");
                        break;

                    default:
                        label = new CLabel4(prod.Famille, prod.Designation, prod.Reference, "", "", "");
                        break;
                }

         

                switch (CConfBC.m_Code2D)
                {
                    // 2D code 1 keeps the EAN label built just above.
                    case 1:
                        break;

                    case 51:

                        label = new CLabel4("   Item\r\n " + prod.Ref[0], " Bottle \r\nNumber\r\n\r\n " + prod.Ref[1], prod.Reference, "Production Date\r\n\r\n " + prod.ProprieteDate.ToShortDateString(),"", "");
                        break;

                    case 52:
                        // Expiry is the property date plus Ref[4] read as a whole number of days
                        // through Tools.ConvToInt. Example: property date plus "30" shows a date
                        // 30 days later on the second line.
                        var date = prod.ProprieteDate;
                        var conserv = Tools.ConvToInt(prod.Ref[4]);
                        var daylimit = new TimeSpan(conserv, 0, 0, 0);
                        var date2 = date + daylimit;
                        var strDate = date2.ToShortDateString();
                        label = new CLabel4("Code Product\r\n " + prod.Ref[0], "Expiration Date\r\n\r\n " + strDate,  prod.Reference,  " Bottle \r\nNumber\r\n\r\n " + prod.Ref[1], "Parameter\r\n " + prod.Ref[2], "Parameter Value\r\n\r\n " + prod.Ref[3]);
                        break;


                    default:
                        // With no matching 2D code, only an EAN 13 label survives; any other EAN
                        // value is replaced by the reference on four lines. Example: EAN 14 with
                        // 2D 0 prints the reference four times.
                        if (CConfBC.m_CodeEAN != 13) label = new CLabel4(reference, reference, reference, reference, "", "");
                        break;
                }
            }

            // prod is known non-null here, since a missing product returned earlier; only a
            // positive quantity sets the copy count, and the code 100 routes return before
            // reaching this point.
            if (multiple && prod.Quantite > 0)
                label.count = Tools.ConvToInt(prod.Quantite);

            return label;

        }

        /// <summary>
        /// Splits a designation at a character index by inserting sep, or appends sep when the text
        /// is not longer than that index, so the result always contains sep. Example: 5, "ABCDEFG",
        /// "\r\n" gives "ABCDE\r\nFG". A null designation throws on Length.
        /// </summary>
        public static string CutDesignationTooLong(int lenght, string prodDesignation, string sep)
        {
            string nameTruq = prodDesignation;

            int lenStr = prodDesignation.Length;

            if (lenStr > lenght)
            {

                int rest = lenStr - lenght;

                string head = prodDesignation.Substring(0, lenght);
                string tail = prodDesignation.Substring(lenght, rest);

                nameTruq = head + sep + tail;
            }
            else
                nameTruq = nameTruq + sep;

            return nameTruq;
        }

        /// <summary>
        /// Entry point for one label: it rejects a missing lot when lots are enabled and the family
        /// needs one. It then sends product-dependent codes to SpecialLabel and builds every other
        /// code from the passed values without a product lookup.
        /// </summary>
        public static CLabel4 GetLabel(LibGSM GSM, string reference, string designation, string famille, string lot_title, bool multiple = false)
        {
            bool needsProduct = LabelNeedsProduct();

        
            // Returns null after the message, so callers must handle a null label as "nothing to
            // print".
            if (CConfig.Lot != CConfig.TypLot.NONE && !Tools.IsValidString(lot_title) && CProduct.NeedsLot(famille))
            {
                MessageBox.Show("Choisissez un lot");
                return null;
            }

            if (needsProduct)
            {
                // Passes Express false, so SpecialLabel opens and closes the connection itself.
                return SpecialLabel(GSM, reference, multiple, false, lot_title);
            }
            else
            {
                // Codes 14 and 28 are not in LabelNeedsProduct, yet they still replace the family
                // with the reference's location. The connection is opened only for that single
                // query.
                if (CConfBC.m_Code128 == 14 || CConfBC.m_Code128 == 28)
                {
                    GSM.Open();
                    famille = GSM.GetLocation(reference);
                    GSM.Close();
                }
                // The lot title goes on the fourth line, as the lot does in SpecialLabel's code 14
                // layout.
                return new CLabel4(famille, designation, reference, lot_title, "", "");
            }
        }
    }
}
