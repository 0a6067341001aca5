/*
 * Edits a single manufacturing order in a dialog. The caller calls Set before the form loads. Load
 * then fills the reference list, either loads the stored order or prepares a new one with a
 * suggested number, and gives the composition connection its connection string. Save, Print,
 * Delete and Execute read the controls back, mostly through FormToData. Save inserts or updates
 * through m_GSM, Print fills an Excel template, Delete removes the row and can restock components,
 * and Execute saves and then consumes components through UC_Compositions. The form's own database
 * steps open m_GSM and close it again before continuing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Odbc;
using System.IO;

namespace IxroZa
{
    public class OperationForm : Form
    {
        private const string FILE_OPERATIONS = ".\\operations.txt";
        /// <summary>
        /// Main database access object. The constructor gives it its default connection, and Load,
        /// Save and Delete each open and close it around their own work.
        /// </summary>
        private LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Database access object for composition work. It gets its connection string only in Load,
        /// so the composition calls in Delete and Execute rely on Load having run first.
        /// </summary>
        private LibGSM m_GSM_CP = new LibGSM();
        /// <summary>
        /// Id of the order shown. Zero selects the new-order layout in Load and an insert in Save,
        /// and Delete removes the row with this id.
        /// </summary>
        private int m_OperationID;
        private int m_Numero;
        /// <summary>
        /// When true, Load prints the order right after filling the form and then closes the form.
        /// </summary>
        private bool m_PrintOnly;
        /// <summary>
        /// Composition database path read from configuration. When it is null, m_GSM_CP reuses the
        /// main connection string.
        /// </summary>
        private string m_ConnexionCP;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxOperationNum;
        private System.Windows.Forms.Label labelOperationNum;
        private System.Windows.Forms.Label labelReference;
        private System.Windows.Forms.ComboBox comboBoxReference;
        private System.Windows.Forms.Label labelQty;
        private System.Windows.Forms.TextBox textBoxQty;
        private System.Windows.Forms.Label labelDateCreate;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label labelDateStart;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker3;
        private System.Windows.Forms.Label labelDateDelivery;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.DateTimePicker dateTimePicker4;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonExecute;

        public OperationForm()
        {
            InitializeComponent();
            m_GSM.SetDefaultConnection();
            // The default quantity of 1 is set before Load runs. For an existing order, DataToForm
            // overwrites it with the stored quantity.
            textBoxQty.Text = "1";
        }

        /// <summary>
        /// Call this before the form loads, since Load reads the id and print-only flag. An Id of 0
        /// means a new order. Execute mode shows only Execute, hiding Save and Delete.
        /// </summary>
        public void Set( int Id, int Numero, bool PrintOnly, bool Execute)
        {
            m_OperationID = Id;
            m_Numero = Numero;
            m_PrintOnly = PrintOnly;
            buttonExecute.Visible = Execute;
            buttonDelete.Visible = !Execute;
            buttonSave.Visible = !Execute;
        }

        /// <summary>
        /// Returns null after telling the user when the number is not an integer or the quantity is
        /// not a decimal. Empty text also counts as invalid. Every caller must check for null.
        /// </summary>
        private COperation FormToData()
        {
            COperation d = new COperation();
            d.reference = comboBoxReference.Text;
            try
            {
                d.numero = Convert.ToInt32(textBoxOperationNum.Text);
                d.quantite = Convert.ToDecimal( textBoxQty.Text);
            }
            catch
            {
                MessageBox.Show( "Numéro ou quantité incorrecte");
                return null;
            }
            // All four dates come from the pickers as they stand, including the closing date while
            // its picker is hidden.
            d.creation = dateTimePicker1.Value;
            d.lancement = dateTimePicker2.Value;
            d.livraison = dateTimePicker3.Value;
            d.cloture = dateTimePicker4.Value;
            d.statut = comboBoxStatus.Text;
            // The stored comment never contains a single quote.
            d.comment = textBoxComment.Text.Replace("'", " ");
            return d;
        }

        /// <summary>
        /// Returns 0 on success and 1 when FormToData rejects the input. Otherwise it returns the
        /// nonzero code from the insert or update, after m_GSM.Error has reported it.
        /// </summary>
        private int Save()
        {
            COperation d = FormToData();
            if (d == null)
                return 1;
            int err = m_GSM.Open();
            // An id of 0 inserts a new row, and any other id updates that row.
            if (m_OperationID == 0)
                err = m_GSM.InsertOperation(d);
            else
            {
                d.id = m_OperationID;
                err = m_GSM.UpdateOperation(d);
            }
            if (err != 0)
                m_GSM.Error();
            m_GSM.Close();
            return err;
        }

        private void buttonSave_Click( object sender, EventArgs e )
        {
            // A failed save keeps the form open so the user can correct the fields.
            if (Save() != 0)
                return;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies a stored order into the controls. ShowClosingDate runs last because the
        /// visibility of the closing date depends on the status text set just before it.
        /// </summary>
        public void DataToForm(COperation Op)
        {
            textBoxOperationNum.Text = Op.numero.ToString();
            comboBoxReference.Text = Op.reference;
            textBoxQty.Text = Op.quantite.ToString();
            dateTimePicker1.Value = Op.creation;
            dateTimePicker2.Value = Op.lancement;
            dateTimePicker3.Value = Op.livraison;
            dateTimePicker4.Value = Op.cloture;
            comboBoxStatus.Text = Op.statut;
            textBoxComment.Text = Op.comment;
            ShowClosingDate();
        }

        private void OperationForm_Load(object sender, EventArgs e)
        {
            m_GSM.Open();
            // The reference list is filled for both new and existing orders. Its entries are the
            // distinct compositions in t_compos.
            m_GSM.FillComboBox2(comboBoxReference, "SELECT DISTINCT composition FROM t_compos ORDER BY composition ASC");
            if (m_OperationID != 0)
            {
                // Status choices are the distinct values already stored, so only existing orders
                // get a list.
                m_GSM.FillComboBox2(comboBoxStatus, "SELECT DISTINCT statut FROM t_operations ORDER BY statut ASC");
                // The stored row replaces the default quantity of 1 and all other fields through
                // DataToForm.
                COperation Op = m_GSM.GetOperation(m_OperationID);
                DataToForm(Op);
            }
            else
            {
                // A new order always starts as "En cours", with status and closing date hidden.
                comboBoxStatus.Text = "En cours";
                comboBoxStatus.Visible = false;
                labelStatus.Visible = false;
                labelEnd.Visible = false;
                dateTimePicker4.Visible = false;
                int id = 0;
                // The suggested number is MAX(id) + 1. With no rows, or a result that does not
                // unbox to int (such as a null or another numeric type), id stays 0 and the number
                // shown is 1.
                object x = m_GSM.GetValue2( "SELECT MAX(id) FROM t_operations", true);
                if (x != null)
                {
                    try
                    {
                        id = (int)x;
                    }
                    catch
                    {
                    }
                }
                // Example: MAX(id) of 41 unboxes to 41, so the suggested number is 42.
                textBoxOperationNum.Text = (id + 1).ToString();
                // Print takes Cancel's place and Cancel takes Save's, shifting the button column.
                buttonPrint.Location = buttonCancel.Location;
                buttonCancel.Location = buttonSave.Location;
            }
            // The main connection is closed before the print-only branch, since Print reads only
            // the controls.
            m_GSM.Close();
            if (m_PrintOnly)
            {
                Print();
                this.Close();
            }
            m_ConnexionCP = TelneRo.CConfig.GetValue("Composition", "Connexion", null);
            if (m_ConnexionCP != null)
            {
                // A configured composition path gets its own Jet OLEDB connection, with the path
                // quoted so spaces survive. Without that setting, composition work shares the main
                // database's connection string.
                m_GSM_CP.SetConnexionString("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + m_ConnexionCP + "\"");
            }
            else
            {
                m_GSM_CP.SetConnexionString(m_GSM.GetConnexionString());
            }
            // For these two OEM settings the closing date starts hidden. Choosing "Soldé" later
            // still shows it through ShowClosingDate.
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.Talvivik || TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.Ralvolio)
            {
                labelEnd.Visible = false;
                dateTimePicker4.Visible = false;
            }

            // Runs after every visibility and position change above.
            TelneRo.CConfig.ChangeAppearance(this);
        }

        /// <summary>
        /// Public, so it can run outside the Print button. FormToData has already shown its message
        /// when it returns null, so no file is produced in that case.
        /// </summary>
        public void Print()
        {
            OperationPrintClass Op = new OperationPrintClass();
            COperation d = FormToData();
            if ( d == null)
                return;
            Op.Set(d);
            string szFileModel = "OF";
            string szFileModelExcel = szFileModel + ".xls";
            // This parse cannot fail here, because FormToData already returned null for a
            // non-integer number. Example: 42 gives template "OF.xls" and output
            // "DOC\OF00042.xls".
            int nombre = Convert.ToInt32(textBoxOperationNum.Text);
            string szNumero = szFileModel + nombre.ToString("00000");
            // This is relative to the process working directory, not the executable's folder.
            string szPath = Environment.CurrentDirectory + "\\DOC";
            // The DOC folder is created the first time an order is printed.
            if (!Directory.Exists(szPath))
                Directory.CreateDirectory(szPath);
            string szFileTxt = szPath + "\\" + szNumero + ".xls";
            // The template name, the output path and the padded number together decide the
            // generated workbook.
            Op.Excel(szFileModelExcel, szFileTxt, szNumero);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            Print();
        }

        /// <summary>
        /// Asks two questions in turn: first whether to delete the order, then whether to return
        /// its consumables to stock. Both run only after the first confirmation.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            bool stock = false;
            if (TelneRo.Tools.MyQuestion(this, "Voulez-vous supprimer l'OF ? "))
            {
                int err = m_GSM.Open();
                if (err == 0)
                    err = m_GSM.DeleteOperation(m_OperationID);
                if (err != 0)
                    m_GSM.Error();
                m_GSM.Close();
                // Execute is disabled once the order is gone, so it cannot be run afterwards.
                buttonExecute.Enabled = false;
                stock = TelneRo.Tools.MyQuestion(this, "Voulez-vous restituer les consommables en stock ? ");
                if (stock)
                {
                    UC_Compositions Compositions = new UC_Compositions();
                    // The restocked amount is the quantity currently in the text box, which may
                    // differ from the stored one. It is passed negated.
                    decimal qty = TelneRo.Tools.ConvToDecimal2(textBoxQty.Text);
                    // Gets both connections and the order id, with the reference and quantity
                    // taken from the current controls.
                    Compositions.CompositionDestroy(m_GSM, m_GSM_CP, comboBoxReference.Text, -qty, m_OperationID);
                }
            }
        }

        private void buttonExecute_Click(object sender, EventArgs e)
        {
            // Components are consumed only once the order is saved, so the stored order matches what
            // was executed.
            if (Save() != 0)
                return;
            UC_Compositions Compositions = new UC_Compositions();
            // The quantity is read again from the text box through ConvToDecimal2. Save has just
            // accepted it as a decimal.
            decimal qty = TelneRo.Tools.ConvToDecimal2(textBoxQty.Text);
            // The order number is passed as its text, with false as the fourth argument.
            Compositions.CompositionCreate(m_GSM, m_GSM_CP, comboBoxReference.Text, qty, false, textBoxOperationNum.Text);
            Close();
        }

        /// <summary>
        /// Called from DataToForm and whenever a status is picked. For a new order, Load hides the
        /// closing date directly instead.
        /// </summary>
        private void ShowClosingDate()
        {
            // The closing date is shown only for the exact status text "Soldé".
            if (comboBoxStatus.Text == "Soldé")
            {
                labelEnd.Visible = true;
                dateTimePicker4.Visible = true;
            }
            else
            {
                labelEnd.Visible = false;
                dateTimePicker4.Visible = false;
            }
        }

        private void comboBoxStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a status from the list updates the closing date's visibility at once.
            ShowClosingDate();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, before the
            // base Form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            buttonSave = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            textBoxOperationNum = new System.Windows.Forms.TextBox();
            labelOperationNum = new System.Windows.Forms.Label();
            labelReference = new System.Windows.Forms.Label();
            comboBoxReference = new System.Windows.Forms.ComboBox();
            labelQty = new System.Windows.Forms.Label();
            textBoxQty = new System.Windows.Forms.TextBox();
            labelDateCreate = new System.Windows.Forms.Label();
            dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            labelDateStart = new System.Windows.Forms.Label();
            dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            labelDateDelivery = new System.Windows.Forms.Label();
            textBoxComment = new System.Windows.Forms.TextBox();
            labelComment = new System.Windows.Forms.Label();
            dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            labelEnd = new System.Windows.Forms.Label();
            labelStatus = new System.Windows.Forms.Label();
            comboBoxStatus = new System.Windows.Forms.ComboBox();
            buttonPrint = new System.Windows.Forms.Button();
            buttonDelete = new System.Windows.Forms.Button();
            buttonExecute = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            buttonSave.Location = new System.Drawing.Point(508, 323);
            buttonSave.Margin = new System.Windows.Forms.Padding(4);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new System.Drawing.Size(134, 50);
            buttonSave.TabIndex = 0;
            buttonSave.Text = "Enregistrer";
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new System.Drawing.Point(508, 257);
            buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(134, 53);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Abandonner";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxOperationNum
            // 
            textBoxOperationNum.BackColor = System.Drawing.SystemColors.Control;
            textBoxOperationNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            textBoxOperationNum.Location = new System.Drawing.Point(161, 13);
            textBoxOperationNum.Margin = new System.Windows.Forms.Padding(4);
            textBoxOperationNum.Name = "textBoxOperationNum";
            textBoxOperationNum.Size = new System.Drawing.Size(75, 22);
            textBoxOperationNum.TabIndex = 2;
            // 
            // labelOperationNum
            // 
            labelOperationNum.AutoSize = true;
            labelOperationNum.Location = new System.Drawing.Point(13, 16);
            labelOperationNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelOperationNum.Name = "labelOperationNum";
            labelOperationNum.Size = new System.Drawing.Size(88, 16);
            labelOperationNum.TabIndex = 3;
            labelOperationNum.Text = "Numéro d\'OF";
            // 
            // labelReference
            // 
            labelReference.AutoSize = true;
            labelReference.Location = new System.Drawing.Point(13, 52);
            labelReference.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelReference.Name = "labelReference";
            labelReference.Size = new System.Drawing.Size(115, 16);
            labelReference.TabIndex = 4;
            labelReference.Text = "Référence produit";
            // 
            // comboBoxReference
            // 
            comboBoxReference.FormattingEnabled = true;
            comboBoxReference.Location = new System.Drawing.Point(161, 49);
            comboBoxReference.Name = "comboBoxReference";
            comboBoxReference.Size = new System.Drawing.Size(322, 24);
            comboBoxReference.TabIndex = 5;
            // 
            // labelQty
            // 
            labelQty.AutoSize = true;
            labelQty.Location = new System.Drawing.Point(17, 118);
            labelQty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelQty.Name = "labelQty";
            labelQty.Size = new System.Drawing.Size(57, 16);
            labelQty.TabIndex = 6;
            labelQty.Text = "Quantité";
            // 
            // textBoxQty
            // 
            textBoxQty.Location = new System.Drawing.Point(161, 113);
            textBoxQty.Margin = new System.Windows.Forms.Padding(4);
            textBoxQty.Name = "textBoxQty";
            textBoxQty.Size = new System.Drawing.Size(117, 22);
            textBoxQty.TabIndex = 7;
            // 
            // labelDateCreate
            // 
            labelDateCreate.AutoSize = true;
            labelDateCreate.Location = new System.Drawing.Point(17, 147);
            labelDateCreate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelDateCreate.Name = "labelDateCreate";
            labelDateCreate.Size = new System.Drawing.Size(58, 16);
            labelDateCreate.TabIndex = 8;
            labelDateCreate.Text = "Création";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePicker1.Location = new System.Drawing.Point(161, 147);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new System.Drawing.Size(97, 22);
            dateTimePicker1.TabIndex = 9;
            // 
            // labelDateStart
            // 
            labelDateStart.AutoSize = true;
            labelDateStart.Location = new System.Drawing.Point(17, 181);
            labelDateStart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelDateStart.Name = "labelDateStart";
            labelDateStart.Size = new System.Drawing.Size(74, 16);
            labelDateStart.TabIndex = 10;
            labelDateStart.Text = "Lancement";
            // 
            // dateTimePicker2
            // 
            dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePicker2.Location = new System.Drawing.Point(161, 177);
            dateTimePicker2.Name = "dateTimePicker2";
            dateTimePicker2.Size = new System.Drawing.Size(97, 22);
            dateTimePicker2.TabIndex = 11;
            // 
            // dateTimePicker3
            // 
            dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePicker3.Location = new System.Drawing.Point(161, 209);
            dateTimePicker3.Name = "dateTimePicker3";
            dateTimePicker3.Size = new System.Drawing.Size(97, 22);
            dateTimePicker3.TabIndex = 13;
            // 
            // labelDateDelivery
            // 
            labelDateDelivery.AutoSize = true;
            labelDateDelivery.Location = new System.Drawing.Point(17, 213);
            labelDateDelivery.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelDateDelivery.Name = "labelDateDelivery";
            labelDateDelivery.Size = new System.Drawing.Size(107, 16);
            labelDateDelivery.TabIndex = 12;
            labelDateDelivery.Text = "Livraison prévue";
            // 
            // textBoxComment
            // 
            textBoxComment.Location = new System.Drawing.Point(161, 304);
            textBoxComment.Margin = new System.Windows.Forms.Padding(4);
            textBoxComment.Multiline = true;
            textBoxComment.Name = "textBoxComment";
            textBoxComment.Size = new System.Drawing.Size(322, 130);
            textBoxComment.TabIndex = 15;
            // 
            // labelComment
            // 
            labelComment.AutoSize = true;
            labelComment.Location = new System.Drawing.Point(17, 307);
            labelComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelComment.Name = "labelComment";
            labelComment.Size = new System.Drawing.Size(88, 16);
            labelComment.TabIndex = 14;
            labelComment.Text = "Commentaire";
            // 
            // dateTimePicker4
            // 
            dateTimePicker4.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePicker4.Location = new System.Drawing.Point(161, 243);
            dateTimePicker4.Name = "dateTimePicker4";
            dateTimePicker4.Size = new System.Drawing.Size(97, 22);
            dateTimePicker4.TabIndex = 17;
            // 
            // labelEnd
            // 
            labelEnd.AutoSize = true;
            labelEnd.Location = new System.Drawing.Point(17, 247);
            labelEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelEnd.Name = "labelEnd";
            labelEnd.Size = new System.Drawing.Size(50, 16);
            labelEnd.TabIndex = 16;
            labelEnd.Text = "Clôture";
            // 
            // labelStatus
            // 
            labelStatus.AutoSize = true;
            labelStatus.Location = new System.Drawing.Point(17, 84);
            labelStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelStatus.Name = "labelStatus";
            labelStatus.Size = new System.Drawing.Size(41, 16);
            labelStatus.TabIndex = 18;
            labelStatus.Text = "Statut";
            // 
            // comboBoxStatus
            // 
            comboBoxStatus.FormattingEnabled = true;
            comboBoxStatus.Location = new System.Drawing.Point(161, 81);
            comboBoxStatus.Name = "comboBoxStatus";
            comboBoxStatus.Size = new System.Drawing.Size(117, 24);
            comboBoxStatus.TabIndex = 19;
            comboBoxStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxStatus_SelectedIndexChanged);
            // 
            // buttonPrint
            // 
            buttonPrint.Location = new System.Drawing.Point(508, 134);
            buttonPrint.Margin = new System.Windows.Forms.Padding(4);
            buttonPrint.Name = "buttonPrint";
            buttonPrint.Size = new System.Drawing.Size(134, 53);
            buttonPrint.TabIndex = 20;
            buttonPrint.Text = "Imprimer";
            buttonPrint.UseVisualStyleBackColor = true;
            buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonDelete
            // 
            buttonDelete.Location = new System.Drawing.Point(508, 195);
            buttonDelete.Margin = new System.Windows.Forms.Padding(4);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new System.Drawing.Size(134, 53);
            buttonDelete.TabIndex = 21;
            buttonDelete.Text = "Supprimer";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonExecute
            // 
            buttonExecute.Location = new System.Drawing.Point(508, 381);
            buttonExecute.Margin = new System.Windows.Forms.Padding(4);
            buttonExecute.Name = "buttonExecute";
            buttonExecute.Size = new System.Drawing.Size(134, 53);
            buttonExecute.TabIndex = 22;
            buttonExecute.Text = "Executer";
            buttonExecute.UseVisualStyleBackColor = true;
            buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
            // 
            // OperationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(655, 464);
            this.ControlBox = false;
            this.Controls.Add(buttonExecute);
            this.Controls.Add(buttonDelete);
            this.Controls.Add(buttonPrint);
            this.Controls.Add(comboBoxStatus);
            this.Controls.Add(labelStatus);
            this.Controls.Add(dateTimePicker4);
            this.Controls.Add(labelEnd);
            this.Controls.Add(textBoxComment);
            this.Controls.Add(labelComment);
            this.Controls.Add(dateTimePicker3);
            this.Controls.Add(labelDateDelivery);
            this.Controls.Add(dateTimePicker2);
            this.Controls.Add(labelDateStart);
            this.Controls.Add(dateTimePicker1);
            this.Controls.Add(labelDateCreate);
            this.Controls.Add(textBoxQty);
            this.Controls.Add(labelQty);
            this.Controls.Add(comboBoxReference);
            this.Controls.Add(labelReference);
            this.Controls.Add(labelOperationNum);
            this.Controls.Add(textBoxOperationNum);
            this.Controls.Add(buttonCancel);
            this.Controls.Add(buttonSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "OperationForm";
            this.Text = "Ordre de fabrication";
            this.Load += new System.EventHandler(this.OperationForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
