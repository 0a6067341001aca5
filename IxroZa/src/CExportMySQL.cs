/*
 * Copies data from a source database connection to a destination database connection, table by
 * table, and also builds a PHP page and uploads a file by FTP. ExportDataBase lets the user pick a
 * table in a dialog and ExportSelect2 takes the table name directly. Both open the two connections
 * through SetSqlConnection, run one or more Export methods, then close both connections. Each
 * Export method drops the destination table, recreates it, reads the source ids and copies records
 * one at a time. CreatePhpFile assembles a page from header, table and footer helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TelneRo;
using WellaNia;

namespace IxroZa
{
    public class CExportMySQL
    {
        /// <summary>
        /// Source connection, opened by SetSqlConnection and read by the Recup, Get and
        /// ExecuteReader calls; every Export method needs it open first.
        /// </summary>
        LibGSM m_Source = new LibGSM();
        /// <summary>
        /// Destination connection, used only through the B-suffixed methods once SetSqlConnection
        /// has opened it with OpenB.
        /// </summary>
        LibGSM m_Dest = new LibGSM();

        /// <summary>
        /// Writes the count message to the trace log and shows it in a message box; ExportDataBase
        /// calls it only after a single-table export, not for "Tout".
        /// </summary>
        private void Display(int count, string table)
        {
            string msg = "Vous avez exporté " + count.ToString() + " " + table;
            TelneRo.CLog.Trace(msg);
            MessageBox.Show(msg);
        }

        private static string HidePassword(string connection)
        {
            if (string.IsNullOrEmpty(connection))
                return connection;
            // Masks the value of any password= or pwd= key, in any case, up to the next semicolon,
            // and keeps the key as written: "Server=a;Pwd = x1;" becomes "Server=a;Pwd=****;".
            // Null or empty input is returned unchanged.
            return Regex.Replace(connection, @"(password|pwd)\s*=[^;]*", "$1=****", RegexOptions.IgnoreCase);
        }

        public int ExportContact(string table)
        {
            return 0;
        }

        public int ExportDataBase()
        {
            // Uses the two connection strings from CConfig as source and destination and shows the
            // selection dialog.
            return ExportDataBase(CConfig.Connection, CConfig.Connection2);
        }

        /// <summary>
        /// Returns 2 if the connections fail to open, otherwise the count from the chosen export;
        /// an unknown name returns 0, and both connections are still closed.
        /// </summary>
        public int ExportSelect2(string source, string destination, string tableSelect)
        {
            // Any nonzero code counts as failure here, whether the source failed (1) or the
            // destination did.
            int ret = SetSqlConnection(source, destination);
            if (ret != 0) {
                m_Dest.Error();
                return 2;
            }
            int count = 0;
            switch (tableSelect)
            {
                case "Produits":
                    count = ExportProduct();
                    break;
                case "Journal":
                    count = ExportLogbook();
                    break;
                case "Compositions":
                    count = ExportCompositions();
                    break;
                case "Commandes":
                    count = ExportOrder();
                    break;
                case "Fournisseurs":
                    count = ExportContactToServer("t_fournisseurs");
                    break;
                case "Clients":
                    count = ExportContactToServer("t_clients");
                    break;
                case "Affaires":
                    count = ExportContactToServer("t_affaires");
                    break;
            }
            m_Source.Close();
            m_Dest.Close();
            return count;
        }

        /// <summary>
        /// Opens the source first and returns 1 if that fails; otherwise it returns the
        /// destination's OpenB code, so 0 means both connections are open.
        /// </summary>
        public int SetSqlConnection(string source, string destination)
        {
            m_Source.SetConnexionString(source);
            int ret = m_Source.Open(null);
            if (ret != 0) {
                m_Source.Error();
                return 1;
            }

            m_Dest.SetConnexionStringB(destination);
            ret = m_Dest.OpenB();
            // Closing the source here means a failed call leaves neither connection open.
            if (ret != 0)
                m_Source.Close();
            return ret;
        }

        /// <summary>
        /// Any nonzero code from CreateTableJournalB aborts with -1 before any read. A failed
        /// insert shows the record's reference and id, then stops the loop before that row is
        /// counted. Ids whose record comes back null are still counted.
        /// </summary>
        public int ExportLogbook()
        {
            // Export la table journal
            int ret = 0;
            // The drop result is not checked; only the create result decides whether the export
            // goes on.
            m_Dest.DropTableB("t_journal");
            ret += m_Dest.CreateTableJournalB();
            if (ret != 0)
                return -1;

            int count = 0;
            List<object> list = m_Source.RecupJournalList();
            foreach(object o in list)
            {
                // The id list holds boxed ints, so each entry is unboxed with a direct cast.
                CLogbook log = m_Source.GetLogbookById((int)o);
                if (log != null) {
                    ret = m_Dest.InsertLogbookUnformated2(log);
                    if (ret != 0)
                    {
                        m_Dest.Error();
                        MessageBox.Show(log.Reference.ToString());
                        MessageBox.Show(log.Id.ToString());
                        break;
                    }
                }
                count++;
            }

            return count;
        }

        /// <summary>
        /// Returns -1 if the table cannot be created or the id list is null. A failed insert does
        /// not stop the loop, and every id is counted, including those whose product is null.
        /// </summary>
        public int ExportProduct()
        {
            // Export products table
            m_Dest.DropTableB("t_produits");
            int ret = m_Dest.CreateTableProductsB();
            if (ret != 0)
                return -1;

            int count = 0;
            List<object> list = m_Source.RecupProductList();
            if (list == null)
                return -1;
            foreach (object o in list) {
                CProduct product = m_Source.GetProductByIdSQL((int)o);
                if (product != null) {
                    ret = m_Dest.InsertProductB(product);
                    // Called with the insert result for every row, whether it succeeded or failed.
                    m_Dest.Error(ret);
                }
                count++;
            }

            return count;
        }
        /// <summary>
        /// Same steps as ExportProduct for orders: -1 on create failure or null list, errors
        /// reported per row, every id counted.
        /// </summary>
        public int ExportOrder()
        {
            // Export orders table
            m_Dest.DropTableB("t_commandes");
            int ret = m_Dest.CreateTableOrdersB();
            if (ret != 0)
                return -1;

            int count = 0;
            List<object> list = m_Source.RecupOrderList();
            if (list == null)
                return -1;
            foreach (object o in list) {
                COrder order = m_Source.GetOrder((int)o);
                if (order != null) {
                    ret = m_Dest.InsertOrderB(order);
                    m_Dest.Error(ret);
                }
                count++;
            }

            return count;
        }

        /// <summary>
        /// Same steps as ExportProduct for the colis table, reading each record with GetColis.
        /// </summary>
        public int ExportColis()
        {
            // Export colis table
            m_Dest.DropTableB("t_colis");
            int ret = m_Dest.CreateTableColisB();
            if (ret != 0)
                return -1;

            int count = 0;
            List<object> list = m_Source.RecupColisList();
            if (list == null)
                return -1;
            foreach (object o in list) {
                CColis colis = m_Source.GetColis((int)o);
                if (colis != null) {
                    ret = m_Dest.InsertColisB(colis);
                    m_Dest.Error(ret);
                }
                count++;
            }

            return count;
        }
        /// <summary>
        /// ExecuteReader returns all column values as one flat list, four per row, so count walks
        /// that list and is divided by 4 at the end. With 8 values, two rows are inserted and the
        /// method returns 2. With 6, the second row never reaches column 3 and is not inserted, and
        /// 6 / 4 gives 1 by integer division.
        /// </summary>
        public int ExportCompositions()
        {
            CCompo compo = null;
            m_Dest.DropTableB("t_compos");
            int ret = m_Dest.CreateTableComposB();
            if (ret != 0)
                return -1;

            int count = 0;
            List<object> list = m_Source.ExecuteReader("SELECT * from t_compos");
            if (list == null)
                return -1;
            foreach (object o in list) {
                
                // The first column of each row only starts a new CCompo; columns 1 to 3 fill
                // composition, composant and nombre.
                switch (count % 4) {
                    case 0: 
                        compo = new CCompo();
                        break;
                    case 1:
                        compo.composition = (string)o;
                        break;
                    case 2:
                        compo.composant = (string)o;
                        break;
                    case 3:
                        // The boxed value is a double, so it must be unboxed to double before the
                        // decimal conversion; casting a boxed double straight to decimal throws
                        // InvalidCastException.
                        compo.nombre = (decimal)(double)o;
                        // A row is inserted only once its fourth value has been read, and a
                        // failure is traced with its three fields but does not stop the loop.
                        ret = m_Dest.InsertComposB(compo);
                        if (ret != 0) {
                            CLog.Trace("Export Compo: " + compo.composition + " " + compo.composant + " " + compo.nombre.ToString());
                            m_Dest.Error();
                        }
                        break;
                }
                count++;
            }
            return count / 4;
        }
        /// <summary>
        /// Reads ids with GetListID and stops at the first failed insert, so the count covers only
        /// the rows before it, plus any ids whose cart came back null.
        /// </summary>
        public int ExportCart()
        {
            // Export carts table
            m_Dest.DropTableB("t_paniers");
            int ret = m_Dest.CreateTablePanierB();
            if (ret != 0)
                return -1;

            int count = 0;
            List<object> list = m_Source.GetListID("t_paniers");
            if (list == null)
                return -1;
            foreach (object o in list)
            {
                CPanier panier = m_Source.GetPanier((int)o);
                if (panier != null)
                {
                    ret = m_Dest.InsertPanierB(panier);
                    if (ret != 0) {
                        m_Dest.Error();
                        break;
                    }
                }
                count++;
            }

            return count;
        }

        /// <summary>
        /// Same steps as ExportCart for movements; each record is read from "t_mouvements" and
        /// written with InsertEntreeSortieB.
        /// </summary>
        public int ExportMouvements()
        {
            // Export movements table
            m_Dest.DropTableB("t_mouvements");
            int ret = m_Dest.CreateTableMouvementsB();
            if (ret != 0)
                return -1;

            int count = 0;
            List<object> list = m_Source.GetListID("t_mouvements");
            if (list == null)
                return -1;
            foreach (object o in list)
            {
                CMouvement mouvement = m_Source.GetMovement("t_mouvements", (int)o);
                if (mouvement != null)
                {
                    ret = m_Dest.InsertEntreeSortieB(mouvement);
                    if (ret != 0) {
                        m_Dest.Error();
                        break;
                    }
                }
                count++;
            }
            return count;
        }

        /// <summary>
        /// Copies t_places as CBox records, with the table created by CreateTableBoxB; the first
        /// failed insert ends the loop.
        /// </summary>
        public int ExportPlaces()
        {
            // Export places table
            m_Dest.DropTableB("t_places");
            int ret = m_Dest.CreateTableBoxB();
            if (ret != 0)
                return -1;

            int count = 0;
            List<object> list = m_Source.GetListID("t_places");
            if (list == null)
                return -1;
            foreach (object o in list)
            {
                CBox obj = m_Source.GetBoxByID((int)o);
                if (obj != null)
                {
                    ret = m_Dest.InsertBoxB(obj);
                    if (ret != 0) {
                        m_Dest.Error();
                        break;
                    }
                }
                count++;
            }
            return count;
        }
        /// <summary>
        /// Uses the one table name for drop, create, read and insert. A null id list returns 0, not
        /// -1. Only contacts that are found and inserted are counted, and the first failed insert
        /// shows the contact id and stops.
        /// </summary>
        public int ExportContactToServer(string tableName)
        {
            // Export clients table
            m_Dest.DropTableB(tableName);
            int ret = m_Dest.CreateTableContactsB(tableName);
            if (ret != 0)
                return -1;

            int count = 0;
            List<object> list = m_Source.RecupContactList(tableName);
            if (list == null)
                return 0;
            foreach (object o in list)
            {
                // ConvToInt converts the id, so the list entries are not unboxed with a cast as in
                // the other methods.
                CContactGSM contact = m_Source.GetContactByTableAndId(tableName, TelneRo.Tools.ConvToInt(o));
                if (contact != null)
                {
                    CLog.Trace(contact.Id + " " + contact.Societe);
                    // ret is 0 at every switch entry, because the create succeeded and any failed
                    // insert has already left the loop. A table name not listed here inserts
                    // nothing, yet the contact is still counted.
                    switch(tableName)
                    {
                        case "t_jobs":
                            ret = m_Dest.InsertJobB(contact);
                            break;
                        case "t_clients":
                            ret = m_Dest.InsertContactB("t_clients", contact);
                            break;
                        case "t_affaires":
                            ret = m_Dest.InsertContactB("t_affaires", contact);
                            break;
                        case "t_fournisseurs":
                            ret = m_Dest.InsertContactB("t_fournisseurs", contact);
                            break;
                    }
                    
                    if (ret != 0)
                    {
                        m_Dest.Error();
                        MessageBox.Show(contact.Id.ToString());
                        break;
                    }
                    count++;
                }
            }

            return count;
        }
        /// <summary>
        /// The order of the pieces matters: the head and opening body tag, a PHP block that
        /// includes telnero.php and opens the database connection into $bdd, the title, then a
        /// table with thead, tbody and tfoot, and the footer that closes body and html.
        /// </summary>
        public string CreatePhpFile(string title)
        {
            string ret = CreateHeaderPhpFile(title);

            ret += "<?php \r\n";
            ret += "include('telnero.php'); \r\n";
            ret += "$bdd = Fendatra_Connection(); \r\n";
            ret += "?>\r\n";
            ret += "<div class='center'>\r\n<h1>" + title + "</h1>\r\n</div>\r\n";
            ret += "<br><br>\r\n";
            ret += "<div class='width80'>\r\n<table id='tableJobs' class='table table-bordered table-striped'>\r\n";
            ret += CreateHeaderFooterDataTable("thead");
            ret += CreateBodyDataTable();
            ret += CreateHeaderFooterDataTable("tfoot");
            ret += "</table>\r\n</div>\r\n";
            ret += CreateFooterPhpFile();
            return ret;
        }

        /// <summary>
        /// The tag name is passed in, so the same column row serves as both thead and tfoot; the
        /// column labels come from CConfig.
        /// </summary>
        public string CreateHeaderFooterDataTable(string param)
        {
            string ret = "<" + param + ">\r\n";

            ret += "<tr>\r\n";
            ret += "<th>" + CConfig.Jobs_COL_NOM + "</th>\r\n";
            ret += "<th>" + CConfig.Jobs_COL_STATUT + "</th>\r\n";
            ret += "<th>" + CConfig.Jobs_COL_MACHINE + "</th>\r\n";
            ret += "<th>" + CConfig.Jobs_COL_TECH + "</th>\r\n";
            ret += "<th>" + CConfig.Jobs_COL_DEBUT + "</th>\r\n";
            ret += "<th>" + CConfig.Jobs_COL_FIN + "</th>\r\n";
            ret += "<th>" + CConfig.Jobs_COL_DESCRIPTION + "</th>\r\n";
            ret += "</tr>\r\n";

            ret += "</" + param + ">\r\n";
            return ret;
        }
        /// <summary>
        /// No data rows are written here; the rows come from the PHP call displayAllInfoBase when
        /// the page is served.
        /// </summary>
        public string CreateBodyDataTable()
        {
            string ret = "<tbody>\r\n";
            ret += "<?php displayAllInfoBase(); ?>\r\n";
            ret += "</tbody>\r\n";
            return ret;
        }
        /// <summary>
        /// Leaves body and html open; CreateFooterPhpFile closes them, so the two must be used
        /// together.
        /// </summary>
        public string CreateHeaderPhpFile(string title)
        {
            string ret = "<!DOCTYPE html>\r\n";
            ret += "<html lang='fr'>\r\n";
            ret += "<head>\r\n";
            ret += "<meta charset='utf-8'><meta name='viewport' content='width=device-width, initial-scale=1.0'>\r\n";
            ret += "<link rel='stylesheet' href='fendatra.css' />\r\n";
            ret += "<link rel='stylesheet' href='style.css' />\r\n";
            ret += "<title>" + title + "</title>\r\n";
            ret += "</head>\r\n";
            ret += "<body>\r\n";

            return ret;
        }
        /// <summary>
        /// Includes includeScript.php just before the closing body tag.
        /// </summary>
        public string CreateFooterPhpFile()
        {
            string ret = "<?php include('includeScript.php'); ?>\r\n";
            ret += "</body>\r\n";
            ret += "</html>";

            return ret;
        }
        /// <summary>
        /// Builds the FTP target from a fixed server folder plus the file name without its
        /// directory, with credentials from CConfig. Returns 1 if the address cannot be parsed,
        /// otherwise the error code from CreateFileOnServer2, showing the FTP error message when it
        /// is nonzero.
        /// </summary>
        public int SendFile(string FileName)
        {
            string host = "ftp://ftp.cluster021.hosting.ovh.net/www/JOBS/" + Path.GetFileName(FileName);
            string ret = "";
            CFtp.SetLogin(CConfig.HTML_USER, CConfig.HTML_PASS);
            Uri uri = CFtp.GetUri(host);
            if (uri == null) {
                MessageBox.Show("Adresse serveur incorrecte");
                return 1;
            }
            int err = CFtp.CreateFileOnServer2(uri, FileName);
            if (err != 0)
                MessageBox.Show(CFtp.m_ErrorMsg);
            else
                ret = "Création " + host + " OK";
            return err;
        }

        /// <summary>
        /// Cancelling the dialog returns 0 before any connection is opened. "Tout" always exports
        /// products and journal and adds the other tables according to CConfig. Orders and colis go
        /// together, as do carts and movements. After a successful connection the method returns 0,
        /// the value from SetSqlConnection, so counts reach the user only through Display.
        /// </summary>
        public int ExportDataBase(string source, string destination)
        {
            string selection = null;
            TelneRo.FendatraSelectForm Select = new TelneRo.FendatraSelectForm();
            Select.SetText("FROM " + source + "TO " + destination);
            List<string> list = new List<string>() { "Tout", "Produits", "Journal", "Fournisseurs", "Clients", "Affaires", "Compositions",
                "Commandes", "Colis", "Paniers", "Mouvements", "Emplacements"};
            Select.Set(list);
            Select.SetColors(CConfig.DesignColorWindow);
            DialogResult result = Select.ShowDialog();
            if (result == DialogResult.OK)
                selection = Select.GetString();
            else
                return 0;
            // Two custom builds append SSL mode settings to the destination connection string
            // before it is logged and opened.
            if (CConfig.CUSTOM(CConfig.OEM.IXVOTIA_47))
                destination += " SSLMODE=NONE";
            if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
                destination += " SSLMODE=NONE; persistsecurityinfo=True;";
            CLog.Trace("****************************");
            CLog.Trace("EXPORT DATA BASE");
            // Both strings go through HidePassword so that credentials are masked in the trace
            // log.
            CLog.Trace("FROM " + HidePassword(source));
            CLog.Trace("TO " + HidePassword(destination));
            int ret = SetSqlConnection(source, destination);
            if (ret != 0) {
                m_Dest.Error();
                return 2;
            }
            // The wait cursor is set only after the connections open; an early return leaves the
            // cursor unchanged.
            Cursor.Current = Cursors.WaitCursor;
            int count = 0;
            if (selection == "Tout") {
                CLog.Trace("TOUT");
                count = ExportProduct();
                count = ExportLogbook();
                if (CConfig.Supplier > 0)
                    count = ExportContactToServer("t_fournisseurs");
                if (CConfig.Client)
                    count = ExportContactToServer("t_clients");
                if (CConfig.Affaire)
                    count = ExportContactToServer("t_affaires");
                if (CConfig.Composition != 0)
                    count = ExportCompositions();
                if (CConfig.Commande != CConfig.CMD.NONE) {
                    count = ExportOrder();
                    count = ExportColis();
                }
                if (CConfig.Panier != 0) {
                    count = ExportCart();
                    count = ExportMouvements();
                }
                if (CConfig.Placement > CConfig.Placements.Standard)
                    count = ExportPlaces();
            }
            else {
                CLog.Trace(selection);
                switch (selection)
                {
                    case "Produits":
                        count = ExportProduct();
                        break;
                    case "Journal":
                        count = ExportLogbook();
                        break;
                    case "Fournisseurs":
                        count = ExportContactToServer("t_fournisseurs");
                        break;
                    case "Clients":
                        count = ExportContactToServer("t_clients");
                        break;
                    case "Affaires":
                        count = ExportContactToServer("t_affaires");
                        break;
                    case "Compositions":
                        count = ExportCompositions();
                        break;
                    case "Commandes":
                        count = ExportOrder();
                        break;
                    case "Colis":
                        count = ExportColis();
                        break;
                    case "Paniers":
                        count = ExportCart();
                        break;
                    case "Mouvements":
                        count = ExportMouvements();
                        break;
                    case "Emplacements":
                        count = ExportPlaces();
                        break;
                }
                Display(count, selection);
            }
            m_Source.Close();
            m_Dest.Close();
            Cursor.Current = Cursors.Default;
            // Opens the trace log file once the export has finished, so the user sees the entries
            // written during the run.
            TelneRo.Tools.Launcher(TelneRo.CLog.FileName, true);
            return ret;
        }

    }
}
