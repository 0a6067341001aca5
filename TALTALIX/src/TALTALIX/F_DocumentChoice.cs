/*
 * Shows a dialog that lists document templates from the model directory, grouped by the text
 * before their first '_' or '-'. It creates a new document from the chosen template by copying it
 * and filling § placeholders with company and contact data through Excel, Word or Outlook
 * wrappers. Text and PDF templates are only copied and opened. Each successfully built document is
 * then recorded in the database with the user's comment. Callers must supply the company and
 * contact data first, through one of the Set overloads or InitForAction. In the non-interactive
 * mode, InitForAction stores an action string, and Load runs Execute and closes the form. The
 * caller reads NewSale and GetFileName after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ELMERIA;
using TelneRo;
using ZentaLin;
using BeldaTro;
using TaltalixLib;

namespace TALTALIX
{
    public class F_DocumentChoice : Form
    {
        /// <summary>
        /// Company whose fields fill the placeholders; set by Set, and replaced by the company
        /// loaded in GetFirstContact.
        /// </summary>
        ELMERIA.CCompany m_Company = null;
        /// <summary>
        /// Contact data used by every builder; BuildExcel and BuildWord dereference it, so Set or a
        /// successful InitForAction must run before a document is created.
        /// </summary>
        ELMERIA.CDocData m_Data;

        const string DIR_DOC = "DOC";
        /// <summary>
        /// Subdirectory name passed to CDocParams.GetPath and MyPath to find the template files.
        /// </summary>
        const string DIR_MODELE = "MODELE";

        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Label labelModele;
        private System.Windows.Forms.ListBox listBoxModele;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonModifier;
        private System.Windows.Forms.TextBox textBoxComment;
        private OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button rButtonView;
        private CheckBox checkBoxPdf;
        /// <summary>
        /// When true, the Load handler runs Execute and closes the form without waiting for the
        /// user.
        /// </summary>
        bool m_AutoMail = false;
        /// <summary>
        /// Action text such as "Mail X" or "Print Y", parsed by Execute to pick a template name.
        /// </summary>
        string m_Action = "";
        bool m_AutoClose = false; // Auto close excel
        private System.Windows.Forms.ListBox listBoxType;
        private System.Windows.Forms.Label labelType;
        /// <summary>
        /// Template directory resolved once in Init and shared by both list boxes.
        /// </summary>
        string m_DirPath = null;
        /// <summary>
        /// Result code for the automatic mode: 1 no contact, 2 contact without mail, 3 build
        /// failure in Execute; stays 0 otherwise.
        /// </summary>
        public int Error = 0;

        /// <summary>
        /// Set by buttonCreate_Click when the created file name contains FACTURE or INVOICE, in any
        /// letter case.
        /// </summary>
        bool m_NewSale = false;
        /// <summary>
        /// File name of the last document prepared by CreateDoc; it is assigned before the build,
        /// so it holds a value even when the build fails.
        /// </summary>
        String m_FileName = "";
        private System.ComponentModel.IContainer components = null;

        public F_DocumentChoice()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets a static flag on CDocParams, so it affects every later CDocParams; nothing here
        /// sets it back to false.
        /// </summary>
        public void SetFileNameFormat(CConfigTALTALIX.Custom val)
        {
            if (val == CConfigTALTALIX.Custom.BELVERA) CDocParams.m_Belvera = true;
        }

        /// <summary>
        /// Fills the type list from the template file names.
        /// </summary>
        private void Init()
        {
            m_DirPath = CDocParams.GetPath(DIR_MODELE);
            // A missing template directory is created and populated by InitModel before it is
            // listed.
            if (!Directory.Exists(m_DirPath))
                TaltalixExcelClass.InitModel(m_DirPath);

            listBoxType.Items.Clear();
            System.Windows.Forms.ListBox lsttmp = new System.Windows.Forms.ListBox();
            // A throwaway list box only collects the raw file names.
            FendatraFile.DirToList(lsttmp, m_DirPath, "*.*", true);
            for (int n = 0; n < lsttmp.Items.Count; n++)
            {
                string s = (string)lsttmp.Items[n];
                // The type is the text before the first '_' or '-': "Devis_Standard.xls" gives
                // "Devis". A name with neither separator yields the whole name. Repeated types are
                // added once.
                string[] to = s.Split(new char[2] { '_', '-' });
                if (!listBoxType.Items.Contains(to[0]))
                    listBoxType.Items.Add(to[0]);
            }
            InittoolTip();
        }

        /// <summary>
        /// Lists only the files named "&lt;type&gt;_*.*" and strips the "&lt;type&gt;_" part for
        /// display; GetSelected adds it back to rebuild the real file name.
        /// </summary>
        private void listBoxType_Click(object sender, EventArgs e)
        {
            string ltype = (string)listBoxType.SelectedItem;
            FendatraFile.DirToList(listBoxModele, m_DirPath, ltype + "_*.*", true);
            for (int n = 0; n < listBoxModele.Items.Count; n++)
            {
                string s = (string)listBoxModele.Items[n];
                s = s.Replace(ltype + "_", "");
                listBoxModele.Items[n] = s;
            }
        }

        private void InittoolTip()
        {
            ToolTip ToolTip1 = FendatraDesign.MyToolTip();
            ToolTip1.SetToolTip(this.buttonCreate, "Crée un nouveau document selon le modèle choisi\r\nVous devez saisir un commentaire pour accéder au bouton");
            ToolTip1.SetToolTip(this.buttonModifier, "Modifie le modèle");
            ToolTip1.SetToolTip(this.buttonQuit, "Abandonne sans créer de document");
            ToolTip1.SetToolTip(this.textBoxComment, "Commentaire personnel pour la base");
        }

        /// <summary>
        /// Keeps the caller's data object as is, including any custom fields used by BuildExcel.
        /// </summary>
        public void Set(CCompany Comp, CDocData Data)
        {
            m_Company = Comp;
            m_Data = Data;
        }

        /// <summary>
        /// When true, BuildExcel closes the workbook after filling it.
        /// </summary>
        public void SetExcelCloseMode(bool close)
        {
            m_AutoClose = close;
        }

        /// <summary>
        /// Builds contact data from name, phones and mail only; the other fields are null. A null
        /// contact gives empty strings, so the placeholders are replaced by nothing.
        /// </summary>
        public void Set(CCompany Comp, CContact Contact)
        {
            m_Company = Comp;
            if (Contact != null)
                m_Data = new CDocData(Contact.nom, Contact.prenom, Contact.tel1, Contact.tel2, Contact.mail, null, null, null, null);
            else
                m_Data = new CDocData("", "", "", "", "", null, null, null, null);
        }

        #region Build document

        /// <summary>
        /// Copies the template and opens the copy with its associated program. Returns 0 on success
        /// and 2 if the copy or launch throws; File.Copy without overwrite also throws when the
        /// target already exists.
        /// </summary>
        private int BuildTxt(string ModelFile, string FileName)
        {
            TaltalixExcelClass excel = new TaltalixExcelClass();
            int iret = 1;
            try
            {
                System.IO.File.Copy(ModelFile, FileName);
                TelneRo.FendatraProcess.Start(FileName, null);
                iret = 0;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                iret = 2;
            }
            return iret;
        }

        private int BuildTxt(CDocParams Params)
        {
            return BuildTxt(Params.Model, Params.Path);
        }

        /// <summary>
        /// Starts Excel on a copy of the template and fills the placeholders. With PDF checked, it
        /// also exports a PDF and closes the workbook. Returns 1 if Excel cannot start; otherwise
        /// the result depends on the §NUMERO§ replacement or the PDF close.
        /// </summary>
        private int BuildExcel(string ModelFile, string FileName, string DocName)
        {
            TaltalixExcelClass excel = new TaltalixExcelClass();
            int iret = 0;

            // The PDF mode uses StartExcelDocument2 with ".xls" and false; the normal mode uses
            // StartExcelDocument.
            if (checkBoxPdf.Checked)
                iret = excel.StartExcelDocument2(ModelFile, FileName, ".xls", false);
            else
                iret = excel.StartExcelDocument(ModelFile, FileName);

            if (iret != 0)
            {
                Local.MsgBox("Erreur (3): " + iret.ToString() + " à la création de " + FileName + " à partir de " + ModelFile);
                System.Windows.Forms.MessageBox.Show(excel.m_Message);
                return 1;
            }
            excel.ShowDocument(true);
            excel.Replace2("§SOCIETE§", m_Company.Nom, true);
            excel.Replace2("§ADRESSE§", m_Company.adresse, true);
            excel.Replace2("§CP§", m_Company.cp, true);
            excel.Replace2("§VILLE§", m_Company.ville, true);
            excel.Replace2("§PAYS§", m_Company.pays, true);
            excel.Replace2("§NOM§", m_Data.Nom, true);
            excel.Replace2("§PRENOM§", m_Data.Prenom, true);
            excel.Replace2("§DATE§", DateTime.Now.ToShortDateString(), true);
            // §DATE30§ is today plus 30 days in the short date format.
            excel.Replace2("§DATE30§", (DateTime.Now + new TimeSpan(30, 0, 0, 0)).ToShortDateString(), true);
            // For DocName "1234_Devis.xls", §FICHIER§ becomes "1234_Devis" and §NUMERO§ becomes
            // "1234".
            string numdoc = System.IO.Path.GetFileNameWithoutExtension(DocName);
            excel.Replace2("§FICHIER§", numdoc, true);
            string[] to = DocName.Split(new char[1] { '_' });
            // §NUMERO§ is filled only when DocName contains '_'. Its Replace2 result is the only
            // one added to iret, so a non-zero result there makes the build count as failed.
            if (to.Length > 1)
                iret += excel.Replace2("§NUMERO§", to[0], false);
            
            excel.Replace2("§TELEPHONE1§", m_Data.Tel1, true);
            excel.Replace2("§TELEPHONE2§", m_Data.Tel2, true);
            excel.Replace2("§LISTES§", m_Data.Listes, true);
            excel.Replace2("§MAIL§", m_Data.Mail, true);
            excel.Replace2("§NOMBRE1§", m_Data.Nombre, true);

            // The custom label fields are used only when a customization other than NONE or
            // UNIVERSEL is active.
            if (CConfigTALTALIX.Customized != CConfigTALTALIX.Custom.NONE && CConfigTALTALIX.Customized != CConfigTALTALIX.Custom.UNIVERSEL)
            {
                excel.Replace2("§LABEL1§", m_Data.Custom.champ00, true);
                excel.Replace2("§LABEL2§", m_Data.Custom.champ01, true);
                excel.Replace2("§LABEL3§", m_Data.Custom.champ02, true);
                excel.Replace2("§LABEL4§", m_Data.Custom.champ03, true);
                excel.Replace2("§LABEL5§", m_Data.Custom.champ04, true);
                excel.Replace2("§LABEL6§", m_Data.Custom.champ05, true);
                excel.Replace2("§LABEL7§", m_Data.Custom.champ06, true);
                excel.Replace2("§LABEL8§", m_Data.Custom.champ07, true);
                excel.Replace2("§LABELç§", m_Data.Custom.champ08, true);
            }
            FendatraProcess.BringToFront("Excel");

            if (checkBoxPdf.Checked)
            {
                // ".xlsx" must be replaced before ".xls"; the other order would turn "X.xlsx" into
                // "X.pdfx".
                FileName = FileName.Replace(".xlsx", ".pdf");
                FileName = FileName.Replace(".xls", ".pdf");
                excel.MakePdf(FileName);
                // In the PDF mode, the result of closing the workbook replaces iret, including any
                // earlier §NUMERO§ result.
                iret = excel.CloseExcelDocument(false);
                Tools.Launcher(FileName, true);
            }

            // The result of this close is not checked; in the PDF mode the workbook was already
            // closed above.
            if (m_AutoClose)
                excel.CloseExcelDocument(false);

            return iret;
        }

        private int BuildExcel(CDocParams Params)
        {
            return BuildExcel(Params.Model, Params.Path, Params.FileName);
        }

        /// <summary>
        /// Copies the template, opens it in Word and fills the placeholders. When Print is true, it
        /// opens with the second argument false and prints. A failed copy returns 2 before Word is
        /// opened.
        /// </summary>
        private int BuildWord(string ModelFile, string FileName, string DocName, bool Print = false)
        {
            FendatraWord word = new FendatraWord();
            int iret = 1;
            try
            {
                System.IO.File.Copy(ModelFile, FileName);
                iret = 0;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                iret = 2;
            }

            if (iret != 0)
                return iret;
            if (Print)
                word.Open(FileName, false);
            else
                word.Open(FileName);
            word.Replace("§SOCIETE§", m_Company.Nom);
            word.Replace("§ADRESSE§", m_Company.adresse);
            word.Replace("§CP§", m_Company.cp);
            word.Replace("§VILLE§", m_Company.ville);
            word.Replace("§NOM§", m_Data.Nom);
            word.Replace("§PRENOM§", m_Data.Prenom);
            word.Replace("§DATE§", DateTime.Now.ToShortDateString());
            // Unlike the Excel path, §FICHIER§ keeps the extension, and there is no §PAYS§,
            // §DATE30§, §NUMERO§ or label replacement.
            word.Replace("§FICHIER§", DocName);
            word.Replace("§TELEPHONE1§", m_Data.Tel1);
            word.Replace("§TELEPHONE2§", m_Data.Tel2);
            word.Replace("§LISTES§", m_Data.Listes);
            word.Replace("§MAIL§", m_Data.Mail);
            word.Replace("§NOMBRE1§", m_Data.Nombre);

            if (Print)
                word.Print();

            FendatraProcess.BringToFront("WinWord");
            return iret;
        }

        public int BuildWord(CDocParams Params, bool Auto)
        {
            return BuildWord(Params.Model, Params.Path, Params.FileName, Auto);
        }

        /// <summary>
        /// The template argument is replaced by a PDF the user picks in a file dialog, which is
        /// then copied to the target path. Returns 1 on cancel and 2 if the copy throws.
        /// </summary>
        private int BuildImage(string ModelFile, string FileName, string DocName)
        {
            openFileDialog1.Filter = "fichier pdf (*.pdf)|*.pdf";
            System.Windows.Forms.DialogResult result = openFileDialog1.ShowDialog();
            // No PDF chosen: no file is made, so the document is not recorded
            if (result != System.Windows.Forms.DialogResult.OK)
                return 1;
            ModelFile = openFileDialog1.FileName;

            int iret = 1;
            try
            {
                System.IO.File.Copy(ModelFile, FileName);
                iret = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                iret = 2;
            }

            if (iret != 0)
                return iret;
            return iret;
        }

        public int BuildImage(CDocParams Params)
        {
            return BuildImage(Params.Model, Params.Path, Params.FileName);
        }

        /// <summary>
        /// Shares the copy-and-report pattern of the builders and is static, so the static
        /// BuildOutlook2 can use it.
        /// </summary>
        private static int CopyModel(string ModelFile, string FileName)
        {
            int iret = 1;
            try
            {
                System.IO.File.Copy(ModelFile, FileName);
                iret = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                iret = 2;
            }
            return iret;
        }

        /// <summary>
        /// Opens the copied .msg file in Outlook and sets its recipient to the contact's mail. It
        /// fills placeholders only when the message reports that replacement is needed. In Auto
        /// mode it closes the message; otherwise it shows the message and brings Outlook to the
        /// front after half a second.
        /// </summary>
        private static int SendMailInterop(CCompany Comp, string ModelFile, string FileName, string DocName, bool Auto, CDocData Data)
        {
            CFendatraOutlookMail outlook = new CFendatraOutlookMail();

            // A non-zero result from opening the message is returned as is, and nothing further is
            // done.
            int iret = outlook.Open(FileName);
            if (iret != 0)
                return iret;

            if (!Auto)
                outlook.Display();
            // Recup du mail associé à ce contact et à cette société
            outlook.SetTargetAddress(Data.Mail);

            if (outlook.ReplaceNeeded())
            {
                outlook.Replace("§SOCIETE§", Comp.Nom);
                outlook.Replace("§ADRESSE§", Comp.adresse);
                outlook.Replace("§CP§", Comp.cp);
                outlook.Replace("§VILLE§", Comp.ville);
                outlook.Replace("§NOM§", Data.Nom);
                outlook.Replace("§PRENOM§", Data.Prenom);
                outlook.Replace("§DATE§", DateTime.Now.ToShortDateString());
                outlook.Replace("§FICHIER§", DocName);
                outlook.Replace("§TELEPHONE1§", Data.Tel1);
                outlook.Replace("§TELEPHONE2§", Data.Tel2);
                outlook.Replace("§LISTES", Data.Listes);
                outlook.Replace("§NOMBRE1§", Data.Nombre);
            }
            if (Auto)
                outlook.Close();

            if (!Auto)
            {
                System.Threading.Thread.Sleep(500);
                FendatraProcess.BringToFront("Outlook");
            }
            return iret;
        }

        /// <summary>
        /// Opens the copied .msg file with the shell's associated program; no placeholder is
        /// replaced here, and the result is always 0.
        /// </summary>
        private static int SendMailMAPI(CCompany Comp, string ModelFile, string FileName, string DocName, bool Auto, CDocData Data)
        {
            Process.Start(FileName);
            return 0;
        }

        /// <summary>
        /// Copies the template, then picks the shell path when the OUTLOOK16 setting is true and
        /// the interop path otherwise. Auto is reset to false first, so the interop path displays
        /// the message and leaves it open even when Execute passes true.
        /// </summary>
        public static int BuildOutlook2(CCompany Comp, string ModelFile, string FileName, string DocName, bool Auto, CDocData Data)
        {
            Auto = false;
            int iret = CopyModel(ModelFile, FileName);
            if (iret != 0)
                return iret;

            bool Outlook16 = CConfigTALTALIX.GetBoolValue("TALTALIX", "OUTLOOK16", 0);
            if (Outlook16)
                iret = SendMailMAPI(Comp, ModelFile, FileName, DocName, Auto, Data);
            else
                iret = SendMailInterop(Comp, ModelFile, FileName, DocName, Auto, Data);
            return iret;
        }

        /// <summary>
        /// Instance entry point that passes the current company and contact data to the static
        /// builder.
        /// </summary>
        public int BuildOutlook(string ModelFile, string FileName, string DocName, bool Auto)
        {
            return BuildOutlook2(m_Company, ModelFile, FileName, DocName, Auto, m_Data);
        }

        public int BuildOutlook(CDocParams Doc, bool Auto)
        {
            return BuildOutlook(Doc.Model, Doc.Path, Doc.FileName, Auto);
        }
        #endregion

        /// <summary>
        /// Opens its own connection, replaces m_Company with the company of that id, reads its
        /// first contact and closes the connection.
        /// </summary>
        CContact GetFirstContact(int CompID)
        {
            LibSQL_TALTALIX Sql = new LibSQL_TALTALIX();
            Sql.SetTaltalixConnection(null);
            Sql.Open(null);

            m_Company = Sql.GetCompany(CompID);
            CContact Contact = Sql.GetFirstContact(CompID);
            Sql.Close();
            return Contact;
        }

        /// <summary>
        /// Prepares the automatic mode. On a missing contact or mail it sets Error and returns
        /// without storing m_Data or m_Action. Execute then finds an empty action, builds nothing
        /// and saves nothing.
        /// </summary>
        public void InitForAction(bool Auto, int CompID, string Action)
        {
            m_AutoMail = Auto;
            // init for Outlook envois
            CContact Contact = GetFirstContact(CompID);
            if (Contact == null)
            {
                MessageBox.Show("Aucun contact pour cette société!");
                Error = 1;
                return;
            }
            if (!Tools.IsValidString(Contact.mail))
            {
                MessageBox.Show("Pas de mail pour cette société!");
                Error = 2;
                return;
            }

            // Unlike the Set overloads, this data also carries the contact lists, the company's ca
            // value as text and its country.
            m_Data = new CDocData(Contact.nom, Contact.prenom, Contact.tel1, Contact.tel2, Contact.mail, Contact.listes, m_Company.ca.ToString(), null, m_Company.pays);
            m_Action = Action;
        }

        /// <summary>
        /// Records the file and the typed comment in the documents table. ret sums the open and
        /// insert results, so any non-zero part fails the save. On success the next document name
        /// is advanced.
        /// </summary>
        public int SaveDocument(string MyFile)
        {
            LibSQL_TALTALIX Sql = new LibSQL_TALTALIX();
            CDocument Doc = new CDocument(MyFile, textBoxComment.Text);
            Sql.SetTaltalixConnection(null);
            int ret = Sql.Open("Save document");

            ret += Sql.InsertDocument(Doc);
            Sql.Close();
            Sql.Error(ret);

            if (ret != 0)
            {
                MessageBox.Show("Impossible de créer le document " + MyFile);
                // For a positive error, it shows the SQL message and offers to create the
                // documents table; the insert is not retried, and the failure is still returned.
                if (ret > 0)
                {
                    MessageBox.Show(Sql.ErrorMsg);
                    bool Create = Local.MyQuestion(this, "Voulez-vous créer la table des documents ?");
                    if (Create)
                    {
                        Sql.Open();
                        Sql.CreateTableDocuments();
                        Sql.Close();
                    }
                }
            }
            else CExcelDoc.SetNextDocumentName();
            return ret;
        }

        /// <summary>
        /// Rebuilds the real template file name, for example type "Devis" and model "Standard.xls"
        /// give "Devis_Standard.xls". Returns null, after a message, when no model is selected.
        /// </summary>
        private string GetSelected()
        {
            string ModelFile = (string)listBoxModele.SelectedItem;
            if (ModelFile == null)
            {
                MessageBox.Show("Choisissez un modèle de document");
                return null;
            }

            string Filetype = (string)listBoxType.SelectedItem;

            return Filetype + "_" + ModelFile;
        }

        public bool NewSale()
        {
            return m_NewSale;
        }

        public string GetFileName()
        {
            return m_FileName;
        }

        /// <summary>
        /// CDocParams derives the target path and file name from the company and template. The
        /// template's extension picks the builder, and only a successful build is followed by the
        /// database save. Returns null on any failure.
        /// </summary>
        public CDocParams CreateDoc(string Model)
        {
            int iret = 1;
            CDocParams Doc = new CDocParams(m_Company, Model);
            m_FileName = Doc.FileName;
            string ext = System.IO.Path.GetExtension(Model);
            // The switch compares the extension exactly, so ".XLS" falls to default. There iret
            // stays 1, and the creation error message follows the unsupported-type message.
            switch (ext)
            {
                case ".txt":
                    iret = BuildTxt(Doc);
                    break;
                case ".xls":
                    iret = BuildExcel(Doc);
                    break;
                case ".xlsx":
                    iret = BuildExcel(Doc);
                    break;
                case ".doc":
                    iret = BuildWord(Doc, false);
                    break;
                case ".msg":
                    iret = BuildOutlook(Doc, false);
                    break;
                case ".pdf":
                    iret = BuildImage(Doc);
                    break;
                default:
                    MessageBox.Show("Ce type de fichier n'est pas pris en compte");
                    break;
            }
            if (iret != 0)
            {
                Local.MsgBox("Erreur à la création du fichier " + Doc.FileName);
                return null;
            }

            iret = SaveDocument(Doc.FileName);
            if (iret != 0)
                return null;
            else
                return Doc;
        }

        /// <summary>
        /// Closes the form only when the document was built and saved; otherwise the dialog stays
        /// open for another try.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // Selected
            string ModelFile = GetSelected();
            if (ModelFile == null)
                return;

            CDocParams Doc = CreateDoc(ModelFile);
            if (Doc == null)
                return;
            string Filename = Doc.FileName.ToUpper();
            if (Filename.Contains("FACTURE") || Filename.Contains("INVOICE"))
                m_NewSale = true;
            Close();
        }

        /// <summary>
        /// Opens the template itself, not a copy, with its associated program, so edits change the
        /// template for later documents.
        /// </summary>
        private void buttonModifier_Click(object sender, EventArgs e)
        {
            // Selected
            string ModelFile = GetSelected();
            if (ModelFile == null)
                return;

            // Source
            string SrcPath = CDocParams.MyPath(DIR_MODELE) + ModelFile;
            if (!File.Exists(SrcPath))
            {
                MessageBox.Show("Le fichier " + SrcPath + " n'existe pas");
                return;
            }
            FendatraProcess.Start(SrcPath);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A null name is ignored, and the save result is discarded.
        /// </summary>
        public void AccessSaveDocument(string filename)
        {
            if (filename != null)
                SaveDocument(filename);
        }

        #region Action
        /// <summary>
        /// Runs the action set by InitForAction. The Mail and Print branches are tested separately,
        /// so a string containing both runs both. In that case iret and Doc come from the last
        /// branch, and only that document is saved.
        /// </summary>
        public void Execute()
        {
            int iret = 1;
            CDocParams Doc = null;

            if (m_Action.Contains("Mail"))
            {
                // "Mail Relance" becomes the template "Relance.msg".
                string lModel = m_Action.Replace("Mail ", "");
                lModel += ".msg";
                Doc = new CDocParams(m_Company, lModel);
                iret = this.BuildOutlook(Doc, true);
                if (iret != 0)
                {
                    MessageBox.Show("Erreur à l'envoi du mail");
                    Error = 3;
                }
            }

            if (m_Action.Contains("Print"))
            {
                string lModel = m_Action.Replace("Print ", "");
                // "Print Facture" picks an invoice template by the contact's Secteur: "0" and "1"
                // give FactureVDI, "4" gives FactureBSM, and any other value gives FactureUMIH.
                // "Print Facture" with Secteur "4" gives "FactureBSM.doc".
                if (lModel == "Facture")
                {
                    switch (m_Data.Secteur)
                    {
                        case "0": lModel = "FactureVDI"; break; // vdi
                        case "1": lModel = "FactureVDI"; break; // commun
                        case "4": lModel = "FactureBSM"; break; // bsm
                        default: lModel = "FactureUMIH"; break;
                    }
                }
                lModel += ".doc";
                Doc = new CDocParams(m_Company, lModel);
                iret = this.BuildWord(Doc, true);
                if (iret != 0)
                {
                    MessageBox.Show("Erreur à la création du document");
                    Error = 3;
                }
            }

            // Records the document only when the last build returned 0.
            if (iret == 0)
            {
                if (Doc != null)
                    iret = this.SaveDocument(Doc.FileName);
            }
        }
        #endregion

        /// <summary>
        /// Restores the PDF choice saved by checkBoxPdf_CheckedChanged and shows the box only when
        /// the PDF setting is non-zero. In automatic mode, the form runs the action and closes
        /// during Load, so the user never interacts with it.
        /// </summary>
        private void FormDocumentChoice_Load(object sender, EventArgs e)
        {
            checkBoxPdf.Checked = Persistant2.GetBool("PdfDocument.txt");
            checkBoxPdf.Visible = CConfigTALTALIX.PDF != 0;
            if (!m_AutoMail)
            {
                CConfigTALTALIX.ChangeAppearance(this);
            }
            else
            {
                this.Execute();
                this.Close();
            }
        }

        private void rButtonView_Click(object sender, EventArgs e)
        {
            // Selected
            string ModelFile = GetSelected();
            if (ModelFile == null)
                return;

            // Source
            string SrcPath = CDocParams.MyPath(DIR_MODELE) + ModelFile;
            // Contains(".xls") also matches ".xlsx", so both open in the configured Excel viewer;
            // other files open with their associated program.
            if (SrcPath.Contains(".xls"))
                FendatraProcess.Start(CConfigTALTALIX.ExcelViewer, SrcPath);
            else
                FendatraProcess.Start(SrcPath);
        }

        /// <summary>
        /// Saves each change of the PDF box so the next dialog starts with the same choice.
        /// </summary>
        private void checkBoxPdf_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool("PdfDocument.txt", checkBoxPdf.Checked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout and wires the button, list, checkbox and Load handlers. ControlBox is
        /// false, so the title bar has no close button and the Quitter button is the way out.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.labelModele = new System.Windows.Forms.Label();
            this.listBoxModele = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonModifier = new System.Windows.Forms.Button();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.rButtonView = new System.Windows.Forms.Button();
            this.checkBoxPdf = new System.Windows.Forms.CheckBox();
            this.listBoxType = new System.Windows.Forms.ListBox();
            this.labelType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonQuit.Location = new System.Drawing.Point(613, 406);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(133, 66);
            this.buttonQuit.TabIndex = 6;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonCreate
            // 
            this.buttonCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreate.Location = new System.Drawing.Point(613, 262);
            this.buttonCreate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(133, 60);
            this.buttonCreate.TabIndex = 43;
            this.buttonCreate.Text = "Créer";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // labelModele
            // 
            this.labelModele.AutoSize = true;
            this.labelModele.Location = new System.Drawing.Point(267, 78);
            this.labelModele.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelModele.Name = "labelModele";
            this.labelModele.Size = new System.Drawing.Size(95, 29);
            this.labelModele.TabIndex = 44;
            this.labelModele.Text = "Modèle";
            // 
            // listBoxModele
            // 
            this.listBoxModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxModele.FormattingEnabled = true;
            this.listBoxModele.ItemHeight = 25;
            this.listBoxModele.Location = new System.Drawing.Point(271, 118);
            this.listBoxModele.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listBoxModele.Name = "listBoxModele";
            this.listBoxModele.Size = new System.Drawing.Size(302, 354);
            this.listBoxModele.TabIndex = 45;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 11);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(158, 29);
            this.label1.TabIndex = 46;
            this.label1.Text = "Commentaire";
            // 
            // buttonModifier
            // 
            this.buttonModifier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonModifier.Location = new System.Drawing.Point(613, 332);
            this.buttonModifier.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonModifier.Name = "buttonModifier";
            this.buttonModifier.Size = new System.Drawing.Size(133, 64);
            this.buttonModifier.TabIndex = 48;
            this.buttonModifier.Text = "Modifier";
            this.buttonModifier.UseVisualStyleBackColor = true;
            this.buttonModifier.Click += new System.EventHandler(this.buttonModifier_Click);
            // 
            // textBoxComment
            // 
            this.textBoxComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxComment.Location = new System.Drawing.Point(28, 39);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(461, 30);
            this.textBoxComment.TabIndex = 47;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "*.*";
            // 
            // rButtonView
            // 
            this.rButtonView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rButtonView.Location = new System.Drawing.Point(613, 192);
            this.rButtonView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonView.Name = "rButtonView";
            this.rButtonView.Size = new System.Drawing.Size(133, 60);
            this.rButtonView.TabIndex = 49;
            this.rButtonView.Text = "Voir";
            this.rButtonView.UseVisualStyleBackColor = true;
            this.rButtonView.Click += new System.EventHandler(this.rButtonView_Click);
            // 
            // checkBoxPdf
            // 
            this.checkBoxPdf.AutoSize = true;
            this.checkBoxPdf.Location = new System.Drawing.Point(613, 109);
            this.checkBoxPdf.Name = "checkBoxPdf";
            this.checkBoxPdf.Size = new System.Drawing.Size(87, 33);
            this.checkBoxPdf.TabIndex = 50;
            this.checkBoxPdf.Text = "PDF";
            this.checkBoxPdf.UseVisualStyleBackColor = true;
            this.checkBoxPdf.CheckedChanged += new System.EventHandler(this.checkBoxPdf_CheckedChanged);
            // 
            // listBoxType
            // 
            this.listBoxType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxType.FormattingEnabled = true;
            this.listBoxType.ItemHeight = 25;
            this.listBoxType.Location = new System.Drawing.Point(28, 118);
            this.listBoxType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listBoxType.Name = "listBoxType";
            this.listBoxType.Size = new System.Drawing.Size(224, 354);
            this.listBoxType.TabIndex = 51;
            this.listBoxType.Click += new System.EventHandler(this.listBoxType_Click);
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(25, 78);
            this.labelType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(68, 29);
            this.labelType.TabIndex = 52;
            this.labelType.Text = "Type";
            // 
            // F_DocumentChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(14F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 509);
            this.ControlBox = false;
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.listBoxType);
            this.Controls.Add(this.checkBoxPdf);
            this.Controls.Add(this.rButtonView);
            this.Controls.Add(this.buttonModifier);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBoxModele);
            this.Controls.Add(this.labelModele);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.buttonQuit);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormDocumentChoice";
            this.Text = "Création de document";
            this.Load += new System.EventHandler(this.FormDocumentChoice_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
