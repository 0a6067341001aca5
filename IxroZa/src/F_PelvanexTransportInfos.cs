/*
 * Edits one cart's transport record: on Load it points the inherited m_TableCustomName at
 * TABLE_NAME, makes sure the table exists, and fetches the record whose "champ0" equals the cart
 * name, or starts an empty CCustom when there is none. DataToForm copies that record's string
 * fields into the combo boxes and date/time pickers. FormToData runs AllFieldsOK first, then
 * writes every control back into m_Custom as text. Dates and times are saved as separate
 * culture-formatted strings and parsed back on the next load, so the save format and the load
 * parsing must stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TelneRo;
using MessageBox = System.Windows.Forms.MessageBox;

namespace IxroZa
{
    /// <summary>
    /// Edits the transport details of one cart, stored as one record in TABLE_NAME.
    /// </summary>
    public class F_PelvanexTransportInfos : F_Custom
    {
        /// <summary>
        /// Copied into m_TableCustomName on each Load, so any change to this static affects forms
        /// loaded afterwards.
        /// </summary>
        public static string TABLE_NAME = "t_detailstransport";
        /// <summary>
        /// Supplies the lookup key (name) and the destination text (affaire); Load skips the record
        /// lookup when this is null.
        /// </summary>
        private CPanier m_Cart;

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelTransportName;
        private System.Windows.Forms.Label labelPtDestination;
        private System.Windows.Forms.Label labelPtDechargement;
        private System.Windows.Forms.Label labelTransportCode;
        private System.Windows.Forms.ComboBox cbPtDestination;
        private System.Windows.Forms.ComboBox cbPtDechargement;
        private System.Windows.Forms.ComboBox cbTransportCode;
        private System.Windows.Forms.ComboBox cbTransportName;
        private System.Windows.Forms.Label labelDeparture;
        private System.Windows.Forms.Label labelArrivalTime;
        private System.Windows.Forms.Label labelArrivalDate;
        private System.Windows.Forms.DateTimePicker dtpArrivalDate;
        private System.Windows.Forms.DateTimePicker dtpArrivalTime;
        private System.Windows.Forms.Label labelArrival;
        private System.Windows.Forms.Label labelDepartureTime;
        private System.Windows.Forms.Label labelDepartureDate;
        private System.Windows.Forms.DateTimePicker dtpDepartureDate;
        private System.Windows.Forms.DateTimePicker dtpDepartureTime;
        private System.Windows.Forms.Label labelDestination;
        private System.Windows.Forms.Label labelDestinationName;

        private IContainer components = null;

        /// <summary>
        /// Only the controls are built here; nothing is read from the database until the Load
        /// event.
        /// </summary>
        public F_PelvanexTransportInfos(LibGSM gsm, CPanier cart)
        {
            InitializeComponent();
            m_GSM = gsm;
            m_Cart = cart;
        }

        /// <summary>
        /// Splits an "HH:mm" string at the colon, so "14:05" gives hour 14.
        /// </summary>
        int GetHourFromString(string str)
        {
            string strHour = Tools.CutStringBefore(str, ":");
            return Tools.ConvToInt(strHour);
        }
        /// <summary>
        /// The same split gives the minutes, so "14:05" gives 5.
        /// </summary>
        int GetMinutesFromString(string str)
        {
            string strMinutes = Tools.CutStringAfter(str, ":");
            return Tools.ConvToInt(strMinutes);
        }

        /// <summary>
        /// Expects m_Custom and m_Cart to be set. Text is assigned directly, so a stored value that
        /// is not in a combo's list still appears as typed text.
        /// </summary>
        protected override void DataToForm()
        {
            labelDestinationName.Text = m_Cart.affaire;
            cbTransportName.Text = m_Custom.GetChamp(CCustom.PelvanexField.transportName);
            cbTransportCode.Text = m_Custom.GetChamp(CCustom.PelvanexField.transportCode);

            string strDepartureDate = m_Custom.GetChamp(CCustom.PelvanexField.departureDate);
            string strDepartureTime = m_Custom.GetChamp(CCustom.PelvanexField.departureTime);
            // The time is read only when a date was stored. With no stored date, both pickers keep
            // their defaults.
            if (Tools.IsValidString(strDepartureDate))
            {
                dtpDepartureDate.Value = Tools.ConvToDate(strDepartureDate);
                // For a stored time of "08:30", hour is 8 and min is 30.
                int hour = GetHourFromString(strDepartureTime);
                int min = GetMinutesFromString(strDepartureTime);
                // Only the hour and minute are used, because the value is saved with the "t"
                // format. An hour outside 0–23 or a minute outside 0–59 makes this constructor
                // throw.
                dtpDepartureTime.Value = new DateTime(1973, 1, 1, hour, min, 0);
            }

            // Arrival is loaded independently of departure, so one pair can be restored while the
            // other keeps its defaults.
            string strArrivalDate = m_Custom.GetChamp(CCustom.PelvanexField.arrivalDate);
            string strArrivalTime = m_Custom.GetChamp(CCustom.PelvanexField.arrivalTime);
            if (Tools.IsValidString(strArrivalDate))
            {
                dtpArrivalDate.Value = Tools.ConvToDate(strArrivalDate);
                int hour = GetHourFromString(strArrivalTime);
                int min = GetMinutesFromString(strArrivalTime);
                dtpArrivalTime.Value = new DateTime(1973, 1, 1, hour, min, 0);
            }

            cbPtDechargement.Text = m_Custom.GetChamp(CCustom.PelvanexField.ptDechargement);
            cbPtDestination.Text = m_Custom.GetChamp(CCustom.PelvanexField.ptDestination);
        }

        /// <summary>
        /// Returns 1 when validation fails and 0 after all fields are written; this only changes
        /// the in-memory record.
        /// </summary>
        protected override int FormToData()
        {
            // This returns before any field is written, so a rejected form leaves m_Custom
            // unchanged.
            if (!AllFieldsOK())
                return 1;

            // Stores the cart name that SetCustomFromCartName later matches against.
            m_Custom.SetChamp(CCustom.PelvanexField.cartName, m_Cart.name);
            // Combo text is saved as typed, including empty text when the destination needs no
            // transport infos.
            m_Custom.SetChamp(CCustom.PelvanexField.transportName, cbTransportName.Text);
            m_Custom.SetChamp(CCustom.PelvanexField.transportCode, cbTransportCode.Text);
            // "d" and "t" follow the current culture. DataToForm parses these strings back, so the
            // saved text has to stay readable by ConvToDate and by the colon split.
            m_Custom.SetChamp(CCustom.PelvanexField.departureDate, dtpDepartureDate.Value.ToString("d"));
            // With a culture whose short time pattern is "HH:mm", 14:05 is saved as "14:05", which
            // the colon split reads back as 14 and 5.
            m_Custom.SetChamp(CCustom.PelvanexField.departureTime, dtpDepartureTime.Value.ToString("t"));
            m_Custom.SetChamp(CCustom.PelvanexField.arrivalDate, dtpArrivalDate.Value.ToString("d"));
            m_Custom.SetChamp(CCustom.PelvanexField.arrivalTime, dtpArrivalTime.Value.ToString("t"));                  
            m_Custom.SetChamp(CCustom.PelvanexField.ptDechargement, cbPtDechargement.Text);
            m_Custom.SetChamp(CCustom.PelvanexField.ptDestination, cbPtDestination.Text);
            return 0;
        }

        private bool DestinationNeedsTransportInfos()
        {
            // Each keyword is matched as a case-insensitive substring of the destination. Any
            // match makes all four text fields mandatory.
            List<string> needInfosDestinationsKeywords = new List<string>{"MBAG","Mercedes","Mobis","Rastatt"};
            // For example, an affaire of "Livraison MOBIS" matches "Mobis", so the four fields
            // become required.
            return needInfosDestinationsKeywords.Any(s => m_Cart.affaire.ContainsIgnoreCase(s));
        }

        /// <summary>
        /// Only the first missing field is reported. The dates are not checked because the pickers
        /// always hold a value.
        /// </summary>
        bool AllFieldsOK()
        {
            // Destinations with no keyword skip every check, so a form with blank fields is
            // accepted.
            if (!DestinationNeedsTransportInfos())
                return true;
            // Fields are checked in on-screen order: name, code, unloading point, destination
            // point.
            if (!Tools.IsValidString(cbTransportName.Text))
            {
                MessageBox.Show("Saisir un nom de transporteur");
                return false;
            }
            if (!Tools.IsValidString(cbTransportCode.Text))
            {
                MessageBox.Show("Saisir un Code transporteur");
                return false;
            }
            if (!Tools.IsValidString(cbPtDechargement.Text))
            {
                MessageBox.Show("Saisir un Point de déchargement");
                return false;
            }
            if (!Tools.IsValidString(cbPtDestination.Text))
            {
                MessageBox.Show("Saisir un Point de destination");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces any m_Custom already held with the row whose "champ0" equals the cart name.
        /// </summary>
        void SetCustomFromCartName()
        {
            // The connection is opened just for this lookup and closed right after it.
            m_GSM.Open();
            m_Custom = m_GSM.GetCustom("champ0", m_Cart.name, m_TableCustomName);
            m_GSM.Close();
            // When no row exists for this cart, an empty record lets the form open blank and still
            // be saved.
            if (m_Custom == null)
            {
                m_Custom = new CCustom(0);
            }
        }

        private void F_PelvanexTransportInfos_Load(object sender, EventArgs e)
        {
            // Appearance is applied before any data is loaded into the controls.
            CConfig.ChangeAppearance(this);

            // This must be set before the table check and the lookup, which both use it.
            m_TableCustomName = TABLE_NAME;
            // Runs before the lookup so the first use against a new table finds it present.
            CheckAndCreateTableCustom();
            // The print button inherited from the base layout is hidden on this form.
            buttonPrint.Visible = false;

            if (m_Cart != null)
                SetCustomFromCartName();
            
            // When no cart was given and no record is held, the controls keep their designer
            // defaults, such as "vide" for the destination.
            if (m_Custom != null)
                DataToForm();
        }

        /// <summary>
        /// Releases the components container when it is set, then lets the base form dispose its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates this form's labels, combos and pickers and adds them to panelFields; the buttons
        /// and panels are inherited and only moved and retitled here. Both time pickers use a
        /// custom "HH:mm" format with up-down spinners, so only the hour and minute can be edited.
        /// The Load handler is attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelTransportName = new System.Windows.Forms.Label();
            this.labelTransportCode = new System.Windows.Forms.Label();
            this.labelPtDechargement = new System.Windows.Forms.Label();
            this.labelPtDestination = new System.Windows.Forms.Label();
            this.labelDeparture = new System.Windows.Forms.Label();
            this.cbTransportName = new System.Windows.Forms.ComboBox();
            this.cbTransportCode = new System.Windows.Forms.ComboBox();
            this.cbPtDechargement = new System.Windows.Forms.ComboBox();
            this.cbPtDestination = new System.Windows.Forms.ComboBox();
            this.dtpDepartureTime = new System.Windows.Forms.DateTimePicker();
            this.dtpDepartureDate = new System.Windows.Forms.DateTimePicker();
            this.labelDepartureDate = new System.Windows.Forms.Label();
            this.labelDepartureTime = new System.Windows.Forms.Label();
            this.labelArrivalTime = new System.Windows.Forms.Label();
            this.labelArrivalDate = new System.Windows.Forms.Label();
            this.dtpArrivalDate = new System.Windows.Forms.DateTimePicker();
            this.dtpArrivalTime = new System.Windows.Forms.DateTimePicker();
            this.labelArrival = new System.Windows.Forms.Label();
            this.labelDestination = new System.Windows.Forms.Label();
            this.labelDestinationName = new System.Windows.Forms.Label();
            this.panelButtons.SuspendLayout();
            this.panelFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BorderRadius = 7;
            this.buttonCancel.Location = new System.Drawing.Point(29, 356);
            this.buttonCancel.Text = "Annuler";
            // 
            // buttonSave
            // 
            this.buttonSave.BorderRadius = 7;
            this.buttonSave.Location = new System.Drawing.Point(29, 415);
            this.buttonSave.Text = "Enregistrer";
            // 
            // panelButtons
            // 
            this.panelButtons.Location = new System.Drawing.Point(781, 0);
            this.panelButtons.Size = new System.Drawing.Size(182, 490);
            // 
            // panelFields
            // 
            this.panelFields.Controls.Add(this.labelDestinationName);
            this.panelFields.Controls.Add(this.labelDestination);
            this.panelFields.Controls.Add(this.labelArrivalTime);
            this.panelFields.Controls.Add(this.labelArrivalDate);
            this.panelFields.Controls.Add(this.dtpArrivalDate);
            this.panelFields.Controls.Add(this.dtpArrivalTime);
            this.panelFields.Controls.Add(this.labelArrival);
            this.panelFields.Controls.Add(this.labelDepartureTime);
            this.panelFields.Controls.Add(this.labelDepartureDate);
            this.panelFields.Controls.Add(this.dtpDepartureDate);
            this.panelFields.Controls.Add(this.dtpDepartureTime);
            this.panelFields.Controls.Add(this.cbPtDestination);
            this.panelFields.Controls.Add(this.cbPtDechargement);
            this.panelFields.Controls.Add(this.cbTransportCode);
            this.panelFields.Controls.Add(this.cbTransportName);
            this.panelFields.Controls.Add(this.labelDeparture);
            this.panelFields.Controls.Add(this.labelPtDestination);
            this.panelFields.Controls.Add(this.labelPtDechargement);
            this.panelFields.Controls.Add(this.labelTransportCode);
            this.panelFields.Controls.Add(this.labelTransportName);
            this.panelFields.Controls.Add(this.labelTitle);
            this.panelFields.Size = new System.Drawing.Size(781, 490);
            // 
            // buttonPrint
            // 
            this.buttonPrint.BorderRadius = 7;
            this.buttonPrint.Location = new System.Drawing.Point(29, 297);
            this.buttonPrint.Text = "Imprimer";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(24, 23);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(164, 29);
            this.labelTitle.TabIndex = 5;
            this.labelTitle.Text = "Infos transport";
            // 
            // labelTransportName
            // 
            this.labelTransportName.AutoSize = true;
            this.labelTransportName.Location = new System.Drawing.Point(24, 128);
            this.labelTransportName.Name = "labelTransportName";
            this.labelTransportName.Size = new System.Drawing.Size(150, 20);
            this.labelTransportName.TabIndex = 6;
            this.labelTransportName.Text = "Nom transporteur :";
            // 
            // labelTransportCode
            // 
            this.labelTransportCode.AutoSize = true;
            this.labelTransportCode.Location = new System.Drawing.Point(24, 173);
            this.labelTransportCode.Name = "labelTransportCode";
            this.labelTransportCode.Size = new System.Drawing.Size(154, 20);
            this.labelTransportCode.TabIndex = 7;
            this.labelTransportCode.Text = "Code transporteur :";
            // 
            // labelPtDechargement
            // 
            this.labelPtDechargement.AutoSize = true;
            this.labelPtDechargement.Location = new System.Drawing.Point(24, 359);
            this.labelPtDechargement.Name = "labelPtDechargement";
            this.labelPtDechargement.Size = new System.Drawing.Size(191, 20);
            this.labelPtDechargement.TabIndex = 8;
            this.labelPtDechargement.Text = "Point de déchargement :";
            // 
            // labelPtDestination
            // 
            this.labelPtDestination.AutoSize = true;
            this.labelPtDestination.Location = new System.Drawing.Point(24, 408);
            this.labelPtDestination.Name = "labelPtDestination";
            this.labelPtDestination.Size = new System.Drawing.Size(166, 20);
            this.labelPtDestination.TabIndex = 9;
            this.labelPtDestination.Text = "Point de destination :";
            // 
            // labelDeparture
            // 
            this.labelDeparture.AutoSize = true;
            this.labelDeparture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeparture.Location = new System.Drawing.Point(24, 227);
            this.labelDeparture.Name = "labelDeparture";
            this.labelDeparture.Size = new System.Drawing.Size(66, 20);
            this.labelDeparture.TabIndex = 10;
            this.labelDeparture.Text = "Départ";
            // 
            // cbTransportName
            // 
            this.cbTransportName.FormattingEnabled = true;
            this.cbTransportName.Location = new System.Drawing.Point(239, 125);
            this.cbTransportName.Name = "cbTransportName";
            this.cbTransportName.Size = new System.Drawing.Size(338, 28);
            this.cbTransportName.TabIndex = 12;
            // 
            // cbTransportCode
            // 
            this.cbTransportCode.FormattingEnabled = true;
            this.cbTransportCode.Location = new System.Drawing.Point(239, 170);
            this.cbTransportCode.Name = "cbTransportCode";
            this.cbTransportCode.Size = new System.Drawing.Size(195, 28);
            this.cbTransportCode.TabIndex = 13;
            // 
            // cbPtDechargement
            // 
            this.cbPtDechargement.FormattingEnabled = true;
            this.cbPtDechargement.Location = new System.Drawing.Point(239, 356);
            this.cbPtDechargement.Name = "cbPtDechargement";
            this.cbPtDechargement.Size = new System.Drawing.Size(195, 28);
            this.cbPtDechargement.TabIndex = 14;
            // 
            // cbPtDestination
            // 
            this.cbPtDestination.FormattingEnabled = true;
            this.cbPtDestination.Location = new System.Drawing.Point(239, 405);
            this.cbPtDestination.Name = "cbPtDestination";
            this.cbPtDestination.Size = new System.Drawing.Size(195, 28);
            this.cbPtDestination.TabIndex = 15;
            // 
            // dtpDepartureTime
            // 
            this.dtpDepartureTime.CustomFormat = "HH:mm";
            this.dtpDepartureTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDepartureTime.Location = new System.Drawing.Point(207, 279);
            this.dtpDepartureTime.Name = "dtpDepartureTime";
            this.dtpDepartureTime.ShowUpDown = true;
            this.dtpDepartureTime.Size = new System.Drawing.Size(95, 26);
            this.dtpDepartureTime.TabIndex = 16;
            // 
            // dtpDepartureDate
            // 
            this.dtpDepartureDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDepartureDate.Location = new System.Drawing.Point(24, 279);
            this.dtpDepartureDate.Name = "dtpDepartureDate";
            this.dtpDepartureDate.Size = new System.Drawing.Size(166, 26);
            this.dtpDepartureDate.TabIndex = 17;
            // 
            // labelDepartureDate
            // 
            this.labelDepartureDate.AutoSize = true;
            this.labelDepartureDate.Location = new System.Drawing.Point(24, 256);
            this.labelDepartureDate.Name = "labelDepartureDate";
            this.labelDepartureDate.Size = new System.Drawing.Size(45, 20);
            this.labelDepartureDate.TabIndex = 18;
            this.labelDepartureDate.Text = "Date";
            // 
            // labelDepartureTime
            // 
            this.labelDepartureTime.AutoSize = true;
            this.labelDepartureTime.Location = new System.Drawing.Point(207, 256);
            this.labelDepartureTime.Name = "labelDepartureTime";
            this.labelDepartureTime.Size = new System.Drawing.Size(55, 20);
            this.labelDepartureTime.TabIndex = 19;
            this.labelDepartureTime.Text = "Heure";
            // 
            // labelArrivalTime
            // 
            this.labelArrivalTime.AutoSize = true;
            this.labelArrivalTime.Location = new System.Drawing.Point(649, 256);
            this.labelArrivalTime.Name = "labelArrivalTime";
            this.labelArrivalTime.Size = new System.Drawing.Size(55, 20);
            this.labelArrivalTime.TabIndex = 24;
            this.labelArrivalTime.Text = "Heure";
            // 
            // labelArrivalDate
            // 
            this.labelArrivalDate.AutoSize = true;
            this.labelArrivalDate.Location = new System.Drawing.Point(466, 256);
            this.labelArrivalDate.Name = "labelArrivalDate";
            this.labelArrivalDate.Size = new System.Drawing.Size(45, 20);
            this.labelArrivalDate.TabIndex = 23;
            this.labelArrivalDate.Text = "Date";
            // 
            // dtpArrivalDate
            // 
            this.dtpArrivalDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpArrivalDate.Location = new System.Drawing.Point(466, 279);
            this.dtpArrivalDate.Name = "dtpArrivalDate";
            this.dtpArrivalDate.Size = new System.Drawing.Size(166, 26);
            this.dtpArrivalDate.TabIndex = 22;
            // 
            // dtpArrivalTime
            // 
            this.dtpArrivalTime.CustomFormat = "HH:mm";
            this.dtpArrivalTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpArrivalTime.Location = new System.Drawing.Point(649, 279);
            this.dtpArrivalTime.Name = "dtpArrivalTime";
            this.dtpArrivalTime.ShowUpDown = true;
            this.dtpArrivalTime.Size = new System.Drawing.Size(95, 26);
            this.dtpArrivalTime.TabIndex = 21;
            // 
            // labelArrival
            // 
            this.labelArrival.AutoSize = true;
            this.labelArrival.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelArrival.Location = new System.Drawing.Point(466, 227);
            this.labelArrival.Name = "labelArrival";
            this.labelArrival.Size = new System.Drawing.Size(69, 20);
            this.labelArrival.TabIndex = 20;
            this.labelArrival.Text = "Arrivée";
            // 
            // labelDestination
            // 
            this.labelDestination.AutoSize = true;
            this.labelDestination.Location = new System.Drawing.Point(24, 75);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.Size = new System.Drawing.Size(104, 20);
            this.labelDestination.TabIndex = 25;
            this.labelDestination.Text = "Destination :";
            // 
            // labelDestinationName
            // 
            this.labelDestinationName.AutoSize = true;
            this.labelDestinationName.Location = new System.Drawing.Point(134, 75);
            this.labelDestinationName.Name = "labelDestinationName";
            this.labelDestinationName.Size = new System.Drawing.Size(39, 20);
            this.labelDestinationName.TabIndex = 26;
            this.labelDestinationName.Text = "vide";
            // 
            // F_PelvanexTransportInfos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(963, 490);
            this.Name = "F_PelvanexTransportInfos";
            this.Text = "F_PelvanexTransportInfos";
            this.Load += new System.EventHandler(this.F_PelvanexTransportInfos_Load);
            this.panelButtons.ResumeLayout(false);
            this.panelFields.ResumeLayout(false);
            this.panelFields.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
