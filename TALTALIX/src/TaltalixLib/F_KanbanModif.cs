/*
 * Collects a client, task, status and developer for one Kanban entry and writes it through the
 * shared m_GP connection. On load it fills the status and developer lists with fixed entries and
 * gives the client box autocomplete from every company name read from t_societes. GetData switches
 * the form into edit mode and keeps the row id, so the button updates that row instead of
 * inserting one. Either way the entry is stamped with today's date and the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelneRo;
using ZentaLin;

namespace TaltalixLib
{
    public partial class F_KanbanModif : Form
    {
        /// <summary>
        /// Static, so every instance of this form shares one connection object.
        /// </summary>
        static ELMERIA.LibSQL_TALTALIX m_GP = new ELMERIA.LibSQL_TALTALIX();
        private LibSQL m_GSM = new LibSQL();
        /// <summary>
        /// False means the button inserts a new row; only GetData sets it to true.
        /// </summary>
        private Boolean m_Modif = false;
        int m_idCompModif = 0;
        F_Kanban KanbanParent = new F_Kanban();
        public F_KanbanModif()
        {
            InitializeComponent();
        }

        private void F_TaskKanban_Load(object sender, EventArgs e)
        {
            comboBoxDev.Items.Add("Alice");
            comboBoxDev.Items.Add("Bruno");
            comboBoxDev.Items.Add("Chloe");
            comboBoxDev.Items.Add("Damien");
            comboBoxDev.Items.Add("Elise");
            comboBoxDev.Items.Add("Fabien");
            comboBoxDev.Items.Add("Team");

            comboBoxStatut.Items.Add("1.Pas démarré");
            comboBoxStatut.Items.Add("2.En cours");
            comboBoxStatut.Items.Add("3.Attente paiement");
            comboBoxStatut.Items.Add("4.Terminé");
            comboBoxStatut.Items.Add("5.Facturation");


            Int32 retCode = m_GP.Open();
            string strSQL = "SELECT nom FROM t_societes";
            List<Object> colRet = m_GP.ExecuteReader(strSQL);
            m_GP.Close();
            m_GP.Error(retCode);

            // The reader returns objects; they become strings so they can fill the autocomplete
            // collection.
            List<string> colRetStr = Tools.ConvObjListToStringList(colRet);
            var colRetArray = colRetStr.ToArray();

            var source = new AutoCompleteStringCollection();
            source.AddRange(colRetArray);

            textBoxClient.AutoCompleteCustomSource = source;
            textBoxClient.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBoxClient.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        public void GetData(int id, string date, string societe, string tache, string statut, string dev)
        {
            m_Modif = true;
            buttonAdd.Text = "Enregistrer";
            m_idCompModif = id;
            textBoxClient.Text = societe;
            textBoxTask.Text = tache;
            comboBoxStatut.Text = statut;
            comboBoxDev.Text = dev;
        }


        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Day, month and year, as in "dd/MM/yyyy"; on edit this also replaces the stored date.
            string date = DateTime.Now.ToString("dd/MM/yyyy");
            string task = textBoxTask.Text;
            string statut = this.comboBoxStatut.Text;
            string dev = comboBoxDev.Text;
            Int32 retCode = m_GP.Open();

            // Chooses insert or update from the mode GetData may have set.
            if (m_Modif == false)
                retCode = m_GP.InsertKanban(date, textBoxClient.Text, task, statut, dev);
            else
                retCode = m_GP.UpdateKanban(m_idCompModif, date, textBoxClient.Text, task, statut, dev);

            m_GP.Close();
            // retCode now holds the insert or update result, which replaces the code returned by
            // Open.
            m_GP.Error(retCode);
            this.Close();
        }
    }
}
