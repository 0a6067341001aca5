/*
 * A WinForms user control that shows a column of configuration buttons. They edit the settings
 * file as text, restart the application, open Explorer or a configuration selector, change
 * colours, open the printer settings, manage user rights, and back up data before loading a sample
 * configuration. The constructor builds the buttons and sets French tooltips. The Load handler
 * then swaps labels and tooltips for localized text when the interface is not French, and decides
 * whether the admin and printer buttons are visible. Each click handler works on its own and
 * shares only the tooltip object and the static state in CConfig, Local and Tools.
 */
namespace IxroZa
{
    using TelneRo;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class UC_ToolsConfig : UC_Mother
    {
        private Button buttonFiles;
        private Button buttonReset;
        private Button buttonEdit;
        private Button buttonColor;
        private Button buttonPrinter;
        private Button buttonAdmin;
        private Button buttonSamples;
        /// <summary>
        /// One tooltip object serves every button; the Load handler overwrites the French texts set
        /// in the constructor when the interface is not French.
        /// </summary>
        private ToolTip TP = FendatraDesign.MyToolTip();
        private IContainer components = null;

        public UC_ToolsConfig()
        {
            this.InitializeComponent();
            // buttonAdmin gets no tooltip here or in the Load handler.
            TP.SetToolTip(buttonEdit, "Edite le fichier de paramètres en mode texte");
            TP.SetToolTip(buttonReset, "Relance l'application pour valider les paramètres");
            TP.SetToolTip(buttonFiles, "Ouvre un explorateur dans le dossier de GSM");
            TP.SetToolTip(buttonColor, "Change les couleurs de l'interface");
            TP.SetToolTip(buttonPrinter, "Configuration des imprimantes avec Windows");
            TP.SetToolTip(buttonSamples, "Charger une configuration d'exemple TALVEX");
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            bool b = true;
            // Holding Control skips the confirmation; otherwise the user's answer decides whether
            // the file is opened.
            if (!Tools.ControlKeyPressed()) b = Local.MyQuestion2(this, "Editer la configuration en mode texte ?", "Do you want to edit configuration file ?");
            if(!b) return;
            Tools.Launcher("GSM.ini", true);
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // The English prompt comes from text index 180, while the French one is passed inline
            // as the first argument.
            string str =  Local.Text(180);
            bool b = Local.MyQuestion2(this, "Voulez-vous relancer l'application", str);
            if (b)
            {
                FendatraProcess.Suicide3(this);
                System.Windows.Forms.Application.Exit();
            }
        }

        private void buttonFiles_Click(object sender, EventArgs e)
        {
            // Control held opens the configuration selector, coloured like this control; a plain
            // click opens Explorer in the process working directory, which need not be the
            // executable's folder.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                // The warning does not stop the selector from opening.
                if (CConfig.CRM != 0) MessageBox.Show("Vous risquez de modifier la configuration de votre CRM !");
                F_SelectConfig frm=new F_SelectConfig();
                frm.SetColors(BackColor, buttonEdit.BackColor);
                frm.ShowDialog();
            }
            else
            {
                String str = Environment.CurrentDirectory;
                Tools.Launcher("Explorer.exe", str);
            }
            
        }

        private void ToolsConfigControl_Load(object sender, EventArgs e)
        {
            if (!Local.French())
            {
                buttonEdit.Text = Local.Text(301);
                buttonReset.Text = Local.Text(302);
                buttonFiles.Text = Local.Text(303);
                buttonColor.Text = Local.Text(440);
                buttonPrinter.Text = Local.Text(456);
                buttonSamples.Text = Local.Text(663);
                TP.SetToolTip(buttonEdit, Local.Text(305));
                TP.SetToolTip(buttonReset, Local.Text(306));
                TP.SetToolTip(buttonFiles, Local.Text(308));
                TP.SetToolTip(buttonColor, Local.Text(440));
                TP.SetToolTip(buttonPrinter, Local.Text(456));
                TP.SetToolTip(buttonSamples, Local.Text(662));
            }
            // Hidden by default; it is shown only when login is enabled and the rights test on bit
            // 7 succeeds.
            buttonAdmin.Visible = false;
            if (CConfig.Login)
            {
                if (Tools.TestBit(F_Mother.m_Rights, 7)) buttonAdmin.Visible = true;
            }
            // The printer button is shown only when CConfig.Etiquette is nonzero.
            buttonPrinter.Visible = CConfig.Etiquette != 0;
        }

