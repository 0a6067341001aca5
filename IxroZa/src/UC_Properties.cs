/*
 * Lays out, labels and fills the product property editor, a user control whose input rows change
 * with the edit mode and the configuration. SetLocalTexts sets each caption from the locale first,
 * then lets the "Produits" column configuration override it. AlignLeftControls stacks the captions
 * in one column, and AlignRightControls stacks the inputs in a second column, adding a row for
 * every visible left-side control so each input lands beside its caption. Both use the shared X
 * field and NextControl, and AlignRightControls finally sizes the control to the last row. The
 * combo fill helpers reload items from SQL, from config lists or from the contact table through
 * m_GSM, keeping the text already typed; m_Mode decides which combos get filled and which rows
 * show.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Sql;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using IxroZa;
using BeldaTro;
using static TelneRo.CConfig;

namespace IxroZa {
    public partial class UC_Properties : UC_Mother {
        #region ZONE POUR NE PAS UTILISER :(
        private CProduct m_ProdEvravia = null;
        #endregion
        #region DECLARATIONS DES VARIABLES
        /// <summary>
        /// Keeps the designation, Ref2 and client combos in step through the "t_techs" contact
        /// table. If Tx equals the current designation text, the contact is found by sigle and its
        /// Societe is offered to Ref2; if Tx equals the Ref2 text, the contact is found by societe
        /// and its Sigle is offered to the designation combo. When both texts equal Tx, both
        /// lookups run and the second one decides.
        /// </summary>
        private void UpdateCombosBrineRo(string Tx) {
            // Set only while this method changes selections below, so a selection change that
            // comes back here returns at once instead of running the lookups again.
            if (m_UpdatingCombosBrineRo)
                return;
            string designation = comboBoxDesignation.GetText();
            string ref2 = comboBoxRef2.GetText();

            ComboBox CB = null;
            CContactGSM contact = null;
            string designationRef = "";

            if (Tx == designation) {
                // The connection is opened just for the single lookup and closed right after, as
                // in the Ref2 branch.
                m_GSM.Open();
                contact = m_GSM.GetContactByTableAndSigle("t_techs", designation);
                m_GSM.Close();
                CB = comboBoxRef2.comboBox;
                if (contact != null)
                    designationRef = contact.Societe;
            }
            if (Tx == ref2) {
                m_GSM.Open();
                contact = m_GSM.GetContactByTableAndSociete("t_techs", ref2);
                m_GSM.Close();
                CB = comboBoxDesignation.comboBox;
                if (contact != null)
                    designationRef = contact.Sigle;
            }
            // With no matching contact nothing is touched, and the client combo keeps its current
            // text.
            if (contact != null) {
                m_UpdatingCombosBrineRo = true;
                // The partner value is selected only when it is already one of the items;
                // otherwise the other combo keeps its selection.
                if (CB.Items.Count > 0) {
                    if (CB.Items.Contains(designationRef))
                        CB.SelectedItem = designationRef;
                }
                // The client combo follows the contact's Web field when that value is listed, and
                // is emptied otherwise.
                if (comboBoxClient.comboBox.Items.Count > 0 && comboBoxClient.comboBox.Items.Contains(contact.Web))
                    comboBoxClient.comboBox.SelectedItem = contact.Web;
                else
                    comboBoxClient.comboBox.Text = "";
                m_UpdatingCombosBrineRo = false;
            }
        }

        private bool m_UpdatingCombosBrineRo = false;

        /// <summary>
        /// Data access object shared by every lookup in this control; callers open and close it
        /// around each use, and MyFillCombo first checks IsOpen so that it only closes a connection
        /// it opened itself.
        /// </summary>
        protected LibGSM m_GSM = new LibGSM();

        protected CProduct m_Product = new CProduct();
        ToolTip TP = FendatraDesign.MyToolTip();

        /// <summary>
        /// Current editing mode; MyFillCombo uses it to skip fills, and both Align methods use it
        /// to choose rows.
        /// </summary>
        public EditMode m_Mode = EditMode.None;
        private bool m_ModifTTC = false;

        public string m_SetBarCode = null;
        public bool m_MoveSST2 = false;
        public bool m_ChangeTVA = false;
        public int m_BRAROVAN_PLACE_MODE = 0;
        public bool m_NoEventSupplier = false;
        public bool m_MoveMultiStock = false;

        private MyDelegate m_Close = null;
        private MyDelegate m_UpdatePhoto = null;
        private MyDelegate m_AddToList = null;
        #endregion
        #region INITIALISATIONS

        /// <summary>
        /// Column origin read by NextControl and by RightControl(Control, int); AlignLeftControls
        /// resets it to 16 and AlignRightControls to 152 before stacking.
        /// </summary>
        int X = 16;
        private bool m_QuantityChanged = false;
        private bool m_NoEventPUV = false;
        private bool m_NoEventPUA = false;
        private bool m_EventMode = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The default connection is set once here, before any handler can use m_GSM.
        /// </summary>
        public UC_Properties() {
            InitializeComponent();
            m_GSM.SetDefaultConnection();
        }

        public void SetClose(MyDelegate func) { m_Close = func; }
        public void SetUpdatePhoto(MyDelegate func) { m_UpdatePhoto = func; }
        public void SetAddToList(MyDelegate func) { m_AddToList = func; }

        /// <summary>
        /// Puts the reference into the combo and, when a product is loaded, into its Reference as
        /// well.
        /// </summary>
        public void InitReference(string str) {
            comboBoxReference.SetText(str);
            if (m_Product != null)
                m_Product.Reference = str;
        }

        /// <summary>
        /// The French branch uses fixed captions, and the other branch takes them from the
        /// Local.Text table. The project and client captions come from the AFFAIRES and CLIENTS
        /// page settings, and only when those modules are enabled. Every caption can then be
        /// renamed by the column configuration that follows.
        /// </summary>
        public void SetLocalTexts() {
            if (Local.IsFrench()) {
                TP.SetToolTip(buttonClientPlus, "Crée un nouveau client");
                TP.SetToolTip(buttonSupplier, "Crée un nouveau fournisseur");
                TP.SetToolTip(buttonProjectPlus, "Crée une nouvelle affaire");
                comboBoxSupplier.SetLabel("Fournisseur");
                comboBoxFamily.SetLabel("Famille");
                comboBoxSubFamily.SetLabel("Sous-famille");
                comboBoxReference.SetLabel("Référence");
                textBoxComment.SetLabel("Commentaire");
                comboBoxDesignation.SetLabel("Désignation");
                comboBoxSubStock.SetLabel("Sous-stock");
            } else {
                TP.SetToolTip(buttonClientPlus, "Create a new customer");
                TP.SetToolTip(buttonSupplier, "Create a new supplier");
                TP.SetToolTip(buttonProjectPlus, "Create a new project");

                comboBoxSupplier.SetLabel(Local.Text(12));
                comboBoxFamily.SetLabel(Local.Text(11));
                comboBoxSubFamily.SetLabel(Local.Text(11));
                comboBoxReference.SetLabel(Local.Text(25));
                labelMini.Text = Local.Text(19);
                labelMaxi.Text = Local.Text(503);
                textBoxComment.SetLabel(Local.Text(130));
                labelQty.Text = Local.Text(13);
                labelLocation.Text = Local.Text(14);
                comboBoxDesignation.SetLabel(Local.Text(22));
                labelPUA.Text = Local.Text(136);
                labelPUV.Text = Local.Text(138);
                labelUnit.Text = Local.Text(24);
                if (CConfig.Affaire) {
                    string Label = CConfig.GetValue("AFFAIRES", "PAGE", Local.Text(372));
                    comboBoxProject.SetLabel(Label);
                }
                if (CConfig.Client) {
                    string Label = CConfig.GetValue("CLIENTS", "PAGE", Local.Text(340));
                    comboBoxClient.SetLabel(Label);
                }
                comboBoxSubStock.SetLabel("SubStock");
            }

            // ColumnSet must run before the ColumnGet calls below, which read their names from the
            // "Produits" column set.
            CConfig.ColumnSet("Produits");
            // Each ColumnGet gets the caption already in place as its second argument, so the
            // locale text is what a column without a configured name falls back on.
            textBoxComment.SetLabel(CConfig.ColumnGet("COMMENTAIRE", textBoxComment.GetLabel()));
            comboBoxSupplier.SetLabel(CConfig.ColumnGet("FOURNISSEUR", comboBoxSupplier.GetLabel()));
            comboBoxFamily.SetLabel(CConfig.ColumnGet("FAMILLE", comboBoxFamily.GetLabel()));
            comboBoxSubFamily.SetLabel(CConfig.ColumnGet("SOUSFAMILLE", comboBoxSubFamily.GetLabel()));
            comboBoxReference.SetLabel(CConfig.ColumnGet("REFERENCE", comboBoxReference.GetLabel()));
            comboBoxRef2.SetLabel(CConfig.ColumnGet("REF2", comboBoxRef2.GetLabel()));
            comboBoxRef3.SetLabel(CConfig.ColumnGet("REF3", comboBoxRef3.GetLabel()));
            comboBoxRef4.SetLabel(CConfig.ColumnGet("REF4", comboBoxRef4.GetLabel()));
            comboBoxRef5.SetLabel(CConfig.ColumnGet("REF5", comboBoxRef5.GetLabel()));
            comboBoxRef6.SetLabel(CConfig.ColumnGet("REF6", comboBoxRef6.GetLabel()));
            comboBoxRef7.SetLabel(CConfig.ColumnGet("REF7", comboBoxRef7.GetLabel()));
            comboBoxRef8.SetLabel(CConfig.ColumnGet("REF8", comboBoxRef8.GetLabel()));
            comboBoxRef9.SetLabel(CConfig.ColumnGet("REF9", comboBoxRef9.GetLabel()));
            comboBoxRef10.SetLabel(CConfig.ColumnGet("REF10", comboBoxRef10.GetLabel()));
            comboBoxRef11.SetLabel(CConfig.ColumnGet("REF11", comboBoxRef11.GetLabel()));
            comboBoxRef12.SetLabel(CConfig.ColumnGet("REF12", comboBoxRef12.GetLabel()));
            comboBoxRef13.SetLabel(CConfig.ColumnGet("REF13", comboBoxRef13.GetLabel()));
            comboBoxDesignation.SetLabel(CConfig.ColumnGet("DESIGNATION", comboBoxDesignation.GetLabel()));
            labelLocation.Text = CConfig.ColumnGet("EMPLACEMENT", labelLocation.Text);
            labelPUA.Text = CConfig.ColumnGet("PUA", labelPUA.Text);
            labelPUV.Text = CConfig.ColumnGet("PUV", labelPUV.Text);
            labelUnit.Text = CConfig.ColumnGet("UNIT", labelUnit.Text);
            // Supplier reference captions are renamed by count. For example, MultipleSuppliers = 2
            // renames labelReff0 and labelReff2 and leaves labelReff4 and labelReff6 as they are.
            if (CConfig.MultipleSuppliers > 0)
                labelReff0.Text = CConfig.ColumnGet("REFF0", "Reff0");
            if (CConfig.MultipleSuppliers > 1)
                labelReff2.Text = CConfig.ColumnGet("REFF2", "Reff2");
            if (CConfig.MultipleSuppliers > 2)
                labelReff4.Text = CConfig.ColumnGet("REFF4", "Reff4");
            if (CConfig.MultipleSuppliers > 3)
                labelReff6.Text = CConfig.ColumnGet("REFF6", "Reff6");
            labelMini.Text = CConfig.ColumnGet("MINI", labelMini.Text);
            labelMaxi.Text = CConfig.ColumnGet("MAXI", labelMaxi.Text);
        }

        /// <summary>
        /// Goes through MyFillCombo, so in Modif or CreateNew mode the designation combo is not
        /// filled; in those modes that method fills only the family and supplier combos.
        /// </summary>
        public void FillComboDesignationOBVONEX() {
            string sql = "SELECT DISTINCT Designation FROM t_produits";
            MyFillCombo(comboBoxDesignation.comboBox, sql);
        }
        /// <summary>
        /// Puts the reference and focus on the reference combo. Some customer settings also copy
        /// the text to the client combo, or move focus on to Ref2 (one of them after clearing Ref2
        /// first).
        /// </summary>
        public void SetReferenceReady(string Txt = "") {
            comboBoxReference.SetText(Txt);
            comboBoxReference.SetFocus();
            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47)
                comboBoxClient.SetText(Txt);
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                comboBoxRef2.SetFocus();
            if (CConfig.CUSTOM(CConfig.OEM.ALSACE_LOGISTIQUE_102)) {
                ResetRef2();
                comboBoxRef2.SetFocus();
            }
        }

        #endregion
        #region ALIGNEMENT
        /// <summary>
        /// Places a visible control at (X, Y) and returns the Y for the next row. A multiline
        /// TextBox takes its own height plus 10, and any other control takes LineHeight. A hidden
        /// control keeps its old location and uses no row. For example, Y = 16 with a 60 px
        /// multiline box returns 86.
        /// </summary>
        int NextControl(Control Ctl, int Y) {
            if (Ctl.Visible) {
                Ctl.Location = new Point(X, Y);
                if (Ctl is TextBox) {
                    TextBox TB = (TextBox)Ctl;
                    if (TB.Multiline)
                        Y += TB.Height + 10;
                    else
                        Y += LineHeight;
                } else
                    Y += LineHeight;
            }
            return Y;
        }
        /// <summary>
        /// Puts ct2 10 px to the right of ct1 on the same row. If ct1 is hidden, ct2 takes ct1's
        /// own location, so the pair still fills that slot.
        /// </summary>
        void RightControl(Control ct1, Control ct2) {
            if (!ct1.Visible)
                ct2.Location = ct1.Location;
            else
                ct2.Location = new Point(ct1.Location.X + ct1.Width + 10, ct1.Location.Y);
        }
        /// <summary>
        /// Puts ct1 160 px right of the column origin, on the row the previous NextControl just
        /// used (Y - LineHeight), and returns Y unchanged so it shares that row. With X = 152 it
        /// lands at x = 312.
        /// </summary>
        int RightControl(Control ct1, int Y) {
            if (ct1.Visible)
                ct1.Location = new Point(X + 160, Y - LineHeight);
            return Y;
        }
        /// <summary>
        /// Stacks the captions and the full-width combos from the top at x = 16. Hidden controls
        /// are skipped by NextControl, so the rows close up.
        /// </summary>
        void AlignLeftControls() {
            X = 16;
            int Y = 16;
            Y = NextControl(textBoxComment, Y);
            // This customer puts family above supplier, and AlignRightControls follows the same
            // order so the supplier button stays on the supplier row.
            if (CConfig.CUSTOM(CConfig.OEM.EVBENOR_75)) {
                Y = NextControl(comboBoxFamily, Y);
                Y = NextControl(comboBoxSupplier, Y);
            } else {
                Y = NextControl(comboBoxSupplier, Y);
                Y = NextControl(comboBoxFamily, Y);
            }
            Y = NextControl(comboBoxSubFamily, Y);
            Y = NextControl(comboBoxReference, Y);
            Y = NextControl(textBoxRef2, Y);
            Y = NextControl(comboBoxRef2, Y);
            Y = NextControl(comboBoxRef3, Y);
            Y = NextControl(comboBoxRef4, Y);
            Y = NextControl(comboBoxRef5, Y);
            Y = NextControl(comboBoxRef6, Y);
            Y = NextControl(comboBoxRef7, Y);
            Y = NextControl(comboBoxRef8, Y);
            Y = NextControl(comboBoxRef9, Y);
            Y = NextControl(comboBoxRef10, Y);
            Y = NextControl(comboBoxRef11, Y);
            Y = NextControl(comboBoxRef12, Y);
            Y = NextControl(comboBoxRef13, Y);
            Y = NextControl(labelReff0, Y);
            Y = NextControl(labelReff2, Y);
            Y = NextControl(labelReff4, Y);
            Y = NextControl(labelReff6, Y);
            Y = NextControl(comboBoxDesignation, Y);
            Y = NextControl(comboBoxClient, Y);
            Y = NextControl(comboBoxProject, Y);
            Y = NextControl(comboBoxSubStock, Y);
            if (m_MoveSST2)
                Y = NextControl(labelSST2, Y);
            Y = NextControl(labelQty, Y);
            Y = NextControl(labelLocation, Y);
            Y = NextControl(labelProprietedate, Y);
            Y = NextControl(labelUnit, Y);
            Y = NextControl(labelMini, Y);
            Y = NextControl(labelMaxi, Y);
            Y = NextControl(labelPUA, Y);
            // For this customer's single output, the VAT caption is hidden instead of placed,
            // matching AlignRightControls, which places no VAT combo in the same case.
            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47 && m_Mode == EditMode.OutputSingle)
                labelTVA.Visible = false;
            else
                Y = NextControl(labelTVA, Y);
            Y = NextControl(labelPUV, Y);
            if (CConfig.MultiplePrices > 0)
                Y = NextControl(labelPUV2, Y);
            if (CConfig.Custom == CConfig.OEM.Talvivik) {
                labelPUV.Text = "PU distrib.";
                labelPUV2.Text = "PU public";
            }
            if (CConfig.MultiplePrices > 1)
                Y = NextControl(labelPUV3, Y);
            // labelLocation goes through NextControl a second time here. It ends on this lower
            // row, while the row counted for it earlier still counts toward Y.
            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47) {
                labelIXVOTIA.Visible = false;
                Y = NextControl(labelMoney, Y);
                Y = NextControl(labelLocation, Y);
                if (m_Mode == EditMode.CreateNew || m_Mode == EditMode.Modif) {
                    Y = NextControl(labelTVA, Y);
                }
                Y = NextControl(labelDateMovement, Y);
            }
            Y = NextControl(labelLotSerial, Y);
            if (m_MoveMultiStock)
                Y = NextControl(labelMultiStockDest, Y);
        }
        /// <summary>
        /// Stacks the inputs at x = 152. Each visible full-width control from the left column only
        /// adds LineHeight to Y, and the inputs are then placed with NextControl, so each input
        /// lines up with its caption row on the left.
        /// </summary>
        protected void AlignRightControls() {
            X = 152;
            int Y = 16;
            if (textBoxComment.Visible)
                Y += LineHeight;
            if (CConfig.CUSTOM(CConfig.OEM.EVBENOR_75)) {
                if (comboBoxFamily.Visible)
                    Y += LineHeight;
                if (comboBoxSupplier.Visible)
                    Y += LineHeight;
                RightControl(comboBoxSupplier, buttonSupplier);
            } else {
                if (comboBoxSupplier.Visible)
                    Y += LineHeight;
                RightControl(comboBoxSupplier, buttonSupplier);
                if (comboBoxFamily.Visible)
                    Y += LineHeight;
            }
            if (comboBoxSubFamily.Visible)
                Y += LineHeight;
            // The reference row is counted whether or not the reference combo is visible.
            Y += LineHeight;

            if (buttonReferencePlus.Visible)
                RightControl(comboBoxReference, buttonReferencePlus);

            // textBoxRef2 moves Y by its height plus 4, whereas the left column moves it through
            // NextControl.
            if (textBoxRef2.Visible) {
                Y += textBoxRef2.Height;
                Y += 4;
            }
            if (comboBoxRef2.Visible)
                Y += LineHeight;
            if (comboBoxRef3.Visible)
                Y += LineHeight;
            if (comboBoxRef4.Visible)
                Y += LineHeight;
            if (comboBoxRef5.Visible)
                Y += LineHeight;
            if (comboBoxRef6.Visible)
                Y += LineHeight;
            if (comboBoxRef7.Visible)
                Y += LineHeight;
            if (comboBoxRef8.Visible)
                Y += LineHeight;
            if (comboBoxRef9.Visible)
                Y += LineHeight;
            if (comboBoxRef10.Visible)
                Y += LineHeight;
            if (comboBoxRef11.Visible)
                Y += LineHeight;
            if (comboBoxRef12.Visible)
                Y += LineHeight;
            if (comboBoxRef13.Visible)
                Y += LineHeight;
            // Each supplier reference box takes a row, and its combo is put 160 px right of the
            // column on that same row.
            Y = NextControl(textBoxReff0, Y);
            Y = RightControl(comboBoxReff0, Y);
            Y = NextControl(textBoxReff1, Y);
            Y = RightControl(comboBoxReff1, Y);
            Y = NextControl(textBoxReff2, Y);
            Y = RightControl(comboBoxReff2, Y);
            Y = NextControl(textBoxReff3, Y);
            Y = RightControl(comboBoxReff3, Y);

            if (comboBoxDesignation.Visible)
                Y += LineHeight;
            if (comboBoxClient.Visible)
                Y += LineHeight;
            RightControl(comboBoxClient, buttonClientPlus);
            if (comboBoxProject.Visible)
                Y += LineHeight;
            RightControl(comboBoxProject, buttonProjectPlus);
            if (comboBoxSubStock.Visible)
                Y += LineHeight;
            if (comboBoxSST2.Visible)
                Y = NextControl(comboBoxSST2, Y);
            Y = NextControl(textBoxQty, Y);
            RightControl(textBoxQty, labelAvailable);

            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47) {
                comboBoxLocation.Visible = false;
                SetLabelComment("Suivi");
            } else
                Y = NextControl(comboBoxLocation, Y);
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109)) {
                if (m_Mode == EditMode.InputList || m_Mode == EditMode.InputSingle)
                    RightControl(comboBoxLocation, buttonSupplier);
            }
            Y = NextControl(dateTimePickerProprietedate, Y);
            // The inner test equals m_Mode == Modif, CreateReference or CreateNew. So the no-date
            // checkbox sits beside the date picker in those modes when the lot type is Calverel_4
            // or the date may be empty.
            if ((CConfig.Lot == CConfig.TypLot.Calverel_4 || CConfig.ProprieteDateNullable) &&
                (!(m_Mode != EditMode.Modif && m_Mode != EditMode.CreateReference) || m_Mode == EditMode.CreateNew))
                RightControl(dateTimePickerProprietedate, checkBoxNoDLC);
            if (CConfig.CUSTOM(CConfig.OEM.BRINERO_129) && CConfig.ProprieteDateNullable && m_Mode == EditMode.InputList)
                RightControl(dateTimePickerProprietedate, checkBoxNoDLC);
            Y = NextControl(comboBoxUnit, Y);
            Y = NextControl(textBoxMini, Y);
            Y = NextControl(textBoxMaxi, Y);
            Y = NextControl(textBoxPUA, Y);
            if (!(CConfig.Custom == CConfig.OEM.IXVOTIA_47 && m_Mode == EditMode.OutputSingle))
                Y = NextControl(comboBoxTVA, Y);
            Y = NextControl(textBoxPUV, Y);
            // This button setting moves the second price caption and box onto the PUA row, 20 px
            // past textBoxPUA. The local X hides the column field only inside this block, so the
            // later NextControl calls still stack at 152.
            if (CConfig.ButtonSpecial == CConfig.ButtonS.CYLERO1) {
                labelPUV2.Text = "Prix U.A. abattu";
                // The second price stays editable only when the form's text contains
                // "Modification".
                if (!Text.Contains("Modification"))
                    textBoxPUV2.Enabled = false;
                int X = textBoxPUA.Location.X + textBoxPUA.Width + 20;
                int Y2 = textBoxPUA.Location.Y;
                labelPUV2.Location = new Point(X, Y2);
                X += labelPUV2.Width + 10;
                textBoxPUV2.Location = new Point(X, Y2);
                labelPUV2.Visible = true;
                textBoxPUV3.Visible = false;
            }


            // MultiplePrices gives the number of extra price rows: 1 shows PUV2, 2 adds PUV3, and
            // 3 adds PUV4.
            if (CConfig.MultiplePrices > 0)
                Y = NextControl(textBoxPUV2, Y);
            if (CConfig.MultiplePrices > 1)
                Y = NextControl(textBoxPUV3, Y);
            if (CConfig.MultiplePrices > 2)
                Y = NextControl(textBoxPUV4, Y);
            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47) {
                timePicker.Visible = true;
                if (m_Mode == EditMode.CreateNew || m_Mode == EditMode.Modif)
                    Y = NextControl(comboBoxTVA, Y);
                Y = NextControl(dateTimePickerDateMovement, Y);
                if(m_Mode == EditMode.OutputSingle || m_Mode == EditMode.OutputList)
                    Y = NextControl(timePicker, Y);
            }
            Y = NextControl(textBoxLot, Y);
            // Lot, DLC date, serial and checkbox are chained on one row; a hidden link passes its
            // own location to the next control.
            RightControl(textBoxLot, dateTimePickerDLC);
            RightControl(dateTimePickerDLC, comboBoxSerial);
            RightControl(comboBoxSerial, checkBoxTALDERO_NC);
            if (comboBoxMultiStockDest.Visible)
                Y = NextControl(comboBoxMultiStockDest, Y);

            // The height follows the final Y and the width is kept. The comment and designation
            // boxes span both columns, so they take the full width less 10.
            MinimumSize = new Size(Width, Y);
            Size = MinimumSize;
            textBoxComment.SetWidth(Width - 10);
            comboBoxDesignation.SetWidth(Width - 10);
        }

        /// <summary>
        /// Numbers the tab stops from 1 in the order listed, so PUV2 and PUV3 come before PUV even
        /// though they sit below it.
        /// </summary>
        protected void AlignTabIndex() {
            int i = 1;
            textBoxComment.TabIndex = i++;
            comboBoxSupplier.TabIndex = i++;
            comboBoxFamily.TabIndex = i++;
            comboBoxSubFamily.TabIndex = i++;
            comboBoxReference.TabIndex = i++;
            textBoxRef2.TabIndex = i++;
            comboBoxRef2.TabIndex = i++;
            comboBoxRef3.TabIndex = i++;
            comboBoxRef4.TabIndex = i++;
            comboBoxRef5.TabIndex = i++;
            comboBoxRef6.TabIndex = i++;
            comboBoxRef7.TabIndex = i++;
            comboBoxRef8.TabIndex = i++;
            comboBoxRef9.TabIndex = i++;
            comboBoxRef10.TabIndex = i++;
            comboBoxRef11.TabIndex = i++;
            comboBoxRef12.TabIndex = i++;
            comboBoxRef13.TabIndex = i++;
            textBoxReff0.TabIndex = i++;
            textBoxReff1.TabIndex = i++;
            textBoxReff2.TabIndex = i++;
            textBoxReff3.TabIndex = i++;
            comboBoxDesignation.TabIndex = i++;
            comboBoxClient.TabIndex = i++;
            comboBoxProject.TabIndex = i++;
            comboBoxSubStock.TabIndex = i++;
            comboBoxSST2.TabIndex = i++;
            textBoxQty.TabIndex = i++;
            comboBoxLocation.TabIndex = i++;
            dateTimePickerProprietedate.TabIndex = i++;

            comboBoxUnit.TabIndex = i++;
            textBoxMini.TabIndex = i++;
            textBoxMaxi.TabIndex = i++;
            textBoxPUA.TabIndex = i++;
            textBoxPUV2.TabIndex = i++;
            textBoxPUV3.TabIndex = i++;
            textBoxPUV.TabIndex = i++;
        }

        /// <summary>
        /// When locations must be unique, leaving the location field warns if a box already holds
        /// that location. The message does not stop focus from moving, and the connection is closed
        /// after the message box returns.
        /// </summary>
        private void comboBoxLocation_Leave(object sender, EventArgs e) {
            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72) || CConfig.Placements_Unique) {
                m_GSM.Open();
                CBox box = m_GSM.GetBoxByLocationOnly(comboBoxLocation.Text);
                if (box != null)
                    MessageBox.Show("L'emplacement '" + comboBoxLocation.Text + "' contient déjà une palette");
                m_GSM.Close();
            }
        }
        #endregion
        #region FONCTIONS DIVERSES & VARIEESs
        /// <summary>
        /// Turns a zero-based index into a letter: 0 gives 'A' and 2 gives 'C'.
        /// </summary>
        char GetLetter(int num) { return (char)('A' + num); }

        /// <summary>
        /// The configured bulk locations are copied into the combo first, then the empty locations
        /// that CMapping returns.
        /// </summary>
        public void FillEmptyLocationsAngel() {
            if (Tools.IsValidList(CConfig.Placements_VracLocations))
                Tools.CopyListToCombo(CConfig.Placements_VracLocations, comboBoxLocation);
            List<string> list = CMapping.GetEmptyLocationsAngel(m_GSM, 20);
            Tools.CopyListToCombo(list, comboBoxLocation);
        }
        public void SetPlace(string str) { comboBoxLocation.Text = str; }
        /// <summary>
        /// Returns the location in the form the active placement mode uses. In the plain modes any
        /// text from "(" on is cut and trimmed, so "A12 (full)" returns "A12".
        /// </summary>
        public string GetPlacement() {
            if (CConfig.Placement == CConfig.Placements.Lorvivel_12)
                return uc_PlacementLorviVel.GetPlacementLorvivel();
            else if (CConfig.Placement == CConfig.Placements.MELMENIX_13) {
                // In this mode the typed text counts only for a single input; other modes return
                // the location stored on the product.
                if (m_Mode == EditMode.InputSingle)
                    return comboBoxLocation.Text;
                return m_Product.Emplacement;
            } else {
                string Txt = CConfig.Placement == CConfig.Placements.RowCol2 ? uc_PlacementRowCol.GetPlacement() : comboBoxLocation.Text;
                if (Txt.Contains("(")) {
                    string[] Split = Txt.Split('(');
                    Txt = Split[0];
                    Txt = Txt.Trim();
                }
                return Txt;
            }
        }
        /// <summary>
        /// A null list only writes a message into the text and leaves the items as they were. An
        /// empty list clears them, and every element is cast to string, so any element that is not
        /// a string throws.
        /// </summary>
        public void FillOutputPlaces(List<object> Places) {
            if (Places == null)
                comboBoxLocation.Text = "Aucun produit";
            else {
                comboBoxLocation.Items.Clear();
                foreach (string Pl in Places)
                    comboBoxLocation.Items.Add(Pl);
            }
        }

        /// <summary>
        /// Recomputes the sale price from the purchase price whenever a VAT rate is picked while
        /// the combo is visible and not empty.
        /// </summary>
        void ComboBoxTVA_SelectedIndexChanged(object sender, EventArgs e) {
            if (!comboBoxTVA.Visible)
                return;
            if (comboBoxTVA.Text != "")
                PUV_From_PUA();
        }

        private void comboBoxTVA_TextChanged(object sender, EventArgs e) {
            if (!comboBoxTVA.Visible)
                return;
            // For this customer, typed VAT changes recompute the price only while m_EventMode is
            // set.
            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47 && !m_EventMode)
                return;
            if (comboBoxTVA.Text != "")
                PUV_From_PUA();
        }

        /// <summary>
        /// Fills a combo from a query while keeping its current text. In Modif and CreateNew, only
        /// the family and supplier combos are filled unless always is true. With auto-completion
        /// on, the same query runs again to feed the completion list.
        /// </summary>
        private void MyFillCombo(ComboBox CB, string req,bool always=false) {
            if (!always) { 
                if (m_Mode == EditMode.Modif || m_Mode == EditMode.CreateNew)
                    if (CB != comboBoxFamily.comboBox && CB != comboBoxSupplier.comboBox)
                        return;
            }
            string Txt = CB.Text;
            if (CConfig.FilterFromLogin != null) {
                if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101)) {
                    // Users without rights bit 7 see only rows whose filter field equals their
                    // login. Quotes are doubled, so a login ab'c adds "User='ab''c'" for a field
                    // named User.
                    if (!Tools.TestBit(CConfig.LoginRights, 7)) {
                        string Field = CConfig.FilterFromLogin;
                        // A query that already has WHERE gets the filter appended with AND, and
                        // otherwise with WHERE.
                        if (req.Contains("WHERE"))
                            req += " AND " + Field + "='" + (CConfig.LoginUser ?? "").Replace("'", "''") + "'";
                        else
                            req += " WHERE " + Field + "='" + (CConfig.LoginUser ?? "").Replace("'", "''") + "'";
                    }
				}
            }
            // The text saved above is written back after the reload, so what the user typed
            // survives the new item list.
            m_GSM.FillComboBox4A(CB, req, 1);
            CB.Text = Txt;
            if (CConfig.AutoComplete) {
                // Here "opened" means this call opened the connection, so only such a call closes
                // it again.
                bool opened = !m_GSM.IsOpen();
                if (opened)
                    m_GSM.Open();
                List<object> List = m_GSM.ExecuteReader(req);
                if (opened)
                    m_GSM.Close();
                FendatraCombo.FillAutoCompletion(CB, List);
            }

        }
        /// <summary>
        /// Fills a combo with the distinct values of one product column. The condition goes into
        /// the WHERE clause as it is, and no mode check applies.
        /// </summary>
        private void MyFillCombo2(ComboBox CB, string field, string condition) {
            string Txt = CB.Text;
            m_GSM.FillComboBox4A(CB, "SELECT DISTINCT " + field + " FROM t_produits WHERE " + condition, 1);
            CB.Text = Txt;
        }
        private void MyFillComboFromConfig(ComboBox CB, string Param) {
            string Txt = CB.Text;
            // The DIVERS setting is split on ';'. An empty setting still gives one empty entry, so
            // the combo is cleared and gets a single blank item.
            string[] LIST = CConfig.GetValue("DIVERS", Param).Split(';');
            if (LIST != null && LIST.Length > 0) {
                CB.Items.Clear();
                CB.Items.AddRange(LIST);
            }
            CB.Text = Txt;
        }
        /// <summary>
        /// Same as the DIVERS version, but reads the list from any section and key.
        /// </summary>
        private void MyFillComboFromConfig(ComboBox CB, string section, string param) {
            string Txt = CB.Text;
            string[] LIST = CConfig.GetValue(section, param).Split(';');
            if (LIST != null && LIST.Length > 0) {
                CB.Items.Clear();
                CB.Items.AddRange(LIST);
            }
            CB.Text = Txt;
        }
        /// <summary>
        /// Loads the lot names recorded for a product, and only when serial numbers are enabled and
        /// the reference passes IsValidString2. The query uses the reference stored on the product,
        /// not the text passed in, and an unknown product leaves the combo as it was.
        /// </summary>
        protected void FillComboSerial(string reference) {
            if (CConfig.NumeroSerie == 0)
                return;
            if (!Tools.IsValidString2(reference))
                return;
            CProduct Prod = m_GSM.GetProductByReference(reference);
            if (Prod != null) {
                string req = "SELECT DISTINCT nom FROM t_lots WHERE ";
                req += " (Reference = '" + (Prod.Reference ?? "").Replace("'", "''") + "');";
                m_GSM.FillComboBox2(comboBoxSerial, req, true);
            }
        }
        /// <summary>
        /// CConfig.Option is the number of extra reference fields: Prod.Ref[i] goes to
        /// comboBoxRef(i + 2). For example, Option = 3 fills Ref2 (and textBoxRef2), Ref3 and Ref4
        /// from Ref[0] to Ref[2].
        /// </summary>
        private void LoadRef2_6(CProduct Prod) {
            if (CConfig.Option > 0) {
                comboBoxRef2.SetText(Prod.Ref[0]);
                textBoxRef2.Text = Prod.Ref[0];
            }
            if (CConfig.Option > 1) {
                // For this customer, Ref3 is reloaded and then chosen by index. A value missing
                // from the list gives IndexOf -1, which leaves nothing selected.
                if (CConfig.Custom == CConfig.OEM.SYLARO_29) {
                    FillComboRef3();
                    if(Prod.Ref[1]!=null)
                        comboBoxRef3.comboBox.SelectedIndex = comboBoxRef3.comboBox.Items.IndexOf(Prod.Ref[1]);
                }
                else
                    comboBoxRef3.SetText(Prod.Ref[1]);
            }
            if (CConfig.Option > 2) comboBoxRef4.SetText(Prod.Ref[2]);
            if (CConfig.Option > 3) comboBoxRef5.SetText(Prod.Ref[3]);
            if (CConfig.Option > 4) comboBoxRef6.SetText(Prod.Ref[4]);
            if (CConfig.Option > 5) comboBoxRef7.SetText(Prod.Ref[5]);
            if (CConfig.Option > 6) comboBoxRef8.SetText(Prod.Ref[6]);
            if (CConfig.Option > 7) comboBoxRef9.SetText(Prod.Ref[7]);
            if (CConfig.Option > 8) comboBoxRef10.SetText(Prod.Ref[8]);
            if (CConfig.Option > 9) comboBoxRef11.SetText(Prod.Ref[9]);
            if (CConfig.Option > 10) comboBoxRef12.SetText(Prod.Ref[10]);
            if (CConfig.Option > 11) comboBoxRef13.SetText(Prod.Ref[11]);
        }

		/// <summary>
		/// When combo display fails, a key press opens a picker over every distinct supplier, and
		/// the picked result replaces the combo text.
		/// </summary>
		private void comboBoxSupplier_KeyPressed(string str) {
            if (CConfig.ErrorOnComboDisplay) {
                F_CustomSelect frm = new F_CustomSelect();
                frm.SetTitle("Fournisseur");
                frm.Set(m_GSM, "SELECT DISTINCT Fournisseur FROM t_produits");
                frm.ShowDialog();
                string res = frm.GetResult();
                frm.Dispose();
                comboBoxSupplier.comboBox.Text = res;
            }
        }

		/// <summary>
		/// Same picker for families, narrowed to the supplier already typed (with its quotes
		/// doubled) when that text is not empty.
		/// </summary>
		private void comboBoxFamily_KeyPressed(string str) {
            if (CConfig.ErrorOnComboDisplay) {
                F_CustomSelect frm = new F_CustomSelect();
                frm.SetTitle("Famille");
                string req = "SELECT DISTINCT Famille FROM t_produits";
                if(comboBoxSupplier.comboBox.Text!="")
                    req += " WHERE Fournisseur = '"+ comboBoxSupplier.comboBox.Text.Replace("'", "''")+"'";
                frm.Set(m_GSM, req);
                frm.ShowDialog();
                string res = frm.GetResult();
                frm.Dispose();
                comboBoxFamily.comboBox.Text = res;
            }
        }


        #endregion
    }
}
