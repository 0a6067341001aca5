/*
 * Validates and carries out one stock movement on a product: an input, an output, an inventory
 * count, a move between places, or a move between sub-stocks. A caller builds the action with a
 * connection, product, logbook, type and quantity, sets any sources, destination or sub-stocks,
 * and then calls AllWeNeedIsOk or Execute. Validation checks only what the lot, placement and
 * sub-stock settings switch on. Execute then updates product, place and sub-stock quantities and
 * writes logbook rows. Both open the connection only if it was closed and close it again
 * afterwards, and Execute changes m_Qty's sign and value as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxroZa
{
    public class CStockAction
    {

        // Attributes
        // -------------------------------
        private CProduct m_Product;
        private CLogbook m_Logbook;
        private CLot m_Lot;
        private ActionType m_ActionType;
        /// <summary>
        /// Signed quantity. Execute rewrites it: a positive value for input and inventory, a
        /// negative one for output, and a counted-minus-old delta for inventory. Logbook rows
        /// record whatever value it holds at that moment.
        /// </summary>
        private decimal m_Qty;
        /// <summary>
        /// Set to true only by a successful AllWeNeedIsOk, so Execute can skip a second validation.
        /// </summary>
        private bool m_ActionIsValid = false;

        // Optional attributes
        private LibGSM m_GSM;
        /// <summary>
        /// Maps each source box to the quantity taken from it. It stays null until a source is
        /// added or selected.
        /// </summary>
        private Dictionary<CBox, decimal> m_SourceLocationsAndQties;
        private CBox m_Destination;
        private string m_DestinationName;
        private string m_SST;
        private string m_SSTMoveTo;

        public enum ActionType
        {
            INPUT,
            OUTPUT,
            INVENTORY,
            MOVE_PLACE, // Move inside the warehouse
            MOVE_SST    // Move to different sub-stock
        }

        // Construction
        // -------------------------------
        public CStockAction(LibGSM gsm, CProduct product, CLogbook logbook, ActionType actionType, decimal qty)
        {
            m_Product = product;
            m_Logbook = logbook;
            m_ActionType = actionType;
            m_Qty = qty;
            m_GSM = gsm;
        }

        // Methods
        // -------------------------------
        public bool IsValid()
        {
            return m_ActionIsValid;
        }

        public void SetConnection(LibGSM gsm)
        {
            m_GSM = gsm;
        }

        /// <summary>
        /// Dictionary.Add throws if an equal box key was already added.
        /// </summary>
        public void AddSourceLocation(CBox source, decimal qty)
        {
            if (!TelneRo.Tools.IsValidDictionary(m_SourceLocationsAndQties))
                m_SourceLocationsAndQties = new Dictionary<CBox, decimal>();

            m_SourceLocationsAndQties.Add(source, qty);
        }

        public void SetDestination(CBox destination)
        {
            m_Destination = destination;
        }

        public void SetDestination(string destination)
        {
            m_DestinationName = destination;
        }

        public void SetSST(string sst)
        {
            m_SST = sst;
        }

        public void SetSSTMoveTo(string sst)
        {
            m_SSTMoveTo = sst;
        }

        /// <summary>
        /// The GSM connection is opened if needed and closed again before returning if it was
        /// opened here. The logbook type is set before anything
        /// else, so it is filled in even when validation fails.
        /// </summary>
        public bool AllWeNeedIsOk()
        {
            // First, check if GSM is open, open it if not and remember to close it at the end
            bool isConnectedAtTheStart = m_GSM != null && m_GSM.IsOpen();
            SetLogbookInfos();

            // A null connection fails here; its open state above is read only when it is set.
            if (!CheckConnection()) return false;

            // Open database if closed
            if (!isConnectedAtTheStart) m_GSM.Open();

            // Checks run in this order, and the first failure stops the rest. CheckLocation may
            // open a place-selection dialog, so it only runs once product and lot have passed.
            if (!CheckProduct()) return CloseAndFail(isConnectedAtTheStart);
            if (!CheckLot()) return CloseAndFail(isConnectedAtTheStart);
            if (!CheckLocation()) return CloseAndFail(isConnectedAtTheStart);
            if (!CheckSST()) return CloseAndFail(isConnectedAtTheStart);

            // Close database if it was initially closed
            if (!isConnectedAtTheStart) m_GSM.Close();

            // Everything is ok, the action is valid
            m_ActionIsValid = true;

            return true;
        }

        /// <summary>
        /// Closes the connection only when AllWeNeedIsOk opened it, so a caller's open connection
        /// stays open.
        /// </summary>
        private bool CloseAndFail(bool wasConnected)
        {
            if (!wasConnected) m_GSM.Close();

            return false;
        }

        private void SetLogbookInfos()
        {
            // A missing logbook is replaced with an empty one, so later steps that write to
            // m_Logbook never see null.
            if (m_Logbook == null) m_Logbook = new CLogbook();

            switch (m_ActionType)
            {
                case ActionType.INVENTORY:
                    m_Logbook.Type = "Inv";
                    break;

                case ActionType.INPUT:
                    m_Logbook.Type = "Entree";
                    break;

                case ActionType.OUTPUT:
                    m_Logbook.Type = "Sortie";
                    break;

                case ActionType.MOVE_PLACE:
                    m_Logbook.Type = "Depl";
                    break;

                // Both move types share the same logbook type. ExecuteMove and ExecuteMoveSST tell
                // the two sides apart by the sign of the movement.
                case ActionType.MOVE_SST:
                    m_Logbook.Type = "Depl";
                    break;
            }
        }

        private bool CheckConnection()
        {
            if (m_GSM == null) return false;

            return true;
        }

        private bool CheckProduct()
        {
            if (m_Product == null) return false;

            // Looks up the product's reference in the t_produits table under the Reference column.
            bool isReal = m_GSM.Exists("t_produits", m_Product.Reference, "Reference");
            if (!isReal) return false;

            return true;
        }

        /// <summary>
        /// Passes when lots are switched off or the product needs none. Otherwise a lot is
        /// required, and for output or place moves its Qty must cover the absolute quantity.
        /// </summary>
        private bool CheckLot()
        {
            if (TelneRo.CConfig.Lot == TelneRo.CConfig.TypLot.NONE) return true;
            if (!m_Product.NeedsLot()) return true;
            if (m_Lot == null) return false;
            if (!EnoughQty(m_Lot)) return false;

            return true;
        }

        /// <summary>
        /// With sub-stocks in use, every action needs a source sub-stock, and a sub-stock move also
        /// needs a target.
        /// </summary>
        private bool CheckSST()
        {
            if (TelneRo.CConfig.SousStock == 0) return true;
            if (!TelneRo.Tools.IsValidString(m_SST)) return false;
            if (m_ActionType == ActionType.MOVE_SST && !TelneRo.Tools.IsValidString(m_SSTMoveTo)) return false;

            return true;
        }

        /// <summary>
        /// With standard placement nothing is checked. An input needs a destination place name, an
        /// output needs sources that cover the quantity, and a place move needs both. Inventory and
        /// sub-stock moves have no location rule here.
        /// </summary>
        private bool CheckLocation()
        {
            if (TelneRo.CConfig.Placement == TelneRo.CConfig.Placements.Standard) return true;

            switch (m_ActionType)
            {
                case ActionType.INPUT:
                    if (!TelneRo.Tools.IsValidString(m_DestinationName)) return false;
                    break;

                case ActionType.OUTPUT:
                    if (!IsValidSourceLocation()) return false;
                    if (!EnoughQty(this.m_SourceLocationsAndQties)) return false;
                    break;

                case ActionType.MOVE_PLACE:
                    if (!IsValidSourceLocation()) return false;
                    if (!EnoughQty(this.m_SourceLocationsAndQties)) return false;
                    if (!TelneRo.Tools.IsValidString(m_DestinationName)) return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// When no sources were added, they are picked now, possibly through a dialog. Validation
        /// fails if none result.
        /// </summary>
        private bool IsValidSourceLocation()
        {
            if (!TelneRo.Tools.IsValidDictionary(m_SourceLocationsAndQties)) SelectSourceLocations(m_Qty);
            if (!TelneRo.Tools.IsValidDictionary(m_SourceLocationsAndQties)) return false;

            return true;
        }

        /// <summary>
        /// With exactly one box for the reference, the full quantity is taken from it without
        /// asking. Otherwise a modal dialog lets the user choose places, and each chosen place is
        /// resolved back to a box. Places that resolve to no box are dropped.
        /// </summary>
        private void SelectSourceLocations(decimal qty)
        {
            if (!TelneRo.Tools.IsValidDictionary(m_SourceLocationsAndQties))
                m_SourceLocationsAndQties = new Dictionary<CBox, decimal>();

            List<CBox> boxes = m_GSM.GetBoxesByReference(m_Product.Reference);
            if (boxes != null && boxes.Count == 1)
            {
                m_SourceLocationsAndQties.Add(boxes[0], m_Qty);
                return;
            }

            F_SelectPlace f_SelectPlace = new F_SelectPlace();
            f_SelectPlace.Set(m_GSM, m_Product, qty);
            // Tells the dialog to leave the shared connection open, because this method keeps
            // using it after the dialog closes.
            f_SelectPlace.KeepDataBaseOpen();
            f_SelectPlace.ShowDialog();
            List<CSelectPlace> places = f_SelectPlace.GetResult();
            f_SelectPlace.Dispose();
            if (!TelneRo.Tools.IsValidList(places)) return;

            foreach (CSelectPlace place in places)
            {
                CBox box = m_GSM.GetBoxByLocation(place.emplacement, place.reference);
                if (box != null) m_SourceLocationsAndQties.Add(box, place.qty);
            }
        }

        /// <summary>
        /// Example: box A with stock 2 chosen for 3 and box B with stock 10 chosen for 4 give 2 + 4
        /// = 6. A quantity of 5 passes, and 7 fails.
        /// </summary>
        private bool EnoughQty(Dictionary<CBox, decimal> selectedBoxesAndQties)
        {
            if (!ActionTypeNeedsQtyCheck()) return true;

            // This sums the quantity chosen from each selected box, capped by the stock that box
            // holds.
            decimal sum = selectedBoxesAndQties.Sum(item => Math.Min(item.Value, item.Key.quantite));
            if (sum < m_Qty) return false;

            return true;
        }

        private bool EnoughQty(CBox box)
        {
            if (!ActionTypeNeedsQtyCheck()) return true;
            if (box.quantite < m_Qty) return false;

            return true;
        }

        private bool EnoughQty(CLot lot)
        {
            if (!ActionTypeNeedsQtyCheck()) return true;
            if (lot.Qty < Math.Abs(m_Qty)) return false;

            return true;
        }

        /// <summary>
        /// Check if the stock action needs to have enough stock left
        /// </summary>
        private bool ActionTypeNeedsQtyCheck()
        {
            switch (m_ActionType)
            {
                case ActionType.INPUT:
                    return false;

                case ActionType.OUTPUT:
                    return true;

                case ActionType.MOVE_PLACE:
                    return true;

                case ActionType.MOVE_SST:
                    return false;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns 1 when validation fails and 0 otherwise. On failure, if the connection was
        /// closed at entry, it is left closed.
        /// </summary>
        public int Execute()
        {
            bool isConnectedAtTheBeginning = m_GSM != null && m_GSM.IsOpen();

            if (!m_ActionIsValid)
            {
                if (!AllWeNeedIsOk()) return isConnectedAtTheBeginning ? 1 : CancelExecution();
            }

            int result = 0;

            if (!isConnectedAtTheBeginning) m_GSM.Open();

            switch (m_ActionType)
            {
                case ActionType.INPUT:
                case ActionType.INVENTORY:
                    // Inputs and counts are forced positive and outputs negative, whatever sign
                    // the caller used. Example: an output of 5 is stored as -5.
                    if (m_Qty < 0) m_Qty *= -1;
                    ExecuteInputOutput();
                    break;

                case ActionType.OUTPUT:
                    if (m_Qty > 0) m_Qty *= -1;
                    ExecuteInputOutput();
                    break;

                case ActionType.MOVE_PLACE:
                    ExecuteMove();
                    break;

                case ActionType.MOVE_SST:
                    ExecuteMoveSST();
                    break;

                default:
                    break;
            }

            // Closes only a connection that this call opened.
            if (!isConnectedAtTheBeginning) m_GSM.Close();

            return result;
        }

        private void ExecuteInputOutput()
        {
            int result = UpdateQty();
            result = InsertLogbook();
        }

        /// <summary>
        /// Writes two logbook rows: the negated quantity at the source place, which UpdatePlaceQty
        /// sets on the product, and then the positive quantity at the destination. Example: a move
        /// of 5 logs -5 and then +5.
        /// </summary>
        private void ExecuteMove()
        {
            int result = UpdatePlaceQty();
            m_Qty *= -1;
            InsertLogbook();
            m_Qty *= -1;
            m_Product.Emplacement = m_DestinationName;
            InsertLogbook();
        }

        /// <summary>
        /// Debits the source sub-stock and logs it, then credits the target and logs it. Example: 4
        /// gives -4 under the old m_SST and +4 under the new one. Afterwards m_SST holds the target
        /// sub-stock.
        /// </summary>
        private void ExecuteMoveSST()
        {
            if (m_Qty > 0) m_Qty *= -1;

            int result = UpdateSubstockQty();
            InsertLogbook();
            m_Qty *= -1;
            m_SST = m_SSTMoveTo;
            result = UpdateSubstockQty();
            InsertLogbook();
        }

        /// <summary>
        /// The product quantity is always updated, and place, lot and sub-stock quantities only
        /// when their setting is on. Only the last update's result is returned.
        /// </summary>
        private int UpdateQty()
        {
            int result = UpdateProductQty();

            if (TelneRo.CConfig.Placement != TelneRo.CConfig.Placements.Standard)
                result = UpdatePlaceQty();

            if (TelneRo.CConfig.Lot != TelneRo.CConfig.TypLot.NONE)
                result = UpdateLotQty();

            if (TelneRo.CConfig.SousStock > 0)
                result = UpdateSubstockQty();

            return result;
        }

        private int UpdateProductQty()
        {
            int result = 0;

            // For a stock count, the quantity is the counted value, not a delta. The product takes
            // that value, and m_Qty becomes counted minus old, or 1 minus old for unique
            // products. The logbook and the price update both
            // read this adjusted m_Qty. Example: old 10, counted 7 gives product 7 and m_Qty -3.
            if (m_ActionType == ActionType.INVENTORY)
            {
                decimal oldProdQty = m_Product.Quantite;
                decimal newProdQty = m_Qty;

                if (m_Product.NeedsUniqueQty()) newProdQty = 1;

                m_Product.Quantite = m_Qty;
                m_Qty = newProdQty - oldProdQty;
            }
            else m_Product.Quantite += m_Qty;

            if (m_Product.NeedsUniqueQty()) LimitUniqueProductQty();

            // Price totals receive the signed change, which for inventory is the computed delta
            // rather than the counted value.
            m_Product.UpdateTotalPrices(m_Qty);

            result = m_GSM.UpdateProduct(m_Product);

            return result;
        }

        /// <summary>
        /// Unique products hold either 1 or 0: an input or count gives 1, and an output gives 0.
        /// </summary>
        private void LimitUniqueProductQty()
        {
            switch (m_ActionType)
            {
                case ActionType.INPUT:
                case ActionType.INVENTORY:
                    m_Product.Quantite = 1;
                    break;

                case ActionType.OUTPUT:
                    m_Product.Quantite = 0;
                    break;
            }
        }

        /// <summary>
        /// Maps the sub-stock name to its column and returns 1 when no column is found.
        /// Rental-unique products get their value overwritten, and other products are incremented
        /// by the signed m_Qty.
        /// </summary>
        private int UpdateSubstockQty()
        {
            int result = 0;

            string sstField = TelneRo.CConfig.GetSousStockField(m_SST);
            if (!TelneRo.Tools.IsValidString(sstField)) return 1;

            if (m_Product.NeedsRentalUniqueQty()) return UpdateSubstockUniqueQty(sstField);

            result = m_GSM.IncrementSST(m_Product.Id, sstField, m_Qty);

            return result;
        }

        private int UpdateSubstockUniqueQty(string sstField)
        {
            int result = 0;
            decimal qty = m_Qty;

            switch (m_ActionType)
            {
                case ActionType.INPUT:
                    qty = 1;
                    break;

                case ActionType.OUTPUT:
                    qty = 0;
                    break;
            }

            // Every sub-stock for the product is zeroed before the selected one is set, so at most
            // one sub-stock holds a non-zero value.
            result = m_GSM.UpdateAllSubstocksQtys(m_Product.Id, 0);
            result = m_GSM.UpdateSST(m_Product.Id, sstField, qty);

            return result;
        }

        private int UpdatePlaceQty()
        {
            int result = 0;

            switch (m_ActionType)
            {
                case ActionType.INPUT:
                    m_Product.Emplacement = m_DestinationName;
                    // The destination place's box is updated by the positive input quantity.
                    result = m_GSM.UpdateCreateRemoveBoxQty(m_Product.Reference, m_DestinationName, m_Qty, true);
                    break;
                
                case ActionType.OUTPUT:
                    // Each source is debited by its own chosen amount, forced negative. The
                    // product's place ends up as the last source visited.
                    foreach(KeyValuePair<CBox, decimal> box in m_SourceLocationsAndQties)
                    {
                        decimal qty = box.Value;
                        if (qty > 0) qty *= -1;

                        m_Product.Emplacement = box.Key.emplacement;
                        result = m_GSM.UpdateCreateRemoveBoxQty(m_Product.Reference, box.Key.emplacement, qty, true);
                       
                    }

                    // Stock recorded under this product's reference as a location is then output
                    // as well.
                    if (TelneRo.CConfig.Nested_Locations)
                        OutputNestedReferences();

                    break;

                case ActionType.MOVE_PLACE:
                    // Each selected source place is debited by its own selected quantity. The
                    // product's source place is taken from the first selected place.
                    string sourcePlace = m_SourceLocationsAndQties.First().Key.emplacement;
                    foreach (KeyValuePair<CBox, decimal> source in m_SourceLocationsAndQties)
                        result = m_GSM.UpdateCreateRemoveBoxQty(m_Product.Reference, source.Key.emplacement, Math.Abs(source.Value) * -1, true);
                   
                    m_Product.Emplacement = sourcePlace;

                    result = m_GSM.UpdateCreateRemoveBoxQty(m_Product.Reference, m_DestinationName, m_Qty, true);
                   
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Each box returned for the product's reference is emptied through its own OUTPUT action.
        /// That action uses the box as its only source, its full quantity, the same sub-stock, and
        /// a new logbook that copies this action's comment. The nested Execute can recurse the same
        /// way.
        /// </summary>
        private void OutputNestedReferences()
        {
            List<CBox> boxes = m_GSM.GetBoxesByLocationOnly(m_Product.Reference);
            if (!TelneRo.Tools.IsValidList(boxes)) return;

            foreach (CBox box in boxes)
            {
                CProduct product = m_GSM.GetProductByReference(box.reference);
                if (product == null) continue;

                CLogbook logbook = new CLogbook();
                logbook.Commentaire = m_Logbook.Commentaire;
                CStockAction stockAction = new CStockAction(m_GSM, product, logbook, ActionType.OUTPUT, box.quantite);
                stockAction.AddSourceLocation(box, box.quantite);
                stockAction.SetSST(m_SST);
                stockAction.Execute();
                // Reopens the connection if the nested action left it closed, since this method
                // and the outer Execute still use it.
                if (!m_GSM.IsOpen()) m_GSM.Open();
            }
        }

        private int UpdateLotQty()
        {
            return 0;
        }

        private int InsertLogbook()
        {
            int result = 0;

            // Stores the current signed m_Qty and sub-stock, so callers must set these before each
            // call. The product's current place and the lot go in with the row.
            m_Logbook.Mouvement = (double)m_Qty;
            m_Logbook.SST = m_SST;

            m_GSM.InsertLogbook4(m_Logbook, m_Product, m_Lot);

            return result;
        }

        /// <summary>
        /// Closes any open connection and returns the failure code 1. A null connection is
        /// tolerated.
        /// </summary>
        private int CancelExecution()
        {
            if (m_GSM != null && m_GSM.IsOpen()) m_GSM.Close();

            return 1;
        }
    }
}
