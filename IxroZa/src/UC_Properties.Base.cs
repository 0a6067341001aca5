using System;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Base part of the product editor: the designer fields that no other part declares, the
    /// nested types its hosts name, the Load handler that wires the combo callbacks, and the
    /// price/reset helpers called by the other parts and by F_Move, F_Reception, F_ProductModif2.
    /// </summary>
    public partial class UC_Properties : UC_Mother
    {
        public enum EditMode { None, InputSingle, InputList, OutputSingle, OutputList, Modif, CreateNew, CreateReference, Duplicata }
        public delegate void MyDelegate(string Tx);

        /// <summary>Height of one line of the editor (combos, text boxes, buttons).</summary>
        const int LineHeight = 29;

        #region Designer fields
        private Label labelReff0;
        private Label labelReff2;
        private Label labelReff4;
        private Label labelReff6;
        public Label labelPUA;
        public Label labelPUV;
        private Label labelPUV2;
        private Label labelPUV3;
        private Label labelUnit;
        private Label labelLotSerial;
        private Label labelMini;
        private Label labelMaxi;
        private Label labelMoney;
        private Label labelSetBarCode;
        private Label labelSST2;
        private Label labelProprietedate;
        private Label labelDateMovement;
        private Label labelTVA;
        private Label labelIXVOTIA;
        private Label labelMultiStockDest;
        private Button buttonSupplier;
        private Button buttonClientPlus;
        private Button buttonProjectPlus;
        private Button buttonReferencePlus;
        private DateTimePicker dateTimePickerDLC;
        private DateTimePicker timePicker;
        private TextBox textBoxLot;
        private ComboBox comboBoxSerial;
        private ComboBox comboBoxTVA;
        private ComboBox comboBoxSST2;
        #endregion

        /// <summary>Wires the combo callbacks, fills the lists and lays the fields out.</summary>
        private void ProductPropertiesControl_Load(object sender, EventArgs e)
        {
            if (CConfig.Nogo) return;
            SetEventIndexChangedSupplier();
            SetEventIndexChangedDesignation();
            SetEnventIndexChangeClient();
            comboBoxSupplier.SetEventKeyPressed(comboBoxSupplier_KeyPressed);
            comboBoxFamily.SetEventIndexChanged(comboBoxFamily_SelectedIndexChanged);
            comboBoxFamily.SetEventKeyPressed(comboBoxFamily_KeyPressed);
            comboBoxSubFamily.SetEventIndexChanged(comboBoxSubFamily_SelectedIndexChanged);
            comboBoxReference.SetEventIndexChanged(comboBoxReference_SelectedIndexChanged);
            comboBoxReference.SetEventKeyPressed(comboBoxReference_KeyPress);
            comboBoxReference.SetEventPreviewKeyDown(comboBoxReference_PreviewKeyDown);
            comboBoxReference.SetEventLabelClick(labelReference_Click);
            comboBoxRef2.SetEventIndexChanged(comboBoxRef2_SelectedIndexChanged);
            comboBoxRef2.SetEventKeyPressed(comboBoxRef2_KeyPress);
            comboBoxRef3.SetEventIndexChanged(comboBoxRef3_SelectedIndexChanged);
            comboBoxRef3.SetEventKeyPressed(comboBoxRef3_KeyPress);
            comboBoxRef4.SetEventKeyPressed(comboBoxRef4_KeyPress);
            comboBoxProject.SetEventIndexChanged(comboBoxProject_SelectedIndexChanged);
            comboBoxSubStock.SetEventIndexChanged(ComboBoxSubStockChanged);
            comboBoxTVA.SelectedIndexChanged += new EventHandler(ComboBoxTVA_SelectedIndexChanged);
            comboBoxTVA.TextChanged += new EventHandler(comboBoxTVA_TextChanged);
            FillComboTVA();
            UC_MyCombo[] refs = { comboBoxRef2, comboBoxRef3, comboBoxRef4, comboBoxRef5, comboBoxRef6, comboBoxRef7, comboBoxRef8, comboBoxRef9, comboBoxRef10, comboBoxRef11, comboBoxRef12, comboBoxRef13 };
            for (int i = 0; i < refs.Length; i++) refs[i].Visible = CConfig.Option > i;
            comboBoxSubFamily.Visible = CConfig.SousFamille;
            comboBoxClient.Visible = buttonClientPlus.Visible = CConfig.Client;
            comboBoxProject.Visible = buttonProjectPlus.Visible = CConfig.Affaire;
            comboBoxSubStock.Visible = CConfig.SousStock != 0;
            comboBoxSubStock.comboBox.Items.AddRange(CConfig.GetSousStockNames().ToArray());
            Control[][] reff = { new Control[] { labelReff0, textBoxReff0, comboBoxReff0 }, new Control[] { labelReff2, textBoxReff1, comboBoxReff1 },
                new Control[] { labelReff4, textBoxReff2, comboBoxReff2 }, new Control[] { labelReff6, textBoxReff3, comboBoxReff3 } };
            for (int i = 0; i < reff.Length; i++) foreach (Control C in reff[i]) C.Visible = CConfig.MultipleSuppliers > i;
            SetLabel();
            SetLocalTexts();
            Placement_Load();
            SpecificProductDisplay(m_Product);
            AlignLeftControls();
            AlignRightControls();
            RightControl(comboBoxLocation, uc_PlacementRowCol);
            RightControl(comboBoxLocation, uc_PlacementLorviVel);
            AlignTabIndex();
        }

        void SetEventIndexChangedSupplier()
        {
            comboBoxSupplier.SetEventIndexChanged(comboBoxSupplier_SelectedIndexChanged);
        }

        void SetEventIndexChangedDesignation()
        {
            comboBoxDesignation.SetEventIndexChanged(comboBoxDesignation_SelectedIndexChanged);
            comboBoxDesignation.SetEventKeyPressed(comboBoxDesignation_KeyPress);
        }

        /// <summary>BrineRo: the client choice drives the other combos.</summary>
        void SetEnventIndexChangeClient()
        {
            comboBoxClient.SetEventIndexChanged(UpdateCombosBrineRo);
        }

        #region PRICES

        decimal GetTVA()
        {
            return Tools.ConvToDecimal3(comboBoxTVA.Text);
        }

        decimal CalculatePUV()
        {
            return Tools.ConvToDecimal3(textBoxPUA.Text) * (1 + GetTVA() / 100);
        }

        decimal CalculatePUA()
        {
            return Tools.ConvToDecimal3(textBoxPUV.Text) / (1 + GetTVA() / 100);
        }

        void PUV_From_PUA()
        {
            m_NoEventPUV = true;
            textBoxPUV.Text = CalculatePUV().ToString("0.00");
            m_NoEventPUV = false;
        }

        /// <summary>IXVOTIA (water): rate deduced from the prices already shown.</summary>
        public void DeterminateTVAH2O()
        {
            decimal pua = Tools.ConvToDecimal3(textBoxPUA.Text);
            decimal puv = Tools.ConvToDecimal3(textBoxPUV.Text);
            if (pua == 0) return;
            m_NoEventPUV = true;
            comboBoxTVA.Text = Math.Round((puv / pua - 1) * 100, 1).ToString("0.0");
            m_NoEventPUV = false;
        }

        void SetPriceFormat(TextBox TB)
        {
            TB.Text = Tools.ConvToDecimal3(TB.Text).ToString("0.00");
        }

        /// <summary>WELVONEX: PUV from PUA and the rate held in Ref2.</summary>
        void Update_WelvoNex()
        {
            UpdateWelvoNexPrices();
        }

        #endregion

        /// <summary>True once the quantity has been typed in.</summary>
        public bool GetQuantityChanged()
        {
            return m_QuantityChanged;
        }

        /// <summary>Presets Ref2, Ref3 and, when given, the family.</summary>
        public void SetOption(string Ref2, string Ref3, string Fam = null)
        {
            comboBoxRef2.SetText(Ref2);
            comboBoxRef3.SetText(Ref3);
            if (Fam != null) comboBoxFamily.SetText(Fam);
        }

        #region RESETS

        public void ResetRef2() { comboBoxRef2.SetText(""); }
        public void ResetRef4() { comboBoxRef4.SetText(""); }
        public void ResetRef5() { comboBoxRef5.SetText(""); }
        public void ResetRef6() { comboBoxRef6.SetText(""); }
        public void ResetRef7() { comboBoxRef7.SetText(""); }
        public void ResetMini() { textBoxMini.Text = ""; }

        #endregion

        #region SPECIFIC

        /// <summary>PRAGMA: the next free numeric reference is proposed.</summary>
        void SetReferenceAutoPragma()
        {
            m_GSM.Open(null);
            int last = m_GSM.GetLastReference();
            m_GSM.Close();
            comboBoxReference.SetText((last + 1).ToString());
        }

        void FillRef2From(string column, string value)
        {
            comboBoxRef2.comboBox.Items.Clear();
            m_GSM.Open(null);
            m_GSM.FillComboBox2(comboBoxRef2.comboBox, "SELECT DISTINCT ref2 FROM t_produits WHERE " + column + " = '" + (value ?? "").Replace("'", "''") + "' ORDER BY ref2");
            m_GSM.Close();
        }

        void FillComboRef2Oblalio(string Tx) { FillRef2From("reference", Tx); }

        void FillComboRef2Funbreak(string Tx) { FillRef2From("famille", Tx); }

        void FillComboRef5Evravia()
        {
            m_GSM.Open(null);
            m_GSM.FillComboBox2(comboBoxRef5.comboBox, "SELECT DISTINCT ref5 FROM t_produits ORDER BY ref5", true);
            m_GSM.Close();
        }

        /// <summary>EVRAVIA: the references of the chosen family.</summary>
        void FamilyChangedEvravia()
        {
            m_GSM.Open(null);
            m_GSM.FillComboBox2(comboBoxReference.comboBox, "SELECT DISTINCT reference FROM t_produits WHERE famille = '" + comboBoxFamily.GetText().Replace("'", "''") + "' ORDER BY reference");
            m_GSM.Close();
        }

        /// <summary>EVBENOR: the families of the chosen supplier.</summary>
        void SupplierChangedEVBENOR()
        {
            m_GSM.Open(null);
            m_GSM.FillComboBox2(comboBoxFamily.comboBox, "SELECT DISTINCT famille FROM t_produits WHERE fournisseur = '" + comboBoxSupplier.GetText().Replace("'", "''") + "' ORDER BY famille");
            m_GSM.Close();
        }

        /// <summary>Product whose given column (Ref2, Ref3, Ref4) holds the typed value.</summary>
        CProduct FieldChangedEvravia(string Field, string Tx)
        {
            m_GSM.Open(null);
            object id = m_GSM.GetValue("SELECT ID FROM t_produits WHERE " + Field + " = '" + (Tx ?? "").Replace("'", "''") + "'");
            CProduct P = id == null ? null : m_GSM.GetProductById(Tools.ConvToInt(id));
            m_GSM.Close();
            return P;
        }

        CProduct Ref2ChangedQuareliaLogistique(string Tx)
        {
            return FieldChangedEvravia("Ref2", Tx);
        }

        /// <summary>SUNGLASS: the place of the first box that holds the reference.</summary>
        string RefChangeSunglass(string Tx)
        {
            m_GSM.Open(null);
            object place = m_GSM.GetValue("SELECT emplacement FROM t_places WHERE reference = '" + (Tx ?? "").Replace("'", "''") + "'");
            m_GSM.Close();
            return place == null ? comboBoxLocation.Text : place.ToString();
        }

        #endregion
    }
}
