/*
 * Shows one company record and lets the user edit it. CompanyToForm copies a CCompany into the
 * controls while m_Loading is set, and FormToCompany builds a new CCompany back from them; in
 * between, each wired change handler raises m_Modif through RememberChange. The combo boxes are
 * filled from distinct t_societes values through the LibSQL_TALTALIX given to SetBase or
 * InitCombos, and that must happen before any method that uses m_GP. Label texts depend on
 * CConfigTALTALIX.Customized, the language and the SOCIETES settings. The buttons open the web
 * site, a map search or the documents folder, and SaveNextDate sends the next meeting to calendars
 * according to the Agenda bits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;

using TelneRo;
using CCustom = TelneRo.CCustom;
using ELMERIA;
using BeldaTro;
using TaltalixLib;

//=======================================================================================

namespace TALTALIX
  {
  public partial class UC_ControlCompany : UC_Mother
  // - ==============================================================
    {
    // =============================================== 

    public delegate void MyDelegate();
    /// <summary>
    /// Stores the callback that SetAnniversaryDate invokes after a successful custom update; while
    /// it is null, no callback is made.
    /// </summary>
    public void SetCallBack(MyDelegate Proc)
      {
      m_UpdateCustom = Proc;
      }

    /// <summary>
    /// True while this code fills the controls itself, so that RememberChange ignores the change
    /// events this raises and the status handler skips its date dialog.
    /// </summary>
    private bool    m_Loading = false;
    /// <summary>
    /// Count of noted changes; this file only ever increments it, either through RememberChange or
    /// directly from the documents button.
    /// </summary>
    public int      m_Modif = 0 ;
    /// <summary>
    /// Chooses the tooltip language in SetToolTipCompany; this file never changes it, so it stays
    /// French unless a caller sets it.
    /// </summary>
    public bool     m_French = true ;
    /// <summary>
    /// Next-meeting value as loaded or as last sent by SaveNextDate, which skips all calendar work
    /// while the picker still equals it.
    /// </summary>
    public DateTime m_dateTimePicker2_InitialValue = new DateTime();
    private MyDelegate m_UpdateCustom = null ;
    /// <summary>
    /// Lets SaveCodeZone insert a zone only once per control instance; it becomes false after the
    /// first insert.
    /// </summary>
    private bool    m_NewZone = true ;


    #region Init et Combos

    /* ---------------------------------------------------------------------*/
    public UC_ControlCompany()
      {
      InitializeComponent();
      // Runs after InitializeComponent so the variant texts overwrite the designer texts.
      SetCustomized();
      }

    // =============================================== 

    private LibSQL_TALTALIX m_GP = null ;
    private string[] m_ColumnHeader = new string[20];

    // =============================================== Ajustement spécifique du controle

    public void SetCustomized()
      {
      // Only these four variants rename labels; any other value keeps the current texts.
      // ReplaceLabels calls this again after setting English texts, so variant names win over
      // them.
      switch (TaltalixLib.CConfigTALTALIX.Customized) {
        case TaltalixLib.CConfigTALTALIX.Custom.SELTARIX:
          labelCountry.Text = "Secteur" ;
          labelCA.Text = "Cotisation" ;
          labelPrevious.Text = "Anniversaire" ;
          break;
        
        case TaltalixLib.CConfigTALTALIX.Custom.BELVERA:
          labelEffectif.Text = "Origine" ;
          labelCA.Text = "Secteur" ;
          break;
        
        case TaltalixLib.CConfigTALTALIX.Custom.SYDEREN:
          labelStatut.Text = "Parking" ;
          labelCountry.Text = "Zone" ;
          labelPrevious.Text = "Premier contrat" ;
          labelCA.Text = "Accessibilité" ;
          labelCP.Text = "Gaz" ;
          break;

        case TaltalixLib.CConfigTALTALIX.Custom.HOPITAL:
          labelStatut.Text = "Service" ;
          labelCountry.Text = "Etage" ;
          labelPrevious.Text = "Chambre" ;
          labelCA.Text = "NoSecu" ;
          labelCP.Text = "Contact" ;
          break;

        default :
          break;
        }
      }

    // =============================================== Ajustement spécifique du controle

    public void SetToolTipCompany()
      {
      ToolTip t = FendatraDesign.MyToolTip();

      // The French branch sets eight tooltips and the English one seven; labelCountry gets none in
      // English.
      if (m_French) {
        t.SetToolTip(this.textBoxID, "Permet de déplacer les contacts d'une société à une autre");
        t.SetToolTip(this.buttonWeb, "Ouvre un explorateur sur le site de la société, ou sur google");
        t.SetToolTip(this.comboBoxStatus, "Mettez içi le libellé de votre convenance");
        t.SetToolTip(this.buttonDocuments, "Accède au répertoire des documents clients");
        t.SetToolTip(this.dateTimePickerLast, "Date du dernier rendez-vous, ou de la création de la société");
        t.SetToolTip(this.dateTimePickerNext, "Date du prochain rendez-vous");
        t.SetToolTip(this.dateTimePickerTime, "Heure du prochain rendez-vous");
        t.SetToolTip(this.labelCountry, "Indicatif téléphonique du pays");
        }
      else {
        t.SetToolTip(this.textBoxID, "Enable a contact to be moved from one company to another");
        t.SetToolTip(this.buttonWeb, "Explore company website or open google");
        t.SetToolTip(this.comboBoxStatus, "Describe current status");
        t.SetToolTip(this.buttonDocuments, "Access to company docuemnts folder");
        t.SetToolTip(this.dateTimePickerLast, "Date of last meeting, or last exchange");
        t.SetToolTip(this.dateTimePickerNext, "Date of next meeting");
        t.SetToolTip(this.dateTimePickerTime, "Hour of next meeting");
        }
      }

    // =============================================== 

    public void InitEnglish()
      {
      // Unlike ReplaceLabels, this does not reapply SetCustomized, so variant label names are
      // replaced by these English ones.
      Text                       = "Contacts";           
      labelCompany.Text          = "Company";
      labelStatut.Text           = "Status";
      labelNext.Text             = "Next meeting";    
      labelPrevious.Text         = "Previous meeting";
      label_ID.Text              = "Company ID";
      buttonWeb.Text             = "Web site";
      labelCP.Text               = "Zip code";
      labelCity.Text	           = "City";
      labelActivity.Text         = "Activity";
      buttonDocuments.Text       = "Documents";
      }

    // =============================================== 

    public void InitCombos2()
      {
      // Filling combos raises SelectedIndexChanged; the flag keeps those events from counting as
      // edits or opening the status date dialog.
      m_Loading = true;
    
      // The activity list is queried twice, once to fill the items and once for the autocompletion
      // list.
      m_GP.FillComboBox2(comboBoxActivity, "select distinct activite from t_societes order by activite", true);
      List<string> l = m_GP.GetMyList("select distinct activite from t_societes order by activite");
      FendatraCombo.FillAutoCompletion(comboBoxActivity, l);

      // on remplit les stati avec les fichier des status puisque ce sont les 
      // STATI qui controle le comportement des couleurs

      if (comboBoxStatus.Items.Count == 0)
        FendatraCombo.LoadComboBox(comboBoxStatus, @".\TEMP\TaltalixComboStatus.txt", false, 20);

      // Filled from t_societes, so these lists only offer values already used by some company.
      m_GP.FillComboBox2(comboBoxEffectif, "select distinct effectif from t_societes order by effectif", true);
      m_GP.FillComboBox2(comboBoxCA, "select distinct ca from t_societes order by ca", true);

      // Group values are loaded only with the Groupe option, matching CompanyControl_Load, which
      // hides the group controls otherwise.
      if (CConfigTALTALIX.Groupe) m_GP.FillComboBox2(comboBoxGroup, "select distinct groupe from t_societes order by groupe", true);

      // Selon le cas on remplit le champ pays à partir d'une table
      // ou bien à partir des données des sociétés

      switch (CConfigTALTALIX.Customized) {
        // SELTARIX takes its zones from t_codezone, the table SaveCodeZone writes to; other
        // variants only get autocompletion from the countries used in t_societes.
        case CConfigTALTALIX.Custom.SELTARIX :
          m_GP.FillComboBox2(comboBoxCountry, "select distinct id from t_codezone order by id", true);
          break;
        default:
          l = m_GP.GetMyList("select distinct pays from t_societes order by pays");
          FendatraCombo.FillAutoCompletion(comboBoxCountry, l);
          break;
        }

      m_Loading = false;
      }

    // =============================================== 

    public void SetBase(LibSQL_TALTALIX GP)
      {
      // Only stores the connection; InitCombos2 does not open it, whereas SaveCodeZone and
      // SetAnniversaryDate open and close it themselves.
      m_GP = GP;
      }

    // =============================================== 

    public void InitCombos(LibSQL_TALTALIX GP)
      {
      m_GP = GP;
      // The combos are filled whatever Open returned; that result is passed to m_GP.Error only
      // after Close.
      int res = m_GP.Open("Init combos");
      InitCombos2();
      m_GP.Close();
      m_GP.Error(res);
      m_Loading = false;
      }

    #endregion

    #region ButtonClickProcedures

    /* ---------------------------------------------------------------------*/

    private int CopyToClip(string str)
      {
      // Clears the clipboard before setting the text; the return value is 0 in every case.
      Clipboard.Clear();
      Clipboard.SetText(str);
      return 0;
      }

    // ========================================================================
    // Explore en Direct

    private void IExplorer(string strURL)
      {
      try {

        if (!strURL.Contains("http"))
          strURL = "https://" + strURL;
        strURL = strURL.Replace("\"", "%22");

        // The inner catch reports a failed browser start; the outer catch reports exceptions
        // raised while the URL is prepared.
        Process explorer = new Process();
        try {
          Process.Start("iexplore.exe", strURL);
          }
        catch {
          TelneRo.Local.MsgBox("Impossible de lancer", "Cannot start ", explorer.StartInfo.FileName);
          }
        }
      catch (System.Exception ex) {
        TelneRo.Local.MsgBox("Impossible de lancer le explorer", "Cannot start explorer ", ex.Message);
        }
      }

    // ========================================================================

    private void EditWebSite()
      {
      string strURL = textBoxWeb.Text;
      // A blank web field turns the button into a search on the company name, which is also copied
      // to the clipboard. The name is inserted as typed. WebRequest, when set, is appended after
      // it on the GoogleSearch base.
      if (!Tools.IsValidString(strURL)) {
        if (Tools.IsValidString(textBoxName.Text)) 
          CopyToClip(textBoxName.Text);
        if (TaltalixLib.CConfigTALTALIX.WebRequest != null)
          strURL = TaltalixLib.CConfigTALTALIX.GoogleSearch + @"/#hl=fr&gs_rn=1&gs_ri=hp&cp=4&gs_id=e&xhr=t&q=" + textBoxName.Text + TaltalixLib.CConfigTALTALIX.WebRequest;
        else 
          strURL = @"https://www.google.fr/search?&q=" + textBoxName.Text;
        }

      IExplorer(strURL); 
      }

    // ========================================================================
    // Adresse de la société 

    private void EditWebAddress(bool Ctrl)
      {
      string strURL;
      // With Ctrl held the fixed map URL opens. Otherwise address, postal code and city are joined
      // with spaces, and spaces and apostrophes both become '+'. For example "12 rue l'Eglise",
      // "75001", "Paris" gives "12+rue+l+Eglise+75001+Paris", appended to GoogleMap.
      if (Ctrl) {
        strURL = @"http://www.google.com/maps/d/viewer?mid=MAP_ID_PLACEHOLDER";
        IExplorer(strURL);
        }
      else {
        string search = textBoxAdresse.Text + " " + textBoxCP.Text + " " + textBoxVille.Text;
        search = search.Replace(" ", "+");
        search = search.Replace("'", "+");

        strURL = TaltalixLib.CConfigTALTALIX.GoogleMap;
        strURL += search;
        IExplorer(strURL); 
        }
      }

    // ========================================================================

    private string GetLabel(int Col, string DefValue)
      {
      // Reads the SOCIETES key "COLONNE" plus the number from the session, for example COLONNE3,
      // and falls back to DefValue when that is blank.
      string ret = TaltalixLib.CConfigTALTALIX.m_Session.GetValue("SOCIETES", "COLONNE" + Col.ToString());
      if (!Tools.IsValidString(ret)) ret = DefValue;
      return ret;
      }

    #endregion

    #region Access

    // ========================================================================

    public void ReplaceLabels()
      {
      // English texts are set only when the language is not French. SetCustomized then runs in
      // every case, so variant names override both languages.
      if (!Local.IsFrench()) {
        labelCompany.Text       = "Company";
        buttonWeb.Text          = "Website";
        labelActivity.Text      = "Activity";
        labelCA.Text            = "Turn Over";
        labelEffectif.Text      = "Headcount";
        labelStatut.Text        = "Status";
        labelPrevious.Text      = "LastContact";
        labelNext.Text          = "NextContact";
        labelCP.Text            = "Zip";
        labelCity.Text          = "City";
        labelCountry.Text       = "State";
        buttonAddress.Text      = "Address"; 
        }
      
      SetCustomized();
      }


    // ========================================================================
    // Demande de sauvarder le prochain rendez-vous

    public void SaveNextDate()
      {
      // Agenda bit 1 enables calendar saving at all. Bit 4 sends to Google and bit 2 to Outlook,
      // and both may run.
      if ((CConfigTALTALIX.Agenda & 1) == 0)
        return;

      if (dateTimePickerNext.Value == m_dateTimePicker2_InitialValue)
        return ;

      // The remembered value is updated before either call, so a failed calendar call is not
      // retried on a later save of the same date.
      m_dateTimePicker2_InitialValue = dateTimePickerNext.Value;

      // dans GOOGLE

      if ((CConfigTALTALIX.Agenda & 4) != 0) {
        GoogleAPI.CallCalendar(dateTimePickerNext.Value);
        }

      // dans Outlook

      if ((CConfigTALTALIX.Agenda & 2) != 0) {
        // Outlook gets the picker's day plus the hour and minute of the time picker, with seconds
        // set to zero; 14:35:20 gives 14:35:00. Google receives dateTimePickerNext.Value as it is.
        DateTime DateApp = dateTimePickerNext.Value.Date + new System.TimeSpan(dateTimePickerTime.Value.Hour, dateTimePickerTime.Value.Minute, 0);
        // The second argument is today's short date string; a nonzero result shows
        // FendatraApointmentClasss.m_ErrorMsg.
        int res = FendatraApointmentClasss.CreateOutlook("Taltalix: " + textBoxName.Text, DateTime.Now.ToShortDateString(), DateApp);
        if (res != 0) Local.MsgBox("Impossible de positionner le rendez-vous dans Outlook\r\n" + FendatraApointmentClasss.m_ErrorMsg);
        }
      }

    // ========================================================================
    // Patch, pour etre compatible, je biourre pour le moment

    public int SaveCodeZone()
      {
      // Only SELTARIX stores zone codes; other variants report success without touching the base.
      if (CConfigTALTALIX.Customized != CConfigTALTALIX.Custom.SELTARIX)
        return 0;

      if (m_NewZone) {
        int codezone = Tools.ConvToInt(comboBoxCountry.Text);
        // A conversion result of 0 counts as no zone; the method returns 1 before opening the
        // base.
        if (codezone == 0) {
          MessageBox.Show("Merci de saisir le secteur");
          return 1;
          }
        int Postal = Tools.ConvToInt(textBoxCP.Text);
        int res = m_GP.Open();
        if (res == 1) { System.Windows.Forms.MessageBox.Show("Erreur InitCombos SaveCodeZone"); return 1; }
        // A count of -1 is taken to mean the table is absent, so it is created before the zone and
        // postal pair is inserted.
        if (m_GP.GetCount("t_codezone") == -1) m_GP.CreateTableCodeZone();
        m_GP.InsertCodeZone(codezone, Postal);
        m_GP.Close();
        m_NewZone = false;
        }

      return 0 ;
      }

    #endregion

    #region ChangeHandlers

    /* ---------------------------------------------------------------------*/

    private bool TooLong(string Txt, int Max) 
      {
      // Only warns and returns true. FormToCompany uses it for the warning alone, so the overlong
      // text is still copied.
      if (Txt.Length > Max) {
        MessageBox.Show("Le texte est trop long\n" + Txt + "\r\nLa limite est de " + Max + " caractères");
        return true;
        }
      return false;
      }

    // ======================================================

    ////////////////////////////////////////////////////////////////////// 

    private void ComboStatusColor()
      {
      // Each colour helper builds a colour column for one key, loads its colours and sets a
      // combo's BackColor from that combo's text.
      UC_Company.CColorColumn c = new UC_Company.CColorColumn("STATUS", 0);
      c.loadColor();
      comboBoxStatus.BackColor = c.GetTextColor(comboBoxStatus.Text);
      }

    private void ComboCaColor()
      {
      UC_Company.CColorColumn c = new UC_Company.CColorColumn("CA", 0);
      c.loadColor();
      comboBoxCA.BackColor = c.GetTextColor(comboBoxCA.Text);
      }

    /// <summary>
    /// Uses the PRODUIT colour column and applies it to comboBoxEffectif, based on that combo's
    /// text.
    /// </summary>
    private void ComboActivityColor()
      {
      UC_Company.CColorColumn c = new UC_Company.CColorColumn("PRODUIT", 0);
      c.loadColor();
      comboBoxEffectif.BackColor = c.GetTextColor(comboBoxEffectif.Text);
      }

    // ========================================================================
    // On recopie les données de la société dans l'interface

    public void CompanyToForm(ELMERIA.CCompany Company)
      {
      // A null company leaves every control as it was.
      if (Company == null) return;
      m_Loading = true;

      comboBoxGroup.Text = Company.Groupe;
      textBoxID.Text = Company.id.ToString();
      textBoxName.Text = Company.Nom;
      textBoxWeb.Text = Company.Website;
      comboBoxActivity.Text = Company.activite;
      comboBoxCountry.Text = Company.pays;
      comboBoxCA.Text = Company.ca;
      comboBoxEffectif.Text = Company.effectif;
      textBoxAdresse.Text = Company.adresse;
      textBoxCP.Text = Company.cp;
      textBoxVille.Text = Company.ville;
      textBoxDocuments.Text = Company.documents;

      comboBoxStatus.Text = Company.status;

      // Latitude is shown in the owner box and longitude is kept in its Tag; FormToCompany reads
      // both back from the same places.
      textBoxOwner.Text = Company.latitude;
      textBoxOwner.Tag = Company.longitude;

      // For SELTARIX the previous-meeting picker is disabled because its label there reads
      // "Anniversaire".
      if (CConfigTALTALIX.Customized == CConfigTALTALIX.Custom.SELTARIX)
        dateTimePickerLast.Enabled = false ;

      // A DateTime outside the picker's MinDate and MaxDate throws, for example a default
      // DateTime.MinValue, and then the picker falls back to now.
      try { dateTimePickerLast.Value = Company.dernierRV; } catch { dateTimePickerLast.Value = DateTime.Now; }
      try { dateTimePickerNext.Value = Company.prochainRV; } catch { dateTimePickerNext.Value = DateTime.Now; }
      // Keeps the record's own next meeting as the comparison base for SaveNextDate.
      try { m_dateTimePicker2_InitialValue = Company.prochainRV ; }catch { m_dateTimePicker2_InitialValue = DateTime.Now; }

      // Labels and combo colours are refreshed on each load, after the texts they depend on are
      // set.
      ReplaceLabels();
      ComboStatusColor();
      ComboCaColor();
      ComboActivityColor();
      m_Loading = false;

      }

    // ========================================================================
    // On recopie les données dans une classe CCompany

    public CCompany FormToCompany()
      {
      // Limits are 64 for name and country, 128 for web, activity and address, and 16 for status.
      TooLong(textBoxName.Text, 64);
      TooLong(textBoxWeb.Text, 128);
      TooLong(comboBoxActivity.Text, 128);
      TooLong(comboBoxCountry.Text, 64);
      TooLong(comboBoxStatus.Text, 16);
      TooLong(textBoxAdresse.Text, 128);

      CCompany Company = new CCompany();

      SafeCopy.Int(ref Company.id, textBoxID.Text);

      Company.dernierRV = dateTimePickerLast.Value;
      // The next meeting is the date picker's day plus the time picker's hour and minute, with
      // seconds dropped.
      Company.prochainRV = dateTimePickerNext.Value.Date;
      Company.prochainRV += new System.TimeSpan(dateTimePickerTime.Value.Hour, dateTimePickerTime.Value.Minute, 0);
      Company.Nom = textBoxName.Text;
      SafeCopy.String(ref Company.Groupe, comboBoxGroup.Text);
      Company.Website = textBoxWeb.Text;
      SafeCopy.String(ref Company.activite, comboBoxActivity.Text);
      SafeCopy.String(ref Company.ca, comboBoxCA.Text);
      SafeCopy.String(ref Company.effectif, comboBoxEffectif.Text);
      Company.adresse = textBoxAdresse.Text;
      Company.ville = textBoxVille.Text;

      // Ajoute 0 devant le postal dans certaine contion

      string cp = textBoxCP.Text;

      // Postal sets the expected postal code length, and 5 is used when it is 0. Only one zero is
      // ever added: with 5, "1000" becomes "01000", but "100" becomes "0100" and an empty code
      // becomes "0".
      if (CConfigTALTALIX.Postal != 0) {
        if (cp.Length < CConfigTALTALIX.Postal)
          cp = "0" + cp;
        }
      else {
        if (cp.Length < 5)
          cp = "0" + cp;
        }

      Company.cp = cp;
      Company.pays = comboBoxCountry.Text;
      Company.documents = textBoxDocuments.Text;
      Company.latitude = textBoxOwner.Text;
      // The cast yields null when the Tag was never set.
      Company.longitude = (string)textBoxOwner.Tag;
      SafeCopy.String(ref Company.status, comboBoxStatus.Text);

      return Company;
      }


    // ========================================================================
    // Enregistre le fait qu'on a modifié quelque chose
    // on enregistre le fait, mais on ne le sauvegarde pas immédiatemnet
    // car le contact sera peut etre aussi modofié

    private void RememberChange()
      {
      // Edits are counted only outside programmatic loading; the record is saved elsewhere.
      if (!m_Loading) m_Modif++;
      }

    // ========================================================================

    private void textBoxName_TextChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    // ===========================================

    private void comboBoxActivity_SelectedIndexChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    // ===========================================

    private void textBoxCA_TextChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    // ===========================================

    private void comboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
      {
      RememberChange();
      // Changing the country also opens a search for its dialling code when the text is numeric.
      SearchCountryCode();
      }

    // ===========================================

    private int SetAnniversaryDate(int Id) 
      {
      // Returns 1 if the base cannot open, 2 if no custom record exists for Id (closing first),
      // otherwise the UpdateCustom result.
      int res = m_GP.Open();
      if (res != 0) return 1;
      CCustom custom = m_GP.GetCustom(Id);
      if (custom == null) { m_GP.Close(); return 2; }

      DateTime dat = DateTime.Now;
      dat = dat.AddYears(1);
      // champ15 gets the date one year from today, as a short date string in the current culture.
      custom.champ15 = dat.ToShortDateString();

      res = m_GP.UpdateCustom(custom);
      m_GP.Close();

      if (res == 0) {
        // The callback and message run only when the update returned 0.
        if (m_UpdateCustom != null) m_UpdateCustom();
        MessageBox.Show("Nouvelle date anniversaire : " + custom.champ15);
        }

      return res ;
      }

    // ===========================================

    private void comboBoxStatus_SelectedIndexChanged(object sender, EventArgs e)
      {
      // Returns before counting, so a status set while loading neither counts nor prompts for a
      // date.
      if (m_Loading) return ;

      RememberChange();
   
      // changer les couleurs de affichages 

      ComboStatusColor();
      ComboCaColor();
      ComboActivityColor();

      // Demande une date de relance au status 2-PROPOS..

      if (comboBoxStatus.Text.Contains("2.")) {
        FendatraDatePicker p = new FendatraDatePicker();
        DateTime d = DateTime.Now.AddDays(7);

        if (comboBoxStatus.Text.Contains("Relance")) {
          d = DateTime.Now.AddDays(14);
          if (comboBoxStatus.Text.Contains("Relance 2"))
            d = DateTime.Now.AddDays(7);
          }

        p.SetDate(d);
        p.Set("Relance", "Prochain rendez-vous");
        p.SetColors(this.BackColor, this.buttonDocuments.BackColor);
        // The dialog result is not examined; whatever GetDate returns afterwards is used.
        p.ShowDialog();
        d = p.GetDate();
        // The picked date becomes the next meeting, which in turn counts as a change through the
        // picker's handler. Its day only: the hour is the one of dateTimePickerTime, added on saving.
        dateTimePickerNext.Value = d.Date;
        }
      }

    // ===========================================

    private void textBoxEffectif_TextChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    // ===========================================

    public void textBoxCP_TextChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    // ===========================================

    private void textBoxWeb_TextChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    // ===========================================

    private void textBoxAdresse_TextChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    // ===========================================

    private void textBoxVille_TextChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    // ===========================================

    private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    // ===========================================

    private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
      {
      RememberChange();
      }

    #endregion

    #region ButtonRelated
    // ===========================================

    private void buttonWeb_Click(object sender, EventArgs e)
      {
      EditWebSite();
      }

    // ===========================================

    private void ButtonDocument()
      {
      // Ctrl first offers to clear the stored path. An empty path offers browsing or typing. A
      // missing folder is offered for creation. The folder is then opened, and the path is stored
      // with forward slashes.
      string str = textBoxDocuments.Text ;

      // si ctrl enfoncé on propose d'effacer le chemin

      if ((Control.ModifierKeys & Keys.Control) == Keys.Control) {
        bool b = Local.MyQuestion(this, "Voulez-vous supprimer ce chemin ?\r\nLe dossier ne sera pas détruit.");
        if (b == false) return;
        str = "";
        textBoxDocuments.Text = "";
        // Counted directly because textBoxDocuments has no change handler wired, so its edits
        // would not reach RememberChange.
        m_Modif++ ;
        }

      if (str.Length == 0) { // we need for case of : textBoxDocuments.Text.Length == 0
        bool b = Local.MyQuestion(this, "Voulez-vous choisir ou créer le répertoire des documents ? ");
        if (b == false) {
          b = Local.MyQuestion(this, "Voulez-vous saisir le chemin directement en texte ? ");
          if (b == false) return ;
          // Typing mode unlocks the box and returns; the typed path is used on the next click.
          textBoxDocuments.Enabled = true;
          textBoxDocuments.ReadOnly = false;
          return;
          }

        // ROOT browses from My Computer, RELATIVE starts in the current directory, and any other
        // value browses from the desktop.
        switch (CConfigTALTALIX.DocumentsFolder) {
          case "ROOT":
            folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            break;
          case "RELATIVE" :
            folderBrowserDialog1.SelectedPath = System.Environment.CurrentDirectory;
            break;
          default:
            folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Desktop;
            break;
          }

        var result = folderBrowserDialog1.ShowDialog();
        if (result != DialogResult.OK) return;
        str = folderBrowserDialog1.SelectedPath;

        CLog.Trace("DocumentDir1 = " + str);
        CLog.Trace("CurrentDir2 = " + System.Environment.CurrentDirectory);
        // In RELATIVE mode the current directory part is replaced with "."; with current directory
        // C:\App, picking C:\App\Docs\X stores .\Docs\X.
        if (CConfigTALTALIX.DocumentsFolder == "RELATIVE")
          str = str.Replace(System.Environment.CurrentDirectory, ".");
        CLog.Trace("DocumentDir2 = " + str);

        m_Modif++;
        }

      // A relative path is checked and created against the current directory.
      if(!Directory.Exists(str)) {
        bool b = Local.MyQuestion(this, "Le répertoire " + str + " n'existe pas, voulez-vous le créer ?");
        if (b == false) return;
        DirectoryInfo d = Directory.CreateDirectory(str);
        m_Modif++;
        }

      try {
        Process.Start(str);
        // Slashes are converted only after the folder opened; on failure the text box keeps its
        // previous content.
        str = str.Replace('\\', '/');
        textBoxDocuments.Text = str;
        }
      catch {
        Local.MsgBox("Impossible d'atteindre le répertoire ", "Cannot acces directory", str);
        }
      }

    // ===========================================

    private void buttonDocumentsDirectory_Click(object sender, EventArgs e)
      {
      ButtonDocument();
      }

    // ===========================================

    private void buttonAddress_Click(object sender, EventArgs e)
      {
      // Ctrl held during the click selects the fixed map instead of the address search.
      bool ctrl = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
      EditWebAddress(ctrl);
      }

    #endregion

    #region FormManagement
    // ===========================================

    private void SetLocalTexts()
      {
      // Texts come from Local.Text indices 45 to 50. Load calls this after the settings-based
      // names, so for non-French users it overrides them for these six labels.
      labelGroup.Text = Local.Text(45);
      labelCompany.Text = Local.Text(46);
      labelActivity.Text = Local.Text(47);
      labelCA.Text = Local.Text(48);
      labelEffectif.Text = Local.Text(49);
      labelStatut.Text = Local.Text(50);
      }

    // ===========================================

    private string GetLabel(string Name, string DefValue)
      {
      // Reads SOCIETES/Name from the configuration and keeps DefValue when the result is blank.
      string ret = CConfigTALTALIX.GetValue("SOCIETES", Name);
      if (!Tools.IsValidString(ret)) ret = DefValue;
      return ret;
      }

    // ===========================================

    private void ChangeLabelText(Label lab, string Txt)
      {
      // The key is "COL_" plus Txt, for example COL_CA; an unset key leaves the label unchanged.
      lab.Text = GetLabel("COL_" + Txt, lab.Text);
      }

    // ===========================================

    private void ChangeControlText(Control lab, string Txt)
      {
      lab.Text = GetLabel("COL_" + Txt, lab.Text);
      }

    // ===========================================

    private void ChangeColText(DataGridViewColumn Col, string Txt)
      {
      Col.HeaderText = GetLabel("COL_" + Txt, Col.HeaderText);
      }

    // ===========================================

    private void CompanyControl_Load(object sender, EventArgs e)
      {
      if (!CConfigTALTALIX.Groupe) {
        labelGroup.Visible = false;
        comboBoxGroup.Visible = false;
        }

      ChangeLabelText(labelGroup, "GROUPE");
      ChangeLabelText(labelCompany, "SOCIETE");
      ChangeControlText(buttonWeb, "WEBSITE");
      ChangeLabelText(labelActivity, "ACTIVITE");
      ChangeLabelText(labelCA, "CA");
      ChangeLabelText(labelEffectif, "EFFECTIF");
      ChangeLabelText(labelStatut, "STATUT");
      // labelPrevious is renamed from AVANT and then from DERNIERRV; the second wins when set,
      // otherwise the AVANT value stays.
      ChangeLabelText(labelPrevious, "AVANT");
      ChangeLabelText(labelNext, "PROCHAINRV");
      ChangeLabelText(labelPrevious, "DERNIERRV");
      ChangeLabelText(labelCountry, "Pays");

      if (!Local.IsFrench()) SetLocalTexts();
      InitStyle();
      }

  private void InitStyle()
    {
    // Only direct children receive the control's font. The labels inside panel1 have their own
    // Font set, so they keep it.
    foreach (Control t in this.Controls) {
      t.Font = this.Font;
      }
    }

    #endregion

    #region Country Code

    /* ---------------------------------------------------------------------*/
    // si le pays est numérique on interroge google pour retrouver
    // l'indicatif correspondant

    private void SearchCountryCode()
      {
      // Non-numeric text does nothing. On KeyPress the key is not yet in the text, so the search
      // uses the text before that key.
      if(!TelneRo.Tools.IsNum(comboBoxCountry.Text)) return ;
      TelneRo.Tools.Launcher(@"https://www.google.com.au/search?q=indicatif%20" + comboBoxCountry.Text, true);
      }

    private void labelCountry_Click_1(object sender, EventArgs e)
      {
      // Clicking the country label runs the same dialling-code search.
      SearchCountryCode();
      }

    private void comboBoxCountry_KeyPress(object sender, KeyPressEventArgs e)
      {
      SearchCountryCode();
      }

    #endregion

    }
  }
