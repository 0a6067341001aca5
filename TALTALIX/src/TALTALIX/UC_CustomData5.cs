/*
 * User control that edits up to thirteen tariff lines of one company, each kept as a
 * "group;value;price" text in slots champ00 to champ12 of its CCustom record. SetData must run
 * first: it keeps the database wrapper and the company, and makes sure the t_custom table and the
 * company's record exist. The Load handler reads the slots into a three-column grid and shows the
 * total of the price column. The Enregistrer button writes the grid back, and SaveData saves the
 * form through FormToData. Each method that touches the database opens the connection and closes
 * it before returning, except when Open itself fails.
 */
using System;
using System.Windows.Forms;
using ELMERIA;
using TelneRo;
using CCustom = TelneRo.CCustom;
using ZentaLin;
using System.IO;
using System.Net.NetworkInformation;

namespace TALTALIX
{
    public partial class UC_CustomData5 : UserControl
    {
        /// <summary>
        /// Database wrapper given by SetData; it stays null until then, and the Load handler and
        /// the Enregistrer button test that to skip all database work.
        /// </summary>
        LibSQL_TALTALIX m_GP = null;
        /// <summary>
        /// Company whose record is edited; the Load handler replaces it with a copy read by id, and
        /// the document buttons take its documents folder, so they need SetData to have run.
        /// </summary>
        CCompany m_Company = null;

        /// <summary>
        /// Extra-data record loaded or created by SetData and written by SaveData.
        /// </summary>
        TelneRo.CCustom m_Custom = null;
        public int m_Modif = 0;

        //--------------------------------------------
        public UC_CustomData5()
        {
            InitializeComponent();
        }

        //--------------------------------------------
        // Remplissage du tableau
        public int SetData(LibSQL_TALTALIX GP, CCompany Comp)
        {
            // Both references are stored before the database is opened, so the Load handler can
            // use them even if the rest of this call fails.
            m_GP = GP;
            m_Company = Comp;

            // Return codes: 1 when the database cannot be opened, 2 when the t_custom table cannot
            // be created, otherwise the code of the insert below, or 0.
            int erreur = m_GP.Open();
            if (erreur != 0)
                return (1);

            // Creation de la table 
            if (m_GP.GetCount("t_custom") == -1)
            {
                // A count of -1 is taken as a missing table. If the table is created, the wrapper
                // is marked customized; if not, the connection is closed here, because the close
                // at the end is skipped.
                erreur = m_GP.CreateTableCustom();
                if (erreur == 0)
                    m_GP.SetCustomized(true);
                else
                {
                    m_GP.Close();
                    return (2);
                }
            }

            // Récupère des infos supplémentaires
            if (Comp.id != -1)
                m_Custom = m_GP.GetCustom(Comp.id);

            // Création si cela n'existe pas
            if (m_Custom == null)
            {
                // With a company id of -1 the lookup above is skipped, so a record for id -1 is
                // inserted.
                m_Custom = new CCustom(Comp.id);
                // If the insert fails, the error is shown through Error and its code is returned,
                // and m_Custom stays the unsaved new object. If it succeeds, the record is read
                // back so that m_Custom holds what the database stored.
                erreur = m_GP.InsertCustom(m_Custom);
                if (erreur != 0)
                    m_GP.Error(erreur);
                else
                    m_Custom = m_GP.GetCustom(Comp.id);
            }
            
            m_GP.Close();
            return (erreur);
        }

        //--------------------------------------------
        // Mets à jour le composant
        //--------------------------------------------
        public int FormToData()
        {
            // The tariff lines "group;value;price" go into slots 00 to 12, as the Enregistrer
            // button stores them (the grid's last row is its new-entry row). Always succeeds.
            for (int i = 0; i < 13; i++)
                m_Custom.SetChamp(i, i < DataGridTarif.Rows.Count - 1 ? GetDataLine(i) : "");
            // Example: with four rows (three filled plus the last row), slots 00 to 02 get the
            // lines and slots 03 to 12 are set to "".
            return (0);
        }

