/*
 * Imports a semicolon-separated CSV in which the header names one cart per column from index 8
 * onward, and each other line gives a reference, a designation and a quantity per cart column.
 * ImportCartsMeltavan picks the file and a mode, then ImportMELTAVAN or ExecuteMELTAVAN validates
 * the header, maps columns to carts with GetCartsFromFirstLine, asks for confirmation and builds
 * per-cart move lists with GetMouvementsFromFile. In NEW mode InsertCartsAndMoves stores the carts
 * and replaces their moves. In EXECUTE mode ExecuteCartsAndMoves performs stock outputs against
 * existing carts and marks them finished. m_Type must be set before GetCartsFromFirstLine runs,
 * and m_GlobalMessage gathers notes from both phases for a log file shown at the end.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace IxroZa
{
    class CImportCartsMeltavan : CImportCarts
    {
        /// <summary>
        /// Chosen by the user in ImportCartsMeltavan: NEW creates or replaces carts from the file,
        /// and EXECUTE performs outputs only for carts that already exist and are not finished.
        /// </summary>
        private enum MeltavanImportType
        {
            NEW,
            EXECUTE
        };

        /// <summary>
        /// Read by GetCartsFromFirstLine to decide whether unknown cart names become new carts, so
        /// it must be assigned before either import path runs.
        /// </summary>
        MeltavanImportType m_Type;
        
        /// <summary>
        /// Expected header texts at the fixed positions below; FirstLineIsValid compares them
        /// exactly, so a header with other casing or spacing is rejected.
        /// </summary>
        string NAME_COL_LINE_NUM = "Nr";
        string NAME_COL_REFERENCE = "Artikulas";
        string NAME_COL_PRICE = "Suma, EUR";
        int IDX_COL_LINE_NUM = 0;
        int IDX_COL_REFERENCE = 1;
        int IDX_COL_DESIGNATION = 2;
        int IDX_COL_PRICE = 6;
        /// <summary>
        /// Every column from this index to the end of a line is a cart column, so a valid header
        /// needs at least nine tokens.
        /// </summary>
        int IDX_COL_FIRST_CART_NAME = 8;
        /// <summary>
        /// Collects reference-creation notes and per-cart execution remarks across the run; when it
        /// is non-empty it is written to importCartErrors.txt and opened.
        /// </summary>
        string m_GlobalMessage = "";

        // ------------------------------------------------------------------

        public void ImportCartsMeltavan()
        {
            string fileName = FendatraFile.BrowseOpen("CSV|*.csv");
            if (!Tools.IsValidString(fileName)) return;

            // Type import ---------------------
            FendatraSelectForm form = new FendatraSelectForm();
            form.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);

            form.SetRadio();
            form.SetEnumChoices<MeltavanImportType>(); 
            form.ShowDialog();

            // The selection is read before the cancel check but is only used once the dialog was
            // confirmed.
            MeltavanImportType type = form.GetSelectedEnum<MeltavanImportType>();
            if (form.DialogResult == DialogResult.Cancel) return;

            m_Type = type;
            
            // Import ---------------------
            int result = 0;
            // Dispatches on the chosen mode; any value outside the two enum members returns
            // without writing a log.
            switch (type)
            {
                case MeltavanImportType.NEW:
                    result = ImportMELTAVAN(fileName);
                    break;
                case MeltavanImportType.EXECUTE:
                    result = ExecuteMELTAVAN(fileName);
                    break;
                default:
                    return;
            }

            if (Tools.IsValidString(m_GlobalMessage))
            {
                // The log file name is relative, so the file is written in the process's current
                // working directory.
                string tmpLog = "importCartErrors.txt";
                FendatraFile.StringToFile(m_GlobalMessage, tmpLog);
                Tools.Launcher(tmpLog, true);
            }
        }

        public bool FirstLineIsValid(string[] token)
        {
            int Length = token.Length;
            // Requires at least one cart column (nine or more tokens) and checks the line-number,
            // reference and price headers; the designation header text is not compared.
            if (Length <= IDX_COL_FIRST_CART_NAME || token[IDX_COL_LINE_NUM] != NAME_COL_LINE_NUM
                || token[IDX_COL_REFERENCE] != NAME_COL_REFERENCE                            
                || token[IDX_COL_PRICE] != NAME_COL_PRICE
            )
            {
                MessageBox.Show("Incorrect first line");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Parse first line of fiel and create carts or retreive carts
        /// </summary>
        /// <returns>dictionary of column index in file and cart</returns>
        private Dictionary<int, CPanier> GetCartsFromFirstLine(string[] token, ref int unknownCarts, ref int existingCarts, ref int ignoredCarts)
        {
            int Length = token.Length;
            // Returns null for a header without cart columns, a case FirstLineIsValid already
            // rejects in both callers.
            if (Length <= IDX_COL_FIRST_CART_NAME) return null;

            Dictionary<int, CPanier> cartsByColumnIndex = new Dictionary<int, CPanier>();
            
            m_GSM.Open();
            // Example: header carts A (unknown) at 8, B (existing) at 9 and C (finished) at 10
            // give counts 1/1/1, and in NEW mode the map {8: new A, 9: B}, with C's column left
            // out.
            for (int i = IDX_COL_FIRST_CART_NAME; i < Length; i++)
            {
                string cartName = token[i];
                CPanier cart = m_GSM.GetPanier(cartName);
                if (cart == null)
                {
                    unknownCarts++;
                    // In EXECUTE mode an unknown cart is counted but gets no entry, so
                    // GetMouvementsFromFile later ignores its column.
                    if (m_Type == MeltavanImportType.EXECUTE) continue;
                    // A new cart keeps id 0, which InsertCartsAndMoves uses to tell it apart from
                    // stored carts.
                    cart = new CPanier
                    {
                        name = token[i],
                        jour = System.DateTime.Now,
                        user = CConfig.LoginUser,
                    };
                }
                else
                {
                    // Finished carts are never reopened; their column is dropped in both modes.
                    if (cart.status == CPanier.FINISHED)
                    {
                        ignoredCarts++;
                        continue;
                    }
                        
                    existingCarts++;
                }
                 
                // in all cases :
                cart.status = CPanier.TODO;
                cartsByColumnIndex.Add(i, cart);
            }
            m_GSM.Close();
            return cartsByColumnIndex;
        }

        /// <summary>
        /// Parse file move lines and create a dictionary by cart of moves
        /// </summary>
        private Dictionary<CPanier, List<CMouvement>> GetMouvementsFromFile(StreamReader sr, Dictionary<int, CPanier> cartsByColumnIndex)
        {
            // Every mapped cart gets an entry up front, so a cart with no quantity in the file
            // still has an empty list; in NEW mode that clears its stored moves.
            Dictionary<CPanier, List<CMouvement>> cartsWithMouvements = new Dictionary<CPanier, List<CMouvement>>();

            foreach (var cart in cartsByColumnIndex)
            { 
                cartsWithMouvements.Add(cart.Value, new List<CMouvement>());
            }
            int lastColumnIndex = cartsByColumnIndex.Max(x => x.Key);

            m_GSM.Open();
            // Reads on from the reader's current position, so the caller must already have
            // consumed the header line.
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                string[] token = line.Split(';');
                // Lines too short to hold a designation are skipped; lines with no cart columns
                // still pass and only trigger the reference lookup or creation.
                if (token.Length <= IDX_COL_DESIGNATION) continue;
                
                string refMeltavan = token[IDX_COL_REFERENCE];
                string designMeltavan = token[IDX_COL_DESIGNATION];
                // The file reference is mapped to an internal one. When that yields nothing, a
                // product is created on the fly and the outcome is noted in m_GlobalMessage; a
                // failed creation drops the whole line.
                string refOurs = GetCanonicalRefNoCreation(refMeltavan, designMeltavan);

                if (!Tools.IsValidString(refOurs))
                {
                    refOurs = FastProductCreation(refMeltavan, designMeltavan);
                    if(Tools.IsValidString(refOurs))
                    {
                        m_GlobalMessage += refOurs + " unknown created new reference\r\n";
                    }
                    else
                    {
                        m_GlobalMessage += refMeltavan + " unknown reference - Error during creation\r\n";
                        continue;
                    }
                }

                for (int i = IDX_COL_FIRST_CART_NAME; i < token.Length; i++)
                {
                    if (token[i].Length == 0)
                    {
                        continue;
                    }

                    var bac = new CBac();
                    // File quantities become negative move quantities, e.g. a cell of 4 gives -4;
                    // initialQty keeps that starting value.
                    bac.quantite = -Tools.ConvToDecimal3(token[i]);
                    bac.initialQty = bac.quantite;
                    bac.reference = refOurs;

                    var mvt = new CMouvement();
                    mvt.bac = bac;

                    CPanier key;
                    // The move is built before this check, so it is simply discarded for columns
                    // whose cart was skipped or that lie beyond the header.
                    if (!cartsByColumnIndex.TryGetValue(i, out key)) continue;
                    cartsWithMouvements[key].Add(mvt);
                }
            }
            m_GSM.Close();
            return cartsWithMouvements;
        }
        
        /// <summary>
        /// Stores each cart and replaces its moves: new carts (id 0) are inserted and take the last
        /// generated id, stored carts are updated, then all moves for that id are deleted and the
        /// file's moves inserted. err is reset per cart, so the returned value reflects only the
        /// last cart handled.
        /// </summary>
        private int InsertCartsAndMoves(Dictionary<CPanier, List<CMouvement>> cartsWithMouvements)
        {
            int err = 0;
            m_GSM.Open();
            foreach (var item in cartsWithMouvements)
            {
                err = 0;
                var cart = item.Key;
                var actualMoves = item.Value;

                if(cart.id == 0)
                {
                    err = m_GSM.InsertPanier(cart);
                    // A failed insert skips the cart's moves, since there is no id to attach them
                    // to.
                    if (err != 0) { continue; }

                    int newId = m_GSM.GetLastPanierID();
                    cart.id = newId;
                }
                else
                {
                    err = m_GSM.UpdatePanier(cart);
                    if (err != 0) { m_GSM.Error(err); continue; }
                }

                // Deleting before inserting makes a re-import replace the cart's content instead
                // of adding to it.
                err = m_GSM.DeleteMoves(cart.id);
                
                foreach (var move in actualMoves)
                {
                    move.id_cart = cart.id;
                    int moveErr = m_GSM.InsertEntreeSortie(move);
                    // Only the first error per cart is kept and passed to m_GSM.Error after the
                    // loop.
                    if (err == 0) err = moveErr;
                }
                
                m_GSM.Error(err);
            }
            m_GSM.Close();
            return err;
        }

        /// <summary>
        /// Made outputs for move and import missing items
        /// </summary>
        private int ExecuteCartsAndMoves(Dictionary<CPanier, List<CMouvement>> cartsWithMouvements)
        {
            // For each stored cart, every file move is matched by reference against the cart's own
            // moves, an output of the file quantity is made on the product, and the matched move
            // is reduced; the cart then becomes FINISHED, with remarks appended to its comment and
            // to m_GlobalMessage.
            int err = 0;
            m_GSM.Open();
            foreach (var item in cartsWithMouvements)
            {
                err = 0;
                var cart = item.Key;
                var actualMoves = item.Value;

                // Only carts loaded from storage have an id here, because EXECUTE mode never
                // creates carts.
                if (cart.id == 0)
                {
                    continue;
                }

                var cartMoves = m_GSM.GetMouvementByIDCart(cart.id, true);
                string globalComment = "";

                foreach (var moveInFile in actualMoves)
                {
                    bool found = true;
                    string comment = "";

                    // Only the first cart move with the same reference is matched, so a reference
                    // listed twice in the file reduces that same move twice.
                    var order = cartMoves.FirstOrDefault(x => x.bac.reference == moveInFile.bac.reference);
                    if (order == null)
                    {
                        found = false;
                    }

                    var product = m_GSM.GetProductByReference(moveInFile.bac.reference);
                    // An unknown product skips both the output and the cart move, leaving only a
                    // remark.
                    if (product == null)
                    {
                        comment = moveInFile.bac.reference + " : Unknown product. Ignored";
                        globalComment += comment + "\r\n";
                        continue;
                    }

                    // The product object carries the cart's id, name, client and project into the
                    // output operation.
                    product.Comment = Local.Text("Panier_", "Cart_") + cart.id + " " + cart.name;
                    product.Client = cart.client;
                    product.Project = cart.affaire;

                    decimal qty = moveInFile.bac.quantite;
                    int opErr = m_GSM.Operation(product, qty, product.Project);
                    if (err == 0) err = opErr;
                    if (opErr == 0)
                    {
                        if (found)
                        {
                            // Quantities are negative. A cart move of -8 with a file value of 5
                            // (qty -5) gives leftQty -3, and the move becomes -3. A cart move of
                            // -3 with qty -5 gives leftQty 2, so the move is set to 0 and the
                            // remark reads 5 instead of 3.
                            decimal leftQty = order.bac.quantite - qty;
                            if (leftQty > 0)
                            {
                                comment = moveInFile.bac.reference + " : More outputs than cart (" + (-qty) + " instead of " + (-order.bac.quantite) + ")";
                                order.bac.quantite = 0;
                            }
                            else
                                order.bac.quantite -= qty;
                            
                            int updErr = m_GSM.UpdateMove(order);
                            if (err == 0) err = updErr;
                        }
                        else
                            comment = moveInFile.bac.reference + " : Not in original cart. Output made";
                    }
                    else
                        comment = moveInFile.bac.reference + " : Output failed";


                    if (Tools.IsValidString(comment)) globalComment += comment + "\r\n";
                }
                m_GSM.Error(err);

                // The cart is marked FINISHED even when some outputs failed, so later imports
                // ignore it.
                cart.status = CPanier.FINISHED;
                if(Tools.IsValidString(globalComment))
                {
                    cart.comment += globalComment;
                    m_GlobalMessage += "\r\n\r\n" +"Cart " + cart.name + " :\r\n" + globalComment;
                }

                cart.status = CPanier.FINISHED;
                m_GSM.UpdatePanier(cart);
            }
            m_GSM.Close();
            return err;
        }

        /// <summary>
        /// Runs the NEW path and returns 1 only for a rejected header. Nothing is stored unless at
        /// least one unknown cart is found and the user confirms; existing non-finished carts in
        /// the header are then replaced as well.
        /// </summary>
        public int ImportMELTAVAN(string sourceFile)
        {
            StreamReader sr = new StreamReader(sourceFile);
            try
            {
            List<String> lines = new List<string>();

            var line = sr.ReadLine();
            var token = (line ?? "").Split(';');
                  
            // The reader is closed on every return, also when the header is rejected or the user declines.
            if (!FirstLineIsValid(token)) return 1;

            int unknownCarts = 0, existingCarts = 0, ignoredCarts = 0;
            var cartsByColumnIndex = GetCartsFromFirstLine(token, ref unknownCarts, ref existingCarts, ref ignoredCarts);
          
            string message = "Found :\r\n";
            message += unknownCarts + " unknown new carts\r\n";
            if (existingCarts > 0) message += existingCarts + " already imported carts\r\n";
            if (ignoredCarts > 0) message += ignoredCarts + " ignored already finished carts\r\n";
            if (existingCarts > 0) message += "\r\n(already imported carts will be replaced by new import)";
            if (unknownCarts > 0)
            {
                message += "Continue with cart import ?";
            }
            else
            {
                MessageBox.Show(message);
                return 0;
            }

            bool response = Local.MyQuestion(new Form(), message, false);
            if (!response) return 0;

            // The reader sits just after the header here, so only data lines are parsed.
            var cartsWithMouvements = GetMouvementsFromFile(sr, cartsByColumnIndex);
            sr.Close();

            InsertCartsAndMoves(cartsWithMouvements);
            }
            finally
            {
                sr.Close();
            }
            
            return 0;
        }

        /// <summary>
        /// Runs the EXECUTE path, going on only when the header names at least one existing,
        /// non-finished cart and the user confirms; it returns 1 only for a rejected header.
        /// </summary>
        public int ExecuteMELTAVAN(string sourceFile)
        {
            StreamReader sr = new StreamReader(sourceFile);
            try
            {
            List<String> lines = new List<string>();

            var line = sr.ReadLine();
            var token = (line ?? "").Split(';');

            if (!FirstLineIsValid(token)) return 1;

            int unknownCarts = 0, existingCarts = 0, ignoredCarts = 0;
            var cartsByColumnIndex = GetCartsFromFirstLine(token, ref unknownCarts, ref existingCarts, ref ignoredCarts);

            string message = "Found :\r\n";
            if (unknownCarts > 0) message += unknownCarts + " unknown carts\r\n";     
            if (ignoredCarts > 0) message += ignoredCarts + " ignored already finished carts\r\n";
            message += existingCarts + " existing carts to execute\r\n";
            if (existingCarts > 0)
            {
                message += "Continue with cart outputs ?";
            }
            else
            {
                MessageBox.Show(message);
                return 0;
            }

            bool response = Local.MyQuestion(new Form(), message, false);
            if (!response) return 0;

            var cartsWithMouvements = GetMouvementsFromFile(sr, cartsByColumnIndex);

            ExecuteCartsAndMoves(cartsWithMouvements);
            }
            finally
            {
                sr.Close();
            }

            return 0;
        }
    }
}
