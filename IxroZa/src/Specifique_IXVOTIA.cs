/*
 * Handles IXVOTIA-specific work on t_journal logbook rows through the LibGSM data layer.
 * Synthesis_IXVOTIA writes each row of a grid into a numbered copy of the Synthese.xlsx Excel
 * model and opens it; Set must run first because it supplies the static GSM connection.
 * PrintAttestation groups the selected rows by emission (Project) and customer, shows the
 * attestation form for each group, and marks the rows with user1 = 'NON' and user2 = the saved
 * file name. DisplayAttestationMail later reads user2 back, finds the matching PDF under DOC and
 * mails it to each customer. Errors are reported through the static m_Error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BeldaTro;
using TelneRo;
using TaltalixLib;
using System.IO;

namespace IxroZa
{
    public class Specifique_IXVOTIA
    {
        /// <summary>
        /// Message left for the caller whenever a static method returns a non-zero code. It is
        /// reset at the start of PrintAttestation.
        /// </summary>
        public static string m_Error = "";

        /// <summary>
        /// Static working lists shared by every caller. PrintAttestation clears lstCustomer,
        /// lstEmission and stepCustomer on entry and refills them from the selected rows.
        /// </summary>
        public static List<string> lstCustomer = new List<string>();

        public static List<string> lstEmission = new List<string>();
        public static List<string> stepCustomer = new List<string>();
        /// <summary>
        /// Ids of rows handled in the multi-customer paths of PrintAttestation. The list is only
        /// appended to here, so it grows across calls.
        /// </summary>
        public static List<int> lstIdFileName = new List<int>();


        #region -------------------- Synthese cumul par produit pour IXVOTIA --------------------
        DateTime m_StartDate;
        DateTime m_EndDate;
        /// <summary>
        /// Static, so the connection passed to Set on any instance is the one every instance's
        /// Synthesis_IXVOTIA uses.
        /// </summary>
        static LibGSM m_GSM;

        /// <summary>
        /// Starting column and row of the first data row in the sheet, read from the SYNTHESE
        /// section with defaults 1 and 13. m_X is reset to m_DefX after each row. m_Y only grows,
        /// so a second synthesis on the same instance starts below the rows of the first.
        /// </summary>
        readonly int m_DefX = CConfig.GetIntValue("SYNTHESE", "X_BORDEREAU_DATA", 1);
        int m_X = CConfig.GetIntValue("SYNTHESE", "X_BORDEREAU_DATA", 1);
        readonly int m_DefY = CConfig.GetIntValue("SYNTHESE", "Y_BORDEREAU_DATA", 13);
        int m_Y = CConfig.GetIntValue("SYNTHESE", "Y_BORDEREAU_DATA", 13);

        string m_Req;

        public void Set(LibGSM m_gsm, DateTime start, DateTime end)
        {
            m_GSM = m_gsm;
            m_StartDate = start;
            m_EndDate = end;

            SetRefreshReq();
        }
        void SetRefreshReq()
        {
            // Builds an aggregate over 'Sortie' rows in the period. The #yyyy-MM-dd# delimiters
            // are Access date literals, and the GROUP BY repeats every non-summed column so the
            // query is valid.
            m_Req = "SELECT Dates, Affaire, Client, Sum(Mouvement) AS Mouvements, Designation, Famille, SousFamille, Fournisseur, PUA, PUV, Sum(PTA) as HT, Sum(PTV) as TTC, Commentaire, User1";
            m_Req += " FROM t_journal";
            m_Req += " WHERE";
            m_Req += " Dates BETWEEN #" + m_StartDate.ToString("yyyy-MM-dd") + "# AND #" + m_EndDate.ToString("yyyy-MM-dd") + "#";
            m_Req += " AND Type = 'Sortie'";
            m_Req += " GROUP BY Dates, Affaire, Client, Designation, Famille, SousFamille, Fournisseur, Commentaire, User1, PUA, PUV";
        }

        public int Synthesis_IXVOTIA(DataGridView DGV)
        {
            int ret = 0;

            Cursor.Current = Cursors.WaitCursor;

            string ModName = "Synthese";
            String m_ModelFile = ModName + ".xlsx";
            // The counter file is stored in a static field of ExpeRecepPrintClass, so this
            // overwrites whatever that class held before.
            ExpeRecepPrintClass.m_CounterFile = ModName + ".txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int m_Count = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            // The counter is incremented before it is read, so each run gets a new number, and a 0
            // becomes 1. Example: a count of 7 gives DOC\Synthese_00007.
            if (m_Count == 0) m_Count = 1;

            string fileName = Directory.GetCurrentDirectory() + "\\DOC\\" + ModName + "_" + m_Count.ToString("00000");
            CExcelDoc m_excelDoc = new CExcelDoc();

            ret = m_excelDoc.StartExcelDocument2(m_ModelFile, fileName, ".xlsx", false);
            if (m_excelDoc == null)
            {
                MessageBox.Show("Impossible de créer un document Excel. Vérifiez votre installation Microsoft Office.");
                return 99;
            }
            else if (ret != 0)
            {
                string msg = "Impossible de créer " + fileName + ".";
                if (m_excelDoc.m_Message != "")
                    msg = msg + "\r\nErreur : \r\n" + m_excelDoc.m_Message;
                MessageBox.Show(msg);
                CLog.Trace(msg);
                // Returns 99 when the Excel copy cannot be started. 99 is also the value excluded
                // from the GSM error report further down.
                return 99;
            }

            ret = m_GSM.Open(null);

            // The loop body ends with break, so it runs at most once. It acts as a guard that
            // skips the export when Open fails.
            while (ret == 0)
            {
                // Rows are written in ascending order of grid column 1. Cell 0 of each row must
                // hold the logbook ID used to reload the full record.
                DGV.Sort(DGV.Columns[1], ListSortDirection.Ascending);

                foreach (DataGridViewRow r in DGV.Rows)
                {
                    CLogbook log = m_GSM.GetLogbookById(Tools.ConvToInt(r.Cells[0].Value));
                    m_excelDoc.WriteDate(m_Y, m_X, Tools.ConvToDate(log.Dates));
                    m_X++;

                    m_excelDoc.Write2(m_Y, m_X, log.Project);
                    m_X++;

                    string clientName = log.Client;
                    CContactGSM contact = m_GSM.GetClientByCompany(clientName);

                    // Seven contact cells are written either way, so the later columns stay in the
                    // same place when the customer is not found.
                    if (contact != null)
                    {
                        m_excelDoc.Write2(m_Y, m_X, contact.Nom);
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, contact.Prenom);
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, contact.Tel1);
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, contact.Mail);
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, contact.Adresse);
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, contact.Code);
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, contact.Ville);
                        m_X++;
                    }
                    else
                    {

                        m_excelDoc.Write2(m_Y, m_X, "");
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, "");
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, "");
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, "");
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, "");
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, "");
                        m_X++;
                        m_excelDoc.Write2(m_Y, m_X, "");
                        m_X++;

                    }

                    m_excelDoc.Write2(m_Y, m_X, log.User1);
                    m_X++;
                    m_excelDoc.Write2(m_Y, m_X, log.SousFamille);
                    m_X++;
                    string mouv = log.Mouvement.ToString();
                    // Strips the sign so quantities are written as positive. Example: -3 is
                    // written as 3, and the totals below use 3.
                    if (mouv.Contains("-")) mouv = mouv.Replace("-", "");
                    m_excelDoc.Write2(m_Y, m_X, mouv);
                    m_X++;
                    m_excelDoc.Write2(m_Y, m_X, log.Designation);
                    m_X++;
                    m_excelDoc.Write2(m_Y, m_X, log.Fournisseur);
                    m_X++;

                    decimal PUA = Tools.ConvToDecimal3(log.PUA);
                    decimal PTA = PUA * Tools.ConvToDecimal3(mouv);

                    decimal PUV = Tools.ConvToDecimal3(log.PUV);
                    decimal PTV = PUV * Tools.ConvToDecimal3(mouv);

                    decimal d1 = 0;
                    // Ratio of sale price to purchase price minus one, left at 0 if either price
                    // is 0. Example: PUA 10 and PUV 15 give 0.5.
                    if (PUA != 0 && PUV != 0)
                        d1 = (PUV / PUA) - 1;

                    string percent = d1.ToString();
                    if (percent.Contains("1,")) percent = percent.Replace("1,", "0,");

                    m_excelDoc.WriteDecimal(m_Y, m_X, PUA);
                    m_X++;
                    m_excelDoc.WriteDecimal(m_Y, m_X, PTA);
                    m_X++;
                    m_excelDoc.WriteDecimal(m_Y, m_X, d1);
                    m_X++;
                    m_excelDoc.WriteDecimal(m_Y, m_X, PUV);
                    m_X++;
                    m_excelDoc.WriteDecimal(m_Y, m_X, PTV);
                    m_X++;
                    m_excelDoc.Write2(m_Y, m_X, log.Commentaire);
                    m_X++;
                    m_excelDoc.Write2(m_Y, m_X, log.Commentaire);
                    m_X++;
                    m_excelDoc.Write2(m_Y, m_X, log.Commentaire);
                    m_X++;
                    m_excelDoc.Write2(m_Y, m_X, log.Emplacement);
                    m_X++;
                    m_Y++;
                    // Moves to the next sheet row and back to the first column.
                    m_X = m_DefX;
                }

                break;
            }

            m_GSM.Close();

            // Failures from GSM are reported here. Excel start failures already returned above.
            if (ret != 0 && ret != 99)
            {
                m_GSM.Error();
            }

            m_excelDoc.ShowDocument(true);
            FendatraProcess.BringToFront("EXCEL");
            Cursor.Current = Cursors.Default;

            return ret;
        }

        #endregion

        #region IXVOTIA
        // Generation attestation IXVOTIA

        public class CAttestationProducts
        {
            public string Dotation { get; set; }
            public string Valeur { get; set; }
            public string Details1 { get; set; }
            public string Details2 { get; set; }
            public string Details3 { get; set; }
            public string Details4 { get; set; }
            public string Details5 { get; set; }
        }

        /// <summary>
        /// Needs at least one selected row and the columns Quantite, Mouvement, Client, Affaire,
        /// Ref2 and PTV. It returns 1 with m_Error set on a validation failure, a missing customer,
        /// an error from the update, or when the form reports m_Abort. Otherwise it returns 0.
        /// </summary>
        public static int PrintAttestation(DataGridView dgv1, LibGSM gsm)
        {
            int ret = 0;
            bool IsSingleLine = true;
            m_Error = "";

            gsm.Open(null);
            lstCustomer.Clear();
            stepCustomer.Clear();
            lstEmission.Clear();

            int rc = dgv1.SelectedRows.Count;

            switch (rc)
            {
                case 0:
                    m_Error = "Sélectionnez une ligne !";
                    return 1;
                case 1:
                    IsSingleLine = true;
                    break;
                default:
                    IsSingleLine = false;
                    break;
            }

            List<CAttestationProducts> lstProducts = new List<CAttestationProducts>();

            if (dgv1.Columns["Quantite"] == null) m_Error = "Colonne 'Quantité' manquante";
            if (dgv1.Columns["Mouvement"] == null) m_Error = "Colonne 'Mouvement' manquante";
            if (dgv1.Columns["Client"] == null) m_Error = "Colonne 'Client' manquante";
            if (dgv1.Columns["Affaire"] == null) m_Error = "Colonne 'Affaire' manquante";
            if (dgv1.Columns["Ref2"] == null) m_Error = "Colonne 'Ref2' manquante";
            if (dgv1.Columns["PTV"] == null) m_Error = "Colonne 'PTV' manquante";

            // Each missing column overwrites m_Error, so the message names the last missing one in
            // the order checked, for example PTV when both Client and PTV are absent.
            if (m_Error != null && m_Error != "") return 1;

            // Génération Attestation
            List<int> lstId = new List<int>();

            // Liste des ID sélectionnés dans DataGridView
            foreach (DataGridViewRow r in dgv1.SelectedRows)
            {
                // Cell 0 is unboxed directly, so it must hold an int or the cast throws.
                int id = (int)r.Cells[0].Value;
                lstId.Add(id);
            }

            // On récupère donc la liste des clients sélectionnés
            // et on crée un prévisualisation pour chaque client
            // On effectue le UPDATE par id de chaque ligne sélectionnées
            CLogbook gsmLog;

            // Collects distinct emissions (Project) and customers in the order they first appear.
            // Their counts choose which branch below runs.
            foreach (int id in lstId)
            {
                gsmLog = gsm.GetLogbookById(id);

                if (!lstEmission.Contains(gsmLog.Project))
                    lstEmission.Add(gsmLog.Project);

                if (!lstCustomer.Contains(gsmLog.Client))
                    lstCustomer.Add(gsmLog.Client);
            }


            // Une ou plusieurs émissions
            bool IsUnique = false;
            bool IsMulti = false;
            switch (lstEmission.Count)
            {
                case 1:
                    IsUnique = true;
                    break;
                default:
                    IsMulti = true;
                    break;
            }

            // Un ou Plusieurs clients
            bool IsOne = false;
            bool IsMany = false;
            switch (lstCustomer.Count)
            {
                case 1:
                    IsOne = true;
                    break;
                default:
                    IsMany = true;
                    break;
            }


            if (IsUnique == true)
            {
                // One emission and one customer: all selected rows go into a single attestation.
                if (IsOne == true)
                {
                    // One Emission, One customer => One file to create with all winner Lines
                    string mydate = "";
                    foreach (int id in lstId)
                    {
                        CAttestationProducts myAttestProduct = new CAttestationProducts();
                        CLogbook myLog = new CLogbook();

                        myLog = gsm.GetLogbookById(id);

                        decimal d1 = Tools.ConvToDecimal3(myLog.Mouvement);
                        string dotation = myLog.Designation;
                        if (dotation != null && dotation != "")
                        {
                            if (!string.IsNullOrEmpty(myAttestProduct.Dotation))
                                myAttestProduct.Dotation += "\r\n";

                            // Dotation reads as quantity then designation, for example "2 Casque".
                            // The quantity's sign is kept here.
                            myAttestProduct.Dotation += d1.ToString() + " ";
                            myAttestProduct.Dotation += dotation;
                        }

                        string details1 = myLog.Ref2;
                        if (details1 != null && details1 != "")
                            myAttestProduct.Details1 += details1;

                        decimal d2 = Tools.ConvToDecimal3(myLog.PTV);
                        if (d2 < 0)
                            d2 = -d2;

                        // Valeur is the absolute PTV with at least two digits before the decimal
                        // separator. Example: -5.5 gives "05.50", using the current culture's
                        // separator.
                        myAttestProduct.Valeur = d2.ToString("00.00");

                        lstProducts.Add(myAttestProduct);
                        // The form gets the date of the last selected row.
                        mydate = myLog.Dates;
                    }

                    CContactGSM gsmcontact = gsm.GetCustomerByCompany(lstCustomer[0]);

                    if (gsmcontact == null)
                    {
                        m_Error = "Client " + lstCustomer[0] + " introuvable.";
                        return 1;
                    }

                    F_Specifique_IXVOTIA_Attestation attestForm = new F_Specifique_IXVOTIA_Attestation();
                    attestForm.Set(gsmcontact, lstProducts, lstEmission[0]);
                    attestForm.SetDates(mydate);
                    attestForm.ShowDialog();

                    if (F_Specifique_IXVOTIA_Attestation.m_Abort)
                        return 1;

                    foreach (int id in lstId)
                    {
                        CLogbook myLog = gsm.GetLogbookById(id);
                        // Newlines in the saved file name are replaced by spaces before the file
                        // name is stored in user2.
                        F_Specifique_IXVOTIA_Attestation.m_FileName = F_Specifique_IXVOTIA_Attestation.m_FileName.Replace('\n', ' ');

                        string tmpFilename = Path.GetFileName(F_Specifique_IXVOTIA_Attestation.m_FileName);

                        string sqt = "UPDATE t_journal";
                        sqt += " SET ";
                        sqt += " user1 = 'NON'";
                        // Single quotes are doubled so the file name stays inside the SQL string
                        // literal.
                        sqt += ", user2 = '" + (tmpFilename ?? "").Replace("'", "''") + "'";
                        sqt += " WHERE ID = " + id.ToString();

                        int rq = gsm.NonQuery(sqt);
                        // ret keeps the last non-zero update result, so one failed update makes
                        // the method return 1 with the GSM error.
                        if (rq != 0)
                            ret = rq;
                    }
                    lstProducts.Clear();

                    lstProducts.Clear();
                    lstCustomer.Clear();
                    lstEmission.Clear();
                }

                // One emission and several customers: one attestation per customer, built from
                // that customer's selected rows. The form runs in auto mode for each one.
                if (IsMany == true)
                {
                    foreach (string cliname in lstCustomer)
                    {
                        string mydate = "";

                        CAttestationProducts myAttestProduct = new CAttestationProducts();
                        CLogbook myLog = new CLogbook();
                        // Every selected row is reloaded for every customer and kept only when its
                        // Client matches.
                        foreach (int id in lstId)
                        {
                            // New line in DGV
                            myLog = new CLogbook();
                            myAttestProduct = new CAttestationProducts();

                            myLog = gsm.GetLogbookById(id);

                            if (myLog.Client == cliname)
                            {
                                decimal d1 = Tools.ConvToDecimal3(myLog.Mouvement);
                                string dotation = myLog.Designation;
                                if (dotation != null && dotation != "")
                                {
                                    if (!string.IsNullOrEmpty(myAttestProduct.Dotation))
                                        myAttestProduct.Dotation += "\r\n";

                                    myAttestProduct.Dotation += d1.ToString() + " ";
                                    myAttestProduct.Dotation += dotation;
                                }

                                string details1 = myLog.Ref2;
                                if (details1 != null && details1 != "")
                                    myAttestProduct.Details1 += details1;

                                decimal d2 = Tools.ConvToDecimal3(myLog.PTV);
                                if (d2 < 0)
                                    d2 = -d2;

                                myAttestProduct.Valeur = d2.ToString("00.00");

                                lstProducts.Add(myAttestProduct);
                                mydate = myLog.Dates;


                                lstIdFileName.Add(myLog.Id);
                            }
                        }

                        CContactGSM gsmcontact = gsm.GetCustomerByCompany(cliname);

                        if (gsmcontact == null)
                        {
                            m_Error = "Client " + cliname + " introuvable.";
                            return 1;
                        }

                        F_Specifique_IXVOTIA_Attestation attestForm = new F_Specifique_IXVOTIA_Attestation();
                        attestForm.Set(gsmcontact, lstProducts, lstEmission[0]);
                        attestForm.SetDates(mydate);
                        attestForm.SetAuto(true);
                        attestForm.ShowDialog();

                        if (F_Specifique_IXVOTIA_Attestation.m_Abort)
                            return 1;


                        foreach (int id in lstId)
                        {
                            CLogbook updatedLog = gsm.GetLogbookById(id);

                            if (updatedLog.Client == cliname)
                            {
                                string tmpFilename = Path.GetFileName(F_Specifique_IXVOTIA_Attestation.m_FileName);

                                string sqt = "UPDATE t_journal";
                                sqt += " SET ";
                                sqt += " user1 = 'NON'";
                                sqt += ", user2 = '" + (tmpFilename ?? "").Replace("'", "''") + "'";
                                sqt += " WHERE ID = " + id.ToString();

                                // ret is overwritten by each update, so only the last matching
                                // row's result is checked below.
                                ret = gsm.NonQuery(sqt);
                            }
                        }

                        // After a successful update the static file name is cleared so the next
                        // customer does not reuse it.
                        if (ret == 0)
                            F_Specifique_IXVOTIA_Attestation.m_FileName = "";
                        lstProducts.Clear();
                    }

                    // Resets the form's static auto-numbering and template choice so the next run
                    // starts fresh.
                    F_Specifique_IXVOTIA_Attestation.m_AutoCount = 0;
                    lstProducts.Clear();
                    lstCustomer.Clear();
                    lstEmission.Clear();
                    F_Specifique_IXVOTIA_Attestation.m_ModeleIndex = -1;
                }
            }

            if (IsMulti == true)
            {
                // Un gagnant
                if (IsOne == true)
                {
                    MessageBox.Show("Plusieurs émissions 1 gagnant");
                }

                // Plusieurs gagnants
                if (IsMany == true)
                {
                    foreach (int id in lstId)
                    {
                        // New line in DGV
                        CAttestationProducts myAttestProduct = new CAttestationProducts();
                        CLogbook myLog = new CLogbook();

                        myLog = gsm.GetLogbookById(id);

                        string mydate = "";

                        decimal d1 = Tools.ConvToDecimal3(myLog.Mouvement);
                        string dotation = myLog.Designation;
                        if (dotation != null && dotation != "")
                        {
                            if (!string.IsNullOrEmpty(myAttestProduct.Dotation))
                                myAttestProduct.Dotation += "\r\n";

                            myAttestProduct.Dotation += d1.ToString() + " ";
                            myAttestProduct.Dotation += dotation;
                        }

                        string details1 = myLog.Ref2;
                        if (details1 != null && details1 != "")
                            myAttestProduct.Details1 += details1;

                        decimal d2 = Tools.ConvToDecimal3(myLog.PTV);
                        if (d2 < 0)
                            d2 = -d2;

                        myAttestProduct.Valeur = d2.ToString("00.00");

                        lstProducts.Add(myAttestProduct);
                        mydate = myLog.Dates;

                        lstIdFileName.Add(myLog.Id);


                        CContactGSM gsmcontact = gsm.GetCustomerByCompany(myLog.Client);

                        if (gsmcontact == null)
                        {
                            m_Error = "Client " + myLog.Client + " introuvable.";
                            return 1;
                        }

                        F_Specifique_IXVOTIA_Attestation attestForm = new F_Specifique_IXVOTIA_Attestation();
                        attestForm.Set(gsmcontact, lstProducts, lstEmission[0]);
                        attestForm.SetDates(mydate);
                        attestForm.ShowDialog();

                        if (F_Specifique_IXVOTIA_Attestation.m_Abort)
                            return 1;


                        string tmpFilename = Path.GetFileName(F_Specifique_IXVOTIA_Attestation.m_FileName);

                        string sqt = "UPDATE t_journal";
                        sqt += " SET ";
                        sqt += " user1 = 'NON'";
                        sqt += ", user2 = '" + (tmpFilename ?? "").Replace("'", "''") + "'";
                        sqt += " WHERE ID = " + id.ToString();

                        ret = gsm.NonQuery(sqt);

                        if (ret == 0)
                            F_Specifique_IXVOTIA_Attestation.m_FileName = "";

                        lstProducts.Clear();
                    }

                    F_Specifique_IXVOTIA_Attestation.m_AutoCount = 0;
                    lstProducts.Clear();
                    lstCustomer.Clear();
                    lstEmission.Clear();
                    F_Specifique_IXVOTIA_Attestation.m_ModeleIndex = -1;
                }
            }

            // A non-zero ret can only come from an update here, so the GSM error message is copied
            // into m_Error.
            if (ret != 0)
            {
                m_Error = gsm.ErrorMsg;
                return 1;
            }

            if (F_Specifique_IXVOTIA_Attestation.m_Abort)
                return 1;

            return ret;
        }

        class CGagnantIXVOTIA
        {
            public string Name { get; set; }
            public string Email { get; set; }
            public string FileAttestation { get; set; }
            public string Emissions { get; set; }
        }

        /// <summary>
        /// Mails each selected customer the PDF version of the attestation named in user2 of the
        /// row. It returns 0 on success, 99 when a PDF is missing (nothing is sent then), or the
        /// MAPI result when a fallback send fails.
        /// </summary>
        public static int DisplayAttestationMail(DataGridView dgv1, LibGSM gsm)
        {
            int ret = 0;
            List<CGagnantIXVOTIA> lstGagnant = new List<CGagnantIXVOTIA>();
            bool internalOpenedGsm = false;

            // The connection is closed only if this method opened it, so a caller's open
            // connection stays open.
            if (gsm.IsOpen() == false)
            {
                ret = gsm.Open(null);
                internalOpenedGsm = true;
            }

            if (ret != 0)
            {
                m_Error = gsm.ErrorMsg;
                return ret;
            }

            foreach (DataGridViewRow r in dgv1.SelectedRows)
            {
                DataTable tbl = new DataTable();

                string Req = "SELECT * FROM t_journal WHERE";

                int id = 0;

                if (r.Cells["ID"] != null)
                    id = Tools.ConvToInt(r.Cells["ID"].Value);

                // Rows without a usable ID are skipped.
                if (id == 0) continue;

                Req += " ID = " + id.ToString();

                // Recherche du client via le dataGridView
                string Client = "";
                if (r.Cells["Client"] != null)
                    Client = r.Cells["Client"].Value.ToString();

                // If the grid has no client for the row, the client is read from the journal row
                // instead.
                if (Client == "")
                {
                    gsm.LoadTable(Req, tbl);
                    if (tbl.Rows.Count == 0) continue;
                    Client = tbl.Rows[0]["Client"].ToString();
                }
                if (Client == "") continue;

                // Recherche du client dans GSM
                CContactGSM gsmc = gsm.GetCustomerByCompany(Client);

                if (gsmc == null) continue;

                string User1 = "";

                // Values from the database row take priority; grid cells are used only when the
                // row is not found.
                gsm.LoadTable(Req, tbl);
                if (tbl.Rows.Count > 0)
                {
                    if (tbl.Columns["User1"] != null)
                        if (tbl.Rows[0]["User1"] != null)
                            User1 = r.Cells["User1"].Value.ToString();

                }
                else
                {
                    if (r.Cells["User1"] != null)
                        User1 = r.Cells["User1"].Value.ToString();
                }

                string filename = "";

                // user2 holds the file name that PrintAttestation saved for this row.
                if (tbl.Rows.Count > 0)
                {
                    if (tbl.Columns["User2"] != null)
                        if (tbl.Rows[0]["User2"] != null)
                            filename = tbl.Rows[0]["User2"].ToString();
                }
                else
                {
                    if (r.Cells["User2"] != null)
                        filename = r.Cells["User2"].Value.ToString();
                }

                // Recherche du fichier attestaion filename
                if (filename == "") continue;

                // Recherche du fichier dans repertoire
                string affaire = "";

                if (r.Cells["Affaire"] != null)
                    affaire = r.Cells["Affaire"].Value.ToString();

                if (affaire == "") continue;

                // On prépare le mail
                filename = Path.GetFileNameWithoutExtension(filename) + ".pdf";

                CGagnantIXVOTIA myWinner = new CGagnantIXVOTIA
                {
                    Name = gsmc.Societe,
                    Email = gsmc.Mail,
                    FileAttestation = Directory.GetCurrentDirectory() + "\\\\DOC\\\\" + filename,
                    Emissions = affaire
                };

                if (!File.Exists(myWinner.FileAttestation))
                {
                    MessageBox.Show("Fichier : " + myWinner.FileAttestation + " introuvable.");
                    if (internalOpenedGsm)
                        gsm.Close();
                    return 99;
                }

                // One entry per customer name and file, so selecting several rows that share an
                // attestation sends only one mail.
                if (lstGagnant.Exists(x => x.Name == myWinner.Name && x.FileAttestation == myWinner.FileAttestation) == false)
                    lstGagnant.Add(myWinner);
            }

            if (internalOpenedGsm)
                gsm.Close();

            //Send email Attestation by winner

            string subject = "Gagnant du concours";
            string body = "Merci de remplir l'attestation ci-joint pour recevoir votre cadeau.";

            foreach (CGagnantIXVOTIA gw in lstGagnant)
            {
                List<string> files = new List<string>();
                files.Add(gw.FileAttestation);

                CFendatraOutlookMail mail = new CFendatraOutlookMail();

                // The Outlook template is named after the row's Affaire, for example E12.oft in
                // the working directory.
                string modele = gw.Emissions + ".oft";
                modele = Directory.GetCurrentDirectory() + "\\" + modele;

                // A non-zero result from the template mail falls back to a direct MAPI send. A
                // failed MAPI send stops the loop, so later winners get no mail.
                if (mail.CreateEmailFromModel(modele, gw.Email, subject, body, files) != 0)
                {
                    MAPI m = new MAPI();
                    Cursor.Current = Cursors.WaitCursor;
                    m.AddRecipientTo(gw.Email);
                    m.AddAttachment(gw.FileAttestation);
                    ret = m.SendMailWithNotice(subject, body);
                    Cursor.Current = Cursors.Default;
                    if (ret != 0)
                    {
                        m_Error = "Le mail n'a pas pu être envoyé à " + gw.Name + " : " + gw.Email;
                        return ret;
                    }
                }
            }

            return ret;

        }
        #endregion
    }
}
