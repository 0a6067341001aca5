/*
 * Builds a picking list for one composition. The caller sets the composition reference, quantity,
 * job number, status filter and colors; on Load the grid gets eleven fixed columns, is filled from
 * the t_compos, t_places, t_emplacements and t_manquants_prepa_affaire tables, and is then colored
 * by availability. Each component's need is its per-unit count times the quantity, and components
 * that are themselves compositions are expanded one level using their own need as the multiplier.
 * Grid-reading methods address cells by the positions set in InitDGV, and data methods share one
 * m_SOLBENO object that callers open and close around them. The two buttons reuse the filled grid:
 * one writes it into a numbered spreadsheet, the other prints one label per distinct reference.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TelneRo;
using FenviRia;

namespace IxroZa
{
    public partial class F_PickingCompoEVRAVIA : Form
    {
        /// <summary>
        /// Status texts compared against t_emplacements.statut. They are also the single-status
        /// values m_StatutToCheck can hold.
        /// </summary>
        public const string m_StatutNonDispo = "NON DISPO";
        public const string m_StatutDispo = "DISPO";
        public const string m_StatutReserve = "RESERVE";
        /// <summary>
        /// The one data-access object shared by every method here. InitData2, ColorData and the
        /// print handler open it once around many queries, and the helpers they call assume it is
        /// already open.
        /// </summary>
        LibSOLBENO m_SOLBENO = new LibSOLBENO();
        public string m_RefCompo = "";
        /// <summary>
        /// Multiplier applied to every per-unit count from t_compos. InitData2 swaps it temporarily
        /// while it expands a sub-composition.
        /// </summary>
        public decimal m_QteToCreate = 0;
        public string m_Affaire = "";
        /// <summary>
        /// Filter read by DisplayPlaces. "Tous" keeps every location, "NON DISPO / RESERVE" keeps
        /// those two statuses, and any other value must equal the location status exactly.
        /// </summary>
        public string m_StatutToCheck = "";

        public F_PickingCompoEVRAVIA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal, for example
        /// O'Neil becomes O''Neil. A null value returns null, which string concatenation turns into
        /// an empty literal ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Sets the default connection on the same m_SOLBENO instance that SetCompo and the Load
        /// handler open later.
        /// </summary>
        public void Set()
        {
            this.m_SOLBENO.SetDefaultConnection();
        }

        public void SetStatut(string statut)
        {
            this.m_StatutToCheck = statut;
        }

        /// <summary>
        /// Stores the job number shown in the label and written to the §AFFAIRE§ placeholder when
        /// printing. Passing null clears the label and stores null.
        /// </summary>
        public void SetNoAffaire(string affaire = null)
        {
            if (affaire != null)
            {
                this.labelAffaire.Text = "N° Affaire : " + affaire;
                this.m_Affaire = affaire;
            }
            else
            {
                this.labelAffaire.Text = "";
                this.m_Affaire = null;
            }
        }

        public void SetQuantite(string quantite)
        {
            // The label shows the text exactly as given, while the converted decimal becomes the
            // need multiplier.
            this.labelQte.Text = "Quantité : " + quantite;
            this.m_QteToCreate = quantite.ConvToDecimal3();
        }

        /// <summary>
        /// Looks up the composition with its own Open/Close pair so the header can show the first
        /// Ref entry and the designation.
        /// </summary>
        public void SetCompo(string referenceCompo)
        {
            this.m_SOLBENO.Open();
            CProduct prod = this.m_SOLBENO.GetProductByReference(referenceCompo);
            this.m_SOLBENO.Close();

            // If no product is found the form is closed. The reference is still stored on the
            // following line.
            if (prod != null)
                this.labelCompo.Text = "Composition : " + prod.Reference + " | Ref EVRAVIA : " + prod.Ref[0] + " - " + prod.Designation;
            else
                Close();

            this.m_RefCompo = referenceCompo;
        }

        public void SetColors(Color backColor, Color btnColor)
        {
            this.BackColor = backColor;
            this.buttonPrint.BackColor = btnColor;
            this.buttonLabel.BackColor = btnColor;
        }

        /// <summary>
        /// Defines the eleven columns in a fixed order. ColorData, the print handler and the label
        /// handler read cells by index: 0 reference, 1 Ref EVRAVIA, 2 designation, 3 supplier, 4
        /// supplier ref, 6 need, 8 location, 9 stock, 10 readiness. Reordering the columns changes
        /// what those methods read.
        /// </summary>
        public void InitDGV()
        {
            this.dataGridView1.Columns.Clear();
            this.dataGridView1.Columns.Add("Ref SOLBENO", "Ref SOLBENO");
            this.dataGridView1.Columns.Add("Ref EVRAVIA", "Ref EVRAVIA");
            this.dataGridView1.Columns.Add("Designation", "Designation");
            this.dataGridView1.Columns.Add("Fournisseur", "Fournisseur");
            this.dataGridView1.Columns.Add("Ref fournisseur", "Ref fournisseur");
            this.dataGridView1.Columns.Add("Ref fabricant", "Ref fabricant");
            this.dataGridView1.Columns.Add("Besoin", "Besoin");
            this.dataGridView1.Columns.Add("Prio", "Prio");
            this.dataGridView1.Columns.Add("Emplacement", "Emplacement");
            this.dataGridView1.Columns.Add("Stock", "Stock");
            this.dataGridView1.Columns.Add("Prépa OK ?", "Prépa OK ?");
        }

        /// <summary>
        /// The order matters: columns must exist before rows are added, and ColorData reads cells 8
        /// and 10 of the rows InitData2 has just created.
        /// </summary>
        private void F_PickingCompoEVRAVIA_Load(object sender, EventArgs e)
        {
            this.InitDGV();

            this.InitData2();

            this.ColorData();
        }

        /// <summary>
        /// Splits the direct components of m_RefCompo into plain components and sub-compositions,
        /// then fills the grid: plain components first, then each sub-composition followed by its
        /// own parts, then the recorded missing items. The connection stays open for the whole
        /// sequence.
        /// </summary>
        public void InitData2()
        {
            List<string> lstSubComposant = new List<string>();
            List<string> lstRealComposant = new List<string>();

            this.m_SOLBENO.Open();
            string query = "SELECT composant FROM t_compos WHERE composition = '" + SqlText(this.m_RefCompo) + "'";
            // For this one-column query each returned element is treated as one row's component
            // reference.
            List<object> lstContentAll = this.m_SOLBENO.ExecuteReader(query);
            if (lstContentAll != null)
            {
                foreach (object objComposant in lstContentAll)
                {
                    query = "SELECT composant FROM t_compos WHERE composition = '" + SqlText(objComposant) + "'";
                    List<object> lst = this.m_SOLBENO.ExecuteReader(query);
                    // A component that has no rows of its own in t_compos counts as a plain
                    // component. One that has rows is a sub-composition, expanded below.
                    if (lst == null || lst.Count == 0)
                        lstRealComposant.Add(objComposant.ToString());
                    else
                        lstSubComposant.Add(objComposant.ToString());
                }
            }

            // Plain components are multiplied by the requested quantity itself.
            this.DisplayComposant(lstRealComposant, this.m_RefCompo);

            foreach (string mySubCompo in lstSubComposant)
            {
                // A sub-composition with no matching product is skipped entirely, together with
                // its parts.
                CProduct tmpProduct = this.m_SOLBENO.GetProductByReference(mySubCompo);
                if (tmpProduct != null)
                {
                    query = "SELECT nombre FROM t_compos WHERE composition = '" + SqlText(this.m_RefCompo) + "' AND composant = '" + SqlText(mySubCompo) + "'";
                    decimal nombre = this.m_SOLBENO.GetValue(query).ConvToDecimal3();
                    // Example: quantity 5 and a per-unit count of 2 give a need of 10 for the
                    // sub-composition.
                    decimal besoinSousCompo = nombre * this.m_QteToCreate;

                    // Shown with the sub-composition flag, so its readiness text carries the "SC -
                    // " prefix and ColorData paints it gray.
                    this.DisplayPlaces(mySubCompo, tmpProduct, besoinSousCompo, true);

                    List<string> lstTmp3 = new List<string>();
                    // The parts of the sub-composition are listed without checking whether they
                    // have parts of their own, so expansion stops at this level.
                    List<object> lstContentAll3 = this.m_SOLBENO.ExecuteReader("SELECT composant FROM t_compos WHERE composition = '" + SqlText(mySubCompo) + "'");
                    if (lstContentAll3 != null && lstContentAll3.Count > 0)
                    {
                        foreach (object objComposant in lstContentAll3)
                            lstTmp3.Add(objComposant.ToString());
                    }

                    // DisplayComposant multiplies by m_QteToCreate, so the sub-composition's need
                    // replaces it for this one call and is restored afterwards. Continuing the
                    // example, a part counted 3 per sub-composition gets 3 × 10 = 30. Without the
                    // restore, later sub-compositions would be multiplied by the wrong quantity.
                    decimal qteToCreateSave = this.m_QteToCreate;
                    this.m_QteToCreate = besoinSousCompo;
                    this.DisplayComposant(lstTmp3, mySubCompo);
                    this.m_QteToCreate = qteToCreateSave;
                }
            }
            // Runs while the connection is still open, since DisplayMissingRef does not open it
            // itself.
            this.DisplayMissingRef();
            this.m_SOLBENO.Close();
        }

        // MANQUANTS A METTRE EN REF, DESIGATION, QTE
        public void DisplayMissingRef()
        {
            // The three-column result is read as one flat sequence: ref3, designation, qte, ref3,
            // and so on.
            string query = "SELECT ref3, designation, qte FROM t_manquants_prepa_affaire WHERE composition = '" + SqlText(this.m_RefCompo) + "'";
            List<object> lstResultat = this.m_SOLBENO.ExecuteReader(query);
            if (lstResultat != null && lstResultat.Count > 0)
            {
                // Counter cycling 0, 1, 2 over the flat values. A grid row is added on every third
                // value. Trailing values that do not complete a triple add no row.
                int tmpLine = 0;
                string ref3 = "";
                string designation = "";

                foreach (object tmpObject in lstResultat)
                {
                    switch (tmpLine)
                    {
                        case 0:
                            ref3 = tmpObject.ToString();
                            tmpLine++;
                            break;
                        case 1:
                            designation = tmpObject.ToString();
                            tmpLine++;
                            break;
                        case 2:
                            // Unknown cells hold "???". ColorData paints such rows gold because
                            // the location cell is "???", and the print handler takes its separate
                            // branch because cell 0 is "???". ref3 lands in the supplier-ref
                            // column and qte in the need column.
                            this.dataGridView1.Rows.Add("???", "???", designation, "???", ref3, "???", tmpObject, "???", "???", "???", "???");
                            tmpLine = 0;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds rows for each component of the given composition, with need = per-unit count × the
        /// current m_QteToCreate. Components with no matching product add no row. The caller must
        /// have opened the connection.
        /// </summary>
        public void DisplayComposant(List<string> lstRealComposant, string composition)
        {
            // J'ai la liste de mes composants pour une composition
            foreach (string myComposant in lstRealComposant)
            {
                // Je récupère le produit lié, 
                CProduct tmpProduct = this.m_SOLBENO.GetProductByReference(myComposant);
                if (tmpProduct != null)
                {
                    // je récupère le besoin
                    string query = "SELECT nombre FROM t_compos WHERE composition = '" + SqlText(composition) + "' AND composant = '" + SqlText(myComposant) + "'";
                    decimal nombre = this.m_SOLBENO.GetValue(query).ConvToDecimal3();
                    decimal besoin = nombre * this.m_QteToCreate;

                    this.DisplayPlaces(myComposant, tmpProduct, besoin);
                }
            }
        }

        /// <summary>
        /// Adds one or more rows for a component: either a single row with no location, or one row
        /// per location whose status passes m_StatutToCheck.
        /// </summary>
        public void DisplayPlaces(string myComposant, CProduct prod, decimal besoin, bool isSousCompo = false)
        {
            // je récupère l'emplacement du composant
            string query = "SELECT ID FROM t_places WHERE reference = '" + SqlText(myComposant) + "'";
            List<object> lstTmpPlaceID = this.m_SOLBENO.ExecuteReader(query);

            // si il n'y a pas d'emplacement : ERREUR
            if (lstTmpPlaceID == null || lstTmpPlaceID.Count == 0)
            {
                string myStatus = "NON";
                if (!isSousCompo)
                    myStatus = "NON";
                else
                    myStatus = "SC - NON";

                this.dataGridView1.Rows.Add(myComposant, prod.Ref[0], prod.Designation, prod.Fournisseur, prod.Ref[1], prod.Ref[2], besoin, "", "", 0, myStatus);
            }
            else
            {
                // Only the first row actually shown for this component carries its product
                // columns. The flag is cleared only after a row is really added, so locations that
                // are filtered out do not consume it.
                bool firstLine = true;
                foreach (object tmpID in lstTmpPlaceID)
                {
                    // A box ID with no box behind it is skipped.
                    CBox tmpBox = this.m_SOLBENO.GetBoxByID(tmpID.ConvToInt());
                    if (tmpBox != null)
                    {
                        string statut = this.GetStatutOfPlace(tmpBox.emplacement);
                        // A location missing from t_emplacements is skipped under every filter. If
                        // every location is filtered out, the component gets no row at all.
                        if (statut == null)
                            continue;

                        if (this.m_StatutToCheck == "Tous")
                        {
                            this.ShowPlaceLine(tmpBox, besoin, isSousCompo, firstLine, myComposant, prod);
                            firstLine = false;
                        }
                        else if (this.m_StatutToCheck == "NON DISPO / RESERVE")
                        {
                            // This filter value lists two statuses at once, so it is compared
                            // against both constants instead of by equality.
                            if (statut == m_StatutNonDispo || statut == m_StatutReserve)
                            {
                                this.ShowPlaceLine(tmpBox, besoin, isSousCompo, firstLine, myComposant, prod);
                                firstLine = false;
                            }
                        }
                        else
                        {
                            if (statut != this.m_StatutToCheck)
                                continue;

                            this.ShowPlaceLine(tmpBox, besoin, isSousCompo, firstLine, myComposant, prod);
                            firstLine = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits a location such as site_store_slot on '_' into site, store and slot, then reads
        /// its status from t_emplacements. The text must contain at least two underscores. Returns
        /// null when the row is absent, and "" when the stored status is not one of the three
        /// constants, which only the "Tous" filter lets through.
        /// </summary>
        public string GetStatutOfPlace(string place)
        {
            string myStatut = "";

            string[] spPlace = place.ToString().Split('_');
            string site = spPlace[0];
            string magasin = spPlace[1];
            string empl = spPlace[2];

            string query = "SELECT statut FROM t_emplacements WHERE site = '" + SqlText(site) + "' AND magasin = '" + SqlText(magasin) + "' AND emplacement = '" + SqlText(empl) + "'";
            object oTmpStatut = this.m_SOLBENO.GetValue(query);
            if (oTmpStatut == null)
                return null;

            switch (oTmpStatut.ToString())
            {
                case m_StatutNonDispo:
                    myStatut = m_StatutNonDispo;
                    break;
                case m_StatutDispo:
                    myStatut = m_StatutDispo;
                    break;
                case m_StatutReserve:
                    myStatut = m_StatutReserve;
                    break;
            }

            return myStatut;
        }

        /// <summary>
        /// Adds one grid row for a box. Readiness is "OUI" when the box quantity covers the need,
        /// for example need 12 with stock 15, and "NON" when it does not, for example need 12 with
        /// stock 10. Sub-compositions get the "SC - " prefix.
        /// </summary>
        public void ShowPlaceLine(CBox box, decimal besoin, bool isSousCompo, bool firstLine, string myComposant, CProduct prod)
        {
            string barCond = "";
            if (box.quantite < besoin)
            {
                if (!isSousCompo)
                    barCond = "NON";
                else
                    barCond = "SC - NON";
            }
            else
            {
                if (!isSousCompo)
                    barCond = "OUI";
                else
                    barCond = "SC - OUI";
            }

            // Continuation rows blank the identity columns but repeat the need. The caller keeps
            // its own firstLine flag, because the assignment below does not reach it.
            if (firstLine)
            {
                this.dataGridView1.Rows.Add(myComposant, prod.Ref[0], prod.Designation, prod.Fournisseur, prod.Ref[1], prod.Ref[2], besoin, "", box.emplacement, box.quantite, barCond);
                firstLine = false;
            }
            else
            {
                this.dataGridView1.Rows.Add("", "", "", "", "", "", besoin, "", box.emplacement, box.quantite, barCond);
            }
        }

        /// <summary>
        /// Flat listing of one composition. Each component is resolved to every product sharing its
        /// first Ref entry (Ref2 in t_produits), and each such product is listed with its locations
        /// and stock.
        /// </summary>
        public void InitData()
        {
            this.m_SOLBENO.Open();
            string query = "SELECT composant, nombre FROM t_compos WHERE composition = '" + SqlText(this.m_RefCompo) + "'";
            // Two-column result read as component, count pairs. Each pair is packed as
            // "component;count" and split again in the next loop.
            List<object> lstContent = this.m_SOLBENO.ExecuteReader(query);
            List<string> lst = new List<string>();
            List<string> lstQte = new List<string>();
            if (lstContent.Count > 0)
            {
                int tmpInt = 0;

                string tmpComposant = "";
                string tmpNombre = "";

                foreach (object tmpObject in lstContent)
                {
                    switch (tmpInt)
                    {
                        case 0:
                            tmpComposant = tmpObject.ToString();
                            tmpInt++;
                            break;
                        case 1:
                            tmpNombre = tmpObject.ToString();
                            string tmpSP = tmpComposant + ";" + tmpNombre;
                            lst.Add(tmpSP); //compo;nb compo
                            tmpInt = 0;
                            break;
                    }
                }

                foreach (string myCompoQte in lst)
                {
                    string[] spInfo1 = myCompoQte.Split(';');
                    string myCompo = spInfo1[0];
                    string myQte = spInfo1[1];

                    CProduct prod = this.m_SOLBENO.GetProductByReference(myCompo);
                    if (prod == null)
                        this.listBoxError.Items.Add("Problème avec le composant : " + myCompo);
                    else
                    {
                        string myRef2 = prod.Ref[0];
                        string query2 = "SELECT ID FROM t_produits WHERE Ref2 = '" + SqlText(myRef2) + "'";

                        List<object> lstProdID = this.m_SOLBENO.ExecuteReader(query2);
                        foreach (object objProdID in lstProdID)
                        {
                            prod = this.m_SOLBENO.GetProductById(objProdID.ConvToInt());

                            myCompo = prod.Reference;
                            myRef2 = prod.Ref[0];
                            string myDesignation = prod.Designation;
                            string myFournisseur = prod.Fournisseur;
                            string myRef1 = prod.Ref[1];
                            string myRef3 = prod.Ref[2];
                            // Example: count "2" with quantity 5 gives a need of 10 for every
                            // product sharing the Ref2.
                            decimal besoin = myQte.ConvToDecimal3() * this.m_QteToCreate;

                            string myPlacesID = "";

                            string query3 = "SELECT emplacement, quantite FROM t_places WHERE reference = '" + SqlText(myCompo) + "'";
                            // Read as location, quantity pairs, using the same flat-sequence
                            // pattern as above.
                            List<object> lstPlaces = this.m_SOLBENO.ExecuteReader(query3);
                            List<string> lstPlaceQte = new List<string>();
                            if (lstPlaces.Count > 0)
                            {
                                int tmpInt2 = 0;

                                string tmpPlace = "";
                                string tmpQte = "";

                                foreach (object tmpObject in lstPlaces)
                                {
                                    switch (tmpInt2)
                                    {
                                        case 0:
                                            tmpPlace = tmpObject.ToString();
                                            tmpInt2++;
                                            break;
                                        case 1:
                                            tmpQte = tmpObject.ToString();
                                            string tmpSP = tmpPlace + ";" + tmpQte;
                                            lstPlaceQte.Add(tmpSP);
                                            tmpInt2 = 0;
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // With no location, a product that is itself a composition gets a
                                // row with an empty readiness cell. Because lstPlaceQte stays
                                // empty, the "NON" row further down is added as well.
                                string q = "SELECT ID FROM t_compos WHERE composition = '" + SqlText(myCompo) + "'";
                                object o = this.m_SOLBENO.GetValue(q);
                                if (o != null)
                                    this.dataGridView1.Rows.Add(myCompo, myRef2, myDesignation, myFournisseur, myRef1, myRef3, besoin, myPlacesID, "", "", "");
                            }

                            int tmpInt3 = 0;
                            if(lstPlaceQte.Count > 0)
                            {
                                foreach (string myPlaceQte in lstPlaceQte)
                                {
                                    string[] spInfo2 = myPlaceQte.Split(';');

                                    decimal besoin2 = TelneRo.Tools.ConvToDecimal3(besoin);

                                    decimal stockact = TelneRo.Tools.ConvToDecimal3(spInfo2[1]);
                                    string barCond = "";
                                    // Here stock equal to the need also counts as ready, which
                                    // matches the comparison in ShowPlaceLine.
                                    if (besoin2 <= stockact)
                                        barCond = "OUI";
                                    else
                                        barCond = "NON";

                                    // Only the first location row carries the product columns and
                                    // the need. Later rows blank them.
                                    if(tmpInt3 > 0)
                                        this.dataGridView1.Rows.Add("", "", "", "", "", "", "", myPlacesID, spInfo2[0], spInfo2[1], barCond);
                                    else
                                        this.dataGridView1.Rows.Add(myCompo, myRef2, myDesignation, myFournisseur, myRef1, myRef3, besoin, myPlacesID, spInfo2[0], spInfo2[1], barCond);

                                    tmpInt3++;
                                }
                            }
                            else
                                this.dataGridView1.Rows.Add(myCompo, myRef2, myDesignation, myFournisseur, myRef1, myRef3, besoin, myPlacesID, "", "", "NON");
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Aucun composant pour cette composition");
            }

            this.m_SOLBENO.Close();
        }

        /// <summary>
        /// Colors rows after the grid is filled. Readiness "NON" turns the row red and any "SC -"
        /// text turns it gray. "???" locations turn the row gold. Known locations color only the
        /// location cell by status: red, green or orange.
        /// </summary>
        public void ColorData()
        {
            this.m_SOLBENO.Open();
            foreach (DataGridViewRow tmpRow in this.dataGridView1.Rows)
            {
                string myEmplacement = tmpRow.Cells[8].Value.ToString();
                string isOkForPrep = tmpRow.Cells[10].Value.ToString();

                // Exact match, so "SC - NON" is not red. It falls to the gray rule below.
                if (isOkForPrep == "NON")
                    tmpRow.DefaultCellStyle.BackColor = Color.Red;

                if (isOkForPrep.Contains("SC -"))
                {
                    tmpRow.DefaultCellStyle.BackColor = Color.LightGray;
                }

                // Rows with no location keep only the readiness color.
                if (myEmplacement == "")
                {
                    continue;
                }

                if (myEmplacement == "???")
                {
                    tmpRow.DefaultCellStyle.BackColor = Color.Gold;
                    continue;
                }

                string[] spPlace = myEmplacement.Split('_');
                string site = spPlace[0];
                string magasin = spPlace[1];
                string empl = spPlace[2];

                string query = "SELECT statut FROM t_emplacements WHERE site = '" + SqlText(site) + "' AND magasin = '" + SqlText(magasin) + "' AND emplacement = '" + SqlText(empl) + "'";
                object oTmpStatut = this.m_SOLBENO.GetValue(query);
                // Unknown locations, and statuses outside the three constants, leave the cell
                // uncolored.
                if (oTmpStatut == null)
                    continue;

                switch (oTmpStatut.ToString())
                {
                    case m_StatutNonDispo:
                        // The cell style applies on top of the row color, so a red "NON" row can
                        // still show a green location cell.
                        tmpRow.Cells[8].Style.BackColor = Color.Red;
                        break;
                    case m_StatutDispo:
                        tmpRow.Cells[8].Style.BackColor = Color.Green;
                        break;
                    case m_StatutReserve:
                        tmpRow.Cells[8].Style.BackColor = Color.Orange;
                        break;
                }
            }
            this.m_SOLBENO.Close();
        }

        /// <summary>
        /// Writes the grid into a numbered spreadsheet and opens it. The connection stays open for
        /// the per-row status, place and product lookups.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            int outmyInt = 0;
            Cursor.Current = Cursors.WaitCursor;

            this.m_SOLBENO.Open();
            CProduct prod = this.m_SOLBENO.GetProductByReference(this.m_RefCompo);

            ExpeRecepPrintClass.m_CounterFile = "PICKING_COMPO.txt";
            // The counter is incremented before it is read, and 0 is treated as 1. For example 42
            // gives DOC\PICKING_COMPO_00042 under the current directory.
            TelneRo.Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = TelneRo.Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0)
                num = 1;

            string str = Directory.GetCurrentDirectory() + "\\DOC\\PICKING_COMPO_" + num.ToString("00000");

            CExcelDoc tmpExcel = new CExcelDoc();
            outmyInt = tmpExcel.StartExcelDocument2("PICKING_COMPO.xls", str, ".xls");
            tmpExcel.ShowDocument();

            int myLine = 10;
            int myColumn = 2;
            tmpExcel.Replace2("§DATE§", DateTime.Now.ToShortDateString(), true);
            tmpExcel.Replace2("§AFFAIRE§", this.m_Affaire, true);
            // prod comes from m_RefCompo, so the header shows the composition's own first Ref
            // entry and designation.
            tmpExcel.Replace2("§REF_EVRAVIA§", prod.Ref[0], true);
            tmpExcel.Replace2("§DESIGNATION§", prod.Designation, true);
            // Holds the column-1 value of the last row written in full, starting empty. A row
            // whose column-1 value equals it is written in the short form.
            string myRefSOLBENO = "";
            foreach (DataGridViewRow tmpRows in this.dataGridView1.Rows)
            {
                // Incremented here and again after each row, so data rows land on every other
                // sheet line: 11, 13, 15, and so on. Column 2 is the first data column.
                myLine++;
                string myRef_SOLBENO = tmpRows.Cells[0].Value.ToString();
                string myRef_DALVOTIX = tmpRows.Cells[1].Value.ToString();
                string myFournisseur = tmpRows.Cells[3].Value.ToString();
                string myDesignation = tmpRows.Cells[2].Value.ToString();
                string myRef_Fabricant = tmpRows.Cells[4].Value.ToString();
                string myBesoin = tmpRows.Cells[6].Value.ToString();
                string myEmpl = tmpRows.Cells[8].Value.ToString();
                string myStock = tmpRows.Cells[9].Value.ToString();
                string myTextCond = tmpRows.Cells[10].Value.ToString();

                // Missing-item rows write every grid value and leave the status cell empty. Sheet
                // column 10 is skipped, and the last column gets "???".
                if (myRef_SOLBENO == "???")
                {
                    tmpExcel.Write2(myLine, myColumn, myRef_SOLBENO);
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, myRef_DALVOTIX);
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, myDesignation);
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, myFournisseur);
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, myRef_Fabricant);
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, myBesoin);
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, myEmpl);
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, "");
                    myColumn++;
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, myStock);
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, myTextCond);
                    myColumn++;
                    tmpExcel.Write2(myLine, myColumn, "???");
                    myColumn++;
                    myColumn = 2;
                    myLine++;
                }
                else
                {
                    string[] spPlaces;
                    string site = "";
                    string mag = "";
                    string loc = "";
                    // Rows without a location keep empty parts, so the status query below runs
                    // with empty strings.
                    if (myEmpl != "")
                    {
                        spPlaces = myEmpl.Split('_');
                        site = spPlaces[0];
                        mag = spPlaces[1];
                        loc = spPlaces[2];
                    }

                    string query = "SELECT statut FROM t_emplacements WHERE site = '" + SqlText(site) + "' AND magasin = '" + SqlText(mag) + "' AND emplacement = '" + SqlText(loc) + "'";
                    object oTmpStatut = this.m_SOLBENO.GetValue(query);

                    string query2 = "SELECT reference FROM t_custom_places WHERE place = '" + SqlText(myEmpl) + "'";
                    object oRef = this.m_SOLBENO.GetValue(query2);

                    string ref_dalvotix = "";
                    CProduct myProd2 = this.m_SOLBENO.GetProductByReference(myRef_SOLBENO);
                    // The last sheet column holds the PUA of the product named in cell 0, or ""
                    // when no product matches.
                    if(myProd2 != null)
                        ref_dalvotix = myProd2.PUA.ToString();

                    // Short form: sheet columns 3 to 7 are left empty and only reference,
                    // location, status, stock, readiness and PUA are written.
                    if (myRef_DALVOTIX == myRefSOLBENO)
                    {
                        tmpExcel.Write2(myLine, myColumn, myRef_SOLBENO);
                        myColumn++;
                        myColumn++;
                        myColumn++;
                        myColumn++;
                        myColumn++;
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myEmpl);
                        myColumn++;
                        if (oTmpStatut != null)
                            tmpExcel.Write2(myLine, myColumn, oTmpStatut.ToString());
                        else
                            tmpExcel.Write2(myLine, myColumn, "");
                        myColumn++;
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myStock);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myTextCond);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, ref_dalvotix);
                        myColumn++;
                    }
                    else
                    {
                        tmpExcel.Write2(myLine, myColumn, myRef_SOLBENO);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myRef_DALVOTIX);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myDesignation);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myFournisseur);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myRef_Fabricant);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myBesoin);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myEmpl);
                        myColumn++;
                        if (oTmpStatut != null)
                            tmpExcel.Write2(myLine, myColumn, oTmpStatut.ToString());
                        else
                            tmpExcel.Write2(myLine, myColumn, "");
                        myColumn++;
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myStock);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, myTextCond);
                        myColumn++;
                        tmpExcel.Write2(myLine, myColumn, ref_dalvotix);
                        myColumn++;

                        // Remembered so the next row with the same column-1 value is written in
                        // the short form.
                        myRefSOLBENO = myRef_DALVOTIX;
                    }

                    myLine++;
                    myColumn = 2;
                }
            }
            // The document is closed before it is launched by file name.
            tmpExcel.CloseExcelDocument();
            this.m_SOLBENO.Close();

            Tools.Launcher(tmpExcel.m_FileName);
        }

        /// <summary>
        /// Draws a value onto a 300×100 white bitmap in millimetre units scaled by 0.4. The height
        /// warning is based on the value read from SOLBENO.ini, which is then overwritten.
        /// </summary>
        public Bitmap PrepaBarcode(string BCValue)
        {
            CConfBC.Open("SOLBENO.ini");
            if (CConfBC.m_Hauteur == 0)
                MessageBox.Show("Barcode height parameter incorrect");

            Bitmap bmpBarCode = null;
            bmpBarCode = new Bitmap(300, 100);
            Graphics g = Graphics.FromImage(bmpBarCode);
            g.Clear(Color.White);

            g.PageUnit = GraphicsUnit.Millimeter;
            g.PageScale = 0.4f;

            // These are static CConfBC members, so the fixed size and offsets remain in effect for
            // later label code in the same process.
            CConfBC.m_Hauteur = 40;
            CConfBC.m_Largeur = 150;

            CConfBC.X3 = 5;
            CConfBC.Y3 = 5;

            CLabel4 tmpLabel = new CLabel4("", "", BCValue, "", "", "");

            CLabel2.InitFont();

            int err = 0;
            // The drawing is shifted by minus X3/Y3, so the offsets set just above cancel out.
            if (tmpLabel != null)
                err += CLabel2.Draw128(g, tmpLabel, new PointF(-CConfBC.X3, -CConfBC.Y3));

            return bmpBarCode;
        }

        /// <summary>
        /// Prints one label per distinct product reference in the grid. Order follows first
        /// appearance, and blank continuation rows and "???" rows are excluded.
        /// </summary>
        private void buttonLabel_Click(object sender, EventArgs e)
        {
            List<string> lstMyCompos = new List<string>();
            foreach (DataGridViewRow tmpRow in this.dataGridView1.Rows)
            {
                string myRefSOLBENO = tmpRow.Cells[0].Value.ToString();
                if (myRefSOLBENO != "" && myRefSOLBENO != "???")
                {
                    if (!lstMyCompos.Contains(myRefSOLBENO))
                        lstMyCompos.Add(myRefSOLBENO);
                }
            }


            UC_BarCode2 etform = new UC_BarCode2();
            etform.SetPages(new List<string>() { "Produits" });

            etform.InitParams();
            etform.ClearList();
            CConfBC.Open("SOLBENO.ini");
            List<string> lstPrinters = new List<string>();
            TelneRo.FendatraSelectForm select = new TelneRo.FendatraSelectForm();

            // Every installed printer is offered. The chosen name is stored in CConfBC.m_Printer
            // for the printing step.
            foreach (string tmpPrinter in PrinterSettings.InstalledPrinters)
                lstPrinters.Add(tmpPrinter);

            select.SetRadio();
            select.Set(lstPrinters);
            select.ShowDialog();
            string myResult = select.GetString();

            // This exact result string is treated as "no printer chosen" and stops before anything
            // is printed.
            if (myResult == "Error 2 Select Form")
                return;
            else
                CConfBC.m_Printer = myResult;

            if (lstMyCompos.Count > 0)
            {
                foreach (string myCompo in lstMyCompos)
                {
                    CLabel4 tmpLabel = null;

                    // The factory label is built first, and its lines are then overwritten with
                    // product data and today's date.
                    tmpLabel = LibLabelFactory.MakeLabelFromProduct2(this.m_SOLBENO, myCompo);

                    this.m_SOLBENO.Open();
                    // Opened and closed around each lookup because this handler, unlike the print
                    // handler, does not hold the connection open.
                    CProduct prod = this.m_SOLBENO.GetProductByReference(myCompo);
                    this.m_SOLBENO.Close();

                    tmpLabel.line1 = prod.Ref[0];
                    tmpLabel.line2 = prod.Designation;
                    tmpLabel.line5 = prod.Ref[4];
                    string dateToday = DateTime.Now.ToShortDateString();
                    tmpLabel.line4 = dateToday;

                    // Both values are written again on each pass, with the same date.
                    Persistant2.Set("INPUT_LABEL.txt", "true");
                    Persistant2.Set("INPUT_LABEL_DATE.txt", dateToday);

                    // Number of copies per reference. Raising it adds the same label to the list
                    // that many times.
                    decimal nbExe = 1;
                    for (int i = 0; i < nbExe; i++)
                    {
                        etform.AddList(tmpLabel);
                    }
                }
            }
            // Called even when no reference was collected.
            etform.PrintLabels();
        }
    }
}
