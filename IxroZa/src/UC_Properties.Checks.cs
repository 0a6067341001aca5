/*
 * Fills and adjusts the product property form before editing and validates it before it is
 * accepted. SpecificProductDisplay runs three stages in order: a switch on CConfig.Custom for
 * per-OEM tweaks, a switch on CConfig.Placement for the location field, then the CreateNew and
 * ProdDetails presets. CheckParams stops at the first failing field, shows a message and returns
 * false. The click handlers and the lazy FillCombo helpers share the m_GSM connection and pair
 * each Open with a Close. Strings are put into SQL literals through Quote.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;

using TelneRo;
using System.Data;
using System.Data.SqlClient;

namespace IxroZa
{
    public partial class UC_Properties : UC_Mother
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal: l'axe becomes
        /// l''axe. A null value is returned as null, not as an empty string.
        /// </summary>
        private static string Quote(string Value)
        {
            return Value == null ? null : Value.Replace("'", "''");
        }

        private void SpecificProductDisplay(CProduct Prod)
        {
            string str;
            object obj_client, obj_project, obj_place;
            switch (CConfig.Custom)
            {
                case CConfig.OEM.NORSAVO_54:
                    if (Tools.IsValidString(Prod.Emplacement))
                        comboBoxLocation.Text = Prod.Emplacement;
                    break;

                case CConfig.OEM.BOSCH:
                    MyFillCombo(comboBoxUnit, "SELECT DISTINCT unite FROM t_produits", true);
                    break;
                case CConfig.OEM.SYLARO_29:
                    // The year check means an unset DateTime (year 1) is never pushed into the
                    // picker. A DateTimePicker throws if given a value below its MinDate.
                    if (m_Mode == EditMode.CreateNew)
                        if (Prod.ProprieteDate.Year > 2000)
                            dateTimePickerProprietedate.Value = Prod.ProprieteDate;
                    break;

                case CConfig.OEM.BELNOLIA_CAR_43:
                    MyFillComboFromConfig(comboBoxRef6.comboBox, "COMBO_VERIF");
                    break;

                case CConfig.OEM.IXVOTIA_47:
                    labelMini.Visible       = false;
                    textBoxMini.Visible     = false;
                    labelPUA.Text           = "Prix HT";
                    labelPUV.Text           = "Prix TTC";
                    labelMoney.Visible      = true;
                    labelMoney.Text         = "TVA";
                    labelLocation.Visible   = false;
                    labelLocation.Text      = "";
                    comboBoxProject.SetLabel("Emissions");
                    comboBoxLocation.Visible    = false;
                    comboBoxDesignation.Width   = comboBoxDesignation.Width + 50;
                    // Only when the form is not in one of the four create or edit modes does it
                    // show the movement date and hide the TVA input.
                    if (m_Mode != EditMode.CreateNew && m_Mode != EditMode.CreateReference && m_Mode != EditMode.Modif && m_Mode != EditMode.Duplicata)
                    { 
                        labelDateMovement.Visible           = true;
                        dateTimePickerDateMovement.Visible  = true;
                        labelMoney.Visible                  = false;
                        comboBoxTVA.Visible                 = false;
                    }
                    // The VAT rate is derived from the two prices. For example, PUA 100 and PUV
                    // 120 give (120/100 − 1) × 100 = 20.0. A zero PUA leaves the rate at 0, which
                    // avoids dividing by zero.
                    if (textBoxPUA.Text != "" && textBoxPUV.Text != "")
                    {
                        decimal pua = Tools.ConvToDecimal3(textBoxPUA.Text);
                        decimal puv = Tools.ConvToDecimal3(textBoxPUV.Text);
                        decimal tva = 0;
                        if (pua != 0)
                            tva = Math.Round((puv / pua - 1) * 100, 1); ;
                        // IndexOf returns -1 when the formatted rate is not in the list, which
                        // clears the selection. The next line then writes the rate as free text.
                        comboBoxTVA.SelectedIndex = comboBoxTVA.Items.IndexOf(tva.ToString("0.0"));
                        comboBoxTVA.Text = tva.ToString();
                        SetPriceFormat(textBoxPUA);
                        // m_ModifTTC is true only while textBoxPUV is being reformatted to two
                        // decimals, and is reset right after.
                        m_ModifTTC = true;
                        textBoxPUV.Text = Tools.ConvToDecimal3(textBoxPUV.Text).ToString("0.00");
                        m_ModifTTC = false;
                    }
                    else
                    {
                        // With either price empty, the rate defaults to the text 20.0.
                        comboBoxTVA.Text = "20.0";
                    }
                    break;

                case CConfig.OEM.PNEUMO_48:
                    if (m_Mode == EditMode.InputList || m_Mode == EditMode.InputSingle)
                    {
                        // Looks up this reference in t_locations only for the input modes. The
                        // client shown is the element at index 1 of the list the reader returns,
                        // or empty when nothing comes back.
                        string str_req = "SELECT * FROM t_locations WHERE Reference = '" + Quote(Prod.Reference) + "'";
                        m_GSM.Open(null);
                        List<object> client = m_GSM.ExecuteReader(str_req);
                        m_GSM.Close();
                        string client_text = "";
                        if (client != null && client.Count > 0)
                            client_text = client[1].ToString();
                        comboBoxClient.SetText(client_text);
                    }
                    break;

                case CConfig.OEM.OBLALIO_63:
                    MyFillComboFromConfig(comboBoxFamily.comboBox, "COMBO_TYPE");
                    MyFillComboFromConfig(comboBoxLocation      , "COMBO_EMPLACEMENT");
                    MyFillComboFromConfig(comboBoxSupplier.comboBox     , "COMBO_ETAT");
                    comboBoxFamily.SetEventIndexChanged(FillComboRef2Funbreak);
                    break;

                case CConfig.OEM.BRAROVAN_72:
                    // Three lookups share one open connection, which is closed only after the mode
                    // check. The client and project come from the 'Entree' journal rows, and the
                    // box from the t_Places ID.
                    str = "SELECT Client FROM t_journal WHERE Reference = '" + Quote(Prod.Reference) + "' AND Type = 'Entree'";
                    string str2 = "SELECT Affaire FROM t_journal WHERE Reference = '" + Quote(Prod.Reference) + "' AND Type = 'Entree'";
                    string tmp = "SELECT ID FROM t_Places WHERE reference = '"+ Quote(Prod.Reference) + "'";
                    m_GSM.Open();
                    obj_client = m_GSM.GetValue(str, true);
                    obj_project = m_GSM.GetValue(str2, true);
                    obj_place   = m_GSM.GetValue(tmp, true);
                    CBox box    = m_GSM.GetBoxByID(Tools.ConvToInt(obj_place));
                    // The combos are filled only for OutputList with a non-null reference. Textbox
                    // Mini is set in every mode.
                    if (m_Mode == EditMode.OutputList)
                    {
                        if (Prod.Reference != null)
                        {
                            comboBoxClient.comboBox.Text = obj_client.ToString();
                            comboBoxProject.comboBox.Text = obj_project.ToString();
                            comboBoxLocation.Text = box.emplacement;
                            comboBoxLocation.SelectedIndex = -1;
                        }
                    }
                    textBoxMini.Text = Prod.Mini.ToString();
                    m_GSM.Close();
                    break;

                case CConfig.OEM.PELVANEX_101:
                    comboBoxLocation.Text = Prod.Emplacement;
                    break;

                case CConfig.OEM.GALVEZA_106:
                    // Users without bit 7 in LoginRights get the client fixed to their own login,
                    // and cannot change it or add a new one.
                    if (!Tools.TestBit(CConfig.LoginRights, 7))
                    {
                        comboBoxClient.SetText(CConfig.LoginUser);
                        comboBoxClient.Enabled = false;
                        buttonClientPlus.Visible = false;
                    }
                    break;

                case CConfig.OEM.EVRAVIA_109:
                    FillComboRef5Evravia();
                    break;

                case CConfig.OEM.ALSACE_LOGISTIQUE_102:
                    comboBoxClient.comboBox.Text = Prod.Famille;
                    break;
            }

            // Runs after the OEM switch, so under Simple1 this overwrites any location that an OEM
            // case set earlier.
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Simple1:
                    comboBoxLocation.Text = Prod.Emplacement;
                    break;

                case CConfig.Placements.Lorvivel_12:
                    uc_PlacementLorviVel.SetPlacementLorvivel(null);
                    break;

                case CConfig.Placements.MELMENIX_13:
                    // Offers only the locations of this reference whose reserve equals the current
                    // project text. CheckParams later insists on a location under this mode.
                    MyFillCombo(comboBoxLocation,
                        "SELECT emplacement FROM t_places WHERE reference = '" + Quote(Prod.Reference)
                        + "' AND reserve = '" + Quote(comboBoxProject.Text) + "'", false);
                    break;

                case CConfig.Placements.Flexible3:
                case CConfig.Placements.Flexible7:
                case CConfig.Placements.Flexible8:
                case CConfig.Placements.Flexible9:
                case CConfig.Placements.BRARETEC_14:
                case CConfig.Placements.OBRITIA_15:
                case CConfig.Placements.ANGEL_17:
                case CConfig.Placements.Flexible_19:
                    // the place chosen on the map; the Load shows the control's empty product again
                    if (Tools.IsValidString(Prod.Emplacement))
                        comboBoxLocation.Text = Prod.Emplacement;
                    break;
                default:
                    break;
            }
            

            // When a new product is created under Bordereau setting 55, the date picker is preset
            // to a fixed far-future value.
            if (m_Mode == EditMode.CreateNew)
            {
                if (CConfig.Bordereau == 55)
                    dateTimePickerProprietedate.Value = new DateTime(2111, 1, 1);
            }

            // ProdDetails mode turns Ref8 into a closed status list read from [PRODUITS]
            // COMBO_STATUS. It also loads families and units from text files and hides the comment
            // box.
            if (CConfig.ProdDetails == 1)
            {
                comboBoxRef8.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                List<string> list = CConfig.GetListFromConfig("PRODUITS", "COMBO_STATUS");
                if (Tools.IsValidList(list))
                {
                    FendatraCombo.CopyListToCombo(list, comboBoxRef8.comboBox, true);
                    // The stored status Ref[6] is selected only if it is non-empty and present in
                    // the list. Otherwise the first status is selected. For example, a stored
                    // "Archivé" missing from the list falls back to item 0.
                    bool ok_str = Tools.IsValidString(m_Product.Ref[6]);
                    bool ok_item = m_Product.Ref[6] != null && comboBoxRef8.comboBox.Items.Contains(m_Product.Ref[6]);
                    if (!ok_str || !ok_item)
                        comboBoxRef8.comboBox.SelectedIndex = 0;
                    else comboBoxRef8.comboBox.SelectedItem = m_Product.Ref[6];
                }
                else MessageBox.Show("Veuillez renseigner les status possibles dans las paramètres [PRODUITS] COMBO_STATUS=");
                
                List<string> list2 = new List<string>();
                // When the file yields no lines, the family combo keeps its earlier items. The
                // units file below is handled the same way.
                FendatraFile.FileToStringList("FVFamillesProduits.txt", list2);
                if (Tools.IsValidList(list2))
                    FendatraCombo.CopyListToCombo(list2, comboBoxFamily.comboBox, true);

                List<string> list3 = new List<string>();
                FendatraFile.FileToStringList("FVUnites.txt", list3);
                if (Tools.IsValidList(list3))
                    FendatraCombo.CopyListToCombo(list3, comboBoxUnit, true);

                textBoxComment.Visible = false;
            }
        }


        // CHECK
        private bool IsValidQty(string str)
        {
            // Any text that converts to 0 counts as no quantity.
            decimal qty = Tools.ConvToDecimal2(str);
            return (qty != 0);
        }

        /// <summary>
        /// Returns true (bad) and shows a localized prompt when the text is empty or invalid, and
        /// returns false when it is usable. num is passed only to the French message box.
        /// </summary>
        bool BadText(string Txt, string Msg, int num = 0)
        {
            if (Tools.IsValidString(Txt))
                return false;
            if (Local.IsFrench())
                Local.MsgBox("Choisissez " + Msg, num);
            else MessageBox.Show("Please fill data for " + Msg);
            return true;
        }

        bool BadText(Control CB, string Msg, int num = 0)
        {
            // A hidden control is never reported as bad, so fields that an OEM setup hides are
            // skipped.
            if (!CB.Visible)
                return false;
            return BadText(CB.Text, Msg,num);
        }

        private void AutoCreateProject()
        {
            if (!Tools.IsValidString(comboBoxProject.GetText()))
            {
                m_GSM.Open();
                comboBoxProject.SetText(m_GSM.GetMaxNumFromLogbook("Affaire"));
                m_GSM.Close();
            }
        }

        /// <summary>
        /// Checks fields in a fixed order and returns false at the first failure, after its message
        /// has been shown. Returns true only when every applicable check passes. It can also fill
        /// the project field through AutoCreateProject.
        /// </summary>
        public bool CheckParams()
        {
            // A comment is required on input moves when CommentIn is set, and on output moves when
            // CommentOut is set.
            if (CConfig.CommentIn != null)
                if (m_Mode == EditMode.InputSingle || m_Mode == EditMode.InputList)
                    if (BadText(textBoxComment.GetText(), textBoxComment.GetLabel(), 1))
                        return false;
            if (CConfig.CommentOut != null)
                if (m_Mode == EditMode.OutputSingle || m_Mode == EditMode.OutputList)
                    if (BadText(textBoxComment.GetText(), textBoxComment.GetLabel(), 1))
                        return false;
            if (BadText(comboBoxReference.GetText(), comboBoxReference.GetLabel(), 22))
                return false;
            if (BadText(textBoxQty.Text, labelQty.Text, 0))
                return false;
            // With Affaire_SPM set, an empty project is filled automatically rather than rejected.
            if (comboBoxProject.Visible)
            {
                if (CConfig.Affaire_SPM != 0)
                {
                    AutoCreateProject();
                }
                else
                {
                    if (BadText(comboBoxProject.GetText(), comboBoxProject.GetLabel(), 354))
                        return false;
                }
            }
            if (comboBoxClient.Visible)
            {
                // The client is mandatory only when SortieClient is non-zero, the OEM is not one
                // of the three excluded ones, and [CLIENTS] MANDATORY is not 0 (default 1).
                if (CConfig.Custom != CConfig.OEM.Talvivik)
                if (CConfig.SortieClient != 0)
                if (CConfig.Custom != CConfig.OEM.QUANEVIA_40)
                if (CConfig.Custom != CConfig.OEM.OBLAZA_76)
                {
                    if (CConfig.GetIntValue("CLIENTS", "MANDATORY", 1) != 0)
                        if (BadText(comboBoxClient.GetText(), comboBoxClient.GetLabel() ,355))
                            return false;
                }
            }
            // With serial numbers on, the quantity box must be non-empty when visible. Without
            // them, a zero quantity is rejected only when PALLET is 1 and PalCreationInput is set.
            if (CConfig.NumeroSerie != 0)
            {
                if (BadText(textBoxQty, "un No de série!", 0))
                    return false;
            }
            else
            {
                if (!IsValidQty(textBoxQty.Text))
                if (CConfig.PALLET == 1 && CConfig.PalCreationInput)
                {
                    Local.MsgBox("une quantité!", 266);
                    return false;
                }
            }
            if (CConfig.SousStock != 0)
            {
                // TELRETIA_57 is exempt from the sub-stock requirement.
                if (!CConfig.CUSTOM(CConfig.OEM.TELRETIA_57))
                {
                    if (BadText(comboBoxSubStock.GetText(), Local.Text("un sous-stock!", "substock"), 0))
                    {
                        return false;
                    }
                }
            }
            if (CConfig.Placement == CConfig.Placements.MELMENIX_13)
            {
                if (BadText(comboBoxLocation.Text, "un emplacement!", 0))
                    return false;
            }
            if (comboBoxLocation.Visible && CConfig.Custom != CConfig.OEM.Talvivik)
            {
                switch (CConfig.Placement)
                {
                    case CConfig.Placements.ANGEL_17:
                        // Under ANGEL_17, the placement must pass CMapping's check, and its error
                        // text is shown on failure.
                        if (!CMapping.IsValidPlaceAngel17(GetPlacement()))
                        {
                            MessageBox.Show(CMapping.PlaceErrorAngel17);
                            return false;
                        }
                        break;
                }
            }
            if (CConfig.Placements_Always)
            {
                if (!Tools.IsValidString(GetPlacement()))
                {
                    // The prompt names the location by the configured PRODUITS column title,
                    // falling back to the localized word.
                    string cname = CConfig.GetColumnName("PRODUITS", "Emplacement");
                    if (!Tools.IsValidString(cname))
                        cname = Local.Text("emplacement", "place");
                    Local.MsgBox("Choisissez un ", "Select a ", cname);
                    return false;
                }
            }
            // The purchase price is checked last and only when its box is visible.
            if (BadText(textBoxPUA, " un prix", 0))
                return false;
            return true;
        }

        public void SetRef2OnPhotoChange(string URL)
        {
            comboBoxRef2.SetText(URL);
        }
        public void SetLabel()
        {
            string str;
            // Each label comes from the PAGE key of its config section, falling back to Affaire or
            // Client when the key is missing.
            str = CConfig.GetValue("AFFAIRES", "PAGE");
            if (str != null)
                comboBoxProject.SetLabel(str);
            else comboBoxProject.SetLabel("Affaire");

            str = CConfig.GetValue("CLIENTS", "PAGE");
            if (str != null)
                comboBoxClient.SetLabel(str);
            else comboBoxClient.SetLabel("Client");
        }

        private void labelReference_Click(string Tx)
        {
            m_GSM.Open();
            // ReferenceAuto 3 uses the ID-based last reference instead. A result of 0 ends the
            // handler unless the placement is ANGEL_17.
            int last = m_GSM.GetLastReference();
            if (CConfig.ReferenceAuto == 3)
                last = m_GSM.GetLastReferenceById();
            m_GSM.Close();
            if (last == 0)
                if (CConfig.Placement != CConfig.Placements.ANGEL_17)
                    return;
            
            // Mode 2 only re-prefixes the typed reference with the family and drops any old prefix
            // up to the first underscore. For example, family VIS with "OLD_123" or "123" both
            // give "VIS_123".
            if (CConfig.ReferenceAuto == 2)
            {
                string fam = comboBoxFamily.GetText();
                string str = comboBoxReference.GetText();
                string str2 = str;
                if (str.Contains("_"))
                    str2 = str.Substring(str.IndexOf('_') + 1);
                comboBoxReference.SetText(fam + "_" + str2);

                return;
            }

            // Shows the last reference and copies last + 1 to the clipboard. Any exception from
            // the message or clipboard is ignored, so the mode handling below still runs.
            try
            {
                MessageBox.Show("La dernière référence connue est " + last);
                Clipboard.Clear();
                Clipboard.SetText((last + 1).ToString());
            }
            catch { }

            if (CConfig.ReferenceAuto > 2)
            {
                // Mode 3 puts the last reference itself into the field, not last + 1.
                if (CConfig.ReferenceAuto == 3)
                {
                    comboBoxReference.SetText(last.ToString());
                    return;
                }

                else
                {
                    m_GSM.Open();
                    int res = m_GSM.GetMaxProdID('X');
                    m_GSM.Close();

                    // For values above 3, the number is ReferenceAuto plus the highest product ID
                    // plus one. For example, 1000 and 41 give 1042.
                    comboBoxReference.SetText(CConfig.ReferenceAuto + res + 1);
                    return;
                }
            }
        }

        private void CreateContact(UC_MyCombo CB, string Table)
        {
            // Opens the contact dialog modally with the company prefilled from the combo's text.
            // Afterwards it reloads the combo's companies from the given table and selects the new
            // contact when the dialog produced one.
            F_Contact dlg = new F_Contact();

            dlg.m_Table = Table;
            CContactGSM cont    = new CContactGSM();
            cont.Societe        = CB.GetText();
            dlg.Set(cont, DisplayMode.Creation);

            dlg.ShowDialog();

            m_GSM.Open();
            MyFillCombo(CB.comboBox, "SELECT DISTINCT societe FROM " + Table, false);
            m_GSM.Close();
            if (dlg.m_Contact != null)
                CB.SetText(dlg.m_Contact.Societe); 
        }

        private void buttonClient_Click(object sender, EventArgs e)
        {
            CreateContact(comboBoxClient, "t_clients");
        }
        
        private void buttonProject_Click(object sender, EventArgs e)
        {
            CreateContact(comboBoxProject, "t_affaires");
        }

        private void buttonSupplier_Click(object sender, EventArgs e)
        {
            // EVRAVIA_109 uses this button for a place and quantity lookup on the current
            // reference instead of creating a supplier.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                Specifique_EVRAVIA.GetPlaceWithQtyFromReference(m_GSM, comboBoxReference.GetText());
            }
            else
            {
                CreateContact(comboBoxSupplier, "t_fournisseurs");
                // Under ANGEL_17, the family combo lists supplier companies, so it is refilled
                // after a supplier may have been added.
                if (CConfig.Placement == CConfig.Placements.ANGEL_17)
                    MyFillCombo(comboBoxFamily.comboBox, "SELECT DISTINCT Societe FROM t_fournisseurs", false);
            }
        }

        private void buttonReferencePlus_Click(object sender, EventArgs e)
        {
            if (CConfig.CUSTOM(CConfig.OEM.PRAGMA_INDUSTRIES_124))
            {
                SetReferenceAutoPragma();
            }
        }

        void FillComboRef2()
        {
            // Loads the list only on first use. Once filled, the combo is not refreshed by later
            // calls, and the same rule holds for the FillCombo helpers below.
            if (comboBoxRef2.comboBox.Items.Count == 0)
                m_GSM.FillComboBox4A(comboBoxRef2.comboBox, "SELECT DISTINCT Ref2 FROM t_produits ORDER BY Ref2", 1);
        }

        void FillComboRef3()
        {
            if (comboBoxRef3.comboBox.Items.Count == 0)
                m_GSM.FillComboBox4A(comboBoxRef3.comboBox, "Select SIGLE from t_affaires order by sigle", 1);
            // The Ref3 box is made a closed list on every call, even when its items were already
            // loaded.
            comboBoxRef3.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        void FillComboRef6()
        {
            if (comboBoxRef6.comboBox.Items.Count == 0)
                m_GSM.FillComboBox4A(comboBoxRef6.comboBox, "SELECT DISTINCT Ref6 FROM t_produits", 1);
        }

        void FillComboReference()
        {
            if (comboBoxReference.comboBox.Items.Count == 0)
                m_GSM.FillComboBox4A(comboBoxReference.comboBox, "SELECT Reference FROM t_produits", 1);
        }

        void FillComboDesignation()
        {
            if (comboBoxDesignation.comboBox.Items.Count == 0)
                m_GSM.FillComboBox4A(comboBoxDesignation.comboBox, "Select DISTINCT Designation from t_produits", 1);
        }

        /// <summary>
        /// Returns 0 on success or the nonzero Open code on failure. The TVA items come from
        /// TVA.txt and are reloaded even when Open fails.
        /// </summary>
        public int FillComboTVA()
        {
            int ret = 0;
            if (!m_GSM.IsOpen())
            { 
                ret = m_GSM.Open();
                if (ret != 0)
                    m_GSM.Error();
            }
            else
            { 
                // 999 marks a connection that was already open. It is left open and the code is
                // turned back to 0 before returning.
                ret = 999;
            }

            comboBoxTVA.Items.Clear();
            FendatraCombo.LoadComboBox2(comboBoxTVA, "TVA.txt", true);

            if (ret == 0) m_GSM.Close(); else if (ret == 999) ret = 0;
            return ret;
        }
    }
}
