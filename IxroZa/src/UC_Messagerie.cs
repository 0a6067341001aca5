/*
 * Shows the t_messages rows in the grid through the shared m_GSM helper and lets the user filter
 * them by sender, receiver or date range, create, delete or open a message. Every filter builds a
 * SQL string and passes it to RefreshFromDB, which reloads the whole grid from that query. Sender
 * and receiver searches also save the typed text to per-combo history files, which are reloaded
 * when the control loads. m_Loading stops the stored column widths from being saved back while
 * they are being applied.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using TelneRo;

namespace IxroZa
{
  public partial class UC_Messagerie : UC_Mother
  {
    /// <summary>
    /// Shared by every query here; the handlers open and close it around each use, except
    /// RefreshFromDB, which calls LoadTable1 without opening it.
    /// </summary>
    private LibGSM m_GSM = new LibGSM();
    /// <summary>
    /// History files for the two combo boxes, relative to the working directory; they are read on
    /// Load and written after a search.
    /// </summary>
    string m_FileComboReceiver = ".\\TEMP\\CBP_Receiver.txt";
    string m_FileComboSender   = ".\\TEMP\\CBP_Sender.txt";

    /// <summary>
    /// Appended to filtered queries so the highest IDs come first; RefreshAll's query does not add
    /// it.
    /// </summary>
    string m_SQL_Order = " ORDER BY ID DESC";

    bool m_Loading = false;

    public UC_Messagerie()
    {
      InitializeComponent();
    }

    private void buttonNewMessage_Click(object sender, EventArgs e)
    {
      F_NewMessage fenetre = new F_NewMessage();
      DialogResult rv = fenetre.ShowDialog();

      // The grid is reloaded whatever the dialog returns, so a sent message shows up at once.
      RefreshAll();
    }

    private void buttonrefresh_Click(object sender, EventArgs e)
    {
      RefreshAll();
    }

    private void NewSize(Size NewSize)
    {
      // Width 973 gives x = 773 for each button, a grid 723 wide and a grid height of Height minus
      // 100.
      if (Visible==false) return;

      Size = NewSize;

      int Change = 200;

      // buttons
      buttonDeleteMessage.Location = new Point(Width - Change, buttonDeleteMessage.Location.Y);
      buttonNewMessage.Location    = new Point(Width - Change, buttonNewMessage.Location.Y);
      buttonOpen.Location          = new Point(Width - Change, buttonOpen.Location.Y);
      buttonPeriod.Location        = new Point(Width - Change, buttonPeriod.Location.Y);
      buttonRefresh.Location       = new Point(Width - Change, buttonRefresh.Location.Y);

      // grid
      DGV1.Width = Width-Change-50;
      DGV1.Height = Height - 100;
    }

    public override void RefreshAll(Control Mother = null)
    {
      // When a parent is given, its size is taken before the grid is reloaded.
      if (Mother!=null) Size = Mother.Size;

      RefreshFromDB("SELECT ID, messagedate, sender, receiver, message FROM t_messages");
    }

    public void RefreshFromDB(string cmd)
    {
      DataTable tableMessages = new DataTable();

      // A positive return is treated as failure, but the grid is still bound to the table first,
      // possibly left empty.
      int rv = m_GSM.LoadTable1(cmd  , tableMessages);

      bindingSource1.DataSource = tableMessages;
      DGV1.DataSource = tableMessages;

      if (rv > 0)
      {
        m_GSM.Error();
        // Creates the table on a yes answer, but the grid is not reloaded afterwards.
        bool yes = Local.MyQuestion(this, "Voulez-vous créer la table des messages ?", false);
        if (yes)
        {
          m_GSM.Open();
          m_GSM.CreateTable("t_messages");
          m_GSM.Close();
        }
      }
    }

    private void UserControlMessagerie_Load(object sender, EventArgs e)
    {
      // The connection must be set before RefreshAll runs its first query.
      m_GSM.SetDefaultConnection();

      RefreshAll();

      // Applying the stored widths fires ColumnWidthChanged, and this flag keeps that handler from
      // saving them again.
      m_Loading = true;
      FendatraGrid.LoadColWidth4(DGV1);
      m_Loading = false;

      // Set locale depending on UI language
      if (Local.IsFrench() && DGV1.Columns.Count > 0)
      {
        // Indices follow the SELECT column order in RefreshAll: 0 ID, 1 date, 2 sender, 3
        // receiver, 4 message.
        DGV1.Columns[4].HeaderText = "Message";
        DGV1.Columns[1].HeaderText = "Date";
        DGV1.Columns[2].HeaderText = "Emetteur";
        DGV1.Columns[3].HeaderText = "Destinataire";
      }
      else
      {
        // Outside French, the designer's French captions are replaced with English ones.
        buttonPeriod.Text = "Period";
        buttonSender.Text = "Sender";
        buttonReceiver.Text = "Receiver";
        buttonRefresh.Text = "Refresh";
        buttonOpen.Text = "Open";
        buttonNewMessage.Text = "New";
        buttonDeleteMessage.Text = "Delete";

        if (DGV1.Columns.Count > 4)
        {
          DGV1.Columns[4].HeaderText = "Message";
          DGV1.Columns[1].HeaderText = "Date";
          DGV1.Columns[2].HeaderText = "Sender";
          DGV1.Columns[3].HeaderText = "Receiver";
        }
      }

      FendatraCombo.LoadComboBox3(comboBoxReceiver, m_FileComboReceiver, false, 200);
      FendatraCombo.LoadComboBox3(comboBoxSender, m_FileComboSender, false, 200);

      FendatraGrid.LoadColWidth4(DGV1);
    }

    private void buttonQuit_Click(object sender, EventArgs e)
    {
      bool Yes = Local.MyQuestion2(this, "Voulez-vous quitter l'application ? ", Local.Text(21));
      if (Yes == false)
        return;

      Application.Exit();
    }

    private void comboBoxReceiver_SelectedIndexChanged(object sender, EventArgs e)
    {
      string cmd = "SELECT DISTINCT  receiver FROM t_messages ";
      // Doubling single quotes keeps the typed text inside one SQL string literal.
      cmd = cmd + " WHERE receiver = '" + comboBoxReceiver.Text.Replace("'", "''") + "'";

      int rv = m_GSM.Open();
      if (rv != 0) m_GSM.Error();
      m_GSM.FillComboBox2(comboBoxReceiver, cmd, true);
      m_GSM.Close();
    }

    private void buttonDeleteMessage_Click(object sender, EventArgs e)
    {
      if (DGV1.SelectedRows.Count < 1)
      {
        MessageBox.Show("Sélectionnez une ligne !");
        return;
      }

      string quest = Local.Text("Voulez-vous supprimer", 512);
      // Shows the sender (column 2) of the selected row in the confirmation.
      bool Yes = Local.MyQuestion(this, quest + " " + TelneRo.DGV.DGV_GetSelectedObject(DGV1, 2) + " ?");
      if (!Yes) return;

      m_GSM.Open();
      // Only the single ID returned by GetSelectedMessages is deleted.
      int rv = DeleteMessages(GetSelectedMessages());
      m_GSM.Close();

      RefreshAll();
    }

    public int DeleteMessages(int ID)
    {
      string cmd = "DELETE FROM t_messages WHERE ID=" + ID.ToString();
      return m_GSM.NonQuery(cmd);
    }

    public void OpenMessage(int ID)
    {
      string cmd = "SELECT message FROM t_messages ";
      cmd = cmd + " WHERE ID = " + ID.ToString();

      int rv = m_GSM.Open();
      if (rv != 0) m_GSM.Error();

      object obj = m_GSM.GetValue(cmd, true);

      m_GSM.Close();

      // Writes the message text to Message.txt in the working directory and opens it; each new
      // open overwrites that file.
      global::TelneRo.FendatraFile.StringToFile((string)obj, "Message.txt");
      global::TelneRo.Tools.Launcher("Message.txt", true);
    }

    private int GetSelectedMessages()
    {
      // Column 0 holds the ID; a value of 0 brings up a prompt but is still returned to the
      // caller.
      int ID = (int)DGV.DGV_GetSelectedValue(DGV1, 0);
      if (ID == 0) MessageBox.Show("Selectionnez un message");
      return ID;
    }

    private void comboBoxSender_SelectedIndexChanged(object sender, EventArgs e)
    {
      string cmd = "SELECT DISTINCT  sender FROM t_messages ";
      cmd = cmd + " WHERE sender = '" + comboBoxSender.Text.Replace("'", "''") + "'";

      int rv = m_GSM.Open();
      if (rv != 0) m_GSM.Error();
      m_GSM.FillComboBox2(comboBoxSender, cmd, true);
      m_GSM.Close();
    }

    private void buttonReceiver_Click(object sender, EventArgs e)
    {
      SearchReceiver();
    }

    public void SearchReceiver()
    {
      // Matches the text anywhere in the field, for example "ann" becomes '%ann%' and matches
      // "Joanna".
      string beg = "'%" + comboBoxReceiver.Text.Replace("'", "''") + "%'";

      string cmd = "SELECT * FROM t_messages WHERE " + "receiver" + " LIKE " + beg;

      RequestCombo(comboBoxReceiver, cmd, m_FileComboReceiver);
    }

    public void SearchSender()
    {
      string beg = "'%" + comboBoxSender.Text.Replace("'", "''") + "%'";

      string cmd = "SELECT * FROM t_messages WHERE " + "sender" + " LIKE " + beg;

      RequestCombo(comboBoxSender, cmd, m_FileComboSender);
    }

    public void SearchDate()
    {
      // CPeriod builds the range clause from the date parts only, and it is appended right after
      // messagedate.
      string cum = CPeriod.DateRangeSQL(dateTimePicker1.Value.Date, dateTimePicker2.Value.Date);
      string cmd = "SELECT * FROM t_messages WHERE messagedate " + cum;

      RefreshFromDB(cmd + m_SQL_Order);
    }

    private void RequestCombo(ComboBox CB, string Req, string FileName)
    {
      RefreshFromDB(Req + m_SQL_Order);

      // The typed text is added to the combo and saved to its history file only in STD_0 mode or
      // when not logged in.
      if (CConfig.ComboMode==CConfig.ModeCombo.STD_0 || !CConfig.Login)
      {
        FendatraCombo.UpdateCombo(CB, false);
        FendatraCombo.SaveComboBox3(CB, FileName, true);
      }
    }

    private void buttonSender_Click(object sender, EventArgs e)
    {
      SearchSender();
    }

    private void buttonReceiver_Click_1(object sender, EventArgs e)
    {
      SearchReceiver();
    }

    private void comboBoxReceiver_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Enter (character 13) runs the same search as the button.
      if (e.KeyChar == (Char)13)
        SearchReceiver();
    }

    private void comboBoxSender_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == (Char)13)
        SearchSender();
    }

    private void buttonPeriod_Click(object sender, EventArgs e)
    {
      SearchDate();
    }

    private void buttonOpen_Click(object sender, EventArgs e)
    {
      if (DGV1.SelectedRows.Count < 1)
      {
        MessageBox.Show("Sélectionnez une ligne !");
        return;
      }

      OpenMessage(GetSelectedMessages());
    }

    private void dataGridViewMessages_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
      // Saves the widths only after a user resize, not while widths are being loaded.
      if (!m_Loading) FendatraGrid.SaveColWidth4(DGV1);
    }
  }
}
