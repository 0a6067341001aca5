using System;
using System.Windows.Forms;

namespace IxroZa
{
    /// <summary>
    /// Formulaire pour configurer la répétition d'une tâche
    /// </summary>
    public partial class F_TaskRepetition : F_Mother
    {
        /// <summary>
        /// Types de répétition
        /// </summary>
        public enum RepetitionType
        {
            /// <summary>
            /// SelectedType stays None unless the dialog is confirmed with OK.
            /// </summary>
            None,
            Weekly,
            Monthly,
            Yearly
        }

        /// <summary>
        /// Type de répétition sélectionné
        /// </summary>
        public RepetitionType SelectedType { get; private set; } = RepetitionType.None;

        /// <summary>
        /// Jour de la semaine sélectionné (pour répétition hebdomadaire)
        /// </summary>
        public DayOfWeek SelectedDay { get; private set; } = DayOfWeek.Monday;

        /// <summary>
        /// Intervalle en semaines (pour répétition hebdomadaire)
        /// </summary>
        public int WeekInterval { get; private set; } = 1;

        /// <summary>
        /// Jour du mois (pour répétition mensuelle)
        /// </summary>
        public int DayOfMonth { get; private set; } = 1;

        /// <summary>
        /// Jour de l'année (pour répétition annuelle - date fixe)
        /// </summary>
        public int DayOfYear { get; private set; } = 1;

        /// <summary>
        /// Mois de l'année (pour répétition annuelle - date fixe)
        /// </summary>
        public int MonthOfYear { get; private set; } = 1;

        /// <summary>
        /// Date de fin de répétition
        /// </summary>
        public DateTime EndDate { get; private set; } = DateTime.Now.AddMonths(6);

        /// <summary>
        /// Ajouter le préfixe -R- aux noms des tâches répétées
        /// </summary>
        public bool AddPrefix { get; private set; } = true;

        /// <summary>
        /// Constructeur
        /// </summary>
        public F_TaskRepetition()
        {
            InitializeComponent();
        }

        private void F_TaskRepetition_Load(object sender, EventArgs e)
        {
            TelneRo.CConfig.ChangeAppearance(this);
            SetLocalTexts();
            InitializeControls();
            UpdateInfo();
        }

        /// <summary>
        /// Configure les textes selon la langue
        /// </summary>
        private void SetLocalTexts()
        {
            // Titre de la fenêtre
            this.Text = "Configuration de répétition";

            // The French texts come from the designer, so only English needs overwriting.
            if (!TelneRo.Local.IsFrench())
            {
                // Textes en anglais
                this.Text = "Repetition Configuration";
                groupBoxType.Text = "Repetition Type";
                radioWeekly.Text = "Every week";
                radioMonthly.Text = "Every month";
                radioYearly.Text = "Every year";
                groupBoxWeekly.Text = "Weekly Configuration";
                groupBoxMonthly.Text = "Monthly Configuration";
                groupBoxYearly.Text = "Yearly Configuration";
                labelDay.Text = "Day of week:";
                labelWeekInterval.Text = "Every";
                labelWeeks.Text = "weeks";
                labelDayOfMonth.Text = "Day of month:";
                labelDayOfYear.Text = "Day:";
                labelMonthOfYear.Text = "Month:";
                labelEndDate.Text = "Repeat until:";
                checkAddPrefix.Text = "Add -R- prefix to repeated task names";
                buttonOK.Text = "OK";
                buttonCancel.Text = "Cancel";
            }
        }

        /// <summary>
        /// Initialise les contrôles
        /// </summary>
        private void InitializeControls()
        {
            // Remplir la liste des jours de la semaine
            comboDayOfWeek.Items.Clear();
            if (TelneRo.Local.IsFrench())
            {
                comboDayOfWeek.Items.AddRange(new object[] {
                    "Lundi", "Mardi", "Mercredi", "Jeudi", "Vendredi", "Samedi", "Dimanche"
                });
            }
            else
            {
                comboDayOfWeek.Items.AddRange(new object[] {
                    "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday"
                });
            }
            // The item order must match the index arithmetic in buttonOK_Click.
            comboDayOfWeek.SelectedIndex = 0;

            // Remplir la liste des mois
            comboMonthOfYear.Items.Clear();
            if (TelneRo.Local.IsFrench())
            {
                comboMonthOfYear.Items.AddRange(new object[] {
                    "Janvier", "Février", "Mars", "Avril", "Mai", "Juin",
                    "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre"
                });
            }
            else
            {
                comboMonthOfYear.Items.AddRange(new object[] {
                    "January", "February", "March", "April", "May", "June",
                    "July", "August", "September", "October", "November", "December"
                });
            }
            // Index 0 must stay January, because buttonOK_Click turns the index into a month
            // number by adding one.
            comboMonthOfYear.SelectedIndex = 0;

            // Défaut : répétition hebdomadaire
            radioWeekly.Checked = true;
            // Setting these values raises ValueChanged where a handler is attached, and that
            // refreshes the info label.
            numWeekInterval.Value = 1;
            numDayOfMonth.Value = 1;
            numDayOfYear.Value = 1;

            // Date de fin par défaut : 6 mois
            datePickerEnd.Value = DateTime.Now.AddMonths(6);

            checkAddPrefix.Checked = true;

            // radioWeekly is already checked in the designer, so setting Checked again raises no
            // CheckedChanged. This explicit call is what syncs the group boxes on load.
            UpdateUI();
        }

        /// <summary>
        /// Gestion du changement de type de répétition
        /// </summary>
        private void radioWeekly_CheckedChanged(object sender, EventArgs e)
        {
            // Switching type raises this for both the old and the new button, so UpdateUI runs
            // twice per change.
            UpdateUI();
        }

