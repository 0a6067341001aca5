/*
 * Handles stock movements and location queries: moving quantities between location boxes (rows of
 * t_places), placing receipts and shipments at a location, reading quantities per location,
 * keeping a custom-places table, exporting inventory and supplier tables through m_FendatraExcel,
 * and keeping logbook (t_journal) and rental or storage records. The movement methods check their
 * input first, then adjust box rows, then save the product row, and finally write a logbook entry
 * through InsertLogbook3. They stop at the first nonzero code, and 0 means success. CConfig flags
 * decide which columns the logbook and export SQL contain and which branches run. Text values are
 * put inside quoted SQL literals through EscapeSqlText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TelneRo;

using ZentaLin;

namespace IxroZa
{
    public partial class LibGSM : LibSQL
    {

        // Déplacement réel d'un produit entre 2 cases !!

        public int MoveProduct2(CBox Source, CBox Destination, decimal Qty, bool message = true, string affaire = null, string comment = null, CLot Lot = null)
        {
            int error = 0;
            // The product is found through the source box's reference. If there is none, 1 is
            // returned before anything is changed.
            CProduct prod = GetProductByReference(Source.reference);
            if (prod == null)
                return 1;

            // The product's location is set to the source before the first logbook entry, so the
            // removal (-Qty) is logged against the source. It is switched to the destination
            // before the second entry. A move never changes prod.Quantite; it only shifts quantity
            // between boxes.
            prod.Emplacement = Source.emplacement;
            // Comment and project are overwritten only when supplied. They then go into both
            // logbook entries.
            if (comment != null)
                prod.Comment = comment;
            if (affaire != null)
                prod.Project = affaire;

            // There are two checks, and either one returns 1 with nothing changed. Example: with
            // 10 in stock and 4 in the source box, Qty 5 passes the first check and fails the
            // second. The message flag only controls the bilingual popup.
            if (Qty > prod.Quantite)
            {
                if (message) TelneRo.Local.MsgBox("La quantité déplacée est supérieure à celle en stock", "The quantity moved is greater than that in stock");
                return 1;
            }
            if (Qty > Source.quantite)
            {
                if (message) TelneRo.Local.MsgBox("La quantité déplacée est supérieure à celle à cet emplacement", "The quantity moved is greater than the one in this place");
                return 1;
            }
            // Reservation tags are merged into the destination. An empty destination takes the
            // source tag. Otherwise the source tag is appended after "/" unless already present,
            // e.g. "B" plus "A" gives "B/A". Contains is a substring test, so "A" is not added to
            // "AB".
            if (TelneRo.Tools.IsValidString(Source.reserve))
            {
                if (!TelneRo.Tools.IsValidString(Destination.reserve))
                    Destination.reserve = Source.reserve;
                else
                {
                    if (!Destination.reserve.Contains(Source.reserve))
                        Destination.reserve = Destination.reserve + "/" + Source.reserve;
                }
            }
            // The source is decremented and the negative movement logged before the destination is
            // touched. A failure here returns at once without calling Error().
            error = UpdateRemoveBoxQty(Source, Qty);
            if (error == 0)
                error = InsertLogbook3(LOG_MOVE, prod, -Qty);

            if (error != 0) return error;

            // The destination is increased in memory first. A box with id 0 has no stored row yet,
            // so it is inserted with its full quantity; otherwise only its quantity is updated.
            Destination.quantite += Qty;
            prod.Emplacement = Destination.emplacement;
            if (Destination.id == 0)
                error = InsertBox(Destination);
            else
                error = UpdateBoxQty(Destination.id, Destination.quantite);
            // The product row is saved and then the positive movement is logged. Only this second
            // entry carries the Lot. Error() is reported only for failures in this second half.
            if (error == 0)
                error = UpdateProduct(prod);
            if (error == 0)
                error = InsertLogbook3(LOG_MOVE, prod, Qty, null, Lot);
            if (error != 0) Error();
            return error;
        }

        /// <summary>
        /// Turns a location string into the existing box for the same reference. If there is none,
        /// it builds a new CBox that the other overload inserts when its id is 0. No lot is passed
        /// on.
        /// </summary>
        public int MoveProduct2(CBox source, String sDestination, decimal qty, bool message = true, string affaire = null, string comment = null)
        {
            int error = 0;
            CBox destination = GetBoxByLocation(sDestination, source.reference);
            if (destination == null)
            {
                destination = new CBox();
                destination.emplacement = sDestination;
                destination.reference = source.reference;
            }
            error = MoveProduct2(source, destination, qty, message, affaire, comment);
            return error;
        }

        // Place un produit connu à sPlace (si pas reçu on incrémente l'inventaire pour le faire apparaître)

        public int PlaceExpeRecept(CProduct prod, string sPlace, decimal qty, bool message = true, string specialLogType = null, CLot lot = null)
        {
            int error = 0;
            // The sign of qty picks the direction: zero or negative is an output at an existing
            // box, positive is an input that may create the box.
            CBox box = GetBoxByLocation(sPlace, prod.Reference);
            string operation;
            // A removal needs the box to exist, otherwise 1 is returned. Removing more than the
            // box holds returns 2, unless the OEM custom setting checked below is on, in which
            // case the box may go negative. Example: box 3, qty -5 gives -qty 5 > 3, so 2 is
            // returned.
            if (qty <= 0)
            {
                if (box == null)
                {
                    if (message) TelneRo.Local.MsgBox("La référence " + prod.Reference + " n'est pas présente à cet emplacement " + sPlace,
                        "There is no ref " + prod.Reference + " in this place " + sPlace);
                    return 1;
                }

                if (-qty > box.quantite)
                {
                    if (!TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.MIRAVEL_108))
                    {
                        if (message) TelneRo.Local.MsgBox("La quantité déplacée est supérieure à celle présente à cet emplacement",
                            "The quantity moved is greater than the one in this place");
                        return 2;
                    }

                }
                operation = LOG_OUTPUT;
            }
            else
            {
                // For an input to a missing box, an empty row is inserted and then read back, so
                // that box carries the stored row's id used by UpdateBoxQty.
                if (box == null)
                {
                    box = new CBox();
                    box.emplacement = sPlace;
                    box.reference = prod.Reference;
                    error = InsertBox(box);
                    if (error != 0) return error;
                    box = GetBoxByLocation(sPlace, prod.Reference);
                }
                operation = LOG_INPUT;
            }
            // The box is adjusted by the signed qty. Unless the OEM setting is on, a box at zero
            // or below is deleted, e.g. box 3 with qty -3 ends at 0 and is removed.
            box.quantite += qty;
            error = UpdateBoxQty(box.id, box.quantite);
            if (error != 0) return error;
            if (!TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.MIRAVEL_108))
                if (box.quantite <= 0) error = RemoveBox(box);
            if (error != 0) return error;
            // The product's total and location follow the same signed qty. UpdateTotalPrices
            // receives the delta, not the new total.
            prod.Quantite += qty;
            prod.Emplacement = box.emplacement;
            prod.UpdateTotalPrices(qty);
            error = UpdateProduct(prod);
            // A non-empty specialLogType replaces the input/output label. The lot is passed to the
            // logbook only when one is given.
            if (TelneRo.Tools.IsValidString(specialLogType))
                operation = specialLogType;
            if (error == 0)
            {
                if (lot != null)
                    error = InsertLogbook3(operation, prod, qty, null, lot);
                else
                    error = InsertLogbook3(operation, prod, qty);
            }

            return error;
        }

        /// <summary>
        /// Loads the product by reference, returning 1 if it is missing. It overwrites project and
        /// client only with non-empty values, then delegates without a lot.
        /// </summary>
        public int PlaceExpeRecept(String reference, String sPlace, decimal qty, bool message = true, string specialLogType = null, string affaire = null, string client = null)
        {
            CProduct prod = GetProductByReference(reference);
            if (prod == null)
                return 1;
            if ((affaire != null) && (affaire != ""))
                prod.Project = affaire;
            if ((client != null) && (client != ""))
                prod.Client = client;
            return PlaceExpeRecept(prod, sPlace, qty, message, specialLogType);
        }

        /// <summary>
        /// Builds display strings "location (quantity)" for every box of the reference. When cart
        /// picking is on with the matching placement mode, the picking-aware variant is used
        /// instead.
        /// </summary>
        public List<object> GetPlacesQuantity(string reference)
        {
            if (TelneRo.CConfig.CartPicking && TelneRo.CConfig.Placement == TelneRo.CConfig.Placements.ANGEL_17)
            {
                return GetPlacesQuantityAndPicking(reference);
            }
            string sql;
            sql = "SELECT emplacement, quantite from t_places WHERE reference = '" + EscapeSqlText(reference) + "'";
            List<object> bx;
            List<object> bx_out;
            int i;
            string sLine;

            // The reader yields a flat list of column values, row after row, so even indexes are
            // locations and odd ones are quantities. Example: rows ("A1",5),("B2",2) give ["A1
            // (5)","B2 (2)"]. A null result is passed through as null.
            bx = ExecuteReader(sql);
            if (bx == null)
                return null;
            bx_out = new List<object>();
            i = 0;
            sLine = "";
            foreach (object line in bx)
            {
                if (i % 2 == 0)
                {
                    sLine = (string)line;
                }
                else
                {
                    sLine = sLine + " (" + Tools.ConvToDouble(line) + ")";
                    bx_out.Add(sLine);
                }
                i++;
            }
            return bx_out;
        }

        /// <summary>
        /// Sums the quantities of all references stored at one location, converted with
        /// Tools.ConvToInt.
        /// </summary>
        public int GetPlaceQuantity(string empl)
        {
            string sReq = "SELECT SUM(quantite) FROM t_places WHERE emplacement='" + EscapeSqlText(empl) + "'";
            object line = GetValue(sReq);
            return Tools.ConvToInt(line);
        }

        /// <summary>
        /// Lists each location that holds a positive quantity of any reference, once.
        /// </summary>
        public List<string> GetOccupiedPlaces()
        {
            string sReq = "SELECT DISTINCT emplacement FROM t_places WHERE quantite > 0";
            return GetMyList(sReq);
        }

        /// <summary>
        /// Like GetPlacesQuantity, but the LEFT JOIN adds the picking quantity reserved for the
        /// same location and reference. Values therefore come in triples.
        /// </summary>
        public List<object> GetPlacesQuantityAndPicking(string reference)
        {
            string sql;
            sql = "SELECT t_places.emplacement, t_places.quantite, t_pickings.quantite AS reservé FROM t_places";
            sql += " LEFT JOIN t_pickings ON t_pickings.emplacement=t_places.emplacement AND t_pickings.reference=t_places.reference";
            sql = sql + " WHERE t_places.reference='" + EscapeSqlText(reference) + "'";

            List<object> bx;
            List<object> bx_out;
            int i;
            string sLine;

            bx = ExecuteReader(sql);
            if (bx == null)
                return null;
            bx_out = new List<object>();
            i = 0;
            sLine = "";
            foreach (object line in bx)
            {
                // The third value of each triple is appended only when its text is valid, so rows
                // with no picking stay "A1 (5)" while rows with one become "A1 (5) 2".
                switch (i % 3)
                {
                    case 0:
                        {
                            sLine = (string)line;
                            break;
                        }
                    case 1:
                        {
                            sLine = sLine + " (" + Tools.ConvToDouble(line) + ")";
                            break;
                        }
                    case 2:
                        {
                            if (Tools.IsValidString(line.ToString()))
                                sLine = sLine + " " + Tools.ConvToDouble(line);
                            bx_out.Add(sLine);
                            break;
                        }
                }
                i++;
            }
            return bx_out;
        }


        /// <summary>
        /// Adds a signed qty to the box of reference at place. A missing box is first inserted
        /// empty and read back for its id. With remove set, the box is deleted only when the result
        /// is exactly 0, unlike PlaceExpeRecept, which also deletes negative boxes.
        /// </summary>
        public int UpdateCreateRemoveBoxQty(string reference, string place, decimal qty, bool remove = true)
        {
            int err = 0;

            CBox box = GetBoxByLocation(place, reference);
            if (box == null)
            {
                box = new CBox();
                box.emplacement = place;
                box.reference = reference;
                err = InsertBox(box);
                if (err != 0) return err;
                box = GetBoxByLocation(place, reference);
            }
            box.quantite += qty;
            err = UpdateBoxQty(box.id, box.quantite);
            if (remove && err == 0)
                if (box.quantite == 0)
                    err = RemoveBox(box);
            return err;
        }

        /// <summary>
        /// Sets an absolute quantity instead of adding one. A missing box with qty 0 and remove set
        /// is a no-op; otherwise it is inserted already holding qty. An existing box is deleted for
        /// qty 0 with remove set, or else set to qty.
        /// </summary>
        public int ReplaceCreateRemoveBoxQty(string reference, string place, decimal qty, bool remove = true)
        {
            int err = 0;

            CBox box = GetBoxByLocation(place, reference);
            if (box == null)
            {
                if ((qty == 0) & (remove))
                    return err;
                box = new CBox();
                box.emplacement = place;
                box.reference = reference;
                box.quantite = qty;
                err = InsertBox(box);
                return err;
            }
            else
            {
                if (remove && (qty == 0))
                    err = RemoveBox(box);
                else
                    err = UpdateBoxQty(box.id, qty);
                return err;
            }
        }

        /// <summary>
        /// Recomputes the product's total as the sum of all its box quantities, so it matches
        /// t_places. Prices are then recomputed from that absolute value before saving. A null
        /// product returns 1.
        /// </summary>
        public int UpdateProductQtyFromTotalPlaces(CProduct prod)
        {
            int error;
            if (prod == null)
                return 1;

            string sql = "SELECT SUM(quantite) FROM t_places WHERE Reference = '" + EscapeSqlText(prod.Reference) + "'";
            object res = GetValue(sql);
            decimal qty = Tools.ConvToDecimal3(res);

            prod.Quantite = qty;
            prod.UpdateTotalPricesAbsolute();

            error = UpdateProduct(prod);
            return error;
        }

        /// <summary>
        /// On a positive error code it shows the failing SQL with ErrorMsg. Both branches return
        /// the same code.
        /// </summary>
        public int CreateTableCustomBox()
        {
            int error = 0;
            string req;
            req = RequestCreateTableCustomBox();
            error = NonQuery(req);
            if (error > 0)
            {
                TelneRo.Local.MsgBox(req + "\n" + ErrorMsg);
                return error;
            }
            else
                return error;
        }
        /// <summary>
        /// The same marker character 'X' is passed to CreateTableBegin and to
        /// FilterSQLServerRequest.
        /// </summary>
        public string RequestCreateTableCustomBox()
        {
            string sql;
            sql = "CREATE TABLE `t_custom_places` (" + CreateTableBegin('X') + " ,salle VARCHAR(64) ,allee VARCHAR(64) ,niveau VARCHAR(64) ,p80 INT ,p100 INT ,type VARCHAR(64));";
            sql = FilterSQLServerRequest(sql, 'X');
            return sql;

        }

        /// <summary>
        /// The text columns are quoted and escaped. p80 and p100 are numbers and are written
        /// unquoted.
        /// </summary>
        public int InsertBoxCustom(CBoxCustom boxCustom)
        {
            string sql;
            sql = "INSERT INTO t_custom_places ";
            sql += "(";
            sql += " salle";
            sql += ", allee, niveau, p80, p100";
            sql += ", type";
            sql += ") VALUES (";
            sql = sql + "'" + EscapeSqlText(boxCustom.salle) + "'";
            sql = sql + ", '" + EscapeSqlText(boxCustom.allee) + "'";
            sql = sql + ", '" + EscapeSqlText(boxCustom.niveau) + "'";
            sql = sql + ", " + boxCustom.p80;
            sql = sql + ", " + boxCustom.p100;
            sql = sql + ", '" + EscapeSqlText(boxCustom.type) + "'";
            sql += ");";

            return NonQuery(sql);
        }

        /// <summary>
        /// Opens and closes the connection itself around the read. It returns an empty list, not
        /// null, when there are no rows.
        /// </summary>
        public List<string> GetCustomPlace()
        {
            List<string> places = new List<string>();
            Open();

            string sql = "SELECT DISTINCT emplacement FROM t_custom_places ORDER BY emplacement ASC";
            List<object> l = ExecuteReader(sql);
            if (l != null && l.Count > 0)
            {
                foreach (object item in l)
                    places.Add(item.ToString());
            }
            Close();
            return places;
        }

        /// <summary>
        /// field and condition are concatenated as given. condition must therefore be complete SQL
        /// text with its own keyword, such as a WHERE or ORDER BY clause, or an empty string.
        /// </summary>
        public List<string> GetCustomPlace(string field, string condition)
        {
            List<string> places = new List<string>();
            Open();

            string sql = "SELECT DISTINCT " + field + " FROM t_custom_places " + condition;
            List<object> l = ExecuteReader(sql);
            if (l != null && l.Count > 0)
            {
                foreach (object item in l)
                    places.Add(item.ToString());
            }
            Close();
            return places;
        }

        /// <summary>
        /// Builds three strings in step: the CREATE column list, the INSERT column list, and sft,
        /// which holds one type letter per column ('i' int, 's' text, 'f' double). Example: with no
        /// sub-family, Option 0 and Unit 0, the columns are Id, Famille, Reference, Designation,
        /// Emplacement, Difference, and sft is "issssf".
        /// </summary>
        public int ExportInventaire(string FileName, DataTable MyTable)
        {
            string sCr;
            string sxl;
            string sDel;
            int i;
            string sft;

            sCr = "CREATE TABLE t_inventaire (Id int, Famille char(255),";
            sxl = "INSERT INTO  t_inventaire (Id, Famille,";
            sft = "is";
            // The sub-family column sits between Famille and Reference, and each added column adds
            // one letter to sft.
            if (CConfig.SousFamille)
            {
                sCr += "SousFamille char(255),";
                sxl += "SousFamille,";
                sft += "s";
            }
            sCr += " Reference char(255)";
            sxl += "Reference";
            sft += "s";
            // Extra reference columns are numbered from Ref2, so Option 2 adds Ref2 and Ref3.
            for (i = 0; i < CConfig.Option; i++)
            {
                string s = "Ref" + (i + 2).ToString();
                sCr += "," + s + " char(255)";
                sxl += ", " + s;
                sft += "s";
            }

            sCr += ", Designation char(255),";
            sxl += ", Designation,";
            sft += "s";
            if (CConfig.Unit != 0)
            {
                sCr += "Unite char(255),";
                sxl += "Unite,";
                sft += "s";
            }
            sCr += "Emplacement char(255),";
            sxl += "Emplacement,";
            sft += "s";
            sCr += " Difference double";
            sxl += " Difference";
            sft += "f";
            sCr += ")";
            sxl += ") values (";
            sft = (sft ?? "");

            // The DROP statement is handed to the exporter along with the create and insert text
            // for the same table.
            sDel = "DROP table t_inventaire";
            return m_FendatraExcel.ExportTable(FileName, sCr, sxl, sDel, sft, MyTable);

        }

        /// <summary>
        /// Exports 13 columns whose names depend on the UI language while their types stay the
        /// same. sft has one letter for each column, with 'i' at Id and at the postal code
        /// (positions 0 and 4).
        /// </summary>
        public int ExportFournisseurs226(String FileName, string TableName, DataTable MyTable)
        {
            string sCr = "CREATE TABLE " + TableName + " (Id int, Societe char(255), Sigle char(255), Adresse char(255), Code int, Ville char(64), Nom char(64), Prenom char(64), Poste char(64), Tel1 char(64), Tel2 char(64), Mail char(64), Fax char(64))";
            string sxl = "INSERT INTO " + TableName + " (Id, Societe, Sigle, Adresse, Code, Ville, Nom, Prenom, Poste, Tel1, Tel2, Mail, Fax) values (";
            if (!Local.French())
            {
                sCr = "CREATE TABLE " + TableName + " (Id int, Company char(255), Logo char(255), Address char(255), Zip int, City char(64), Name char(64), FirstName char(64), Job char(64), Tel1 char(64), Tel2 char(64), Mail char(64), Fax char(64))";
                sxl = "INSERT INTO " + TableName + " (Id, Company, Logo, Address, Zip, City, Name, FirstName, Job, Tel1, Tel2, Mail, Fax) values (";
            }
            string sDel = "DROP table " + TableName;
            string sft = "isssissssssss";

            return m_FendatraExcel.ExportTable(FileName, sCr, sxl, sDel, sft, MyTable);
        }

        /// <summary>
        /// Same as the 13-column export, plus web and country columns. That gives 15 letters in
        /// sft, with the postal code now at position 5.
        /// </summary>
        public int ExportFournisseurs(String FileName, string TableName, DataTable MyTable)
        {
            string sCr = "CREATE TABLE " + TableName + " (Id int, Societe char(255), Sigle char(255), Web char(255), Adresse char(255),Code int, Ville char(64),  Pays char(64), Nom char(64), Prenom char(64), Poste char(64), Tel1 char(64), Tel2 char(64), Mail char(64), Fax char(64))";
            string sxl = "INSERT INTO " + TableName + " (Id, Societe, Sigle, Web, Adresse, Code, Ville, Pays, Nom, Prenom, Poste, Tel1, Tel2, Mail, Fax) values (";
            if (!Local.French())
            {
                sCr = "CREATE TABLE " + TableName + " (Id int, Company char(255), Logo char(255), Web char(255),Address char(255), Zip int, City char(64), Country char(64), Name char(64), FirstName char(64), Job char(64), Tel1 char(64), Tel2 char(64), Mail char(64), Fax char(64))";
                sxl = "INSERT INTO " + TableName + " (Id, Company, Logo, Web, Address, Zip, City, Country, Name, FirstName, Job, Tel1, Tel2, Mail, Fax) values (";
            }
            string sDel = "DROP table " + TableName;
            string sft = "issssisssssssss";

            return m_FendatraExcel.ExportTable(FileName, sCr, sxl, sDel, sft, MyTable);
        }


        /// <summary>
        /// Creates the journal table on the connection chosen by 'C', using the matching NonQueryC.
        /// A failure shows the SQL and ErrorMsg.
        /// </summary>
        public int CreateLogbookNF525()
        {
            int error = 0;
            string req;
            req = RequestCreateTableJournal('C');
            error = NonQueryC(req);
            if (error > 0)
            {
                TelneRo.Local.MsgBox(req + "\n" + ErrorMsg);
                return error;
            }
            else
                return error;
        }


        /// <summary>
        /// 'B' and 'C' choose their own connection, and any other letter uses the default one. The
        /// result is the highest journal id, or 0 when there is no row, not exactly one value, a
        /// null, or a value not boxed as int (for example a long), because that cast throws and is
        /// caught.
        /// </summary>
        public int GetLastLog(char Base)
        {
            List<object> result;

            switch (Base)
            {
                case 'B':
                    {
                        result = ExecReadLineB("SELECT MAX(id) FROM t_journal");
                        break;
                    }
                case 'C':
                    {
                        result = ExecReadLineC("SELECT MAX(id) FROM t_journal");
                        break;
                    }
                default:
                    {
                        result = ExecReadLine("SELECT MAX(id) FROM t_journal");
                        break;
                    }
            }


            if (result == null)
                return 0;
            if (result.Count != 1)
                return 0;
            if (result[0] == null)
                return 0;
            int r = 0;
            try
            {
                r = (int)result[0];
            }
            catch
            {
                
            }
            
            return r;
        }
        /// <summary>
        /// 'A' matches no case, so it reads through the default connection.
        /// </summary>
        public int GetLastLog()
        {
            return GetLastLog('A');
        }

        public int GetLastLogB()
        {
            return GetLastLog('B');
        }

        public int GetLastLogC()
        {
            return GetLastLog('C');
        }

        /// <summary>
        /// Only the sign of qtnew chooses the label: negative is logged as output, zero or positive
        /// as input. The entry describes After.
        /// </summary>
        public int UpdateProductLogBook(CProduct Before, decimal qtnew, CProduct After, string sst = null)
        {
            int error;

            if (qtnew < 0)
                error = InsertLogbook2(LOG_OUTPUT, After, qtnew, sst);
            else
                error = InsertLogbook2(LOG_INPUT, After, qtnew, sst);
            return error;
        }

        /// <summary>
        /// Deletes a single journal row by its numeric id.
        /// </summary>
        public int DeleteLogbook(int id)
        {
            string sLogBook;

            sLogBook = "DELETE FROM t_journal WHERE id=" + id.ToString();
            return (NonQuery(sLogBook));
        }

        /// <summary>
        /// Forwards to InsertLogbook3 with no sub-stock or lot.
        /// </summary>
        public int InsertLogbook(string Operation, CProduct Prod, decimal Mouvement)
        {
            return InsertLogbook3(Operation, Prod, Mouvement);
        }

        /// <summary>
        /// Forwards to InsertLogbook3 with the sub-stock and no lot.
        /// </summary>
        public int InsertLogbook2(string Operation, CProduct Prod, decimal Mouvement, string SST = null)
        {
            return InsertLogbook3(Operation, Prod, Mouvement, SST);
        }

        /// <summary>
        /// Tracks stored quantity per reference and client in one rental record. A positive
        /// movement adds stock and a negative one removes it, which is the opposite of the sign
        /// used in Rental.
        /// </summary>
        private int Storage(CProduct Prod, decimal Mouvement)
        {
            int error = 0;
            CRental prod = new CRental();
            prod.client = Prod.Client;
            prod.quantite = Mouvement;
            prod.reference = Prod.Reference;
            CRental rental = GetRental(Prod.Reference, Prod.Client);
            // Without a record, one is created with status "Running" and the purchase price as
            // tariff (sale price under one OEM setting). Its end date is now, or the product's
            // billing date when invoicing is enabled.
            if (Mouvement > 0)
            {
                if (rental == null)
                {
                    prod.statut = "Running";
                    prod.tarif = Prod.PUA;
                    if (CConfig.Custom == CConfig.OEM.QUANEVIA_40)
                        prod.tarif = Prod.PUV;
                    prod.fin = DateTime.Now;
                    if (CConfig.Facturation)
                        prod.fin = Prod.Facture;
                    error = InsertRental(prod);
                    if (error != 0)
                        MessageBox.Show("Error creating storage");
                }
                else
                {
                    prod.statut = "Update";
                    // The bill is updated with the quantity held before the change, and only then
                    // is the new quantity added.
                    rental.UpdateRentalBill(Prod.PUA, rental.quantite);
                    rental.quantite += Mouvement;
                    error = UpdateRental(rental);
                }
            }
            // Example: record 5 with movement -3 leaves 2 and shows "Remaining 2". Movement -5
            // reaches 0 and marks the record Done with an end date of now. Going below zero shows
            // a warning but is still saved.
            if (Mouvement < 0)
            {
                Mouvement = -Mouvement;
                if (rental != null)
                {
                    decimal old = rental.quantite;
                    rental.quantite -= Mouvement;
                    if (rental.quantite > 0)
                        MessageBox.Show("Remaining " + rental.quantite);
                    if (rental.quantite == 0)
                    {
                        TelneRo.Local.MsgBox("Terminé", "Finished");
                        rental.statut = "Done";
                        rental.fin = DateTime.Now;
                    }
                    if (rental.quantite < 0)
                        MessageBox.Show("Quantity error");
                    rental.UpdateRentalBill(Prod.PUA, old);
                    error = UpdateRental(rental);
                }
            }
            return error;
        }

        /// <summary>
        /// Rental bookkeeping runs only for products that need it, and storage mode takes
        /// precedence. Stock leaving (negative) starts or increases a rental of -Mouvement units,
        /// and stock coming back (positive) settles it.
        /// </summary>
        private int Rental(CProduct Prod, decimal Mouvement)
        {
            if (!Prod.NeedsRental())
                return 0;

            if (Mouvement == 0)
                TelneRo.Local.MsgBox("Pas de mouvement de location!", "No movement for rental");
            int error;
            if (CConfig.Storage != 0)
                return Storage(Prod, Mouvement);

            error = 0;
            CRental prod = new CRental();
            // Only in this batch mode does the start date come from the date set through
            // DateLogBook.
            if (CConfig.Batch == CConfig.Batches.CustomerStartdateNow)
                prod.debut = m_LogDate;
            prod.client = Prod.Client;
            prod.quantite = -Mouvement;
            prod.reference = Prod.Reference;
            CRental rental = null;
            if (Mouvement < 0)
            {
                rental = GetRental(Prod.Reference, Prod.Client);
                if (rental == null)
                {
                    prod.statut = Local.Text("En cours", 428);
                    prod.tarif = Prod.PUA;
                    if (CConfig.Custom == CConfig.OEM.QUANEVIA_40)
                        prod.tarif = Prod.PUV;
                    prod.fin = DateTime.Now;
                    if (CConfig.Facturation)
                        prod.fin = Prod.Facture;
                    error = InsertRental(prod);
                    if (error != 0)
                        Local.MsgBox("Erreur création location", 430);
                   
                }
                else
                {
                    prod.statut = Local.Text(429);
                    rental.UpdateRentalBill(Prod.PUA, rental.quantite);
                    // Mouvement is negative here, so subtracting it increases the rented count,
                    // e.g. 2 rented with -3 becomes 5.
                    rental.quantite -= Mouvement;
                    if (CConfig.Custom == CConfig.OEM.QUANEVIA_40)
                        rental.fin = DateTime.Now;
                    error = UpdateRental(rental);
                }
                // When configured, a client contact named after the rental's company is created if
                // none exists yet.
                if (CConfig.RentalCreateCustomer)
                {
                    CContactGSM contact = GetClientByCompany(prod.client);
                    if (contact == null)
                    {
                        contact = new CContactGSM();
                        contact.Societe = prod.client;

                        InsertContact("t_clients", contact);
                    }
                }
            }
            if (Mouvement > 0)
            {
                // A return is matched by reference and client. If nothing is found, it falls back
                // to a lookup by reference alone when rentals of unique products are enabled.
                rental = GetRental(Prod.Reference, Prod.Client);
                if (rental == null)
                    if (CConfig.RentalUniqueProducts)
                        rental = GetRentalUnique(Prod.Reference);
                if (rental != null)
                {
                    decimal old = rental.quantite;
                    // Example with 5 rented: returning 2 leaves 3 and shows the remainder.
                    // Returning 5 marks the rental settled. Returning 7 shows that 7 came back
                    // instead of the 5 expected. The stored quantity is decremented only in the
                    // first case.
                    if (old > Mouvement)
                    {
                        rental.quantite -= Mouvement;
                        string msg = "Il en reste " + rental.quantite;
                        if (!Local.French())
                            msg = Local.Text(431) + rental.quantite;
                        MessageBox.Show(msg);
                    }
                    else
                    {
                        if (old == Mouvement)
                        {
                            if (!CConfig.RentalQuiet)
                                Local.MsgBox("Location terminée", 432);
                            rental.statut = Local.Text(CRental.SOLDEE, 436);
                            if (CConfig.Custom == CConfig.OEM.ZalneTro)
                            {
                                // Under one OEM setting, the user may delete every t_clients row
                                // whose company matches the rental's client through LIKE.
                                DialogResult dr = MessageBox.Show("Voulez-vous supprimer le matricule " + rental.client + " ?", "Fin de location", MessageBoxButtons.YesNo);
                                if (dr == DialogResult.Yes)
                                {
                                    string sql = "DELETE FROM t_clients WHERE societe LIKE '" + EscapeSqlText(rental.client) + "'";
                                    error = NonQuery(sql);
                                    if (error != 0) Error();
                                }

                            }
                        }
                        if (old < Mouvement)
                        {
                            string msg = "Rendu: " + Mouvement + " au lieu de " + old + " attendus";
                            if (!Local.French())
                                msg = Local.Text(432) + Mouvement + Local.Text(433) + Local.Text(435);
                            MessageBox.Show(msg);
                        }
                    }
                    // The bill is updated with the quantity that was rented before this return.
                    rental.UpdateRentalBill(Prod.PUA, old);
                    if (CConfig.Custom == CConfig.OEM.QUANEVIA_40)
                        rental.fin = DateTime.Now;
                    error = UpdateRental(rental);
                }
            }
            return error;
        }

        /// <summary>
        /// The flag is static, so one setting holds for every instance of the class.
        /// </summary>
        public static void SetLocationCustom(bool val)
        {
            m_LocationCustom = val;
        }

        public static bool NeedLocationCustom()
        {
            return m_LocationCustom;
        }
        /// <summary>
        /// Under one OEM setting, negative movements are skipped unless the static location flag is
        /// set. Storage takes precedence over Rental when both are configured.
        /// </summary>
        private int UpdateRentals(CProduct Prod, decimal Mouvement)
        {
            int error = 0;
            if (CConfig.Custom == CConfig.OEM.HELIOS_61)
            {
                if (Mouvement < 0)
                    if (!NeedLocationCustom())
                        return 0;
           }
                
            if (CConfig.Storage != 0)
                error = Storage(Prod, Mouvement);

            else if (CConfig.Rental != 0)
                error = Rental(Prod, Mouvement);
            return error;
        }

        /// <summary>
        /// Shows the supplier and quantity of each input entry for the reference, then a summary
        /// line. It changes nothing and always returns 0. Values arrive as a flat list, so N pairs
        /// are read from Count/2, and each quantity must be boxed as double.
        /// </summary>
        private int Fifo(CProduct Prod, decimal Mvt)
        {
            string sql;

            // Pas d'IN ici

            sql = "SELECT fournisseur, quantite FROM t_journal ";
            sql = sql + "WHERE reference = '" + EscapeSqlText(Prod.Reference) + "' ";
            sql += "AND Type = 'Entree'";

            List<object> Bx = ExecuteReader(sql);
            int N;
            N = Bx.Count / 2;
            for (int i = 0; i < N; i++)
            {
                MessageBox.Show((string)Bx[i * 2] + " " + ((double)Bx[i * 2 + 1]).ToString());
            }

            MessageBox.Show("Il en reste " + Prod.Quantite + " on en prend " + Mvt);

            return 0;
        }

        /// <summary>
        /// A parsable date is stored and switches logging to that date. A failed parse only turns
        /// the flag off and leaves the previous date in place.
        /// </summary>
        public void DateLogBook(string sDat)
        {
            try
            {
                m_LogDate = Convert.ToDateTime(sDat);
                m_RealTimeLog = true;
            }
            catch
            {
                m_RealTimeLog = false;
            }
        }

        public void SetLotName(string nomLot)
        {
            m_LotName = nomLot;
        }

        /// <summary>
        /// Builds the logbook column list in a fixed, config-driven order, so any value list paired
        /// with it must follow the same sequence. Example: Option 2 inserts Ref2 and Ref3 after
        /// Reference, and Destination 3 adds Destination1 to Destination3.
        /// </summary>
        private string LogbookFieldList()
        {
            string sLogBook;
            sLogBook = "Dates, Type, Commentaire, Famille, ";
            if (CConfig.SousFamille)
                sLogBook += "SousFamille,";
            sLogBook += "ID_prod,  Designation, Fournisseur, Quantite, Mouvement, ";
            sLogBook += "Reference, ";
            for (int i = 0; i < CConfig.Option; i++)
                sLogBook = sLogBook + "Ref" + (i + 2) + ",";

            sLogBook += " Mini,";
            sLogBook += "Emplacement, PUA, PTA, PUV, PTV";
            if (CConfig.Unit != 0)
                sLogBook += ", Unite";
            if (CConfig.Badge || CConfig.Login)
                sLogBook += ", Utilisateur";
            if (CConfig.Facturation)
                sLogBook += ", Facturation";
            if (CConfig.Affaire)
                sLogBook += ", Affaire";
            if (CConfig.SousStock != 0)
                sLogBook += ", SousStock";
            if (CConfig.Client)
                sLogBook += ", Client";
            if (CConfig.Destination > 0)
                sLogBook += ", Destination1";
            if (CConfig.Destination > 1)
                sLogBook += ", Destination2";
            if (CConfig.Destination > 2)
                sLogBook += ", Destination3";
            if (CConfig.Destination > 3)
                sLogBook += ", Destination4";
            if (CConfig.Destination > 4)
                sLogBook += ", Destination5";
            if (CConfig.Destination > 5)
                sLogBook += ", Destination6";
            if (CConfig.Lot != 0)
                sLogBook += ", Lot";
            if (CConfig.DLC != 0)
                sLogBook += ", DLC";
            if (CConfig.ProprieteDate)
                sLogBook += ", Propriete";
            // LogbookColumns adds up to two user columns, User1 for values above 0 and User2 for
            // values above 1.
            if (CConfig.LogbookColumns > 0)
            {
                sLogBook = sLogBook + ", User1";
            }
            if (CConfig.LogbookColumns > 1)
            {
                sLogBook = sLogBook + ", User2";
            }

            return sLogBook;

        }

        /// <summary>
        /// Maps the three log constants to their LOG_EN_ counterparts. The literal "Entrée" is also
        /// mapped to input but shows a warning. Any other operation is returned unchanged.
        /// </summary>
        private string Translate(string operation)
        {
            switch (operation)
            {
                case LOG_NEW:
                    operation = LOG_EN_NEW;
                    break;
                case LOG_OUTPUT:
                    operation = LOG_EN_OUTPUT;
                    break;
                case LOG_INPUT:
                    operation = LOG_EN_INPUT;
                    break;
                case "Entrée":
                    operation = LOG_EN_INPUT;
                    MessageBox.Show("Warning 33");
                    break;
            }
            return operation;
        }

        /// <summary>
        /// Returns a fragment of the form ,'value' to append to a logbook value list. Under one OEM
        /// setting the raw client goes in as is.
        /// </summary>
        private string ClientForLogbook(CProduct Prod)
        {
            string logbookCLient = "";

            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
            {
                logbookCLient = logbookCLient + ",'" + Tools.StringSQL2(Prod.Client) + "'";
                return logbookCLient;
            }
            // A client of a single space, or one that is not a valid string, is normalised to
            // empty on the product itself.
            if (Prod.Client == " ") Prod.Client = "";
            if (!Tools.IsValidString(Prod.Client))
            {
                Prod.Client = "";
                logbookCLient = logbookCLient + ",'" + Tools.StringSQL2(Prod.Client) + "'";
            }
            else
            {
                CContactGSM clt;
                // A client given as a short code is replaced on the product by the matching
                // company name. If the result fails IsValidString2 while projects and client
                // outputs are enabled, the project is logged in its place.
                clt = GetClientBySigle(Prod.Client);
                if (clt != null)
                    Prod.Client = clt.Societe;

                if (!Tools.IsValidString2(Prod.Client) && CConfig.Affaire
                    && (CConfig.SortieClient != 0))
                    logbookCLient = logbookCLient + ",'" + Tools.StringSQL2(Prod.Project) + "'";
                else
                    logbookCLient = logbookCLient + ",'" + Tools.StringSQL2(Prod.Client) + "'";

            }
            return logbookCLient;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g.
        /// l'atelier becomes l''atelier. A null input stays null, and concatenating it adds
        /// nothing.
        /// </summary>
        protected static string EscapeSqlText(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }
    }
}