        //--------------------------------------------
        // Enregistre dans la base de données
        //--------------------------------------------
        public int SaveData(CCompany Comp)
        {
            // Si il y a un problème de sauvegarde
            if (m_Custom == null)
                return (1);

            // Si il s'agit d'une creation, insert pas update
            if (m_Custom.ID == -1)
                m_Custom.ID = Comp.id;

            // Récupère les données
            int erreur = FormToData();
            // Return codes: 1 when no record was loaded, 2 when the form could not be read, 3 when
            // the database cannot be opened, otherwise the insert or update code.
            if (erreur != 0)
                return (2);

            // Mise à jour de la base
            erreur = m_GP.Open();
            if (erreur != 0)
                return (3);

            // The record is looked up again by id to choose between insert and update, so a record
            // removed since SetData is created again instead of the update failing.
            CCustom old = m_GP.GetCustom(m_Custom.ID);
            if (old == null)
            {
                MessageBox.Show("Création des données complémentaires");
                erreur = m_GP.InsertCustom(m_Custom);
            }
            else
            {
                erreur = m_GP.UpdateCustom(m_Custom);
                if (erreur != 0)
                    MessageBox.Show("Il faut faire une mise à jour de votre base Custom");
            }
            // The connection is closed on both branches before the code is returned.
            m_GP.Close();
            return (erreur);
        }

        //--------------------------------------------
        // Mets à jour le composant
        //--------------------------------------------
        public int DataToForm()
        {
            // Does no work and returns 0; the grid is filled by the Load handler instead.
            return (0);
        }

        //--------------------------------------------
        // Ajout de la ligne txt (groupe;commune,tarif) dans le dgv
        //--------------------------------------------
        void AddDGV_Line(string txt)
        {
            // A slot rejected by Tools.IsValidString2 adds no row, so the later slots move up, and
            // a save then stores them in consecutive slots.
            if (Tools.IsValidString2(txt) == false)
                return;

            // Missing fields are filled with "" and fields after the third are ignored: "A;12;30"
            // fills three cells, "A;12" gives "A", "12", "", and "A" gives "A", "", "".
            string[] list = txt.Split(';');
            if (list.Length > 2)
                DataGridTarif.Rows.Add(list[0], list[1], list[2]);
            else if (list.Length > 1)
                DataGridTarif.Rows.Add(list[0], list[1], "");
            else
                DataGridTarif.Rows.Add(list[0], "", "");
        }

        //--------------------------------------------
        // Remplit le Tableau
        //--------------------------------------------
        private void CustomDataControl5_Load_1(object sender, EventArgs e)
        {
            // Columns are created here, in the order group, value, price, which matches the field
            // order of the stored text.
            DataGridTarif.Columns.Add("Groupe", "Groupe");
            DataGridTarif.Columns.Add("cassettes", "Cassettes");
            DataGridTarif.Columns.Add("Tarif", "Tarif €");

            // Integer division: with the designer width of 677, 677 / 3 = 225, so each column is
            // 220 pixels wide.
            int nWidth = DataGridTarif.Width / 3 - 5;
            DataGridTarif.Columns[0].Width = nWidth;
            DataGridTarif.Columns[1].Width = nWidth;
            DataGridTarif.Columns[2].Width = nWidth;

            // Si pas d'information GP (que l'on ne peut avoir au moment de la création
            if (m_GP == null)
                return;

            // Ouvrir la base TelneRo
            int erreur = m_GP.Open();
            // If the database cannot be opened, the grid keeps only its headers.
            if (erreur != 0)
            {
                m_GP.Error();
                return;
            }

            // Récupère les infos supplémentaires
            CCustom custom = m_GP.GetCustom(m_Company.id);
            // The company is read again by id, so later uses such as the document buttons see the
            // stored values.
            m_Company = m_GP.GetCompany(m_Company.id);
            m_GP.Close();

            if (custom == null)
                return;

            // Slots 00 to 12 are read back into the grid.
            AddDGV_Line(custom.champ00);
            AddDGV_Line(custom.champ01);
            AddDGV_Line(custom.champ02);
            AddDGV_Line(custom.champ03);
            AddDGV_Line(custom.champ04);
            AddDGV_Line(custom.champ05);
            AddDGV_Line(custom.champ06);
            AddDGV_Line(custom.champ07);
            AddDGV_Line(custom.champ08);
            AddDGV_Line(custom.champ09);
            AddDGV_Line(custom.champ10);
            AddDGV_Line(custom.champ11);
            AddDGV_Line(custom.champ12);

            // The total is computed once, after all the rows are added.
            TotalTarif();
        }

