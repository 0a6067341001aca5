using TelneRo;
using static TelneRo.Pro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TaltalixLib
{
    public partial class UC_LicenceDetails : UserControl
    {
        /// <summary>
        /// Number to decode. Null or empty means decode the text box content instead.
        /// </summary>
        private String m_LicenceNumber;

        public UC_LicenceDetails()
            : this(null)
        {
        }

        /// <summary>
        /// The number is only decoded on Load, once the combo boxes hold their items.
        /// </summary>
        public UC_LicenceDetails(string licenceNumber)
        {
            InitializeComponent();
            m_LicenceNumber = licenceNumber;
        }

        /// <summary>
        /// Previous details are cleared first, so a number that cannot be read leaves the fields
        /// empty.
        /// </summary>
        public void SetLicenseNumber(String licenseNumber)
        {
            EmptyAllDetailFields();
            m_LicenceNumber = licenseNumber;
            textBoxLicence.Text = licenseNumber;
            LicenceNumberToDetails();
        }

        public void SetOPH()
        {
            EmptyAllDetailFields();
            EmptyLicenseNumber();
            comboBoxVersion.Text = LicenseVersionName.V4.ToString();
            numOptions.Value = 1;
            // The duration change handler already sets this date; the next line sets it again to
            // the same rule.
            comboBoxDuration.Text = EnumLicenseDuration.ONE_YEAR.Description;
            dateTimePickerEndValidity.Value = DateTime.Now + EnumLicenseDuration.ONE_YEAR.Duration;
            textBoxSerial.Text = "";
            textBoxSerial.Focus();
        }

        public void SetSoltiscan()
        {
            EmptyAllDetailFields();
            EmptyLicenseNumber();
            comboBoxVersion.Text = LicenseVersionName.V5.ToString();
            numOptions.Value = 1;
            comboBoxDuration.Text = EnumLicenseDuration.ONE_YEAR.Description;
            dateTimePickerEndValidity.Value = DateTime.Now + EnumLicenseDuration.ONE_YEAR.Duration;
            textBoxSerial.Text = "";
            textBoxSerial.Focus();
        }

        public void SetV5OneYear()
        {
            EmptyAllDetailFields();
            EmptyLicenseNumber();
            comboBoxVersion.Text = LicenseVersionName.V5.ToString();
            numOptions.Value = 9;
            comboBoxDuration.Text = EnumLicenseDuration.ONE_YEAR.Description;
            // Set the date after the duration, because selecting the duration fires
            // comboBoxDuration_SelectedValueChanged, which resets the date to now plus 365 days.
            // Here the end date is the first of next month plus 365 days: from mid-month, that is
            // the 1st of the month after next, one year on.
            dateTimePickerEndValidity.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1)
                + EnumLicenseDuration.ONE_YEAR.Duration;
            textBoxSerial.Text = "";
            textBoxSerial.Focus();
        }

        public void SetV4()
        {
            EmptyAllDetailFields();
            EmptyLicenseNumber();
            comboBoxVersion.Text = LicenseVersionName.V4.ToString();
            numOptions.Value = 9;
            comboBoxDuration.Text = EnumLicenseDuration.ONE_YEAR.Description;
            dateTimePickerEndValidity.Value = DateTime.Now + EnumLicenseDuration.ONE_YEAR.Duration;
            textBoxSerial.Text = "";
            textBoxSerial.Focus();
        }

        /// <summary>
        /// Returns null when a field is invalid; the reason is shown in labelMessage.
        /// </summary>
        public CLicense GetLicense()
        {
            return DetailsToLicense();
        }

        private void SetComboBoxVersion()
        {
            var options = new List<String>()
            {
                LicenseVersionName.V4.ToString()
                ,LicenseVersionName.V5.ToString()
            };
            comboBoxVersion.Items.AddRange(options.ToArray());
            // DropDownList limits the version to the listed names that DetailsToLicense parses.
            comboBoxVersion.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void SetComboBoxDuration()
        {
            var options = EnumLicenseDuration.ToStringList();
            comboBoxDuration.Items.AddRange(options.ToArray());
            comboBoxDuration.DropDownStyle = ComboBoxStyle.DropDownList;
        }


        private void SetErrorMessage(String msg = "")
        {
            labelMessage.Text = msg;
            // An empty message hides the label.
            labelMessage.Visible = msg.IsValidString();
        }

        /// <summary>
        /// Fixed duration presets. Each description is both a combo item and the lookup key, so
        /// descriptions must stay unique. Durations are day counts (365, 180, 30), not calendar
        /// months.
        /// </summary>
        internal class EnumLicenseDuration
        {
            public static IEnumerable<EnumLicenseDuration> Values
            {
                get
                {
                    yield return ONE_YEAR;
                    yield return SIX_MONTHS;
                    yield return ONE_MONTH;
                }
            }

            public static readonly EnumLicenseDuration ONE_YEAR = new EnumLicenseDuration("1 an", new TimeSpan(365, 0, 0, 0));
            public static readonly EnumLicenseDuration SIX_MONTHS = new EnumLicenseDuration("6 mois", new TimeSpan(180, 0, 0, 0));
            public static readonly EnumLicenseDuration ONE_MONTH = new EnumLicenseDuration("1 mois", new TimeSpan(30, 0, 0, 0));

            public String Description { get; private set; }
            public TimeSpan Duration { get; private set; }

            public static List<String> ToStringList()
            {
                var result = new List<String>();

                foreach(EnumLicenseDuration enumLicenseDuration in EnumLicenseDuration.Values)
                {
                    result.Add(enumLicenseDuration.Description);
                }

                return result;
            }

            /// <summary>
            /// Returns null when no preset has this exact description.
            /// </summary>
            public static EnumLicenseDuration GetEnumFromDescription(String description)
            {
                foreach(EnumLicenseDuration enumLicenseDuration in EnumLicenseDuration.Values)
                {
                    if (enumLicenseDuration.Description == description)
                        return enumLicenseDuration;
                }

                return null;
            }

            private EnumLicenseDuration(String description, TimeSpan duration)
            {
                this.Description = description;
                this.Duration = duration;
            }
        }

        private void EmptyLicenseNumber()
        {
            textBoxLicence.Text = "";
            m_LicenceNumber = "";
        }

        private void LicenceNumberToDetails()
        {
            if (!m_LicenceNumber.IsValidString())
                m_LicenceNumber = textBoxLicence.Text;

            if (!m_LicenceNumber.IsValidString())
            {
                m_LicenceNumber = null;
                SetErrorMessage("Pas de licence saisie");
            }

            // The SOK3 form is tried first. An empty serial means the number was not read, so the
            // SOK2 form is tried next.
            CLicense license = SOK3(m_LicenceNumber);
            LicenseVersionName version = LicenseVersionName.V5;

            if (!license.Serial.IsValidString())
            {
                version = LicenseVersionName.V4;
                license = SOK2(m_LicenceNumber);
                // NbMois must be set before GetEnd is called, because the shown end date comes
                // from GetEnd and not from the decoded date.
                license.NbMois = 90;
                license.ValidityDate = license.GetEnd();
            }

            if (!license.Serial.IsValidString())
            {
                version = LicenseVersionName.UNKNOWN;
                SetErrorMessage("Numéro de licence non reconnu");
                EmptyAllDetailFields();
                return;
            }

            comboBoxVersion.Text = version.ToString();
            numOptions.Value = license.Options;
            // A decoded date matches no preset, so the duration is cleared. The change handler
            // ignores an empty text.
            comboBoxDuration.Text = "";

            // DateTimePicker throws when the value is outside MinDate..MaxDate, so an out-of-range
            // decoded date shows as MinDate.
            try
            {
                dateTimePickerEndValidity.Value = license.ValidityDate;
            }
            catch
            {
                dateTimePickerEndValidity.Value = dateTimePickerEndValidity.MinDate;
            }

            textBoxSerial.Text = license.Serial;
        }

        private bool FieldsAreValid()
        {
            String version = comboBoxVersion.Text;

            if (!version.IsValidString())
            {
                SetErrorMessage("Choix de version invalide");
                return false;
            }

            Decimal numOptionsValue = numOptions.Value;
            
            if(numOptionsValue <= 0)
            {
                SetErrorMessage("Aucune options");
                return false;
            }

            String serial = textBoxSerial.Text;

            if (!serial.IsValidString())
            {
                SetErrorMessage("Numéro de série invalide");
                return false;
            }

            return true;
        }

        private CLicense DetailsToLicense()
        {
            if (!FieldsAreValid())
                return null;
            
            // Only OPH and Soltiscan are encoded below; any other parsed version returns the
            // licence without a code.
            Enum.TryParse(comboBoxVersion.Text, out LicenseVersionName version);
            Decimal numOptionsValue = numOptions.Value;
            DateTime dateTimeValue = dateTimePickerEndValidity.Value;
            String serial = textBoxSerial.Text;

            CLicense result = new CLicense();
            result.Serial = serial;
            result.Options = numOptionsValue.ConvToInt();
            result.ValidityDate = dateTimeValue;

            switch(version)
            {
                case LicenseVersionName.V4:
                    // OPH keys take at most 9 options, though the picker allows up to 300.
                    if (result.Options > 9) result.Options = 9;
                    // Encoding uses the entered date; only afterwards is ValidityDate replaced by
                    // GetEnd, so the returned date can differ from the picker.
                    result.EncodeV4();
                    result.NbMois = 90;
                    result.ValidityDate = result.GetEnd();
                    break;
                case LicenseVersionName.V5:
                    result.EncodeV5();
                    break;
            }

            // Clearing the stored number makes the next decode read the text box.
            m_LicenceNumber = "";

            return result;
        }

        private void DisplayLicenseCode()
        {
            CLicense license = DetailsToLicense();

            if (license == null)
                return;

            textBoxLicence.Text = license.Code;
        }

        private void UC_LicenceDetails_Load(object sender, EventArgs e)
        {
            SetComboBoxVersion();
            SetComboBoxDuration();
            SetErrorMessage("");

            // The combo boxes are filled before decoding so the version text can select an item.
            if (m_LicenceNumber.IsValidString())
                LicenceNumberToDetails();
        }

        public void EmptyAllDetailFields()
        {
            comboBoxVersion.Text = "";
            numOptions.Value = 1;
            comboBoxDuration.Text = "";
            dateTimePickerEndValidity.Value = DateTime.Now;
            textBoxSerial.Text = "";
        }

        private void buttonLicenceToDetails_Click(object sender, EventArgs e)
        {
            LicenceNumberToDetails();
        }

        private void buttonDetailsToLicence_Click(object sender, EventArgs e)
        {
            DisplayLicenseCode();
        }

        private void textBoxLicence_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing drops the stored number so that decoding uses the edited text box content.
            m_LicenceNumber = null;
        }

        private void comboBoxDuration_SelectedValueChanged(object sender, EventArgs e)
        {
            String selectedDescription = comboBoxDuration.Text;

            if (!selectedDescription.IsValidString())
                return;

            EnumLicenseDuration enumLicenseDuration = EnumLicenseDuration.GetEnumFromDescription(selectedDescription);

            if (enumLicenseDuration == null)
                return;

            dateTimePickerEndValidity.Value = DateTime.Now + enumLicenseDuration.Duration;
        }
    }
}
