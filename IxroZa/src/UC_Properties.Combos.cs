/*
 * Holds the typed getters and combo-box event logic of a product-properties user control. The
 * getters read the control texts and return them as strings, decimals or dates. The handlers react
 * when a supplier, family, sub-family, reference, designation or project is chosen or typed, and
 * query t_produits, t_places and t_fournisseurs through m_GSM, opening it before each batch of
 * queries and closing it after. SetEvent/ClearEvent with InsideEvent, m_EventMode and the
 * m_NoEvent* flags stop handlers from firing again while code fills controls. CConfig settings
 * (Custom, Option, Placement and other flags) pick which branch runs, and the PUA and PUV price
 * boxes recompute each other under those flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;

using BarcodeLib;

using TelneRo;

namespace IxroZa
{
    public partial class UC_Properties : TelneRo.UC_Mother
    {


        //PROPRIETES
        //**********

        public string GetSupplier()
        {
            return comboBoxSupplier.GetText();
        }

        public string GetFamily()
        {
            return comboBoxFamily.GetText();
        }

        public string GetSubFamily()
        {
            return comboBoxSubFamily.GetText();
        }

        public string GetReference()
        {
            return comboBoxReference.GetText();
        }

        public string GetComment()
        {
            return textBoxComment.GetText();
        }

        public string GetClient()
        {
            return comboBoxClient.GetText();
        }

        public string GetProject()
        {
            return comboBoxProject.GetText();
        }

        public void SetProject(string tx)
        {
            comboBoxProject.SetText(tx);
        }

        public void SetClient(string str)
        {
            comboBoxClient.SetText(str);
        }

        public string GetLot()
        {
            return textBoxLot.Text;
        }

        public decimal GetQty()
        {
            // Converts the quantity text through Tools.ConvToDecimal2, so the result depends on
            // how that helper handles empty or non-numeric text.
            return Tools.ConvToDecimal2(textBoxQty.Text);
        }

        public DateTime GetDLC()
        {
            return dateTimePickerDLC.Value;
        }

        public decimal GetPUA()
        {
            return Tools.ConvToDecimal2(textBoxPUA.Text);
        }

        public decimal GetPUV()
        {
            return Tools.ConvToDecimal2(textBoxPUV.Text);
        }

        /// <summary>
        /// Chooses which sale-price box to read: 2 reads textBoxPUV2, 3 reads textBoxPUV3, and any
        /// other value keeps textBoxPUV. A call with no argument binds to the parameterless
        /// overload above, not to this one.
        /// </summary>
        public decimal GetPUV(int puvSelection = 1)
        {
            string sPUV = textBoxPUV.Text;

            switch (puvSelection)
            {
                case 2:
                    sPUV = textBoxPUV2.Text;
                    break;
                case 3:
                    sPUV = textBoxPUV3.Text;
                    break;
            }

            return Tools.ConvToDecimal2(sPUV);
        }

        public DateTime GetMovementDate()
        {
            // Rebuilds the date from text parts, so the short date string must be day/month/year
            // separated by '/' (parts 0, 1 and 2), and the long time string must be
            // hour:minute:second separated by ':'.
            string dt = dateTimePickerDateMovement.Value.ToShortDateString();
            string[] datesPart = dt.Split('/');
            string tm = timePicker.Value.ToLongTimeString();
            string[] timesPart = tm.Split(':');
            return new DateTime(Tools.ConvToInt(datesPart[2]), Tools.ConvToInt(datesPart[1]), Tools.ConvToInt(datesPart[0]), Tools.ConvToInt(timesPart[0]), Tools.ConvToInt(timesPart[1]), Tools.ConvToInt(timesPart[2]));
        }

        /// <summary>
        /// Returns only the day part of the property date, parsed from its short date string the
        /// same way as GetMovementDate, with the time left at midnight.
        /// </summary>
        public DateTime GetProprieteDate()
        {
            string dt = dateTimePickerProprietedate.Value.ToShortDateString();
            string[] datesPart = dt.Split('/');
            return new DateTime(Tools.ConvToInt(datesPart[2]), Tools.ConvToInt(datesPart[1]), Tools.ConvToInt(datesPart[0]));
        }

        /// <summary>
        /// Maps "ref2" to "ref13" onto their combo boxes. Null or any other key falls through to
        /// the main reference combo. A call with no argument binds to the parameterless
        /// GetReference overload.
        /// </summary>
        public string GetReference(string refNum = null)
        {
            switch (refNum)
            {
                case "ref2":
                    return comboBoxRef2.GetText();
                case "ref3":
                    return comboBoxRef3.GetText();
                case "ref4":
                    return comboBoxRef4.GetText();
                case "ref5":
                    return comboBoxRef5.GetText();
                case "ref6":
                    return comboBoxRef6.GetText();
                case "ref7":
                    return comboBoxRef7.GetText();
                case "ref8":
                    return comboBoxRef8.GetText();
                case "ref9":
                    return comboBoxRef9.GetText();
                case "ref10":
                    return comboBoxRef10.GetText();
                case "ref11":
                    return comboBoxRef11.GetText();
                case "ref12":
                    return comboBoxRef12.GetText();
                case "ref13":
                    return comboBoxRef13.GetText();
            }

            return comboBoxReference.GetText();
        }

        public string GetDesignation()
        {
            return comboBoxDesignation.GetText();
        }

        public string GetSousStock()
        {
        	return comboBoxSubStock.GetText();
        }

        //METHODS
        //*******

        private void comboBoxSupplier_SelectedIndexChanged(string Text)
        {
            // EVRAVIA_109 reloads Ref3 and Designation with the distinct values stored for the
            // chosen supplier, plus matching auto-completion lists, and returns before any of the
            // duplicate-event checks below.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                string reqFameille = "SELECT DISTINCT Ref2 FROM t_produits WHERE Fournisseur = '" + SqlValue(Text) + "'";
                string reqSousFameille = "SELECT DISTINCT Ref3 FROM t_produits WHERE Fournisseur = '" + SqlValue(Text) + "'";
                string reqDesignation = "SELECT DISTINCT Designation FROM t_produits WHERE Fournisseur = '" + SqlValue(Text) + "'";
                m_GSM.Open();

                comboBoxRef3.comboBox.Items.Clear();
                m_GSM.FillComboBox2(comboBoxRef3.comboBox, reqSousFameille);

                List<string> dataSousFamille = m_GSM.GetMyList(reqSousFameille);
                FendatraCombo.FillAutoCompletion(comboBoxRef3.comboBox, dataSousFamille);

                comboBoxDesignation.comboBox.Items.Clear();
                m_GSM.FillComboBox2(comboBoxDesignation.comboBox, reqDesignation);

                var data = m_GSM.GetMyList(reqDesignation);
                FendatraCombo.FillAutoCompletion(comboBoxDesignation.comboBox, data);

                m_GSM.Close();
                return;
            }

            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
            {
                return;
            }

            // Ignores the event when the passed text already equals the combo's current text, or
            // while m_NoEventSupplier is set by code that is filling the supplier.
            if (Text == comboBoxSupplier.Text) return;
            if (m_NoEventSupplier) return;

            // EVBENOR
            if (CConfig.CUSTOM(CConfig.OEM.EVBENOR_75))
            {
                SupplierChangedEVBENOR();
                return;
            }

            // A supplier of "*" drops the supplier filter and lists every family. That choice also
            // decides whether the sub-family filter below starts with WHERE or AND.
            string requete = "SELECT DISTINCT Famille FROM t_produits WHERE Fournisseur = '" + SqlValue(Text) + "'";
            if (Text == "*") requete = "SELECT DISTINCT Famille FROM t_produits";

            if (CConfig.SousFamille)
            {
                string sousFamille = comboBoxSubFamily.GetText();
                if (Tools.IsValidString(sousFamille))
                {
                    string requete3 = (Text == "*" ? " WHERE" : " AND") + " SousFamille = '" + SqlValue(sousFamille) + "'";
                    requete = requete + requete3;
                }
            }

            // Only the family combo is refilled here. The reference combos are filled later, when
            // a family or sub-family is chosen.
            m_GSM.Open();
            m_GSM.FillComboBox2(comboBoxFamily.comboBox, requete);
            m_GSM.Close();
        }

        /// <summary>
        /// Fills the reference-like combos from one SQL condition, such as " famille = 'X'".
        /// SetEvent/ClearEvent around the fills let handlers triggered by the new items return
        /// early through InsideEvent. The connection is opened here, so callers must not have it
        /// open already; if they do, only a message box warns.
        /// </summary>
        private void FillCombosReferences(string Condition)
        {
            if (m_GSM.IsOpen()) MessageBox.Show("Deja open");
            int err = m_GSM.Open();
            if (err != 0) m_GSM.Error();

            SetEvent();

            // With CConfig.Nolist set, the reference and designation combos are left unfilled.
            if (!CConfig.Nolist) MyFillCombo2(comboBoxReference.comboBox, "reference", Condition);
            if (!CConfig.Nolist) MyFillCombo2(comboBoxDesignation.comboBox, "designation", Condition);
            // CConfig.Option is the number of extra reference columns in use: Option 3, for
            // example, passes the checks for ref2, ref3 and ref4 and skips ref5 to ref13.
            if (CConfig.Option > 0) MyFillCombo2(comboBoxRef2.comboBox, "ref2", Condition);
            if (CConfig.Option > 1)
            {
                switch (CConfig.Custom)
                {
                    // NORSAVO_54 takes Ref3 values from the COMBO_REF3 configuration entry instead
                    // of the database, and SYLARO_29 leaves Ref3 untouched.
                    case CConfig.OEM.NORSAVO_54:
                        MyFillComboFromConfig(comboBoxRef3.comboBox, "COMBO_REF3");
                        break;
                    case CConfig.OEM.SYLARO_29:
                        break;
                    default:
                        MyFillCombo2(comboBoxRef3.comboBox, "ref3", Condition);
                        break;
                }
            }
            if (CConfig.Option > 2) MyFillCombo2(comboBoxRef4.comboBox, "ref4", Condition);
            if (CConfig.Option > 3) MyFillCombo2(comboBoxRef5.comboBox, "ref5", Condition);
            if (CConfig.Option > 4) MyFillCombo2(comboBoxRef6.comboBox, "ref6", Condition);
            if (CConfig.Option > 5) MyFillCombo2(comboBoxRef7.comboBox, "ref7", Condition);
            if (CConfig.Option > 6) MyFillCombo2(comboBoxRef8.comboBox, "ref8", Condition);
            if (CConfig.Option > 7) MyFillCombo2(comboBoxRef9.comboBox, "ref9", Condition);
            if (CConfig.Option > 8) MyFillCombo2(comboBoxRef10.comboBox, "ref10", Condition);
            if (CConfig.Option > 9) MyFillCombo2(comboBoxRef11.comboBox, "ref11", Condition);
            if (CConfig.Option > 10) MyFillCombo2(comboBoxRef12.comboBox, "ref12", Condition);
            if (CConfig.Option > 11) MyFillCombo2(comboBoxRef13.comboBox, "ref13", Condition);

            ClearEvent();
            m_GSM.Close();
        }

        /// <summary>
        /// Runs when a family is picked. It reloads the sub-family combo, or the reference combos
        /// when sub-families are off, with items matching that family. It then sets the lot, DLC
        /// and certificate controls, and applies custom-build and placement extras.
        /// </summary>
        private void comboBoxFamily_SelectedIndexChanged(string Tx)
        {
            if (InsideEvent()) return;
            if (!Tools.IsValidString2(Tx)) return;

            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                FamilyChangedEvravia();
                return;
            }

            string cnd = " famille = '" + SqlValue(Tx) + "'";

            SetEvent();

            // When sub-families are on, only the sub-family combo is filled. The references wait
            // for comboBoxSubFamily_SelectedIndexChanged, which filters on both family and
            // sub-family.
            if (CConfig.SousFamille) MyFillCombo2(comboBoxSubFamily.comboBox, "sousfamille", cnd);
            else FillCombosReferences(cnd);

            if (CConfig.Lot != CConfig.TypLot.NONE)
            {
                bool needslot = CProduct.NeedsLot(Tx);
                // With lot type Calverel_4 the lot box keeps its current visibility. The DLC
                // picker is shown only when the family needs a lot and DLC handling is enabled.
                if (CConfig.Lot != CConfig.TypLot.Calverel_4) textBoxLot.Visible = needslot;
                checkBoxTALDERO_NC.Visible = CConfig.Certificat;
                dateTimePickerDLC.Visible = (needslot && CConfig.DLC != CConfig.TypeDLC.No_DLC);
                labelLotSerial.Visible = needslot;
            }

            switch (CConfig.Custom)
            {
                case CConfig.OEM.MELLALOR_53:
                    // MELLALOR_53 matches the chosen value against the Emplacement column, not
                    // Famille, to list references and designations.
                    string where = "SELECT Reference FROM t_produits WHERE Emplacement = '" + SqlValue(Tx) + "'";
                    string where2 = "SELECT DISTINCT Designation FROM t_produits WHERE Emplacement = '" + SqlValue(Tx) + "'";
                    m_GSM.Open();
                    m_GSM.FillComboBox2(comboBoxReference.comboBox, where);
                    m_GSM.FillComboBox2(comboBoxDesignation.comboBox, where2);
                    m_GSM.Close();
                    break;

                case CConfig.OEM.OBLALIO_63:
                    comboBoxRef2.comboBox.Items.Clear();
                    FillComboRef2Oblalio(Tx);
                    break;

                case CConfig.OEM.GALVEZA_106:
                    comboBoxClient.SetText(Tx);
                    break;
            }


            switch (CConfig.Placement)
            {
                case CConfig.Placements.ANGEL_17:
                    // Under ANGEL_17 placement the family text is looked up as a Societe in
                    // t_fournisseurs. Its Sigle fills the designation combo, and its Web value
                    // fills the unit combo.
                    string CompleteRequest = "SELECT DISTINCT Sigle FROM t_fournisseurs WHERE Societe = '" + SqlValue(Tx) + "'";
                    string CompleteRequest2 = "SELECT DISTINCT Web FROM t_fournisseurs WHERE Societe = '" + SqlValue(Tx) + "'";
                    m_GSM.Open();
                    m_GSM.FillComboBox2(comboBoxDesignation.comboBox, CompleteRequest);
                    if (CConfig.Unit != CConfig.TypeUnit.No_Unit) m_GSM.FillComboBox2(comboBoxUnit, CompleteRequest2);
                    m_GSM.Close();

                    // When the lookup returns exactly one row, it is selected automatically, so
                    // the user need not pick the only choice.
                    if (comboBoxDesignation.comboBox.Items.Count == 1) comboBoxDesignation.comboBox.SelectedIndex = 0;
                    if (CConfig.Unit != CConfig.TypeUnit.No_Unit)
                        if (comboBoxUnit.Items.Count == 1) comboBoxUnit.SelectedIndex = 0;

                    FillQtyFieldANGEL();
                    break;
            }



            ClearEvent();
        }

        /// <summary>
        /// Runs only when creating a product or entering a single item. It may lock Ref3 with the
        /// blocking status for SELLADEX builds, then sets the quantity box to the value of the Web
        /// column of the t_fournisseurs row whose Societe is the family text.
        /// </summary>
        public void FillQtyFieldANGEL()
        {
            // en création ou en entrée unitaire uniquement
            if ((m_Mode != EditMode.CreateNew) && (m_Mode != EditMode.InputSingle)) return;

            string tx = comboBoxFamily.GetText();
            // Returns at once when the family text is not a valid string.
            if (!Tools.IsValidString(tx)) return;

            // REF3 bloquée pour les fournisseurs de type IA
            bool RefUnlocked = Tools.TestBit(UC_Mother.m_Rights, 27);

            // For SELLADEX_MMP_134 the blocking status is written only when the family text is
            // longer than two characters and starts with "IA" in any case. The combo is disabled
            // whenever rights bit 27 is clear, whatever the prefix.
            if ((CConfig.CUSTOM(CConfig.OEM.SELLADEX_MMP_134)) && (tx.Length > 2))
            {
                string type = tx.Substring(0, 2);
                if (type.ToUpper() == "IA") comboBoxRef3.SetText(CConfig.ProdBlockingStatus);
                if (!RefUnlocked) comboBoxRef3.Enabled = false;
            }

            // SELLADEX_PF_135 always writes the blocking status into Ref3 and disables it unless
            // rights bit 27 is set.
            if (CConfig.CUSTOM(CConfig.OEM.SELLADEX_PF_135))
            {
                comboBoxRef3.SetText(CConfig.ProdBlockingStatus);
                if (!RefUnlocked) comboBoxRef3.Enabled = false;
            }

            // quantité par palette lue dans la fiche fournisseur
            m_GSM.Open();
            string req = "SELECT web FROM t_fournisseurs WHERE Societe = '" + SqlValue(tx) + "'";
            Object o = m_GSM.GetValue(req, true);
            // The scalar from GetValue goes through Tools.ConvToDecimal, and its result is written
            // straight into the quantity box as text.
            decimal PalletQty = Tools.ConvToDecimal(o);
            textBoxQty.Text = PalletQty.ToString();
            m_GSM.Close();
        }

        private void comboBoxProject_SelectedIndexChanged(string tx)
        {
            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
            {
                // The checks are independent ifs, so when the project text contains more than one
                // pattern, the last matching one sets m_BRAROVAN_PLACE_MODE. When none matches,
                // the mode keeps its previous value.
                if (comboBoxProject.comboBox.Text.Contains("100/120 POSITIF")) m_BRAROVAN_PLACE_MODE = 1;
                if (comboBoxProject.comboBox.Text.Contains("100/120 NEGATIF")) m_BRAROVAN_PLACE_MODE = 2;
                if (comboBoxProject.comboBox.Text.Contains("80/120 POSITIF")) m_BRAROVAN_PLACE_MODE = 3;
                if (comboBoxProject.comboBox.Text.Contains("80/120 NEGATIF")) m_BRAROVAN_PLACE_MODE = 4;
            }

            // For MELMENIX_13 the locations are first limited to the chosen project's reserve.
            // Because MELMENIX_13 is not Standard, the next block also runs and refills the list
            // with the reference filter alone.
            if (CConfig.Placement == CConfig.Placements.MELMENIX_13)
            {
                MyFillCombo(comboBoxLocation, "SELECT emplacement FROM t_places WHERE reference = '" + SqlValue(comboBoxReference.GetText()) +
                                                       "' AND reserve = '" + SqlValue(tx) + "'");
                comboBoxLocation.Text = "";
            }
            if (CConfig.Placement != CConfig.Placements.Standard)
            {
                MyFillCombo(comboBoxLocation, "SELECT emplacement FROM t_places WHERE reference = '" + SqlValue(comboBoxReference.GetText()) + "'");
                // In single-input mode the location list is also loaded from EMPLACEMENT.txt in
                // the current working directory.
                if (m_Mode == EditMode.InputSingle) FendatraCombo.LoadComboBox(comboBoxLocation, Environment.CurrentDirectory + @"\EMPLACEMENT.txt");
            }
        }

        private void comboBoxSubFamily_SelectedIndexChanged(string Tx)
        {
            if (InsideEvent()) return;
            if (!Tools.IsValidString2(Tx)) return;
            // Filters on both the current family and the picked sub-family, so a sub-family name
            // shared by two families returns only the references of the selected family.
            string cnd = " famille = '" + SqlValue(comboBoxFamily.GetText()) + "' AND sousfamille = '" + SqlValue(Tx) + "'";

            FillCombosReferences(cnd);
        }

        /// <summary>
        /// Resolves a reference the user picked or typed into a full product display. It does
        /// nothing during programmatic fills, in create mode or in modify mode.
        /// </summary>
        private void RefChanged(string Tx)
        {
            if (InsideEvent()) return; // event pressure...
            // An empty or invalid reference is ignored unless CConfig.ErrorOnComboDisplay is set;
            // in that case the picker dialog below opens anyway.
            if (!Tools.IsValidString2(Tx) && !CConfig.ErrorOnComboDisplay) return;
            if (m_Mode == EditMode.CreateNew) return;
            if (m_Mode == EditMode.Modif) return; // not blocking test 04/04/2019

            if (CConfig.ErrorOnComboDisplay)
            {
                var grid = new F_CustomSelect();
                grid.SetTitle("Référence");
                var req = "SELECT DISTINCT Reference FROM t_produits";
                // Each filter is added only when its combo has text. The second filter starts with
                // AND or WHERE depending on whether a WHERE clause was already added.
                if (comboBoxSupplier.comboBox.Text != "") req = req + " WHERE Fournisseur = '" + SqlValue(comboBoxSupplier.comboBox.Text) + "'";
                if (comboBoxFamily.comboBox.Text != "")
                {
                    if (req.Contains("WHERE")) req = req + " AND Famille = '" + SqlValue(comboBoxFamily.comboBox.Text) + "'";
                    else req = req + " WHERE Famille = '" + SqlValue(comboBoxFamily.comboBox.Text) + "'";
                }

                grid.Set(m_GSM, req);
                grid.ShowDialog();
                var prodRes= grid.GetProduct();
                if (prodRes != null)
                {
                    UpdateProductDisplay(prodRes, false);
                    // m_EventMode is set to true after the picker closes, whether or not a product
                    // was chosen.
                    m_EventMode = true;
                }
                else
                {
                    m_EventMode = true;
                    MessageBox.Show("Référence inconnu");
                }
            }

            int err = m_GSM.Open();
            if (err != 0) m_GSM.Error();

            // The product is still read by the typed reference, but in picker mode it is not
            // displayed, so the picked product stays on screen.
            var prod = m_GSM.GetProductByReference(Tx);
            if (!CConfig.ErrorOnComboDisplay) UpdateProductDisplay(prod); // else the product is the one picked in the list
            m_GSM.Close();

            if (CConfig.CUSTOM(CConfig.OEM.SUNGLASS_118))
                comboBoxLocation.Text = RefChangeSunglass(Tx);

            if (CConfig.Custom == CConfig.OEM.GARVIVIO_46)
                FillComboBoxLocation("SELECT DISTINCT(Emplacement), Quantite FROM t_places WHERE reference = '" + SqlValue(Tx) + "'");

            // When CConfig.AddProductAuto is 1, the reference is passed to the m_AddToList
            // callback if one is attached.
            if (CConfig.AddProductAuto==1) m_AddToList?.Invoke(Tx);
        }

        /// <summary>
        /// Reruns the reference lookup with the text currently in the reference combo.
        /// </summary>
        private void RefChanged()
        {
            RefChanged(comboBoxReference.GetText());
        }


        private void comboBoxReference_SelectedIndexChanged(string Tx)
        {
            RefChanged(Tx);
        }

        private void comboBoxRef2_SelectedIndexChanged(string Tx)
        {
            // For BRINERO_129 a Ref2 change only updates the dependent combos, and TORDARIO_84
            // ignores Ref2 changes entirely.
            if (CConfig.CUSTOM(CConfig.OEM.BRINERO_129))
            {
                UpdateCombosBrineRo(Tx);
                return;
            }

            if (CConfig.CUSTOM(CConfig.OEM.TORDARIO_84)) return;

            RefXChanged(Tx, 2);
        }
        private void comboBoxRef3_SelectedIndexChanged(string Tx)
        {
            RefXChanged(Tx, 3);
        }

        /// <summary>
        /// Looks up a product by the value of extra reference column refCol (2, 3 or 4) and
        /// displays it. PELVANEX_101 replaces this with its own list-mode rules.
        /// </summary>
        private void RefXChanged(string txt, int refCol)
        {
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
            {
                // PELVANEX_101 ignores the event in output-list mode. In modes other than the two
                // list modes it falls through to the generic lookup.
                if (m_Mode == EditMode.OutputList) return;
                if (m_Mode == EditMode.InputList)
                {
                    m_GSM.Open();
                    // In input-list mode the typed text is used as a client reference in the
                    // key-value store. The pallet count, family and designation are copied into
                    // Ref4, Family and Designation, with m_EventMode set so those writes do not
                    // start their own handlers.
                    Dictionary<string, string> dicoLCR = m_GSM.GetSodaKeyValue("Reference_Client", txt);
                    m_GSM.Close();
                    if (dicoLCR == null) return;

                    m_EventMode = true;
                    comboBoxRef4.SetText(dicoLCR["Nombre_ProduitParPal"]);
                    comboBoxFamily.SetText(dicoLCR["Famille"]);
                    comboBoxDesignation.SetText(dicoLCR["Designation"]);

                    m_EventMode = false;
                    return;
                }
            }

            if (CConfig.Custom == CConfig.OEM.BRIRARO_51) return;
            if (CConfig.Custom == CConfig.OEM.BRAROVAN_72) return;
            if (InsideEvent()) return; // event pressure...
            if (m_Mode == EditMode.CreateNew) return;
            if (m_Mode == EditMode.Modif) return; // not blocking test 04/04/2019
            if (!Tools.IsValidString(txt)) return;

            // A refCol other than 2, 3 or 4 leaves this new, empty product in place, and
            // UpdateProductDisplay receives it.
            CProduct prod = new CProduct();

            m_GSM.Open();
            switch (refCol)
            {
                case 2:
                    prod = m_GSM.GetProductByRef2(txt);
                    break;

                case 3:
                    prod = m_GSM.GetProductByRef3(txt);
                    break;

                case 4:
                    prod = m_GSM.GetProductByRef4(txt);
                    break;
            }
            UpdateProductDisplay(prod);
            m_GSM.Close();
        }

        public void comboBoxDesignation_SelectedIndexChanged(string Tx)
        {
            // The checks run in order: BRINERO_129 is served before any event or mode test. The
            // ANGEL_17 create-mode, BRAROVAN_72, TORDARIO_84, Nolist, InsideEvent and blank-text
            // checks then each stop the lookup.
            if (CConfig.CUSTOM(CConfig.OEM.BRINERO_129))
            {
                UpdateCombosBrineRo(Tx);
                return;
            }
            if (CConfig.Placement == CConfig.Placements.ANGEL_17 && m_Mode == EditMode.CreateNew) return;
            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72)) return;
            if (CConfig.CUSTOM(CConfig.OEM.TORDARIO_84)) return;
            if (CConfig.Nolist) return;
            if (InsideEvent()) return; // event pressure...
            if (!Tools.IsValidString2(Tx)) return;

            int err = m_GSM.Open();
            if (err != 0) m_GSM.Error();

            CProduct prod = m_GSM.GetProductByDesignation(Tx);

            // When a sub-family is selected, the designation is looked up again within that
            // sub-family. The result replaces the plain designation match, which tells apart
            // products that share a designation.
            if (CConfig.SousFamille)
            {
                string skfm = comboBoxSubFamily.GetText();
                if (Tools.IsValidString(skfm)) prod = m_GSM.GetProductByDesignationSubFamilly(Tx, skfm);
            }

            UpdateProductDisplay(prod);
            m_GSM.Close();
        }

        /// <summary>
        /// Works like RefChanged but starts from a designation. In picker mode the dialog lists
        /// distinct designations filtered by the current supplier and family.
        /// </summary>
        private void comboBoxDesignation_KeyPress(string str)
        {
            if (InsideEvent()) return; // event pressure...
            if (!Tools.IsValidString2(str) && !CConfig.ErrorOnComboDisplay) return;

            if (CConfig.ErrorOnComboDisplay)
            {
                var grid = new F_CustomSelect();
                grid.SetTitle("Référence");
                var req = "SELECT DISTINCT Designation FROM t_produits";
                if (comboBoxSupplier.comboBox.Text != "") req = req + " WHERE Fournisseur = '" + SqlValue(comboBoxSupplier.comboBox.Text) + "'";
                if (comboBoxFamily.comboBox.Text != "")
                {
                    if (req.Contains("WHERE")) req = req + " AND Famille = '" + SqlValue(comboBoxFamily.comboBox.Text) + "'";
                    else req = req + " WHERE Famille = '" + SqlValue(comboBoxFamily.comboBox.Text) + "'";
                }

                grid.Set(m_GSM, req);
                grid.ShowDialog();
                CProduct res= grid.GetProductByDesignation();
                if (res != null)
                {
                    UpdateProductDisplay(res,false);
                    m_EventMode = true;
                }
                else MessageBox.Show("Référence inconnu");
            }

            // When families are in use, the lookup waits until a family is chosen. OBVONEX_86
            // skips this requirement.
            if (CConfig.UseFamily && (!CConfig.CUSTOM(CConfig.OEM.OBVONEX_86)))
            {
                if (!Tools.IsValidString2(comboBoxFamily.GetText())) return;
            }

            int err = m_GSM.Open();
            if (err != 0) m_GSM.Error();

            CProduct prod = m_GSM.GetProductByDesignation(str);

            if (CConfig.SousFamille)
            {
                string skfm = comboBoxSubFamily.GetText();
                if (Tools.IsValidString(skfm)) prod = m_GSM.GetProductByDesignationSubFamilly(str, skfm);
            }
            if (!CConfig.ErrorOnComboDisplay) UpdateProductDisplay(prod); // else the product is the one picked in the list
            m_GSM.Close();
        }

        /// <summary>
        /// Shows the stock available in one sub-stock for the current product. The combo text is
        /// first mapped to its field name by CConfig.GetSousStockField.
        /// </summary>
        public void ComboBoxSubStockChanged(string SST)
        {
            
            SST = CConfig.GetSousStockField(SST);

            int err = m_GSM.Open();
            // An Id of 0 means the product is not yet resolved, so it is found by the reference
            // text before the quantity is read. If that lookup returns null, Id stays 0.
            if (m_Product.Id == 0)
            {
                CProduct prodId = m_GSM.GetProductByReference(comboBoxReference.GetText());
                if (prodId != null) m_Product.Id = prodId.Id;
            }

            decimal qty = m_GSM.GetSST(m_Product.Id, SST);

            m_GSM.Close();
            labelAvailable.Text = qty.ToString();
            // The error code saved from Open is reported only after the connection is closed and
            // the label is updated.
            m_GSM.Error(err);
        }

        /// <summary>
        /// Loads project choices from the query the caller supplies. The caller always gets 0 back.
        /// </summary>
        public int FillComboBoxProject(string req)
        {
            int err = m_GSM.Open();
            err = err + m_GSM.FillComboBox2(comboBoxProject.comboBox, req);
            m_GSM.Close();
            return 0;
        }

        public int FillComboBoxLocation(string req)
        {
            // A hidden location combo is left unfilled, and 0 is returned at once.
            if (!comboBoxLocation.Visible) return 0;

            int err = m_GSM.Open();
            err = err + m_GSM.FillComboBox2(comboBoxLocation, req);
            m_GSM.Close();
            return 0;
        }

        private void CheckBoxNoDLC_CheckedChanged(object sender, EventArgs e)
        {
            // Checking "no DLC" disables the date picker. When the picker holds a date other than
            // today, the user is asked whether to clear the stored Propriete date as well.
            dateTimePickerProprietedate.Enabled = (!checkBoxNoDLC.Checked);

            if (checkBoxNoDLC.Checked)
            {
                if ((dateTimePickerProprietedate.Value.Date != DateTime.Now.Date))
                {
                    if (Local.MyQuestion2(this, "Effacer la date précédente ?", "Clear the former date ?"))
                    {
                        int err = 0;
                        m_GSM.Open();
                        // When m_Product is missing or unsaved, it is loaded by reference text.
                        // The UPDATE runs only when that gives a product with a non-zero Id.
                        if (m_Product == null || m_Product.Id == 0)
                            if (comboBoxReference.GetText() != "") m_Product = m_GSM.GetProductByReference(comboBoxReference.GetText());
                        if (m_Product != null && m_Product.Id != 0)
                        {
                            string req = "UPDATE t_produits SET Propriete = null WHERE ID = " + m_Product.Id.ToString();
                            err = m_GSM.NonQuery(req);
                        }
                        m_GSM.Close();
                        if (err != 0) m_GSM.Error();
                    }
                }
            }
        }

        /// <summary>
        /// Both the key-press and preview-key-down paths pass the typed text to RefChanged, which
        /// repeats the InsideEvent check.
        /// </summary>
        private void comboBoxReference_KeyPress(string Tx)
        {
            if (InsideEvent()) return;
            RefChanged(Tx);
        }

        private void comboBoxReference_PreviewKeyDown(string Tx)
        {
            if (InsideEvent()) return;
            RefChanged(Tx);
        }

        /// <summary>
        /// Treats Ref2 as a percentage margin on the purchase price: PUV = PUA × (Ref2 + 100) /
        /// 100. For example, PUA 10 and Ref2 20 give 10 × 1.2 = 12. Any conversion error is
        /// swallowed and PUV is left unchanged.
        /// </summary>
        private void UpdateWelvoNexPrices()
        {
            try
            {
                decimal TVA1 = Tools.ConvToDecimal2(textBoxPUA.Text);
                decimal PNA1 = Tools.ConvToDecimal2(comboBoxRef2.GetText());
                PNA1 = (PNA1 + 100) / 100;
                textBoxPUV.Text = Tools.DecimalToLocal(TVA1 * PNA1, CConfig.Decimals);
            }
            catch { }

            return;
        }

        /// <summary>
        /// Handles a typed Ref2 value according to CConfig.Custom. Some builds look up and display
        /// a product, IXDALIN only copies its location, and the default branch either recomputes
        /// prices or looks up the product.
        /// </summary>
        private void comboBoxRef2_KeyPress(string Tx)
        {
            if (InsideEvent()) return; // event pressure...

            CProduct prod = null;

            switch (CConfig.Custom)
            {
                case CConfig.OEM.ALSACE_LOGISTIQUE_102:
                    prod = Ref2ChangedQuareliaLogistique(Tx);
                    if (prod == null) MessageBox.Show("Aucun enregistrement dans la base de données pour cette référence");
                    else
                    {
                        // A found product is shown with UpdateProductDisplay(prod, false), and
                        // m_EventMode is reset to false before returning.
                        UpdateProductDisplay(prod, false);
                        m_EventMode = false;
                        return;
                    }
                    break;

                case CConfig.OEM.EVRAVIA_109:
                    if (m_Mode == EditMode.Modif) return; // not blocking test 04/04/2019
                    prod = FieldChangedEvravia("Ref2", Tx);
                    if (prod == null) MessageBox.Show("Aucun enregistrement dans la base de données pour cette référence");
                    else
                    {
                        UpdateProductDisplay(prod, false);
                        m_EventMode = false;
                        return;
                    }
                    break;

                case CConfig.OEM.IXDALIN:
                    m_GSM.Open();
                    prod = m_GSM.GetProductByRef2(Tx);
                    if (prod != null) comboBoxLocation.Text = prod.Emplacement;
                    m_GSM.Close();
                    break;

                default:
                    // When PUV_Marge is 4, Ref2 is a margin rate rather than a product key, so the
                    // sale price is recalculated instead of looking up a product.
                    if (CConfig.PUV_Marge == 4) // WELVONEX
                    {
                        UpdateWelvoNexPrices();
                    }
                    else
                    {
                        if (m_Mode == EditMode.Modif) return; // not blocking test 04/04/2019
                        m_GSM.Open();
                        prod = m_GSM.GetProductByRef2(Tx);
                        UpdateProductDisplay(prod);
                        m_GSM.Close();
                    }
                    break;
            }
        }

        private void comboBoxRef3_KeyPress(string Tx)
        {
            // For EVRAVIA_109 the product found through Ref3 is displayed, and execution then
            // continues into the generic Ref3 lookup below. The Ref4 handler returns instead.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                if (m_Mode == EditMode.Modif) return; // not blocking test 04/04/2019
                CProduct prod = FieldChangedEvravia("Ref3", Tx);
                if (prod == null) MessageBox.Show("Aucun enregistrement dans la base de données pour cette référence");
                else
                {
                    UpdateProductDisplay(prod, false);
                    m_EventMode = false;
                }
            }

            RefXChanged(Tx, 3);
        }

        private void comboBoxRef4_KeyPress(string Tx)
        {
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                if (m_Mode == EditMode.Modif) return; // not blocking test 04/04/2019
                CProduct prod = FieldChangedEvravia("Ref4", Tx);
                if (prod == null) MessageBox.Show("Aucun enregistrement dans la base de données pour cette référence");
                else
                {
                    UpdateProductDisplay(prod, false);
                    m_EventMode = false;
                }
                return;
            }

            RefXChanged(Tx, 4);
        }

        /// <summary>
        /// Only records that the quantity was edited. Code elsewhere in the class reads
        /// m_QuantityChanged.
        /// </summary>
        private void textBoxQty_TextChanged(object sender, EventArgs e)
        {
            m_QuantityChanged = true;
        }

        private void textBoxPUA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_NoEventPUV) return;
            // Acts only on Enter, and only for ZENNENO_88, which offers to recompute all three
            // sale prices from the purchase price.
            if (e.KeyChar != '\r') return;
            if (CConfig.CUSTOM(CConfig.OEM.ZENNENO_88)) UpdatePUVZenneno();
        }

        /// <summary>
        /// Keeps PUV in step with PUA when PUA_TVA_PUV is on. m_NoEventPUA is set by PUA_From_PUV,
        /// so a PUA written from PUV does not loop back here.
        /// </summary>
        private void textBoxPUA_TextChanged(object sender, EventArgs e)
        {
            if (!CConfig.PUA_TVA_PUV) return;
            if (m_NoEventPUA) return;

            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47)
            {
                decimal TVA2 = CalculatePUV();

                // m_NoEventPUV stops textBoxPUV_TextChanged from recomputing PUA from the value
                // written here.
                m_NoEventPUV = true;
                textBoxPUV.Text = TVA2.ToString("0.00");
                m_NoEventPUV = false;
            }
            else if (comboBoxTVA.Text != "") PUV_From_PUA();
        }

        /// <summary>
        /// Writes a PUA computed from the current sale price, formatted with two decimals, under
        /// m_NoEventPUA. Any exception is swallowed and PUA is left as it was.
        /// </summary>
        private void PUA_From_PUV()
        {
            try 
            { 
                decimal barre = CalculatePUA();
                m_NoEventPUA = true;
                textBoxPUA.Text = barre.ToString("0.00");
                m_NoEventPUA = false;
            }
            catch
            { 
            }
        }

        /// <summary>
        /// After the user confirms, Ref6 is read as up to three rates separated by '|'. Each rate
        /// is multiplied by the purchase price into PUV, PUV2 and PUV3 in that order.
        /// </summary>
        private void UpdatePUVZenneno()
        {
            bool res = Local.MyQuestion(new Form(), "Mettre à jour des prix de vente automatiquement ?", false);

            if (!res) return;

            decimal pua = Tools.ConvToDecimal3(textBoxPUA.Text);

            string d = comboBoxRef6.GetText();
            if (!Tools.IsValidString(d))
            {
                MessageBox.Show("Taux de vente absents ou mal renseignés");
                return;
            }

            // For example, Ref6 "2|3" with PUA 10 sets PUV to 20 and PUV2 to 30, and leaves PUV3
            // untouched because there is no third rate.
            string[] taux = d.Split('|');
            List<string> tx = new List<string>();
            foreach (string s in taux) tx.Add(s);

            decimal t1 = 0, t2 = 0, t3 = 0;
            if (!Tools.IsValidList(tx))
            {
                MessageBox.Show("Taux de vente absents ou mal renseignés");
                return;
            }
            
        
            if (tx.Count > 0) { string tmp = tx[0]; t1 = Tools.ConvToDecimal3(tmp); textBoxPUV.Text = Tools.ConvToString(pua * t1); }
            if (tx.Count > 1) { string tmp = tx[1]; t2 = Tools.ConvToDecimal3(tmp); textBoxPUV2.Text = Tools.ConvToString(pua * t2); }
            if (tx.Count > 2) { string tmp = tx[2]; t3 = Tools.ConvToDecimal3(tmp); textBoxPUV3.Text = Tools.ConvToString(pua * t3); }
        }

        /// <summary>
        /// The reverse direction of textBoxPUA_TextChanged, skipped while m_NoEventPUV marks a PUV
        /// written by code.
        /// </summary>
        private void textBoxPUV_TextChanged(object sender, EventArgs e)
        {
            if (!CConfig.PUA_TVA_PUV) return;
            if (m_NoEventPUV) return;

            PUA_From_PUV();
        }

        /// <summary>
        /// For WELVONEX_34, edits to PUV2 or PUA3 both recompute prices through Update_WelvoNex.
        /// </summary>
        private void textBoxPUV2_TextChanged(object sender, EventArgs e)
        {
            if (CConfig.Custom == CConfig.OEM.WELVONEX_34) Update_WelvoNex();
        }

        private void textBoxPUA3_TextChanged(object sender, EventArgs e)
        {
            if (CConfig.Custom == CConfig.OEM.WELVONEX_34) Update_WelvoNex();
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal; for example
        /// l'usine becomes l''usine. A null input returns null through the ?. operator.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