        //--------------------------------------------
        // Calcul le tarif total de tous les tarif (colonne d'index 2)
        //--------------------------------------------
        void TotalTarif()
        {
            // Sums column 2 over every row, each value passed through Tools.ConvToDecimal.
            // Example: prices 10 and 2.5 give 12.5, shown with the current culture's decimal
            // separator and followed by the euro sign.
            decimal tarif = 0;
            foreach (DataGridViewRow row in DataGridTarif.Rows)
            {
                tarif += Tools.ConvToDecimal(row.Cells[2].Value);
            }
            labelTarif.Text = tarif.ToString() + "€";
        }

        private string GetCell(DataGridViewRow row, int cell)
        {
            // An empty cell has a null Value; returning "" lets GetDataLine write an empty field.
            if (row.Cells[cell].Value == null)
                return "";
            return row.Cells[cell].Value.ToString();
        }

        string GetDataLine(int line)
        {
            string txt = "";
            DataGridViewRow row = DataGridTarif.Rows[line];
            // Reverse of AddDGV_Line: cells "A", "12" and an empty cell give "A;12;". A cell that
            // holds ';' splits into extra fields when the line is loaded again.
            txt = GetCell(row, 0) + ";" + GetCell(row, 1) + ";" + GetCell(row, 2);
            return (txt);
        }

        //--------------------------------------------
        // Lors de l'enregistrement
        //--------------------------------------------
        private void buttonEnregistrer(object sender, EventArgs e)
        {
            // The label is refreshed first, so the total updates even when no database is set.
            TotalTarif();

            // Si pas d'information GP (que l'on ne peut avoir au moment de la création
            if (m_GP == null)
                return;

            // The new record holds only the grid's lines; a slot with no row keeps whatever the
            // CCustom constructor gives it.
            CCustom custom = new CCustom(m_Company.id);

            // Row k is stored only when cnt > k + 1, so the grid's last row is left out. Example:
            // with cnt 3, rows 0 and 1 go to champ00 and champ01; rows after index 12 are not
            // stored.
            int cnt = DataGridTarif.Rows.Count;
            if (cnt > 1)
                custom.champ00 = GetDataLine(0);
            if (cnt > 2)
                custom.champ01 = GetDataLine(1);
            if (cnt > 3)
                custom.champ02 = GetDataLine(2);
            if (cnt > 4)
                custom.champ03 = GetDataLine(3);
            if (cnt > 5)
                custom.champ04 = GetDataLine(4);
            if (cnt > 6)
                custom.champ05 = GetDataLine(5);
            if (cnt > 7)
                custom.champ06 = GetDataLine(6);
            if (cnt > 8)
                custom.champ07 = GetDataLine(7);
            if (cnt > 9)
                custom.champ08 = GetDataLine(8);
            if (cnt > 10)
                custom.champ09 = GetDataLine(9);
            if (cnt > 11)
                custom.champ10 = GetDataLine(10);
            if (cnt > 12)
                custom.champ11 = GetDataLine(11);
            if (cnt > 13)
                custom.champ12 = GetDataLine(12);

            // Ouvrir la base TelneRo
            int erreur = m_GP.Open();
            // Only UpdateCustom is called, so the company's record must already exist, which
            // SetData makes sure of.
            if (erreur != 0)
            {
                m_GP.Error();
                return;
            }
            // A failure from the update gives a non-zero code and shows the error.
            erreur += m_GP.UpdateCustom(custom);
            // The connection is closed whether or not the update failed.
            m_GP.Close();
            if (erreur != 0)
                m_GP.Error();
        }

        //--------------------------------------------
        private void OpenDocument(string path, string filenam)
        {
            // If the folder is missing, this is reported and nothing is launched. Otherwise the
            // file name, when given, is joined to the folder with a backslash and passed to
            // Tools.Launcher; with no name, the folder itself is launched.
            if (Directory.Exists(path) == false)
            {
                MessageBox.Show("Le dossier " + path + " n'existe pas");
            }
            else
                if (filenam != null)
                    Tools.Launcher(path + "\\" + filenam);
                else
                    Tools.Launcher(path);
        }

        //--------------------------------------------
        private void buttonDocument(object sender, EventArgs e)
        {
            // Opens the company's documents folder; m_Company is null until SetData runs.
            OpenDocument(m_Company.documents, null);
        }

        //--------------------------------------------
        private void buttonDetails(object sender, EventArgs e)
        {
            // Opens configuration.xlsx inside that same folder.
            OpenDocument(m_Company.documents, "configuration.xlsx");
        }

    }
}