        private void radioMonthly_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void radioYearly_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Met à jour l'interface utilisateur selon le type de répétition sélectionné
        /// </summary>
        private void UpdateUI()
        {
            // Afficher uniquement le groupe du type sélectionné
            bool isWeekly = radioWeekly.Checked;
            bool isMonthly = radioMonthly.Checked;
            bool isYearly = radioYearly.Checked;

            // All three group boxes share the same location, so exactly one must be visible at a
            // time.
            groupBoxWeekly.Visible = isWeekly;
            groupBoxMonthly.Visible = isMonthly;
            groupBoxYearly.Visible = isYearly;

            // Activer/désactiver les contrôles
            comboDayOfWeek.Enabled = isWeekly;
            numWeekInterval.Enabled = isWeekly;
            numDayOfMonth.Enabled = isMonthly;
            numDayOfYear.Enabled = isYearly;
            comboMonthOfYear.Enabled = isYearly;

            UpdateInfo();
        }

        /// <summary>
        /// Gestion du changement de jour de semaine
        /// </summary>
        private void comboDayOfWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        /// <summary>
        /// Gestion du changement d'intervalle
        /// </summary>
        private void numWeekInterval_ValueChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        /// <summary>
        /// Gestion du changement de date de fin
        /// </summary>
        private void datePickerEnd_ValueChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        /// <summary>
        /// Met à jour l'information sur le nombre de tâches qui seront créées
        /// </summary>
        private void UpdateInfo()
        {
            // With no type checked, the estimate stays 0.
            int occurrences = 0;

            if (radioWeekly.Checked)
            {
                occurrences = CalculateWeeklyOccurrences();
            }
            else if (radioMonthly.Checked)
            {
                occurrences = CalculateMonthlyOccurrences();
            }
            else if (radioYearly.Checked)
            {
                occurrences = CalculateYearlyOccurrences();
            }

            if (TelneRo.Local.IsFrench())
                labelInfo.Text = $"Environ {occurrences} occurrence(s)";
            else
                labelInfo.Text = $"Approximately {occurrences} occurrence(s)";
        }

        /// <summary>
        /// Calcule le nombre d'occurrences hebdomadaires
        /// </summary>
        private int CalculateWeeklyOccurrences()
        {
            // Both values carry a time of day, so the week count can shift by one depending on the
            // hour.
            DateTime start = DateTime.Now;
            DateTime end = datePickerEnd.Value;
            TimeSpan diff = end - start;

            // Whole weeks only, truncated: an end 20 days away gives 2.86, so 2 weeks; with an
            // interval of 3 that makes 0. The interval control's minimum of 1 keeps the division
            // from hitting zero.
            int weeks = (int)(diff.TotalDays / 7);
            int occurrences = weeks / (int)numWeekInterval.Value;

            return Math.Max(0, occurrences);
        }

        /// <summary>
        /// Calcule le nombre d'occurrences mensuelles
        /// </summary>
        private int CalculateMonthlyOccurrences()
        {
            DateTime start = DateTime.Now;
            DateTime end = datePickerEnd.Value;

            // Counts calendar month boundaries and ignores the day: from 31 January to 1 February
            // gives 1, from 1 January to 31 January gives 0. The chosen day of month is not taken
            // into account.
            int occurrences = (end.Year - start.Year) * 12 + (end.Month - start.Month);
            return Math.Max(0, occurrences);
        }

        /// <summary>
        /// Calcule le nombre d'occurrences annuelles
        /// </summary>
        private int CalculateYearlyOccurrences()
        {
            DateTime start = DateTime.Now;
            DateTime end = datePickerEnd.Value;

            // Only the year numbers are compared: from 31 December to 1 January gives 1, while a
            // span of almost two years inside the same pair of years can give 1.
            return Math.Max(0, end.Year - start.Year);
        }

        /// <summary>
        /// Validation et fermeture OK
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Vérifier la date de fin
            if (datePickerEnd.Value <= DateTime.Now)
            {
                // The end date check above also compares the time of day held by the picker, not
                // only the date.
                string message = TelneRo.Local.IsFrench() ?
                    "La date de fin doit être dans le futur." :
                    "The end date must be in the future.";
                MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning here keeps the dialog open and leaves every public property unchanged.
                return;
            }

            // Récupérer les valeurs sélectionnées
            if (radioWeekly.Checked)
            {
                SelectedType = RepetitionType.Weekly;
                // Combo index 0 is Monday but DayOfWeek counts from Sunday = 0, so one is added
                // and wrapped: index 0 gives 1 (Monday), index 6 gives 7 % 7 = 0 (Sunday). The day
                // lists filled in InitializeControls must keep Monday first for this to hold.
                SelectedDay = (DayOfWeek)((comboDayOfWeek.SelectedIndex + 1) % 7); // Lundi = 1, Dimanche = 0
                WeekInterval = (int)numWeekInterval.Value;
            }
            else if (radioMonthly.Checked)
            {
                SelectedType = RepetitionType.Monthly;
                DayOfMonth = (int)numDayOfMonth.Value;
            }
            else if (radioYearly.Checked)
            {
                SelectedType = RepetitionType.Yearly;
                DayOfYear = (int)numDayOfYear.Value;
                MonthOfYear = comboMonthOfYear.SelectedIndex + 1; // Janvier = 1
            }

            // The end date and prefix are stored whatever the type. Only the checked type's fields
            // are refreshed; the others keep their defaults.
            EndDate = datePickerEnd.Value;
            AddPrefix = checkAddPrefix.Checked;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Annulation
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