        /// <summary>
        /// A nonzero FirstTime relabels the confirm button from save to continue.
        /// CConfig.ChangeAppearance runs before the dialog opens, and the four field names are what
        /// the colour form lists.
        /// </summary>
        public void ButtonColorClick(int FirstTime)
        {
            string str = Local.Text("Enregistrer", 623);
            if (FirstTime != 0) str = Local.Text("Continuer", 495);
            string str2 = Local.Text("Choisissez vos couleurs", 388);
            ColorSelectForm form = new ColorSelectForm();
            form.InitField(new string[] { "WINDOWS", "BUTTONS", "PANELS", "TABLES" });
            CConfig.ChangeAppearance(this);
            form.Set(base.ParentForm, "GSM");
            form.SetFormTexts(Local.Text("Couleur", 441), Local.Text("Choisir", 455), str, Local.Text("Personnalisé", 562), str2);
            form.m_Modif = true;
            form.ShowDialog();
        }


        private void buttonColor_Click(object sender, EventArgs e)
        {
            ButtonColorClick(0);
        }

        private void buttonPrinter_Click(object sender, EventArgs e)
        {
            // Opens the Printers folder through the SysWOW64 copy of control.exe, a fixed path.
            Tools.Launcher(@"c:\Windows\SysWOW64\control.exe", "printers");

        }

        private void ButtonAdmin_Click(object sender, EventArgs e)
        {
            // Both rights lists hold 28 entries in matching order, so an entry added to one needs
            // its counterpart at the same position in the other; Local.IsFrench picks which list
            // is sent to the manager.
            CManager f=new CManager();
            // enregistre fr/am
            List<string> rights = new List<string>() { "Entrer des produits", "Sortir des produits",
                "Créer/Modifier des produits", "Faire l'inventaire", "Onglet outils", "Afficher le journal",
                "Exporter des produits", "Administrer", "Onglet fournisseurs", "Onglet clients",
                "Exporter le journal", "Voir les PUA", "Voir les PUV", "Onglet étiquettes",
                "Onglet commandes","Onglet affaires", "Gérer les paniers", "Utiliser les paniers",
                "Lecteur Batch","Alarmes", "Données", "Requêtes",
                "Onglet budgets","Onglet Composition", "Modifier les prix", "SmartSheet",
                "Modifier le journal", "Bloquer/Débloquer des produits"};
            // enregistre anglais
            List<string> rights_us= new List<string>() { "Enter products", "Exit products",
                 "Create / Edit Products", "Take inventory", "Tools tab", "View the logbook",
                 "Export products", "Administer", "Suppliers Tab", "Customers tab",
                 "Export the logbook", "See buying prices", "See selling prices", "Labels tab", 
                 "Orders tab","Projects Tab", "Manage the carts", "Use the carts",
                 "Batch barcode reader","Alarms", "Data","Queries", 
                 "Budget Tab","Composition Tab", "Change Prices", "SmartSheet",
                 "Logbook Modification","Block/Unblock products"};
            f.SetColors(BackColor, buttonAdmin.BackColor);
            if (Local.IsFrench()) f.Settings(rights); else f.Settings(rights_us);
        }

        string DateToFileName(DateTime dt)
        {
            string s;
            // Parts are not zero-padded, so minute 5 appears as "5". The piece after the month is
            // an underscore followed by a space, so the name contains a space.
            s = dt.Year.ToString()+"_"+dt.Month.ToString()+ "_ " + dt.Day.ToString() + "_" + dt.Hour.ToString() + "_" + dt.Minute.ToString();
            return s;
        }

