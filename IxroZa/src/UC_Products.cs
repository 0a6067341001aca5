/*
 * Gathers helpers of the UC_Products control: SQL builders for the product grid, stock moves
 * between locations, bags and a second database, transfer of child quantities to mother products,
 * a monthly CSV backup, license checks and localized button texts. The query builders only return
 * strings; they touch the database at most for column names or helper data. The stock-moving
 * methods open m_GSM, chain reads, updates and logbook inserts, then close it. RemoveProduct and
 * AddProduct leave the moved quantity in the shared m_Moved field, which OutputPelviTec reads
 * afterwards. LicenseManagement and its helpers all settle the shared m_Licensed flag.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip;

namespace IxroZa
{
    public partial class UC_Products : UC_Mother
    {
        /// <summary>
        /// Builds an in-memory faulted rim from a palette through up to three dialogs: quantity,
        /// defect, observation. It returns null if the quantity or defect dialog is cancelled.
        /// Nothing is written to the database here. The Quantite it sets is what
        /// SendProductToGSM2_Pelvanex later loops on, one unit product per rim.
        /// </summary>
        CProduct CreateFaultedProductPelvanex(CProduct palette)
        {
            CProduct PA = new CProduct();//La jante fautée
            PA.Famille = palette.Famille;
            PA.Ref[0] = palette.Ref[0];
            PA.Ref[1] = palette.Ref[1];//la palette
            PA.Fournisseur = palette.Fournisseur;
            PA.Emplacement = "SP";
            // This default of one is overwritten by the quantity dialog just below.
            PA.Quantite = Decimal.One;
            FendatraMessageForm frmQte = new FendatraMessageForm();
            CConfig.ChangeAppearance(frmQte);
            frmQte.ShowCancelButton("Annuler");
            PA.Quantite = (decimal)frmQte.GetInt("Quantité de jantes fautées ?");
            // The cancel test reads DialogResult after GetInt has returned. A cancelled dialog
            // still yields a number, but it is discarded by returning null.
            if (frmQte.DialogResult == DialogResult.Cancel) return null;
            FendatraSelectCombo f2 = new FendatraSelectCombo();
            f2.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            // The defect choices come from a text file in the working directory, one entry per
            // line of the combo list.
            List<string> lstDefauts = FendatraFile.FileToList("DSM_ListeDefauts.txt");
            f2.Set(lstDefauts, "Selectionnez le défaut pour cette jante", PA.Famille + " " + PA.Ref[1]);
            f2.ShowDialog(this);
            if (f2.DialogResult == DialogResult.Cancel) return null;
            string strDefaut = f2.GetString(false);
            // An empty defect choice returns the product as it stands: it has the quantity but no
            // Ref[2], Comment or Designation.
            if (!Tools.IsValidString(strDefaut)) return PA;
            FendatraMessageForm frm1 = new FendatraMessageForm();
            CConfig.ChangeAppearance(frm1);
            frm1.SetTitle(PA.Famille + " " + PA.Ref[1] + " : " + strDefaut);
            // The observation is stored both as Comment and as Designation. Ref[2] carries the
            // defect text.
            string strComment = frm1.GetString2("Ajoutez votre observation : ", "");
            PA.Ref[2] = strDefaut;
            PA.Comment = strComment;
            PA.Designation = strComment;
            return PA;
        }

        /// <summary>
        /// Creates one unit product per rim in the second (B) database and prints their labels. It
        /// returns only the products whose creation succeeded. To reach the B database it
        /// temporarily reloads the shared CConfig session from the remote gsm.ini, and restores the
        /// local gsm.ini before returning.
        /// </summary>
        List<CProduct> SendProductToGSM2_Pelvanex(CProduct defaultProduct)
        {
            int Ret = 0;
            decimal dQuantity = defaultProduct.Quantite;
            CStarter RU = new CStarter();

            // The remote ini is found in the directory of the "Stock02" starter parameter.
            RU = CStarter.GetParam("Stock02");  //Direct notation on Stock02
            // The local ini path is captured before the session is switched, so it can be reloaded
            // at the end.
            string path = System.Environment.CurrentDirectory + @"\gsm.ini";
            string Remote = RU.Directory + @"\gsm.ini";
            // The shared session is emptied and refilled from the remote file. Any
            // CConfig.GetValue call made before the reload from path at the end reads the remote
            // settings.
            CConfig.m_Session.Clear();
            CConfig.Open(Remote);
            m_GSM_Pelvanex.SetConnexionStringB(CConfig.GetValue("DIVERS", "CONNECTION"));

            List<CProduct> PA = new List<CProduct>();

            Ret = m_GSM_Pelvanex.OpenB();
            int MaxProd = m_GSM_Pelvanex.GetMaxProdID('B');
            // Generated references start five million above the highest existing B product id. For
            // example, a maximum of 120 and a quantity of 3 give R5000121, R5000122 and R5000123.
            MaxProd += 5000000;

            // The int counter is compared with a decimal, so a fractional quantity rounds up: 2.5
            // gives three iterations.
            for (int i = 0; i < dQuantity; i++)
            {
                CProduct PAI = new CProduct();//La jante fautée
                PAI.Famille = defaultProduct.Famille;
                PAI.Ref[0] = defaultProduct.Ref[0];
                PAI.Ref[1] = defaultProduct.Ref[1];
                PAI.Ref[2] = defaultProduct.Ref[2];
                PAI.Designation = defaultProduct.Designation;
                PAI.Fournisseur = defaultProduct.Fournisseur;
                PAI.Emplacement = "SP";
                PAI.Quantite = Decimal.One;
                PAI.Comment = defaultProduct.Comment;
                // MaxProd advances even when a creation fails, so a failed product leaves a gap in
                // the reference numbers.
                MaxProd++;
                PAI.Reference = "R" + MaxProd.ToString();
                Ret = m_GSM_Pelvanex.OperationCreateB(PAI);
                // Only a zero return counts as success. Failed products are left out of the
                // returned list and out of the labels.
                if (Ret==0) PA.Add(PAI);
            }
            m_GSM_Pelvanex.CloseB();
            PrintLabelsPelvanex(PA);
            CConfig.m_Session.Clear();
            // Restores the local settings so the rest of the application reads its own ini again.
            CConfig.Open(path);
            return PA;
        }

        /// <summary>
        /// Reaffecte les quantités des produits FILLES vers les produits MERES
        /// </summary>
        /// <returns></returns>
        int SpecialUpdateQuantityGalteRia()
        {
            // Ret ends up holding the status of the last update attempted, which decides the final
            // message and the return value.
            int Ret = 0;
            // Children are products with a non-empty ref3 that differs from their own reference
            // and still carry a quantity.
            string request = "select id from t_produits where ref3 <> '' ";
            request += "and quantite <> 0 and ref3 <> reference";
            m_GSM.Open();
            // The connection is closed during the confirmation question and reopened for the
            // updates.
            List<object> RU = m_GSM.ExecuteReader(request);
            m_GSM.Close();
            if (RU == null || RU.Count == 0)
            {
                MessageBox.Show("Aucune quantité fille à basculer");
                return 0;
            }
            // The question reports how many child rows were found before anything is changed.
            bool ret = Local.MyQuestion(this, "Il y a " + RU.Count.ToString() + " mouvements détéctés sur les produits filles. Voulez vous les affecter aux produits mères ?", false);
            if (!ret) return 0;
            int iOK = 0;
            m_GSM.Open();
            foreach (object s in RU)
            {
                int id = Tools.ConvToInt(s);
                CProduct PF = m_GSM.GetProductById(id);
                decimal oldQty = PF.Quantite;
                // The mother reference is read from the child's Ref[1], then looked up by
                // reference.
                string referenceMere = PF.Ref[1];
                CProduct PM = m_GSM.GetProductByReference(referenceMere);
                if (PM == null)
                {
                    MessageBox.Show("Reference mère inconnue : " + referenceMere);
                    continue;
                }
                // Example: a child holding 5 and a mother holding 12 leave the mother at 17, then
                // the child is set to 0.
                PM.Quantite += PF.Quantite;
                Ret = m_GSM.UpdateProduct(PM);
                // If the mother update fails, the child is left untouched and the loop moves on.
                if (Ret != 0)
                {
                    MessageBox.Show("Erreur mise à jour quantité " + PM.Designation);
                    continue;
                }
                PF.Quantite = (decimal)0;
                Ret = m_GSM.UpdateProduct(PF);
                if (Ret != 0)
                {
                    MessageBox.Show("Erreur remise à zéro " + PF.Designation);
                    // If zeroing the child fails, the added quantity is taken back off the mother
                    // and saved again. This keeps the total stock unchanged.
                    PM.Quantite -= oldQty;
                    m_GSM.UpdateProduct(PM);
                    continue;
                }
                iOK++;
                // Each successful transfer logs two entries: minus the quantity on the child and
                // plus the same quantity on the mother.
                m_GSM.InsertLogbook3("Vers mère", PF, -oldQty, "");
                m_GSM.InsertLogbook3("Depuis fille", PM, oldQty, "");
            }
            m_GSM.Close();
            if (Ret == 0) MessageBox.Show(iOK.ToString() + " quantités des produits filles bien réaffectés aux produits mères");
            return Ret;
        }

        /// <summary>
        /// Gère la donnée modifiable des réservations
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private string SpecialRequestCyledex(string condition = "")
        {
            // Returns a SELECT over t_produits with extra columns: the quantity reserved by open
            // carts, the quantity reserved by in-progress operations when CConfig.Operation > 0,
            // an available figure, and the quantity on order when CConfig.Commande > 0. Access and
            // other engines get different null handling.
            string request = "";
            if (Tools.IsValidString(condition))
            {
                // The joined subqueries also expose columns such as reference, so the bare column
                // names in the caller's condition are prefixed with tp. A name is rewritten only
                // when a space precedes it and the case matches: "WHERE Quantite" becomes "WHERE
                // tp.Quantite", but "(Quantite" stays as it is.
                condition = condition.Replace(" Quantite", " tp.Quantite");
                condition = condition.Replace(" Mini", " tp.Mini");
                condition = condition.Replace(" Maxi", " tp.Maxi");
                condition = condition.Replace(" reference", " tp.reference");
                condition = condition.Replace(" ID", " tp.ID");
                condition = condition.Replace(" fournisseur", " tp.fournisseur");
                condition = condition.Replace(" emplacement", " tp.emplacement");
            }


            //Les filles ne sont pas ramenées ici car colonnes sst toujours vides
            //Besoin du reservé pour calculer le disponible
            request = "SELECT tp.ID, tp.Famille, tp.Reference, tp.Ref2,  tp.Designation, tp.Fournisseur, tp.Quantite";
            if (CConfig.Operation > 0)
            {
                // On Access, a combined reservation of zero is shown as NULL. Elsewhere, COALESCE
                // takes the sum when both parts exist, otherwise whichever part is not null. For
                // example, tmouv at -3 and no tope row give -3.
                if (m_GSM.IsACCESS()) request += ", IIF((tmouv.Reservé + tope.Reservé) = 0, NULL, (tmouv.Reservé + tope.Reservé)) as Reservé";
                else request += ", COALESCE(tmouv.Reservé + tope.Reservé, tmouv.Reservé, tope.Reservé) as Reservé";
            }
            else request += ", tmouv.Reservé as Reservé";
            // On Access, the Disponible column refers to the Reservé alias computed above instead
            // of repeating its expression.
            if (m_GSM.IsACCESS()) request += ", (tp.quantite + Reservé) as Disponible";
            else if (CConfig.Operation > 0) request += ", (tp.quantite + COALESCE(tmouv.Reservé + tope.Reservé, tmouv.Reservé, tope.Reservé)) as Disponible";
            else request += ", (tp.quantite + tmouv.Reservé) as Disponible";
            if (CConfig.Commande > 0) request += ", tc.Commandé";
            request += ", tp.Mini, tp.Maxi, tp.sst1, tp.sst2, tp.sst3, tp.sst4, tp.sst5, tp.sst6";
            request += ", tp.Emplacement, tp.PUA, tp.PTA, tp.PUV, tp.PTV";
            request += " FROM ";
            // Access needs each additional join wrapped in parentheses. This opening parenthesis
            // is closed after the tope join, and the one before t_produits is closed after the
            // tmouv join.
            if (CConfig.Operation > 0) request += "(";
            request += "(t_produits AS tp";
            request += " LEFT JOIN";
            request += " (SELECT t_mouvements.reference";
            if (m_GSM.IsACCESS()) request += ", IIF(SUM(t_mouvements.quantite) IS NULL, 0, SUM(t_mouvements.quantite)) as Reservé ";
            else request += ", COALESCE(SUM(t_mouvements.quantite), 0) as Reservé";
            // Cart movements count as reserved only while the cart name does not contain CLOSED.
            // They are summed per product reference.
            request += " FROM t_mouvements, t_paniers WHERE t_mouvements.id_cart = t_paniers.id AND t_paniers.nom NOT LIKE '%CLOSED%' GROUP BY t_mouvements.reference) AS tmouv";
            request += " ON tmouv.reference = tp.reference)";
            if (CConfig.Operation > 0)
            {
                request += " LEFT JOIN";
                request += " (SELECT t_compos.composant";
                // The component quantity reserved by operations is the operation quantity times
                // the component count per composition, negated. For example, an operation of 4 on
                // a composition using 3 of a component gives -12.
                if (m_GSM.IsACCESS()) request += ", IIF(SUM(t_operations.quantite*t_compos.nombre)*-1 IS NULL, 0, SUM(t_operations.quantite*t_compos.nombre)*-1) as Reservé";
                else request += ", COALESCE(SUM(t_operations.quantite*t_compos.nombre)*-1, 0) as Reservé";
                request += " FROM t_operations, t_compos";
                // Only operations whose status equals COperation.ENCOURS are counted.
                request += " WHERE t_operations.reference = t_compos.composition AND t_operations.statut='" + COperation.ENCOURS + "' GROUP BY t_compos.composant) as tope";
                request += " ON tope.composant = tp.reference)";
            }
            if (CConfig.Commande > 0)
            {
                request += " LEFT JOIN";
                request += " (SELECT t_colis.reference, SUM(t_colis.quantite) as Commandé FROM t_colis, t_commandes";
                // These patterns have no wildcards, so NOT LIKE behaves as a not-equal test on the
                // order status.
                request += " WHERE t_commandes.statut NOT LIKE '" + COrder.SOLDEE + "' AND t_commandes.statut NOT LIKE '" + COrder.CREATION + "'";
                request += " AND t_commandes.id=t_colis.operation GROUP BY t_colis.reference) AS tc";
                // The order join is the last one, so it needs no closing parenthesis.
                request += " ON tc.reference=tp.reference";
            }
            if (Tools.IsValidString(condition)) request += " " + condition;
            return request;
        }

        /// <summary>
        /// Builds the product query joined to t_OFenCours, adding the OF_en_cours column. It also
        /// keeps the query in m_RequestTalvivik.
        /// </summary>
        private string SpecialRequestTalvivik(string condition = "")
        {
            string request = "";
            if (Tools.IsValidString(condition))
            {
                // Unlike the other builders, these replacements hit every occurrence regardless of
                // the preceding character, and they are case-sensitive.
                condition = condition.Replace("Quantite","p.Quantite");
                condition = condition.Replace("reference", "p.reference");
                condition = condition.Replace("ID", "p.ID");
            }
            // Called before the query is built, since the query joins t_OFenCours.
            GetQuantitesOFenCours();
            request = "SELECT p.ID, p.Famille, p.SousFamille, p.Reference, p.Ref2, p.Ref3, p.Designation";
            request += ", p.Fournisseur, p.Quantite, o.quantite as OF_en_cours, p.Mini";
            request += ", p.sst1, p.sst2, p.sst3, p.sst4, p.sst5, p.sst6, p.sst7, p.sst8, p.sst9, p.sst10";
            request += ", p.Emplacement, p.PUA, p.PTA, p.PUV, p.PUV2, p.PTV";
            request += " FROM t_produits as p";
            request += " LEFT OUTER JOIN t_OFenCours as o";
            request += " ON p.reference = o.reference";
            if (Tools.IsValidString(condition)) request += " " + condition;
            m_RequestTalvivik = request;
            return request;
        }

        /// <summary>
        /// Lists every column of t_produits as read at run time, with te.Entrepot inserted right
        /// after Quantite. te is the per-reference sum of t_places quantities at location
        /// 'Entrepot'. It returns an empty string if the column names cannot be read.
        /// </summary>
        private string SpecialRequestMelbetro(string condition = "")
        {
            string request = "";
            m_GSM.Open();
            List<string> L = m_GSM.GetColumnsNameFromTable("t_produits");
            m_GSM.Close();
            if (!Tools.IsValidList(L))
            {
                return request;
            }
            request = "SELECT";
            bool IsFirst = true;
            foreach (string s in L)
            {
                if (!IsFirst) request += ",";
                request += " tp." + s;
                IsFirst = false;
                // Example: columns ID, Reference, Quantite, Mini give "SELECT tp.ID, tp.Reference,
                // tp.Quantite, te.Entrepot, tp.Mini".
                if (s.ToUpper() == "QUANTITE")
                {
                    request += ", te.Entrepot";
                }
            }
            request += " FROM t_produits AS tp";

            string t1 = "(SELECT reference AS ref, SUM(quantite) as Entrepot FROM t_places WHERE emplacement = 'Entrepot' GROUP BY reference) AS te";
            request += " LEFT JOIN " + t1 + " ON tp.reference = te.ref";

            // The condition is appended after the join and gets the same space-preceded tp.
            // prefixing as in SpecialRequestCyledex.
            if (Tools.IsValidString(condition))
            {
                condition = condition.Replace(" Quantite", " tp.Quantite");
                condition = condition.Replace(" Mini", " tp.Mini");
                condition = condition.Replace(" Maxi", " tp.Maxi");
                condition = condition.Replace(" reference", " tp.reference");
                condition = condition.Replace(" ID", " tp.ID");
                condition = condition.Replace(" fournisseur", " tp.fournisseur");
                condition = condition.Replace(" emplacement", " tp.emplacement");
                request += " " + condition;
            }
            return request;
        }

        //Paniers reservés, commandes
        string GetProductsWithCartsAndOrdersReservationsRequest(string condition = "")
        {
            // Returns an empty string until the product column list m_ProdColumns has been filled.
            if (m_ProdColumns == null) return "";
            string request = "";
            request = "SELECT";
            int iCount = 0;
            foreach (string s in m_ProdColumns)
            {
                iCount++;
                if (iCount > 1) request += ",";
                request += " tp." + s;
                // The cart-reserved, available and ordered columns are placed right after
                // Quantite, and only when their features are enabled.
                if (s.ToUpper() == "QUANTITE")
                {
                    if (CConfig.Panier > 0) request += ", tm.reservé, tp.quantite + tm.reservé AS dispo";
                    if (CConfig.Commande > 0) request += ", tc.commandé";
                }
            }
            // The parenthesis opened here is closed after whichever join is first. With carts and
            // orders the result is "(tp LEFT JOIN tm ON ...) LEFT JOIN tc ON ...". With orders
            // only it is "(tp LEFT JOIN tc ON ...)". With neither it is "(t_produits AS tp)".
            request += " FROM (t_produits AS tp";
            if (CConfig.Panier > 0)
            {
                request += " LEFT JOIN (SELECT t_mouvements.reference, SUM(t_mouvements.quantite) as Reservé FROM t_mouvements, t_paniers";
                request += " WHERE t_mouvements.id_cart = t_paniers.id AND t_paniers.nom NOT LIKE '%CLOSED%' GROUP BY t_mouvements.reference) AS tm ON tm.reference = tp.reference)";
            }
            if (CConfig.Commande > 0)
            {
                request += " LEFT JOIN (SELECT t_colis.reference, SUM(t_colis.quantite) as commandé FROM t_colis, t_commandes";
                // The statuses are wrapped in %, so any status that merely contains SOLDEE or
                // CREATION is also excluded. This differs from the exact test in
                // SpecialRequestCyledex.
                request += " WHERE t_commandes.statut NOT LIKE '%" + COrder.SOLDEE + "%' AND t_commandes.statut NOT LIKE '%" + COrder.CREATION + "%' AND t_commandes.id=t_colis.operation";
                request += " GROUP BY t_colis.reference) AS tc ON tc.reference = tp.reference";
                if (CConfig.Panier == 0) request += ")";
            }
            else if (CConfig.Panier == 0) request += ")";
            if (Tools.IsValidString(condition))
            {
                condition = condition.Replace(" Quantite", " tp.Quantite");
                condition = condition.Replace(" Mini", " tp.Mini");
                condition = condition.Replace(" Maxi", " tp.Maxi");
                condition = condition.Replace(" reference", " tp.reference");
                condition = condition.Replace(" ID", " tp.ID");
                condition = condition.Replace(" fournisseur", " tp.fournisseur");
                condition = condition.Replace(" emplacement", " tp.emplacement");
                request += " " + condition;
            }
            return request;
        }

        /// <summary>
        /// Sets or clears the order mark in Ref[7] of every selected product, then refreshes the
        /// grid.
        /// </summary>
        void SpecialModifLANVENOR()
        {
            FendatraSelectForm F = new FendatraSelectForm();
            F.SetRadio();
            F.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            F.SetText("Selection du statut de commande");
            List<string> l2 = new List<string>() { "En commande", "Vide" };
            F.SetLst(l2);
            F.ShowDialog();
            if (F.DialogResult == DialogResult.Cancel) return;
            string strStatut = F.GetString();
            string strS = "";
            // "En commande" stores X. "Vide" leaves the mark empty, which clears it.
            if (strStatut == "En commande") strS = "X";

            List<string> lstRef = GetSelectedProducts(true);
            m_GSM.Open();
            foreach (string r in lstRef)
            {
                // Each reference is reloaded so that the update writes the current database row
                // with only Ref[7] changed.
                CProduct PAE = m_GSM.GetProductByReference(r);
                PAE.Ref[7] = strS;
                m_GSM.UpdateProduct(PAE);
            }
            m_GSM.Close();
            RefreshAll();
        }
        /// <summary>
        /// Exports to a CSV file one row per product and location, for products with a total
        /// quantity above zero. Such a product with no row in t_places still appears once, with
        /// empty location columns.
        /// </summary>
        void ExportInventaireEmplacementModalM(bool openFile)
        {
            string strFile = FendatraFile.BrowseSave(new SaveFileDialog(), "CSV|*.csv;");
            // Cancelling the save dialog gives an empty path and stops before any export.
            if (!Tools.IsValidString(strFile)) return;
            LibGSM_Export exp = new LibGSM_Export();
            string request = "SELECT prod.famille, prod.reference, prod.ref2, prod.ref4, prod.Propriete, prod.designation, place.quantite, prod.mini, place.emplacement";
            request += " FROM t_produits AS prod";
            request += " LEFT JOIN t_places AS place ON prod.reference = place.reference WHERE prod.quantite > 0";
            int Ret = exp.FromRequestToCSV(m_GSM, request, strFile);
            if (openFile) Tools.Launcher(strFile);
        }

        private int RemoveProduct(CProduct Prod, FendatraMessageForm MyForm)
        {
            // The typed quantity is kept in m_Moved so the caller can reuse it for logging or a
            // matching entry elsewhere. It is applied here as a negative stock operation.
            string qty = MyForm.GetString("Quantité", "", "Sortie du stock");
            m_Moved = Tools.ConvToDecimal(qty);
            return m_GSM.Operation(Prod, -m_Moved);
        }

        private int AddProduct(CProduct Prod, FendatraMessageForm MyForm)
        {
            string qty = MyForm.GetString("Quantité", "", "Entrée");
            // Same as RemoveProduct, but the quantity is applied as a positive operation.
            m_Moved = Tools.ConvToDecimal(qty);
            return m_GSM.Operation(Prod, m_Moved);
        }

        private int MoveProduct(CProduct Prod, string evt)
        {
            // The event text is written into Ref[1] and logged as a "Modif" entry with no quantity
            // change. Both status codes are added together, so callers can accumulate them.
            Prod.Ref[1] = evt;
            int Ret = m_GSM.UpdateProduct(Prod);
            Ret += m_GSM.InsertLogbook("Modif", Prod, 0);
            return Ret;
        }

        private int MoveSacPelviTec(int row)
        {
            // Handles a whole bag at once. Every product whose Emplacement equals this row's
            // location receives the same event.
            string strS = DGV1.Rows[row].Cells["Emplacement"].Value.ToString();
            string evt = DGV1.Rows[row].Cells["Ref3"].Value.ToString();

            FendatraMessageForm frmCTL = new FendatraMessageForm();
            frmCTL.SetColors(BackColor, buttonAlarms.BackColor);
            // A row whose Ref3 cell already holds an event is treated as a return: the event is
            // reported, then cleared on every product in the bag. Otherwise the user types a new
            // event.
            if (Tools.IsValidString(evt))
            {
                MessageBox.Show("Retour de l'évènement " + evt);
                evt = "";
            }
            else
            {
                evt = frmCTL.GetString("Mouvement de sac", "", "Evénenement");
            }
            // Single quotes in the location are doubled so the value stays one SQL string literal.
            string request = "SELECT reference FROM t_produits WHERE emplacement = '" + strS.Replace("'", "''") + "'";
            int Ret = m_GSM.Open();
            List<string> L = m_GSM.GetMyStringList(request);
            if (L != null)
            {
                foreach (string s in L)
                {
                    CProduct PA = m_GSM.GetProductByReference(s);
                    Ret += MoveProduct(PA, evt);
                }
            }
            m_GSM.Close();
            // The popup shows how many products were processed, or 0 if the list could not be
            // read.
            Local.Popup(this, (L == null ? 0 : L.Count).ToString() + " articles");
            return Ret;
        }

        /// <summary>
        /// //Sort une palette ou une jante et optionnellement extrait une jante du sac
        /// </summary>
        /// <param name="PID"></param>
        private void OutputPelviTec(int PID)
        {
            // The location of the first selected grid row decides the path, while the product
            // itself is loaded by PID.
            FendatraMessageForm frmCTL = new FendatraMessageForm();
            frmCTL.SetColors(BackColor, buttonAlarms.BackColor);
            string strS = DGV1.SelectedRows[0].Cells["Emplacement"].Value.ToString();
            int Ret = m_GSM.Open();
            CProduct PA = m_GSM.GetProductById(PID);
            //CONTEXTE SAC
            if (strS.Contains("SAC"))
            {
                //sortie d'une palette
                if (Tools.IsValidString(PA.Ref[1]))
                {
                    Ret += RemoveProduct(PA, frmCTL);
                    Ret += m_GSM.InsertLogbook("Sortie", PA, -m_Moved);
                    //sortie d'une jante
                }
                else
                {
                    //évenement
                    string evt = frmCTL.GetString("Evènement", "", "Départ du sac");
                    // Inside a bag, a product with an empty Ref[1] is not removed. It only
                    // receives the typed event through MoveProduct.
                    Ret += MoveProduct(PA, evt);
                }
                m_GSM.Close();
                m_GSM.Error(Ret);

                //CONTEXTE AUTRE
            }
            else
            {
                // Outside a bag, the quantity leaves the product and moves into the named bag,
                // whose default name is "SAC". For example, moving 2 from a stock of 10 leaves 8
                // at the source and adds 2 to the bag product.
                string strSac = frmCTL.GetString("Sac", "SAC", "Sortie du stock");
                Ret += RemoveProduct(PA, frmCTL);
                string request = "SELECT reference FROM t_produits ";
                // The bag product is looked for by matching its ref2 against the source's Ref[0]
                // and its location against the bag name.
                request += " WHERE ref2 ='" + (PA.Ref[0] ?? "").Replace("'", "''") + "' AND emplacement = '" + (strSac ?? "").Replace("'", "''") + "'";
                List<object> L = m_GSM.ExecuteReader(request);
                //JANTE DEJA PRESENTE DANS SAC
                if (Tools.IsValidList(L))
                {
                    // If the bag already holds this product, the first match receives the
                    // quantity.
                    PA = m_GSM.GetProductByReference((string)L[0]);
                    //JANTE N'EXISTE PAS DANS SAC
                }
                else
                {
                    // Otherwise the source object itself is reused as a new product: it gets a
                    // fresh reference and zero quantity before insertion, and the quantity is then
                    // added through Operation.
                    PA.Reference = m_GSM.GetNextReference().ToString();
                    PA.Quantite = (decimal)0;
                    Ret += m_GSM.InsertProduct(PA);
                }
                PA.Emplacement = strSac;
                // The id is reread by reference because an inserted product's id is only known in
                // the database.
                PA.Id = m_GSM.GetProductIdByReference(PA.Reference);
                Ret += m_GSM.Operation(PA, m_Moved);
                m_GSM.Close();
                m_GSM.Error(Ret);
            }
        }

        #region LICENSE

        /// <summary>
        /// Option MAX || License Globale MAX || Ancienne version (<9.9)
        /// </summary>
        /// <param name="Nb1"></param>
        /// <param name="Nb2"></param>
        private void MessageOptions(int Nb1, int Nb2)
        {
            // When Bordereau is 15, no license message is shown at all.
            if (CConfig.Bordereau == 15) return;
            string strMessage = "";
            // A non-zero GetLocal selects the English texts, zero the French ones. Nb1 of 0 means
            // the product limit of the free version was exceeded. Otherwise Nb1 is the options
            // used and Nb2 the options licensed.
            if (Local.GetLocal() != 0)
            {
                if (Nb1 == 0)
                {
                    strMessage = "You are currently using the trial version of SIM.\r\n";
                    strMessage += "You are only allowed up to 40 lines.\r\n";
                }
                else
                    strMessage = "You have " + Nb1.ToString() + " options and only " + Nb2.ToString() + " allowed by your license\r\n";
            }
            else
            {
                if (Nb1 == 0)
                    strMessage = "Vous avez plus de 40 références\r\nAchetez une licence sur http://stock-vendor.example";
                else
                    strMessage = "Vous avez " + Nb1.ToString() + " options et seulement " + Nb2.ToString() + " options autorisées\r\n";
            }
            if (Local.GetLocal() != 0)
            {
                strMessage += "To upgrade your version, please purchase a license\r\n";
                strMessage += "contact@stock-vendor.example\r\n";
                // The serial number from Pro.GetS is appended so the user can quote it when buying
                // a license.
                strMessage += "Your serial number is #" + Pro.GetS() + "\r\n";
            }
            else
            {
                strMessage += "Achetez une licence pour le No de série " + Pro.GetS() + "\r\n";
                strMessage += "sur www.stock-vendor.example";
            }
            MessageBox.Show(strMessage);
        }

        /// <summary>
        /// Sauvegarde CSV mensuelle
        /// </summary>
        /// <returns></returns>
        bool SauvegardeMensuelle()
        {
            // Only the month number (1 to 12) is stored. The backup runs on the first call whose
            // current month differs from the stored one.
            int iOldDate = TelneRo.Persistant2.GetInt("DernierMois.txt");
            if (iOldDate == DateTime.Now.Month) return false;
            // Example: stored 3 and a call in April store 4, export Product_4.csv and return true.
            // A later call in April returns false.
            iOldDate = DateTime.Now.Month;
            // The new month is saved before the export, so a failing export is not retried within
            // the same month.
            TelneRo.Persistant2.Set("DernierMois.txt", iOldDate.ToString());
            SauvegardeCSV();
            return true;
        }

        void SauvegardeCSV()
        {
            int mois = DateTime.Now.Month;
            // The export writes the rows shown in DGV1 to the DOC folder, with ';' as the
            // separator and one file name per month number.
            DGV.ExportCSV2(".\\\\DOC\\Product_" + mois + ".csv", DGV1, "Enregistré", "lignes de la table produit dans", "Erreurs pendant la sauvegarde", ';');
        }

        /// <summary>
        /// Plus le droit de faire une exploitation commerciale du logiciel
        /// après la date de licence (déjà violation des CGU ?)
        /// </summary>
        /// <param name="Limit"></param>
        /// <returns></returns>
        bool MessageDateOK(DateTime Limit)
        {
            DateTime dateNow = DateTime.Now;
            // An expired license shows the end date and returns false, which callers store in
            // m_Licensed.
            if (Limit < dateNow)
            {
                string strm = "Licence expirée depuis ";
                string str = "License expired since ";
                Local.MsgBox(strm, str, Limit.ToShortDateString() + "\r\ninfo@stock-vendor.example");
                return false;
            }
            TimeSpan SP = Limit - dateNow;
            // TimeSpan.Days truncates, so 45.7 days left is shown as 45. The warning appears below
            // 60 days, but the license stays valid.
            if (SP.Days < 60)
            {
                string strm = "Votre licence expire dans " + SP.Days.ToString() + " jours";
                string str = "Your license expires in " + SP.Days.ToString() + " days";
                Local.MsgBox(strm, str + "\r\ninfo@stock-vendor.example");
            }
            return true;
        }

        void LicenseCodes(int ProductsCount)
        {
            // A negative option count returns without touching m_Licensed. Counts above 9 are
            // treated as 9.
            int x = CConfig.GetOptionsNb();
            if (x < 0) return;
            if (x > 9) x = 9;
            // The license is read from GSM.ini in the working directory. A null result leaves
            // m_Licensed unchanged.
            TelneRo.Pro.CLicense L = Pro.Auto3(".\\GSM.ini");
            if (L == null)
                return;// Can never happend...
            m_Licensed = true;
            int iOptionsBuy = L.Options;
            // Example: 12 options in use are clamped to 9. A license for 5 options is then
            // reported as 9 used, 5 allowed, and the application is unlicensed.
            if (iOptionsBuy < x)
            {
                MessageOptions(x, iOptionsBuy);
                m_Licensed = false;
            }
            // The expiry date is checked only when the option count passed.
            if (m_Licensed)
            {
                DateTime limit = L.GetEnd();
                TimeSpan SP = DateTime.Now - limit;
                m_Licensed = MessageDateOK(limit);
            }
        }

        void RollingLicense(int MaxLicenceTournante)
        {
            // The flag is set directly from Pro.Multiple, using the LICENCE key of GSM.ini and the
            // given maximum.
            m_Licensed = Pro.Multiple(".\\GSM.ini", "LICENCE", MaxLicenceTournante);
        }

        private void LicenseManagement(int CountProducts)
        {
            // Below MAX_PRODUCTS_FREE products, no license is needed.
            if (CountProducts < MAX_PRODUCTS_FREE)
            {
                m_Licensed = true;
                return;
            }
            m_Licensed = false;
            // Some OEM customizations are always licensed. Others rely on a rolling license with
            // their own maximum, and that result is final because each case returns.
            switch (CConfig.Custom)
            {
                case CConfig.OEM.MELMENIX_99: 
                    m_Licensed = true;
                    return;
                case CConfig.OEM.Jalvirel:
                case CConfig.OEM.BELNOLIA_CAR_43:
                case CConfig.OEM.TALDATRO_73: m_Licensed = true; return;
                case CConfig.OEM.TORVOFEN_SYSTEM_113: RollingLicense(4); return;
                case CConfig.OEM.SYLARO_29: RollingLicense(80); return;
                case CConfig.OEM.ABSOLUT_62: RollingLicense(10); return;
            }
            // These Commande and Synthese settings also grant a license without checking codes.
            if (CConfig.Commande == CConfig.CO.LENOIR_REF2) { m_Licensed = true; return; }
            if (CConfig.Synthese == CConfig.SynthesysLogbook.OBREFEN_4) { m_Licensed = true; return; }

            // Every path that licenses has returned already, so m_Licensed is still false here and
            // license codes decide.
            if (!m_Licensed) LicenseCodes(CountProducts);
        }

        /// <summary>
        /// Affiche la fenêtre modale si il n'y a pas de licence :
        /// </summary>
        private void AskForLicense()
        {
            string str1 = "Avez-vous un No de licence pour ";
            // The question text is localized from string 70 and followed by the serial number.
            str1 = Local.Text(str1, 70);
            str1 += Pro.GetS();
            str1 += " ?";
            bool bRet = Local.MyQuestion(this, str1);
            if (bRet)
            {
                InputCodeForm f = new InputCodeForm();
                f.SetText(Pro.GetS());
                f.ShowDialog();
                {
                    ulong Code = (ulong)f.m_Code;
                    // A zero code, for example when no code was entered, leaves the ini untouched
                    // and does not restart.
                    if (Code != 0)
                    {
                        CSession V = new CSession();
                        int Ret = V.Open(".\\" + m_INI);
                        string strU = Code.ToString();
                        // The code is stored as LICENSE1 in the Divers section of the ini named by
                        // m_INI, then the application restarts so the license check runs again
                        // with it.
                        V.Set("Divers", "LICENSE1", strU);
                        V.Save();

                        Local.MsgBox("L'application va redémarrer", "Application will restart");
                        FendatraProcess.Suicide(this, "GSM");
                        Application.Exit();
                    }
                }
            }
        }

        #endregion

        //Appelé depuis le constructeur      
        void Message(Button BT, int mm, int tt)
        {
            // mm is the localized text id for the button caption, and tt is the id for its tooltip
            // shown through the TP tooltip.
            string strm = Local.Text(mm);
            BT.Text = strm;
            strm = Local.Text(tt);
            TP.SetToolTip(BT, strm);
        }

        //Appelé depuis le constructeur
        void SetLocalTexts()
        {
            Message(uC_SearchDesignation.button1, 22, 51);
            Message(uC_SearchFamille.button1, 11, 53);
            Message(uC_SearchSousFamille.button1, 37, 37);//sous famille
            Message(uC_SearchReference.button1, 25, 52);
            Message(uC_SearchID.button1, 23, 54);
            Message(uC_SearchFournisseur.button1, 12, 55);
            Message(buttonMultiple, 126, 127);//127:clear combo
            Message(uC_SearchPlace.button1, 14, 14);//14:search
            Message(buttonHelp, 117, 144);
            Message(buttonRefresh, 27, 57);
            Message(buttonExport, 28, 58);
            Message(buttonAlarms, 29, 59);
            Message(buttonBarCode, 35, 60);
            Message(buttonBatch, 36, 61);//35:code barre
            Message(buttonSynchro, 624, 625);
            Message(buttonInput, 30, 277);//277 : Entrée multiple
            Message(buttonOutput, 31, 278);//278 : sortie multiple
            Message(buttonModif, 32, 64);
            Message(buttonNew, 33, 65);
            Message(buttonQuit, 34, 66);
            Message(buttonOrdered, 600, 602);
            checkBoxSum.Text = Local.Text(337);
            checkBoxAND.Text = "AND";
            toolStripMenuModif.Text = Local.Text(64);
            toolStripMenuCancel.Text = Local.Text(49);
            toolStripMenuInput.Text = Local.Text(62);
            toolStripMenuOutput.Text = Local.Text(63);
            toolStripMenuNew.Text = Local.Text(65);
            toolStripMenuLabel.Text = Local.Text(352);
        }

        void ToolTips()
        {
            // This local ToolTip is separate from the TP used by Message. English sessions get no
            // tooltips from this method.
            ToolTip TP = FendatraDesign.MyToolTip();
            if (!Local.French()) return;
            TP.SetToolTip(checkBoxSum, "Affiche le cumul des articles affichés");
            TP.SetToolTip(buttonMultiple, "Effectue une recherche ET avec tous les filtres non 'vides'\r\nCtrl pour effacer les combos");
            TP.SetToolTip(buttonHelp, "Manuel utilisateur et assistance");
            TP.SetToolTip(buttonRefresh, "Affiche tous les produits du stock");
            TP.SetToolTip(buttonExport, "Exporte les données vers un fichier Excel ou autre");
            TP.SetToolTip(buttonAlarms, "Affiche la liste des produits en dessous du minimum");
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                TP.SetToolTip(buttonBarCode, "Import BR GX");
            else
                TP.SetToolTip(buttonBarCode, "Saisie par lecteur code barre");
            TP.SetToolTip(buttonBatch, "Récupération des données depuis un lecteur autonome\r\nTouche Ctrl pour les outils");
            TP.SetToolTip(buttonSynchro, "Synchronisation des téléphones\r\nTouche Ctrl en mode rapide");
            TP.SetToolTip(buttonInput, "Ajoute une liste de produits au stock (achat)\r\nClic droit sur une ligne pour ajouter un seul produit");
            TP.SetToolTip(buttonOutput, "Sort une liste produits du stock (vente)\r\nClic droit sur une ligne pour sortir un seul produit");
            // A later SetToolTip call on the same control replaces the earlier text, so this line
            // supersedes the previous one, and the PELVANEX_101 text below supersedes it in turn.
            TP.SetToolTip(buttonOutput, "Sort une liste produits du stock (vente)\r\nClic droit sur une ligne pour sortir un seul produit\r\nCtrl + Clic pour des mouvements groupés entre sous-stocks");
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
                TP.SetToolTip(buttonOutput, "Sort une liste produits du stock (vente)\r\nClic droit sur une ligne pour sortir un seul produit\r\nCtrl + Clic pour sortir une jante déféctueuse");
            TP.SetToolTip(buttonModif, "Modifie le produit sélectionné");
            TP.SetToolTip(buttonNew, "Crée un nouveau produit");
            TP.SetToolTip(buttonQuit, "Quitte l'application");
            // For GALVEZA_106, the texts of buttonModif and buttonInput set above are replaced
            // with versions that describe the Ctrl + Click actions.
            if (CConfig.CUSTOM(CConfig.OEM.GALVEZA_106))
            {
                TP.SetToolTip(buttonModif, "Modifie le produit sélectionné\r\nCtrl + Clic pour remettre la palette en quantité 0");
                TP.SetToolTip(buttonInput, "Ajoute une liste de produits au stock (achat)\r\nClic droit sur une ligne pour ajouter un seul produit\r\nCtrl + Clic pour faire entrer automatiquement une selection de palettes");
            }
        }

        public void SetUser(string usr)
        {
            m_User = usr;
        }

        public void SetRights(uint rights)
        {
            // Rights are stored only when login is enabled. Otherwise m_Rights keeps whatever
            // value it already had.
            if (CConfig.Login) m_Rights = rights;
        }

    }
}
