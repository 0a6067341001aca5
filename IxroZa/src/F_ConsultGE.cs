/*
 * Runs a supplier-consultation screen backed by the t_consult_ge table: packages of one operation
 * and the list of suppliers fill two grids, and the user turns the current package plus chosen
 * suppliers into consultation rows shown in a third, DataView-bound grid. Set or SetConsultAll
 * must run before the form loads, since the Load handler and every button go through m_GSM and
 * m_Operation. Every change is written straight to the database, then LoadData rebuilds the
 * consultation grid from a fresh query. Double-click opens an input or date dialog per editable
 * column, and the search box filters m_dtView, the view that LoadData last bound.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TelneRo;
using ZentaLin;

namespace IxroZa
{
    public partial class F_ConsultGE : Form
    {
        /// <summary>
        /// Stays null until Set or SetConsultAll assigns it; each data access brackets its work
        /// between m_GSM.Open and m_GSM.Close.
        /// </summary>
        LibGSM m_GSM = null;
        /// <summary>
        /// Zero means no operation: the Load handler then reads every consultation row and
        /// double-click editing is refused.
        /// </summary>
        int    m_Operation = 0;

        // ###################################################################################################################################################

        public F_ConsultGE()
        {
            InitializeComponent();
        }

        // ###################################################################################################################################################

        public void Set( LibGSM GSM, int operation )
        {
            m_GSM = GSM;
            m_Operation = operation;
        }

        // ###################################################################################################################################################

        public void SetConsultAll( LibGSM GSM )
        {
            // m_Operation is left at its default of 0 here, so the Load handler loads all rows of
            // every operation and DGV_Consult_CellDoubleClick returns at once; together with the
            // hidden buttons the view becomes read-only.
            m_GSM = GSM;
            DGV_Items.Enabled = false;
            DGV_Supplier.Enabled = false;
            buttonDeleteConsult.Visible = false;
            buttonJoinFile.Visible = false;
            buttonSelectItems.Visible = false;
            buttonSendToConsult.Visible = false;
            DGV_Consult.ReadOnly = true;
        }

        // ###################################################################################################################################################

        public void LoadItems()
        {
            m_GSM.Open();
            // When the call returns null no columns are added, so the grid stays empty and the
            // send handler reports that nothing is selected.
            List<CColis> lst = m_GSM.GetAllColisFromOperation( m_Operation );
            if ( lst != null )
            {
                // The send handler reads these cells by index 0 to 4, so this order must stay in
                // step with it.
                DGV_Items.Columns.Add( "Référence", "Référence" );
                DGV_Items.Columns.Add( "Quantité", "Quantité" );
                DGV_Items.Columns.Add( "Désignation", "Désignation" );
                DGV_Items.Columns.Add( "ID Colis", "ID Colis" );
                DGV_Items.Columns.Add( "Révision", "Révision" );
                foreach (CColis c in lst)
                {
                    // One extra query per package fetches the revision; a missing row gives an
                    // empty revision rather than an error.
                    string req = "SELECT custom2 FROM t_colis_custom_fields WHERE id_colis = " + c.id;
                    object obj = m_GSM.GetValue( req, true );
                    string rev = "";
                    if ( obj != null ) rev = obj.ToString();
                    else rev = "";
                    // An unknown product reference still adds the row, with an empty designation.
                    CProduct p = m_GSM.GetProductByReference( c.reference );
                    if ( p != null )
                        DGV_Items.Rows.Add( c.reference, c.quantite, p.Designation, c.id, rev );
                    else
                        DGV_Items.Rows.Add( c.reference, c.quantite, "", c.id, rev );
                }
            }
            // The connection stays open across the whole loop, since every per-package lookup
            // reuses it.
            m_GSM.Close();

            // Called after the columns exist so the stored widths have columns to apply to.
            DGV_Items.LoadColWidthAndHeaderHeight();
        }

        // ###################################################################################################################################################

        public void LoadSupplier()
        {
            m_GSM.Open();
            // DISTINCT gives one grid row per company name, even when several supplier records
            // share it.
            string req = "SELECT DISTINCT(Societe) FROM t_fournisseurs";
            List<object> lst = m_GSM.ExecuteReader( req );
            // The list is already in memory, so the connection is closed before the grid is
            // filled.
            m_GSM.Close();
            if ( lst != null )
            {
                // The only column; the send handler reads the supplier name from Cells[0].
                DGV_Supplier.Columns.Add( "Fournisseur", "Fournisseur" );
                foreach (object obj in lst)
                    DGV_Supplier.Rows.Add( obj );
            }

            DGV_Supplier.LoadColWidthAndHeaderHeight();
        }

        // ###################################################################################################################################################

        DataView m_dtView;

        /// <summary>
        /// Replaces the consultation grid's data source with the query result and returns
        /// LoadTable2's code unchanged. Headers are set by position, so the query must return the
        /// table's columns in order with at least 19 of them; columns 0 to 2 keep their database
        /// names, and column 0 is read as the row ID by the delete, attach, select and double-click
        /// handlers.
        /// </summary>
        public int LoadData( string req )
        {
            DataTable dt = new DataTable();
            m_GSM.Open();
            int ret = m_GSM.LoadTable2( req, dt );
            m_GSM.Close();

            DataView dv = new DataView( dt );
            // Kept for the search filter; each reload swaps in a new view without a RowFilter, so
            // an earlier search no longer applies even though the text box still shows it.
            m_dtView = dv;
            DGV_Consult.DataSource = dv;

            DGV_Consult.Columns[3].HeaderText = "Fournisseur";
            DGV_Consult.Columns[4].HeaderText = "Article";
            DGV_Consult.Columns[5].HeaderText = "Désignation";
            DGV_Consult.Columns[6].HeaderText = "Quantité";
            DGV_Consult.Columns[7].HeaderText = "Révision";
            DGV_Consult.Columns[8].HeaderText = "Commentaire";
            DGV_Consult.Columns[9].HeaderText = "Date souhaitée";
            DGV_Consult.Columns[10].HeaderText = "Date offre";
            DGV_Consult.Columns[11].HeaderText = "Date consultation";
            DGV_Consult.Columns[12].HeaderText = "Prix";
            DGV_Consult.Columns[13].HeaderText = "Frais";
            DGV_Consult.Columns[14].HeaderText = "Total";
            DGV_Consult.Columns[15].HeaderText = "Liv. Prop";
            DGV_Consult.Columns[16].HeaderText = "Liv. Decalée";
            DGV_Consult.Columns[17].HeaderText = "Pièce jointe";
            DGV_Consult.Columns[18].HeaderText = "Sélectionner ?";
            // The selected flag is never typed in; it changes only through
            // buttonSelectItems_Click.
            DGV_Consult.Columns[18].ReadOnly = true;

            DGV_Consult.LoadColWidthAndHeaderHeight();

            return ( ret );
        }

        // ###################################################################################################################################################

        private void _F_ConsultGE_Load( object sender, EventArgs e )
        {
            LoadItems();
            LoadSupplier();
            string req = "SELECT * FROM t_consult_ge";
            // No WHERE clause for operation 0, which is how SetConsultAll shows every operation.
            if ( m_Operation != 0 ) req += " WHERE operation = " + m_Operation;
            LoadData( req );

            this.WindowState = FormWindowState.Maximized;
        }

        // ###################################################################################################################################################

        private void buttonSendToConsult_Click( object sender, EventArgs e )
        {
            // DGV_Items has MultiSelect off and full-row selection, so the values below are read
            // from CurrentRow, which normally is that selected row.
            if ( DGV_Items.SelectedRows.Count <= 0 )
            {
                MessageBox.Show( "Aucune article sélectionné" );
                return;
            }
            if ( DGV_Supplier.SelectedRows.Count <= 0 )
            {
                MessageBox.Show( "Aucune fournisseur sélectionné" );
                return;
            }

            // Indices 0 to 4 follow the column order built in LoadItems: reference, quantity,
            // designation, package ID, revision.
            string article  = DGV_Items.CurrentRow.Cells[0].Value.ToString();
            decimal quantite = Tools.ConvToDecimal3( DGV_Items.CurrentRow.Cells[1].Value );
            string designation = DGV_Items.CurrentRow.Cells[2].Value.ToString();
            int id_colis = Tools.ConvToInt( DGV_Items.CurrentRow.Cells[3].Value );
            string revision = DGV_Items.CurrentRow.Cells[4].Value.ToString();

            m_GSM.Open();
            // The product is only checked for existence; none of its fields are used below.
            CProduct p = m_GSM.GetProductByReference( article );
            m_GSM.Close();
            if ( p == null )
            {
                MessageBox.Show( "Problème à la récupération du produit" );
                return;
            }

            m_GSM.Open();
            // The order is read once; its delivery date becomes the wanted date of every row
            // inserted in the loop.
            COrder order = m_GSM.GetOrder( m_Operation );
            // The supplier grid keeps multi-selection, so one row is inserted per selected
            // supplier for the same package; picking 3 suppliers inserts 3 rows. A failing insert
            // reports through m_GSM.Error and the loop goes on with the next supplier.
            foreach (DataGridViewRow r in DGV_Supplier.SelectedRows)
            {
                string fournisseur = r.Cells[0].Value.ToString();

                CConsultGE consult = new CConsultGE();
                consult.operation = m_Operation;
                consult.id_colis = id_colis;
                consult.fournisseur = fournisseur;
                consult.article = article;
                consult.designation = designation;
                consult.quantite = quantite;
                consult.revision = revision;
                consult.commentaire = "";
                consult.date_souhaitee = order.livraison;
                consult.date_consult = DateTime.Now;
                // Price, fees and total start at 0; total is recomputed by UpdateTotal once price
                // or fees are edited.
                consult.price = 0;
                consult.frais = 0;
                consult.total = 0;
                consult.file_pj = "";
                consult.selected = false;

                int ret = m_GSM.InsertConsultGe( consult );
                if ( ret != 0 )
                    m_GSM.Error();
            }
            m_GSM.Close();

            LoadData( "SELECT * FROM t_consult_ge WHERE operation = " + m_Operation );
        }

        // ###################################################################################################################################################

        private void buttonDeleteConsult_Click( object sender, EventArgs e )
        {
            if ( DGV_Consult.SelectedRows.Count <= 0 )
            {
                MessageBox.Show( "Vous devez sélectionner au moins une ligne" );
                return;
            }

            if ( !Local.MyQuestion( this, "Voulez-vous supprimer les lignes sélectionnées ?" ) ) return;

            m_GSM.Open();
            foreach (DataGridViewRow r in DGV_Consult.SelectedRows)
            {
                // Column 0 is the row ID; the return code of each delete is not checked.
                int consult_id = Tools.ConvToInt( r.Cells[0].Value );
                m_GSM.DeleteConsultGe( consult_id );
            }
            m_GSM.Close();

            // Reloads only this operation's rows, also after a view opened with operation 0.
            LoadData( "SELECT * FROM t_consult_ge WHERE operation = " + m_Operation );
        }

        // ###################################################################################################################################################

        private void buttonJoinFile_Click( object sender, EventArgs e )
        {
            // Attaching works on exactly one row, since the new file list replaces the one stored
            // on that row.
            if ( DGV_Consult.SelectedRows.Count <= 0 )
            {
                MessageBox.Show( "Vous devez sélectionner une ligne" );
                return;
            }
            if ( DGV_Consult.SelectedRows.Count > 1 )
            {
                MessageBox.Show( "Vous devez sélectionner qu'une seule ligne" );
                return;
            }

            int consult_id = Tools.ConvToInt( DGV_Consult.CurrentRow.Cells[0].Value );

            m_GSM.Open();
            CConsultGE c = m_GSM.GetConsultGeById( consult_id );
            m_GSM.Close();
            // A row deleted since the last reload ends the handler silently.
            if ( c == null ) return;

            string[] files = FendatraFile.BrowseOpenMultiple( "Tous les fichiers (*.*)|*.*" );
            string filesStr = "";
            if ( files == null || files.Length == 0 ) return;
            // Paths are joined with a trailing separator, e.g. two files give "a.pdf;b.pdf;"; the
            // double-click handler splits on ';' and skips the empty last piece. Earlier
            // attachments are overwritten, not appended to.
            foreach (string p in files) filesStr += p + ";";

            c.file_pj = filesStr;

            m_GSM.Open();
            int ret = m_GSM.UpdateConsultGe( c );
            m_GSM.Close();
            if ( ret != 0 ) m_GSM.Error();

            LoadData( "SELECT * FROM t_consult_ge WHERE operation = " + m_Operation );
        }
        // ###################################################################################################################################################

        private void DGV_Consult_CellDoubleClick( object sender, DataGridViewCellEventArgs e )
        {
            // Editing needs a specific operation; with 0 the grid is the read-only overview.
            if ( m_Operation == 0 ) return;
            // Clicks on column or row headers arrive with index -1 and are ignored.
            if ( e.RowIndex < 0 || e.ColumnIndex < 0 ) return;
            int r = e.RowIndex;
            int c = e.ColumnIndex;
            int id = Tools.ConvToInt( DGV_Consult.Rows[r].Cells[0].Value );
            // The current cell text prefills the edit dialog.
            string oldvalue = Tools.ConvToString( DGV_Consult.Rows[r].Cells[c].Value );

            switch ( c )
            {
                case 0: break;
                case 1: break;
                case 2: break;
                case 3: break; // Fournisseur
                case 4: break; // Article
                case 5: break; // Désignation
                case 6: break; // Quantité
                case 7: break; // Révision
                // Columns 8 to 17 map to database fields by position, matching the headers set in
                // LoadData.
                case 8: UpdateString( "commentaire", "Commentaire", id, oldvalue ); break;
                case 9: UpdateDate( "date_souhaitee", "Date souhaitée", id, oldvalue ); break;
                case 10: UpdateDate( "date_offre", "Date Offre", id, oldvalue ); break;
                case 11: UpdateDate( "date_consult", "Date Consultation", id, oldvalue ); break;
                // The total is recomputed even when the price dialog is cancelled; it then just
                // repeats the stored result.
                case 12: UpdateDecimal( "price", "Prix", id, oldvalue ); UpdateTotal( id ); break;
                case 13: UpdateDecimal( "frais", "Frais", id, oldvalue ); UpdateTotal( id ); break;
                case 14: break; // Total (calculable)
                case 15: UpdateDate( "liv_prop", "Livraison proposée", id, oldvalue ); break;
                case 16: UpdateDate( "liv_decalee", "Livraison décalée", id, oldvalue ); break;
                case 17:
                    // Files stored by buttonJoinFile_Click are split on ';'; "a.pdf;b.pdf;"
                    // launches a.pdf and b.pdf and skips the trailing empty entry.
                    string jointFiles = DGV_Consult.Rows[r].Cells[c].Value.ToString();
                    if ( jointFiles != null && jointFiles != "" )
                    {
                        if ( jointFiles.Contains( ";" ) )
                        {
                            string[] jf = jointFiles.Split( ';' );
                            foreach (string files in jf)
                            {
                                if ( files != null && files != "" )
                                    Tools.Launcher( files, true );
                            }
                        }
                        else
                            Tools.Launcher( jointFiles, true );
                    }
                    break;
                case 18: break;


                default: break;
            }

            // Every double-click ends in a reload, also for columns that change nothing, so
            // computed totals appear at once.
            string req = "SELECT * FROM t_consult_ge";
            if ( m_Operation > 0 ) req += " WHERE operation = " + m_Operation;
            LoadData( req );
        }

        // ###################################################################################################################################################

        private void UpdateString( string dbField, string title, int id, string oldValue )
        {
            // The dialog opens on the old value; Cancel leaves the database untouched, and
            // FilterApos is applied to the text before it is placed between quotes.
            FendatraMessageForm F = new FendatraMessageForm();
            F.SetColors( CConfig.DesignColorWindow, CConfig.DesignColorButton );
            F.ShowCancelButton( "Annuler" );
            string newvalue = F.GetString2( title, oldValue );
            if ( F.DialogResult == DialogResult.Cancel ) return;

            string req = "UPDATE t_consult_ge SET " + dbField + " = '" + Tools.FilterApos( newvalue ) + "' WHERE ID = " + id;
            m_GSM.Open();
            int ret = m_GSM.NonQuery( req );
            m_GSM.Close();
            if ( ret != 0 ) m_GSM.Error();
        }

        // ###################################################################################################################################################

        private void UpdateDecimal( string dbField, string title, int id, string oldValue )
        {
            FendatraMessageForm F = new FendatraMessageForm();
            F.SetColors( CConfig.DesignColorWindow, CConfig.DesignColorButton );
            F.ShowCancelButton( "Annuler" );
            string newvalue = F.GetString2( title, oldValue );
            if ( F.DialogResult == DialogResult.Cancel ) return;

            // The text is parsed to a decimal and any comma turned into a dot, so the SQL literal
            // uses a dot: under a culture with a comma separator, "12,5" is parsed to 12.5,
            // printed as "12,5" and sent as 12.5.
            newvalue = Tools.ConvToDecimal3( newvalue ).ToString();
            newvalue = newvalue.Replace( ",", "." );

            string req = "UPDATE t_consult_ge SET " + dbField + " = " + newvalue + " WHERE ID = " + id;
            m_GSM.Open();
            int ret = m_GSM.NonQuery( req );
            m_GSM.Close();
            if ( ret != 0 ) m_GSM.Error();
        }

        // ###################################################################################################################################################

        private void UpdateDate( string dbField, string title, int id, string oldValue )
        {
            FendatraDatePicker F = new FendatraDatePicker();
            F.Set( title, "Sélection de date" );
            F.SetColors( CConfig.DesignColorWindow, CConfig.DesignColorButton );
            // The picker is prefilled only when the old text parses to a real date; an empty cell
            // or MinValue leaves the picker's own default.
            if ( Tools.IsValidString( oldValue ) )
            {
                DateTime dt = SafeRead.DateTime( oldValue );
                if ( dt != DateTime.MinValue )
                    F.SetDate( Tools.ConvToDate( oldValue ) );
            }

            F.ShowDialog( this );
            if ( F.DialogResult == DialogResult.Cancel ) return;

            DateTime newvalue = F.GetDate();
            // The chosen date is formatted for SQL by LibSQL.DateToSQL before being written into
            // the statement.
            string req = "UPDATE t_consult_ge SET " + dbField + " = " + LibSQL.DateToSQL( newvalue, 'X' ) + " WHERE ID = " + id;
            m_GSM.Open();
            int ret = m_GSM.NonQuery( req );
            m_GSM.Close();
            if ( ret != 0 ) m_GSM.Error();
        }

        // ###################################################################################################################################################

        private void UpdateTotal( int id )
        {
            // The database computes the total from stored values: quantity 10, price 2.5 and fees
            // 5 give 30.
            string req = "UPDATE t_consult_ge SET total = (quantite * price) + frais WHERE ID = " + id;
            m_GSM.Open();
            int ret = m_GSM.NonQuery( req );
            m_GSM.Close();
            if ( ret != 0 ) m_GSM.Error();
        }

        // ###################################################################################################################################################

        private void buttonSelectItems_Click( object sender, EventArgs e )
        {
            if ( DGV_Consult.SelectedRows.Count <= 0 )
            {
                MessageBox.Show( "Vous devez sélectionner une ligne" );
                return;
            }
            if ( DGV_Consult.SelectedRows.Count > 1 )
            {
                MessageBox.Show( "Vous devez sélectionner qu'une seule ligne" );
                return;
            }
            // The user confirms before the row is loaded and checked.
            if ( !Local.MyQuestion( this, "Confirmer la sélection ?" ) ) return;

            int consult_id = Tools.ConvToInt( DGV_Consult.CurrentRow.Cells[0].Value );

            m_GSM.Open();
            CConsultGE c = m_GSM.GetConsultGeById( consult_id );
            m_GSM.Close();
            if ( c == null ) return;

            // MinValue stands for an offer date that was never entered; selection is refused until
            // one is set.
            if ( c.date_offre == DateTime.MinValue )
            {
                MessageBox.Show( "Veuillez saisir une date d'offre avant de pouvoir sélectionner" );
                return;
            }

            // On déselect toutes les lignes relatives au colis
            string req = "UPDATE t_consult_ge SET selected = false WHERE id_colis = " + c.id_colis;
            // Clearing runs before setting, which leaves at most one selected row per package ID,
            // across every operation that shares it. On failure the handler stops, so the earlier
            // selection is not joined by a second one.
            m_GSM.Open();
            int ret = m_GSM.NonQuery( req );
            m_GSM.Close();
            if ( ret != 0 )
            {
                m_GSM.Error();
                return;
            }

            // The flag is set on the freshly read object and the whole row is written back through
            // UpdateConsultGe.
            c.selected = true;
            m_GSM.Open();
            ret = m_GSM.UpdateConsultGe( c );
            m_GSM.Close();
            if ( ret != 0 ) m_GSM.Error();

            LoadData( "SELECT * FROM t_consult_ge WHERE operation = " + m_Operation );
        }

        // ###################################################################################################################################################

        private void buttonExport_Click( object sender, EventArgs e )
        {
            // An empty path, from a cancelled dialog, ends the export before any file is written.
            string path = FendatraFile.BrowseSave( "CSV|*.csv" );
            if ( !Tools.IsValidString( path ) ) return;

            // The grid is written with ';' between fields; the returned code is not checked.
            int ret = TelneRo.DGV.DGV_CopyToCSV2( path, DGV_Consult, true, ";" );
        }

        // ###################################################################################################################################################

        private void CancelFilter()
        {
            // An empty RowFilter shows every row of the current view again.
            m_dtView.RowFilter = "";
        }

        // ###################################################################################################################################################

        private void SearchFilter( string searchValue )
        {
            if ( !Tools.IsValidString( searchValue ) )
            {
                CancelFilter();
                return;
            }

            // [, ], * and % are wrapped in brackets so LIKE treats them literally, and quotes are
            // doubled for the string literal: "50%" becomes "50[%]" and "l'acier" becomes
            // "l''acier".
            string clean = System.Text.RegularExpressions.Regex.Replace( searchValue, @"[\[\]\*%]", "[$0]" ).Replace( "'", "''" );
            List<string> filters = new List<string>();

            foreach (DataColumn col in m_dtView.Table.Columns)
            {
                // Each column is converted to text so numbers and dates match as they print; the
                // clauses are joined with OR, so a row stays visible when any one column contains
                // the text.
                filters.Add( $"CONVERT([{col.ColumnName}], 'System.String') LIKE '%{clean}%'" );
            }

            m_dtView.RowFilter = string.Join( " OR ", filters );
        }

        // ###################################################################################################################################################

        private void buttonCancelSearch_Click( object sender, EventArgs e )
        {
            // Clearing non-empty text already raises TextChanged, which removes the filter; the
            // direct call also covers a box that was already empty.
            textBoxSearch.Text = "";
            CancelFilter();
        }

        // ###################################################################################################################################################

        private void textBoxSearch_TextChanged( object sender, EventArgs e )
        {
            // Trimming turns whitespace-only input into an empty string, which clears the filter
            // instead of matching spaces.
            string search = textBoxSearch.Text.Trim().ToLower();
            SearchFilter( search );
        }

        // ###################################################################################################################################################

    }
}