        private void buttonSamples_Click(object sender, EventArgs e)
        {
            // The message is shown before any copy runs. The .mdb is copied only if it exists, but
            // GSM.ini is copied unconditionally, and File.Copy throws if it is missing. Both
            // copies overwrite existing files of the same name in the working directory.
            string s = "GSM_" + DateToFileName(DateTime.Now);
            Local.MsgBox("Vos données sont sauvées sous ", "Your data are saved in the files ",s);
            // save mdb
            if (File.Exists("GSM.mdb")) File.Copy("GSM.mdb",s+".mdb",true);
            // sauvegares
            File.Copy("GSM.ini", s + ".ini", true);
            // loads new
            F_SelectConfig2 f=new F_SelectConfig2();
            // The sample configuration dialog opens only after both backups are written.
            f.ShowDialog();
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons are stacked 60 pixels apart: edit, reset, files, colour, samples, printer, then
        /// admin. Visibility for admin and printer is set later by the Load handler, not here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(UC_ToolsConfig));
            this.buttonFiles = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonColor = new System.Windows.Forms.Button();
            this.buttonPrinter = new System.Windows.Forms.Button();
            this.buttonAdmin = new System.Windows.Forms.Button();
            this.buttonSamples = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonFiles
            // 
            this.buttonFiles.Image = ((System.Drawing.Image)(resources.GetObject("buttonFiles.Image")));
            this.buttonFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonFiles.Location = new System.Drawing.Point(5, 124);
            this.buttonFiles.Name = "buttonFiles";
            this.buttonFiles.Size = new System.Drawing.Size(149, 54);
            this.buttonFiles.TabIndex = 79;
            this.buttonFiles.Text = "Fichiers";
            this.buttonFiles.UseVisualStyleBackColor = true;
            this.buttonFiles.Click += new System.EventHandler(this.buttonFiles_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Image = ((System.Drawing.Image)(resources.GetObject("buttonReset.Image")));
            this.buttonReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonReset.Location = new System.Drawing.Point(5, 64);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(149, 54);
            this.buttonReset.TabIndex = 78;
            this.buttonReset.Text = "Réinitialiser";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Location = new System.Drawing.Point(5, 4);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(149, 54);
            this.buttonEdit.TabIndex = 77;
            this.buttonEdit.Text = "Editer";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonColor
            // 
            this.buttonColor.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor.Image")));
            this.buttonColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonColor.Location = new System.Drawing.Point(3, 184);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(149, 54);
            this.buttonColor.TabIndex = 80;
            this.buttonColor.Text = "Couleurs";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonPrinter
            // 
            this.buttonPrinter.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrinter.Image")));
            this.buttonPrinter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrinter.Location = new System.Drawing.Point(3, 304);
            this.buttonPrinter.Name = "buttonPrinter";
            this.buttonPrinter.Size = new System.Drawing.Size(149, 54);
            this.buttonPrinter.TabIndex = 81;
            this.buttonPrinter.Text = "Imprimantes";
            this.buttonPrinter.UseVisualStyleBackColor = true;
            this.buttonPrinter.Click += new System.EventHandler(this.buttonPrinter_Click);
            // 
            // buttonAdmin
            // 
            this.buttonAdmin.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdmin.Image")));
            this.buttonAdmin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdmin.Location = new System.Drawing.Point(3, 364);
            this.buttonAdmin.Name = "buttonAdmin";
            this.buttonAdmin.Size = new System.Drawing.Size(149, 54);
            this.buttonAdmin.TabIndex = 82;
            this.buttonAdmin.Text = "Administration";
            this.buttonAdmin.UseVisualStyleBackColor = true;
            this.buttonAdmin.Click += new System.EventHandler(this.ButtonAdmin_Click);
            // 
            // buttonSamples
            // 
            this.buttonSamples.Image = ((System.Drawing.Image)(resources.GetObject("buttonSamples.Image")));
            this.buttonSamples.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSamples.Location = new System.Drawing.Point(3, 244);
            this.buttonSamples.Name = "buttonSamples";
            this.buttonSamples.Size = new System.Drawing.Size(149, 54);
            this.buttonSamples.TabIndex = 83;
            this.buttonSamples.Text = "Exemples";
            this.buttonSamples.UseVisualStyleBackColor = true;
            this.buttonSamples.Click += new System.EventHandler(this.buttonSamples_Click);
            // 
            // UC_ToolsConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonSamples);
            this.Controls.Add(this.buttonAdmin);
            this.Controls.Add(this.buttonPrinter);
            this.Controls.Add(this.buttonColor);
            this.Controls.Add(this.buttonFiles);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonEdit);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "UC_ToolsConfig";
            this.Size = new System.Drawing.Size(160, 528);
            this.Load += new System.EventHandler(this.ToolsConfigControl_Load);
            this.ResumeLayout(false);

        }
    }
}
