/*
 * Records a single stock entry for one product reference. The form, built on F_Move, collects the
 * product's properties and optional destinations and checks them against the active configuration.
 * It then writes the quantity, logbook, sub-stock, custom data and placement changes through the
 * shared m_GSM connection. MySave reloads the product by reference, applies
 * configuration-dependent customizations, and then takes one of three paths: serial input,
 * lot/expiry input, or a direct quantity increase. Database access in MySave is bracketed by
 * m_GSM.Open and Close, and the main success path closes the form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TelneRo;

namespace IxroZa
{
    public partial class F_MoveIn : F_Move
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public F_MoveIn()
        {
            InitializeComponent();
            SetInput();
        }
        /// <summary>
        /// Opens the lot/expiry dialog for the received quantity and reports the outcome as a code:
        /// 1 when the quantity is zero and no dialog is shown, 3 when the user cancels, 0
        /// otherwise. MySave treats any nonzero result, including the zero-quantity case, as a
        /// cancelled entry.
        /// </summary>
        public int UpdateInputLotDLC(LibGSM GSM,CProduct Product,decimal qtnew,string sstock)
        {
            if (qtnew == 0) 
                return 1;
            LotInputForm f = new LotInputForm();
            f.SetData(GSM, Product, qtnew, sstock);
            DialogResult dlg = f.ShowDialog();
            if (dlg == DialogResult.Cancel)
                return 3;
            return 0;
        }
        /// <summary>
        /// Opens the serial-number dialog for the received quantity. The decimal is cast to int,
        /// which truncates toward zero, so 2.7 gives 2. Cancelling does not stop the save; it only
        /// warns that the products are recorded without serial numbers.
        /// </summary>
        void UpdateInputSerial(LibGSM GSM,CProduct Product,decimal qtnew,string sstock)
        {
            if (qtnew == 0)
                return;
            F_SerialInput f = new F_SerialInput();
            f.SetData(GSM, Product, (int)qtnew,sstock);
            DialogResult dlg = f.ShowDialog();
            if (dlg == DialogResult.Cancel)
                MessageBox.Show("Les produits sont enregistrés sans numéros de série");
        }
        /// <summary>
        /// Validates the form, updates the product and writes the movement. Return codes here are 0
        /// for success, 1 for invalid input or a cancelled lot dialog, 3 for an unknown reference,
        /// 9 for an unknown client, project or placement, and 10 for a malformed Flexible3
        /// placement. A failed m_GSM.Open in the rental branch returns its status. qtyMvt may be
        /// replaced by a rental day count before it is used.
        /// </summary>
        public override int MySave(decimal qtyMvt)
        {
            if (!userControlProperties1.CheckParams())
                return 1;
            //recherche du produit dans la base de données
            string reference = userControlProperties1.GetReference();
            int status = m_GSM.Open();
            // The product is reloaded from the database by reference, so the fields set below
            // start from the stored values.
            CProduct e = m_GSM.GetProductByReference(reference);
            m_GSM.Close();
            if (e == null)
            {
                Local.MsgBox("Cette référence n'existe pas: " + reference, 447);
                // An unknown reference ends the whole entry: the form closes before 3 is returned.
                this.Close();
                return 3;
            }
            // Record informations
            string strLot = "";
            CLot lot = new CLot();
            // Under this customization a lot name is mandatory. The selection dialog, filled from
            // LOT.txt in the current directory, reopens until a non-empty string comes back, and
            // the name is kept in lot for the logbook and lot record written later.
            if (CConfig.CUSTOM(CConfig.OEM.SELRODEX_131))
            {
                FendatraSelectCombo fendatra = new FendatraSelectCombo();
                fendatra.SetAutoComplete(true);
                fendatra.SetFromFile(Environment.CurrentDirectory + "\\LOT.txt", "Lot ?", "Sélection",false);
                while (strLot == "")
                {
                    fendatra.ShowDialog();
                    strLot = fendatra.GetString(false);
                    lot.Nom = strLot;
                }
            }
            e.Fournisseur = userControlProperties1.GetSupplier();
            e.Client = userControlProperties1.GetClient();
            e.Project = userControlProperties1.GetProject();
            e.PUA = userControlProperties1.GetPUA();
            e.PUV = userControlProperties1.GetPUV();
            if (CConfig.CUSTOM(CConfig.OEM.ZENNENO_88))
            {
                e.PU1 = userControlProperties1.GetPUV(2);
                e.PU2 = userControlProperties1.GetPUV(3);
            }
            // Check params
            if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
            {
                // Under this customization the client, project and placement entered in the form
                // must already exist. Each failed lookup closes the connection and returns 9
                // before anything is written.
                m_GSM.Open();
                string partner = userControlProperties1.GetClient();
                CContactGSM fournisseur = m_GSM.GetClientByCompany(partner);
                if (fournisseur == null)
                {
                    MessageBox.Show("Le client sélectionné n'existe pas");
                    m_GSM.Close();
                    return 9;
                }
                string fi = userControlProperties1.GetProject();
                CContactGSM fi1 = m_GSM.GetProjectByCompany(fi);
                if (fi1 == null)
                {
                    MessageBox.Show("Le projet sélectionné n'existe pas");
                    m_GSM.Close();
                    return 9;
                }
                string pl = userControlProperties1.GetPlacement();
                // The placement text is put inside the SQL literal with single quotes doubled and
                // null treated as empty, so a placement such as A'1 is matched as typed.
                string strpl = "SELECT ID FROM t_custom_places WHERE emplacement = '" + (pl ?? "").Replace("'", "''") + "'";
                object oj = m_GSM.GetValue(strpl, true);
                if (oj==null)
                {
                    MessageBox.Show("L'emplacement sélectionné n'existe pas");
                    m_GSM.Close();
                    return 9;
                }
                m_GSM.Close();
            }
            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47)
                e.Facture = userControlProperties1.GetMovementDate();
            if (CConfig.CUSTOM(CConfig.OEM.LANVENOR_137))
            {
                // Under this customization the entry at index 7 of e.Ref is cleared before the
                // product is saved.
                e.Ref[7] = "";
            }
            // Destinations are read only when the configuration uses them, which is the same rule
            // MoveInForm_Load uses to show the control. A null from any of the six levels stops
            // the save with 1, and the later levels are then left unread.
            if (CConfig.Destination != CConfig.Destinations.NOT_USED && CConfig.Destination != CConfig.Destinations.Default)
            {
                e.Destination1 = userControlDestination1.GetDestination(1);
                if (e.Destination1 == null)
                    return 1;
                e.Destination2 = userControlDestination1.GetDestination(2);
                if (e.Destination2 == null)
                return 1;
                e.Destination3 = userControlDestination1.GetDestination(3);
                if (e.Destination3 == null)
                return 1;
                e.Destination4 = userControlDestination1.GetDestination(4);
                if (e.Destination4 == null)
                return 1;
                e.Destination5 = userControlDestination1.GetDestination(5);
                if (e.Destination5 == null)
                return 1;
                e.Destination6 = userControlDestination1.GetDestination(6);
                if (e.Destination6 == null)
                return 1;
                if (CConfig.Custom == CConfig.OEM.GARVIVIO_46)
                    userControlDestination1.CheckNotNull();
            }
            // Placement is copied onto the product only for modes above Standard; the same test
            // later drives UpdatePlacements.
            if (CConfig.Placement > CConfig.Placements.Standard)
                e.Emplacement = userControlProperties1.GetPlacement();
            // Controller l'emplacement si nécessaire
            switch (CConfig.Placement)
            {
                // Flexible3 parses the raw form text as aisle/rack/position/level and rejects it
                // with 10 when parsing yields null. The other two modes check e.Emplacement
                // instead.
                case CConfig.Placements.Flexible3:
                    CLocation l = CMapping.GetLocationFromString3(userControlProperties1.GetPlacement());
                    if (l == null)
                    {
                        MessageBox.Show("Emplacement incorrect\r\nAllée/Rack/Position/Niveau");
                        return 10;
                    }
                    break;
                // Contrôle de l'emplacement avec la forme attendue par la démo
                case CConfig.Placements.ANGEL_17:
                    if (!CMapping.IsValidPlaceAngel17(e.Emplacement))
                    {
                        MessageBox.Show(CMapping.PlaceErrorAngel17);
                        return 1;
                    }
                    break;
                // Les emplacements xAAPPPp sans le p (ancienne fonction 20)
                case CConfig.Placements.Flexible_19:
                    if (!CMapping.IsValidPlaceXX(e.Emplacement, true))
                        return 1;
                    break;
            }            
            string substock = userControlProperties1.GetSousStock();
            e.Comment = userControlProperties1.GetComment(); 
            if (CConfig.Custom == CConfig.OEM.QUANEVIA_40)
            {
                // Under this customization a client on the entry changes the comment. Without
                // rental, the comment gets the AVOIR_ prefix. With rental, a rental for this
                // reference and client that is not settled is tagged in the comment, and the moved
                // quantity becomes its length in days.
                if (userControlProperties1.GetClient() != "")
                {
                    if (CConfig.Rental == 0)
                        e.Comment = "AVOIR_" + e.Comment;
                    else
                    {
                        if (e.NeedsRental())
                        {
                            status = m_GSM.Open();
                            if (status != 0)
                            {
                                m_GSM.Error();
                                return status;
                            }
                            CRental r = m_GSM.GetRental(e.Reference, userControlProperties1.GetClient());
                            m_GSM.Close();
                            if (r != null)
                                if (r.statut != CRental.SOLDEE)
                                {
                                    e.Comment = "FIN LOCATION_" + r.id.ToString() + "_" + e.Comment;
                                    // The rental length becomes the quantity: a rental from day 1
                                    // to day 4 gives 3, and a length that converts to 0 is raised
                                    // to 1.
                                    int i = Tools.ConvToInt((r.fin - r.debut).TotalDays);
                                    if (i == 0)
                                        i = 1;
                                    qtyMvt = i;
                                }
                        }
                    }
                }

            }
            // ---- SERIAL --
            if (CConfig.NumeroSerie != CConfig.NumSerie.NOT_USED)
            {
                // Only one of the three paths runs, and serial takes precedence over lot. The
                // serial and lot paths do not add qtyMvt to e.Quantite in this method, whereas the
                // last path does.
                UpdateInputSerial(m_GSM, e, qtyMvt,substock);
            }
            // ---- LOT ET/OU PEREMTION ----
            else if (CConfig.Lot != CConfig.Lots.NOT_USED && CProduct.NeedsLot(e.Famille))
            {
                // Lot products need the dialog to succeed, and cancelling aborts with 1 before the
                // product is updated. When expiry dates are in use, the product's oldest expiry
                // date is refreshed afterwards.
                status = UpdateInputLotDLC(m_GSM, e, qtyMvt,substock);
                if (status != 0)
                {
                    MessageBox.Show("Entrée annulée");
                    return 1;
                }
                // ajour de DLC sur le produit
                if (CConfig.DLC != CConfig.DiffinDLC.NOT_USED)
                {
                    m_GSM.Open();
                    status = m_GSM.UpdateProductOldestDLC(e, 'X');
                    m_GSM.Close();
                }
            }
            else
            {// *** ALL THE REST ***
                // Under this customization, a family containing "§" turns the entry into a new
                // product whose reference gets "_" plus the serial from the lot field, and a
                // duplicate is refused. The new row is reloaded by the highest ID in t_produits
                // and passed to Operation with 1 and the sub-stock. This path returns 0 at once,
                // skipping the shared update below and leaving the form open.
                if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
                {
                    if (e.Famille.Contains("§"))
                    {
                        m_GSM.Open();
                        string ser = userControlProperties1.GetLot();
                        if (ser == "")
                        {
                            Local.MsgBox("Vous devez indiquer un numéro de série", "You need provide a serial number");
                            m_GSM.Close();
                            return 1;
                        }
                        CProduct p = e;
                        p.Reference = e.Reference + "_" + ser;
                        CProduct pe = m_GSM.GetProductByReference(p.Reference);
                        if (pe != null)
                        {
                            Local.MsgBox("Ce produit existe déjà", "This product already exist");
                            m_GSM.Close();
                            return 1;
                        }
                        // On ajoute une référence
                        m_GSM.InsertProduct(p);
                        int id = m_GSM.GetMaxID("t_produits");
                        CProduct pp = m_GSM.GetProductById(id);
                        m_GSM.Operation(pp, 1, substock);
                        m_GSM.Close();
                        return 0;
                    }
                }
                // Under this customization the main quantity grows only when no sub-stock is
                // named; a named sub-stock is counted later through its sst column instead.
                if (CConfig.CUSTOM(CConfig.OEM.TELRETIA_57))
                {// Si sous-stock on incrémente sst compteur
                    if (substock == "")// only if no substock is mentionned 
                        e.Quantite += qtyMvt;

                }
                else
                    e.Quantite += qtyMvt;
                m_GSM.Open();
                if (CConfig.Facturation)
                    e.Facture = dateTimePickerFacturation.Value;
                // The logbook entry carries the lot name only under the customization that asked
                // for it at the start. That customization also records the lot, with the project
                // and lot name joined by " | ".
                if (CConfig.CUSTOM(CConfig.OEM.SELRODEX_131))
                {
                    UpdateLogBookInput3(e, qtyMvt, substock, lot);
                    Specifique_SELRODEX.AddLot(m_GSM, e.Reference, qtyMvt, e.Project + " | " + lot.Nom);
                }
                else
                    UpdateLogBookInput3(e, qtyMvt, substock, null);
                // Archivage Photos en cas de certificat
                if (CConfig.Certificat)
                {
                    // When certificates are in use and the document archive is not created, the
                    // product's lot certificate flag is set to false.
                    bool archived = CPhotoAlbum.DocumentCreate(this, e.Reference);
                    if (!archived)
                    {
                        status = m_GSM.SetLotCertificat(e.Reference, false);
                        if (status != 0)
                            m_GSM.Error();
                    }
                }
                m_GSM.Close();
            }
            //modification du produit dans la base
            m_GSM.Open();
            // FIFO Additionner la quantité
            if (CConfig.Fifo == CConfig.Fifos.FIFO_N1)
            {
                // In FIFO_N1 mode the received quantity is written to the FIFO record together
                // with the unit purchase price PUA.
                status = m_GSM.FifoWrite(e.Reference, qtyMvt, e.PUA);
                m_GSM.Error(status);
            }
            // Totals are recomputed for qtyMvt before UpdateProduct writes every change made to e
            // above, including the quantity.
            e.UpdateTotalPrices(qtyMvt);
            status = m_GSM.UpdateProduct(e);
            if (status != 0)

                MessageBox.Show("Erreur à la mise à jour des quantités");
            if (CConfig.SousStock != 0)
            {
                if (CConfig.CUSTOM(CConfig.OEM.TELRETIA_57))
                {
                    string sst = "";
                    // Maps the sub-stock name to its column by position, so a match at index 1
                    // gives "sst2". If no name matches, nothing is incremented; if several match,
                    // the last one wins. Other configurations increment by the index chosen in the
                    // form instead.
                    for (int i = 0; i < CConfig.SousStock; i++)
                    {
                        if (CConfig.SousStockNames[i] == substock)
                            sst = "sst" + (i + 1).ToString();
                    }
                    if (sst != "")
                        status = m_GSM.IncrementSST(e.Id, sst, qtyMvt);

                }
                else
                    status = m_GSM.IncrementSST0N(e.Id, userControlProperties1.GetSousStockIndex(), qtyMvt);
                if (status != 0)
                    MessageBox.Show("Erreur dans la gestion du Sous stock");
            }
            // Handle Custom Data
            if (m_Custom != null)
            {
                // Custom details are attached to the most recent log entry, whose ID is read just
                // before the insert.
                int id = m_GSM.GetLastLog();
                m_Custom.ID = id;
                status = m_GSM.InsertCustom(m_Custom);
                if (status != 0)
                    MessageBox.Show("Erreur à l'insertion des détails\r\n" + m_GSM.ErrorMsg);
            }
            // Management of Multi-Locations
            if (CConfig.Placement > CConfig.Placements.Standard)
            {
                // Placement quantities are updated for multi-location modes. The project is passed
                // only in MELMENIX_13 mode and is null otherwise.
                string pr = null;
                if (CConfig.PLACEMENT(CConfig.Placements.MELMENIX_13))
                    pr = e.Project;
                m_GSM.UpdatePlacements(e.Reference, userControlProperties1.GetPlacement(), qtyMvt, pr);
            }
            if (CConfig.CUSTOM(CConfig.OEM.DRAREDOR_100))
            {
                status = m_GSM.SpecialProductUpdateDraredor(e.Reference);
                m_GSM.Error(status);
            }
            m_GSM.Close();
            // The form closes only after the database work is done and the connection is closed.
            this.Close();
            return 0;
        }
        // INIT
        private void MoveInForm_Load(object sender, EventArgs e)
        {
            // Destinations are shown unless the configuration turns them off or uses the default,
            // which is the same condition under which MySave reads them.
            switch (CConfig.Destination)
            {
                case CConfig.Destinations.NOT_USED:
                case CConfig.Destinations.Default:
                    userControlDestination1.Visible = false;
                    break;
                default:
                    userControlDestination1.Visible = true;
                    break;
            }
            AlignControls();
            // Si la page 2 est utilisée, il faut la recaler
            if (userControlDestination1.Visible)
            {
                // The destination block is moved under the properties control, and the form is
                // grown to fit it. For example, with properties at Y 20 and height 280, h is 300,
                // the block goes to 310, and with a block height of 237 the form height becomes
                // 300 + 237 + 50 = 587.
                int h = userControlProperties1.Location.Y + userControlProperties1.Height;
                userControlDestination1.Location = new System.Drawing.Point(userControlDestination1.Location.X, h+10);
                this.Height=h +userControlDestination1.Height+50;
            }
            buttonSave.BackColor = System.Drawing.Color.Lime;
        }
    }
}
