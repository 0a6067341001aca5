/*
 * Form for editing a label layout whose values live in static CConfBC fields: six lines each
 * carrying X, Y, F and L keys, plus size, offsets, zoom, model and printer. Load fills the zoom,
 * model and offset controls. Each zoom or offset change writes to CConfBC and redraws through
 * userControlLabelDesign1.PrintLabel. Save writes everything to a config section chosen by
 * CConfig.Etiquette1_2 and then calls CConfBC.Save. Cancel only closes, so in-memory CConfBC
 * values already changed by the controls are left as they are.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenviRia;
using TelneRo;

namespace IxroZa
{
	public class F_LabelEdit : F_Mother
    {
        private UC_LabelDesign userControlLabelDesign1;
        private Button buttonSave;
        private Button buttonCancel;
        private TextBox textBoxModel;
        private Label labelModel;
        private AdjustControl adjustControlOffsetX;
        private AdjustControl adjustControlOffsetY;
        private Label labelUnit;
        private Label labelZoom;
        private TextBox textBoxZoom;

        private System.ComponentModel.IContainer components = null;

        public F_LabelEdit()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which is what creates the design control.
            userControlLabelDesign1.Set();
        }

        public void SetFileName(string FN)
        {
            userControlLabelDesign1.m_FileName = FN;
        }

        // SODA labels have five lines.
        public void InitSoda(bool Soda)
        {
            if (Soda) userControlLabelDesign1.HideLine6();
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // With Etiquette1_2 equal to 1 the section name comes from UC_BarCode.m_Conf; any
            // other value uses "ETIQUETTE".
            if (CConfig.Etiquette1_2 == 1) SaveConf(UC_BarCode.m_Conf);
            else SaveConf("ETIQUETTE");
            CConfBC.Save();
            Close();
        }

        /// <summary>
        /// Writes 24 line keys, X1 to L6, from CConfBC. The offsets are taken from the adjust
        /// controls rather than from CConfBC, and the zoom is taken as raw text. It does not
        /// persist anything by itself; the caller must call CConfBC.Save afterwards.
        /// </summary>
        public void SaveConf(string section)
        {
            CConfBC.SetValue(section, "X1", CConfBC.X1);
            CConfBC.SetValue(section, "Y1", CConfBC.Y1);
            CConfBC.SetValue(section, "F1", CConfBC.F1);
            CConfBC.SetValue(section, "L1", CConfBC.L1);

            CConfBC.SetValue(section, "X2", CConfBC.X2);
            CConfBC.SetValue(section, "Y2", CConfBC.Y2);
            CConfBC.SetValue(section, "F2", CConfBC.F2);
            CConfBC.SetValue(section, "L2", CConfBC.L2);

            CConfBC.SetValue(section, "X3", CConfBC.X3);
            CConfBC.SetValue(section, "Y3", CConfBC.Y3);
            CConfBC.SetValue(section, "F3", CConfBC.F3);
            CConfBC.SetValue(section, "L3", CConfBC.L3);

            CConfBC.SetValue(section, "X4", CConfBC.X4);
            CConfBC.SetValue(section, "Y4", CConfBC.Y4);
            CConfBC.SetValue(section, "F4", CConfBC.F4);
            CConfBC.SetValue(section, "L4", CConfBC.L4);

            CConfBC.SetValue(section, "X5", CConfBC.X5);
            CConfBC.SetValue(section, "Y5", CConfBC.Y5);
            CConfBC.SetValue(section, "F5", CConfBC.F5);
            CConfBC.SetValue(section, "L5", CConfBC.L5);

            CConfBC.SetValue(section, "X6", CConfBC.X6);
            CConfBC.SetValue(section, "Y6", CConfBC.Y6);
            CConfBC.SetValue(section, "F6", CConfBC.F6);
            CConfBC.SetValue(section, "L6", CConfBC.L6);

            // The model text box is saved unconverted and only when a Code128 model is active.
            if (CConfBC.m_Code128 != 0) CConfBC.SetValue(section, "CODE128", textBoxModel.Text);

            CConfBC.SetValue(section, "LARGEUR", CConfBC.m_Largeur);
            CConfBC.SetValue(section, "HAUTEUR", CConfBC.m_Hauteur);

            CConfBC.SetValue(section, "OFFSETX", (adjustControlOffsetX.Get().ToString()));
            CConfBC.SetValue(section, "OFFSETY", (adjustControlOffsetY.Get().ToString()));
            CConfBC.SetValue(section, "ZOOM", (textBoxZoom.Text));
            if (Tools.IsValidString(CConfBC.m_Printer)) CConfBC.SetValue(section, "IMPRIMANTE", CConfBC.m_Printer);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Callback given to adjustControlOffsetX in Load: converts the new value with
        /// Tools.ConvToInt, stores it and redraws the preview. OffsetY mirrors it for Y.
        /// </summary>
        public void OffsetX(object obj)
        {
            CConfBC.m_OffsetX = Tools.ConvToInt(obj);
            userControlLabelDesign1.PrintLabel();
        }
        public void OffsetY(object obj)
        {
            CConfBC.m_OffsetY = Tools.ConvToInt(obj);
            userControlLabelDesign1.PrintLabel();
        }
        private void LabelEditForm_Load(object sender, EventArgs e)
        {
            // Captured first because setting the text to "0" fires comboBoxZoom_TextChanged, which
            // overwrites CConfBC.m_Zoom. For example, a stored zoom of 3 passes through "0" with
            // m_Zoom set to 0 and is then restored to 3 by the second assignment, so the preview
            // is redrawn at least once.
            var zoom = CConfBC.m_Zoom;
            textBoxZoom.Text = "0";
            textBoxZoom.Text = zoom.ToString();
            if (CConfBC.m_Code128 != 0)
            {
                // Reads key Code128 from the UC_BarCode.m_Conf section, defaulting to 2.
                if (CConfig.Etiquette1_2 == 1) textBoxModel.Text = CConfig.GetIntValue(UC_BarCode.m_Conf, "Code128", 2).ToString();
                else textBoxModel.Text = CConfBC.m_Code128.ToString();

            }

            if (Local.IsFrench())
            {
                adjustControlOffsetX.Set("Calage X", null, CConfBC.m_OffsetX, 1, OffsetX, false);
                adjustControlOffsetY.Set("Calage Y", null, CConfBC.m_OffsetY, 1, OffsetY, false);
            }
            else
            {
                labelModel.Visible = false;
                textBoxModel.Visible = false;
                adjustControlOffsetX.Set("X offset", null, CConfBC.m_OffsetX, 1, OffsetX, false);
                adjustControlOffsetY.Set("Y offset", null, CConfBC.m_OffsetY, 1, OffsetY, false);
                buttonCancel.Text = "Cancel";
                buttonSave.Text = "Save";
            }

            CConfig.ChangeAppearance(this);

            // Runs after the language branch, so a zero Code128 hides the model field in French
            // too.
            if (CConfBC.m_Code128 == 0)
            {
                textBoxModel.Visible = false;
                labelModel.Visible = false;
            }
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                if (UC_BarCode.m_ModeEVRAVIA == 1)
                {
                    userControlLabelDesign1.HideLine6();
                    userControlLabelDesign1.HideLine4();
                    userControlLabelDesign1.HideLine5();
                }
            }
        }

        private void comboBoxZoom_TextChanged(object sender, EventArgs e)
        {
            CConfBC.m_Zoom = Tools.ConvToInt(textBoxZoom.Text);
            userControlLabelDesign1.PrintLabel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonSave = new Button();
            this.userControlLabelDesign1 = new UC_LabelDesign();
            this.buttonCancel = new Button();
            this.textBoxModel = new TextBox();
            this.labelModel = new Label();
            this.adjustControlOffsetX = new AdjustControl();
            this.adjustControlOffsetY = new AdjustControl();
            this.labelUnit = new Label();
            this.labelZoom = new Label();
            this.textBoxZoom = new TextBox();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new Point(587, 321);
            this.buttonSave.Margin = new Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(150, 47);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonQuit_Click);
            // 
            // userControlLabelDesign1
            // 
            this.userControlLabelDesign1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.userControlLabelDesign1.BackColor = SystemColors.Control;
            this.userControlLabelDesign1.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.userControlLabelDesign1.Location = new Point(2, 102);
            this.userControlLabelDesign1.Margin = new Padding(5);
            this.userControlLabelDesign1.MaximumSize = new Size(1113, 241);
            this.userControlLabelDesign1.Name = "userControlLabelDesign1";
            this.userControlLabelDesign1.Size = new Size(834, 210);
            this.userControlLabelDesign1.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(434, 321);
            this.buttonCancel.Margin = new Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(145, 47);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // textBoxModel
            // 
            this.textBoxModel.Location = new Point(148, 38);
            this.textBoxModel.Name = "textBoxModel";
            this.textBoxModel.Size = new Size(96, 28);
            this.textBoxModel.TabIndex = 6;
            // 
            // labelModel
            // 
            this.labelModel.AutoSize = true;
            this.labelModel.Location = new Point(12, 40);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new Size(159, 21);
            this.labelModel.TabIndex = 7;
            this.labelModel.Text = "Modèle étiquette";
            // 
            // adjustControlOffsetX
            // 
            this.adjustControlOffsetX.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.adjustControlOffsetX.Location = new Point(364, 8);
            this.adjustControlOffsetX.Margin = new Padding(6, 8, 6, 8);
            this.adjustControlOffsetX.Name = "adjustControlOffsetX";
            this.adjustControlOffsetX.Size = new Size(256, 41);
            this.adjustControlOffsetX.TabIndex = 10;
            // 
            // adjustControlOffsetY
            // 
            this.adjustControlOffsetY.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.adjustControlOffsetY.Location = new Point(364, 42);
            this.adjustControlOffsetY.Margin = new Padding(6, 8, 6, 8);
            this.adjustControlOffsetY.Name = "adjustControlOffsetY";
            this.adjustControlOffsetY.Size = new Size(256, 41);
            this.adjustControlOffsetY.TabIndex = 11;
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new Point(727, 9);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new Size(115, 21);
            this.labelUnit.TabIndex = 12;
            this.labelUnit.Text = "Unit = 0,5mm";
            // 
            // labelZoom
            // 
            this.labelZoom.AutoSize = true;
            this.labelZoom.Location = new Point(12, 9);
            this.labelZoom.Name = "labelZoom";
            this.labelZoom.Size = new Size(55, 21);
            this.labelZoom.TabIndex = 13;
            this.labelZoom.Text = "Zoom";
            // 
            // textBoxZoom
            // 
            this.textBoxZoom.Location = new Point(148, 5);
            this.textBoxZoom.Name = "textBoxZoom";
            this.textBoxZoom.Size = new Size(96, 28);
            this.textBoxZoom.TabIndex = 14;
            this.textBoxZoom.TextChanged += new EventHandler(this.comboBoxZoom_TextChanged);
            // 
            // F_LabelEdit
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(850, 381);
            this.Controls.Add(this.textBoxZoom);
            this.Controls.Add(this.labelZoom);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.adjustControlOffsetY);
            this.Controls.Add(this.adjustControlOffsetX);
            this.Controls.Add(this.labelModel);
            this.Controls.Add(this.textBoxModel);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.userControlLabelDesign1);
            this.Margin = new Padding(4);
            this.Name = "F_LabelEdit";
            this.Text = "EditLabel";
            this.Load += new EventHandler(this.LabelEditForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
