/*
 * Builds SQL text by string concatenation and runs it through the inherited LibSQL helpers to
 * create and maintain tables for companies, contacts, actions, documents, sales, licences, kanban
 * tasks, to-do notes, postal-code zones, cash entries and bank operations. Writers assemble
 * INSERT, UPDATE and DELETE statements and hand them to NonQuery or NonQueryB. Readers fetch rows
 * with ExecReadLine, ExecuteReader, GetValue or GetFromLabel and map them onto objects by column
 * position, so each reading order must follow the column order of the matching CREATE TABLE. The
 * shared CConfigTALTALIX.Groupe flag adds a groupe column to the company table, and it must have
 * the same value when that table is created, written and read. The code treats a positive NonQuery
 * result as failure and zero as success.
 */
using TelneRo;
using ZentaLin;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using TaltalixLib;

using static TelneRo.Pro;

namespace ELMERIA
{
    /// <summary>
    /// Adds this application's schema and statements on top of LibSQL, which supplies the
    /// connection handling, query execution, CreateTableBegin and ErrorMsg used throughout.
    /// </summary>
    public class LibSQL_TALTALIX : LibSQL
    {
        /// <summary>
        /// Only SetCustomized writes this flag; it is public, so callers can also read it directly.
        /// </summary>
        public bool m_Customized = false;
        /**********************************************************************/
        public LibSQL_TALTALIX(): base()
        {
        }

        /**********************************************************************/
        private static string Escape(string value)
        {
            // Substitutes an empty string for null before FilterApos, so a null field is written
            // as ''. Values passed straight to FilterApos, as several names and addresses below
            // are, do not get this substitution.
            return FilterApos(value ?? "");
        }

        /**********************************************************************/
        public void SetCustomized(bool val)
        {
            m_Customized = val;
        }

        /**********************************************************************/
        public void SetTaltalixConnection(string connstr = null)
        {
            // Leaves any connection string that is already valid untouched. Only when none is set
            // does it install connstr, or the default Jet OLE DB string for a relative gsm.mdb
            // file when connstr is null.
            if(!Tools.IsValidString(GetConnexionString()))
            {
                if (connstr == null)
                    connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsm.mdb";
                SetConnexionString(connstr);
            }
        }

        /**********************************************************************/
        public int CreateTableCustomTaltalix() { return CreateTableCustom(); }
        /// <summary>
        /// Base is passed on to CreateTableBegin, which supplies the leading column definitions:
        /// 'X' by default, 'B' from CreateTableCompanyB. The optional groupe column comes right
        /// after those leading columns, which is why GetCompany reads it at position 1 only when
        /// the same flag is set.
        /// </summary>
        public string RequestCreateTableCompany(char Base = 'X')
        {
            string RQ = "CREATE TABLE `t_societes` (";
            RQ += CreateTableBegin(Base) + ",";
            // The flag must match here, in RequestCreateCompany, UpdateCompany, GetCompany and
            // GetTableCompanyColumns, because each of them shifts its column list by one when the
            // flag is on.
            if (CConfigTALTALIX.Groupe)
                RQ += " `groupe` VARCHAR(64),";
            RQ += " `nom` VARCHAR(64) NOT NULL,";
            RQ += " `website` VARCHAR(128), `activite` VARCHAR(128), `ca` VARCHAR(16), `effectif` VARCHAR(16), ";
            RQ += " `status` VARCHAR(16), ";
            RQ += " `dernierRV` DATE, ";
            RQ += " `prochainRV` DATE, ";
            RQ += " `adresse` VARCHAR(128) NOT NULL, ";
            RQ += " `cp` VARCHAR(16), ";
            RQ += " `ville` VARCHAR(48) NOT NULL, ";
            RQ += " `Pays` VARCHAR(48), ";
            RQ += " `documents` VARCHAR(128) NOT NULL, ";
            RQ += " `Latitude` VARCHAR(48), ";
            RQ += " `Longitude` VARCHAR(48), ";
            // Opened is the last column; GetCompany stops at Longitude and never reads it.
            RQ += " `Opened` VARCHAR(48));";

            return RQ;
        }
        /// <summary>
        /// Creates the company table on the main connection. A positive result shows the failed
        /// statement with ErrorMsg and is returned as is, so CreateTables can stop at the first
        /// failure.
        /// </summary>
        public int CreateTableCompany()
        {
            string RQ = RequestCreateTableCompany();
            int col = NonQuery(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }

        /// <summary>
        /// Same as CreateTableCompany, except that the statement uses the 'B' form of
        /// CreateTableBegin and runs through NonQueryB.
        /// </summary>
        public int CreateTableCompanyB()
        {
            string RQ = RequestCreateTableCompany('B');
            int col = base.NonQueryB(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }
        /**********************************************************************/
        public string RequestCreateCompany(CCompany Comp)
        {
            // Calls ToStringSQL on Comp first, then passes several fields through Tools.CutString
            // in place, which changes the caller's object. The limits are: cp 8, Nom 64, ca,
            // effectif and status 16, Website 64, activite 128.
            Comp.ToStringSQL();
            Comp.cp = Tools.CutString(Comp.cp, 8);
            Comp.Nom = Tools.CutString(Comp.Nom, 64);
            Comp.ca = Tools.CutString(Comp.ca, 16);
            Comp.effectif = Tools.CutString(Comp.effectif, 16);
            Comp.status = Tools.CutString(Comp.status, 16);
            Comp.Website = Tools.CutString(Comp.Website, 64);
            Comp.activite = Tools.CutString(Comp.activite, 128);
            // The column list and the value list are built in parallel. Adding or removing a
            // column means changing both lists, including the groupe pair guarded by the same
            // flag.
            string RQ = "INSERT into t_societes ";
            RQ += "(";
            if (CConfigTALTALIX.Groupe)
                RQ += "groupe,";
            RQ += "nom,website, activite, ca, effectif, status, dernierRV, prochainRV, adresse, cp, ville, pays, documents, Latitude, Longitude, Opened) VALUES(";
            if (CConfigTALTALIX.Groupe)
                RQ += "'" + FilterApos( Comp.Groupe) + "',";
            RQ += "'" + FilterApos(Comp.Nom) + "'";
            RQ += ",'" + Escape(Comp.Website) + "'";
            RQ += ",'" + Escape(Comp.activite) + "'";
            RQ += ",'" + Escape(Comp.ca) + "'";
            RQ += ",'" + Escape(Comp.effectif) + "'";
            RQ += ",'" + Escape(Comp.status) + "'";
            RQ += ",'" + Tools.DateSharpToSQL(Comp.dernierRV) + "'";
            RQ += ",'" + Tools.DateSharpToSQL(Comp.prochainRV) + "'";
            RQ += ",'" + FilterApos(Comp.adresse) + "'";
            RQ += ",'" + Escape(Comp.cp) + "'";
            RQ += ",'" + FilterApos(Comp.ville) + "'";
            RQ += ",'" + Escape(Comp.pays) + "'";
            RQ += ",'" + Escape(Comp.documents) + "'";
            // Latitude, Longitude and Opened always start as '0'. The coordinates are filled in
            // later by UpdateCompanyLatLong or UpdateCompany.
            RQ += ",'0'";
            RQ += ",'0'";
            RQ += ",'0'";  // Opened
            RQ += ");";
            return RQ;
        }

        /**********************************************************************/
        public int CreateCompany(CCompany Comp)
        {
            // Runs the company INSERT on the main connection and returns NonQuery's result; as a
            // side effect, Comp has already been modified by RequestCreateCompany.
            string RQ = RequestCreateCompany(Comp);
            return NonQuery(RQ);
        }

        /// <summary>
        /// Sends the same INSERT as CreateCompany through NonQueryB instead, with the same changes
        /// made to Comp.
        /// </summary>
        public int CreateCompanyB(CCompany Comp)
        {
            string RQ = RequestCreateCompany(Comp);
            return base.NonQueryB(RQ);
        }

        /**********************************************************************/
        public int UpdateSocieteActions(int ID, string Action)
        {
            // Keeps one action text per company, because GetAction looks the row up by id_societe
            // and ID here is a company id. With no row, a new CAction is inserted and
            // InsertAction's result is returned. Otherwise the text is overwritten and 0 is
            // returned, whatever UpdateAction reports.
            CAction act = GetAction(ID);
            if (act == null)
                return InsertAction(new CAction { id_societe = ID, texte = Action });
            act.texte = Action;
            UpdateAction(act);
            return 0;
        }

        /**********************************************************************/
        public int UpdateCompanyLatLong(int ID,double X, double Y)
        {
            // X goes to Latitude and Y to Longitude, the same mapping GetCompanyCoordinates reads
            // back into PointF.X and PointF.Y. double.ToString uses the current culture, so the
            // decimal separator written depends on the machine's regional settings.
            string RQ = "UPDATE t_societes SET ";
            RQ += " Latitude='" + X.ToString() + "'";
            RQ += ", Longitude='" + Y.ToString() + "'";
            RQ += " where id= " + ID.ToString() + ";";
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public List<object> RecupCompanyList()
        {
            // Returns only the ids, in ascending order; callers then load each company with
            // GetCompany.
            string RQ = "SELECT ID FROM t_societes";
            RQ += " ORDER BY ID ASC";
            return ExecuteReader(RQ);
        }

        /**********************************************************************/
        public List<object> RecupContactList(int Id)
        {
            // Returns the ids of the contacts attached to company Id, in no requested order.
            string RQ = "SELECT ID FROM t_contacts WHERE id_societe = " + Id.ToString();
            return ExecuteReader(RQ);
        }

        /**********************************************************************/
        public List<object> RecupActionList(int Id)
        {
            // Returns the ids of the action rows for company Id; UpdateSocieteActions works only
            // on the row that GetAction returns.
            string RQ = "SELECT ID FROM t_actions WHERE id_societe = " + Id.ToString();
            return ExecuteReader(RQ);
        }

        /**********************************************************************/
        public int UpdateCompany(CCompany Comp)
        {
            // ToStringSQL runs before any text is used, as in RequestCreateCompany, but no field
            // is shortened with CutString on this path.
            Comp.ToStringSQL();
            // An id of 0 means the company was never stored. An error box is shown, then the
            // company is inserted instead of updated, and the insert's result is returned.
            if (Comp.id == 0)
            {
                MessageBox.Show("Windows error No 345\r\nPlease contact support@vendor.example");
                return CreateCompany(Comp);
            }
            string RQ = "UPDATE t_societes SET ";
            // Opened is not part of this update, so its stored value is kept.
            if (CConfigTALTALIX.Groupe)
                RQ += " groupe='" + Escape(Comp.Groupe) + "',";
            RQ += " nom='" + FilterApos(Comp.Nom)+"'";
            RQ += ", website='" + Escape(Comp.Website) + "'";
            RQ += ", activite='" + Escape(Comp.activite)+"'";
            RQ += ", ca = '" + Escape(Comp.ca) + "'";
            RQ += ", effectif = '" + Escape(Comp.effectif) + "'";
            RQ += ", adresse='" + FilterApos(Comp.adresse)+"'";
            RQ += ", cp = '" + Escape(Comp.cp) + "'";
            RQ += ", ville='" + FilterApos(Comp.ville)+"'";
            RQ += ", pays='" + Escape(Comp.pays)+"'";
            RQ += ", documents='" + Escape(Comp.documents) + "'";
            RQ += ", dernierRV='" + Tools.DateSharpToSQL(Comp.dernierRV) + "'";
            RQ += ", prochainRV='" + Tools.DateSharpToSQL(Comp.prochainRV) + "'";
            RQ += ", status = '" + Escape(Comp.status) + "'";
            // Latitude and longitude are written back from Comp's strings, so a Comp loaded by
            // GetCompany keeps the coordinates it was read with.
            RQ += ", latitude = '" + Escape(Comp.latitude) + "'";
            RQ += ", longitude = '" + Escape(Comp.longitude) + "'";
            RQ += " where id=" + Comp.id.ToString() + ";";
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public int GetCompanyID(string Name,string Activity)
        {
            // Returns 0 when no row matches both name and activity, or when GetValue's result is
            // not a boxed int, because the failed cast is swallowed. The second GetValue argument
            // is the same verbosity switch passed as Verbose elsewhere.
            int IID = 0;
            object obj = GetValue("SELECT id FROM t_societes where nom = '" + Escape(Name) + "' AND activite='"+Escape(Activity)+"'", true);
            if (obj != null)
            {
                try
                {
                    IID = (int)obj;
                }
                catch { }
            }
            return IID;
        }

        /**********************************************************************/
        public CAction GetAction(int CompID)
        {
            // GetFromLabelInt fetches the t_actions row whose id_societe equals CompID, so CompID
            // is a company id, not an action id. A null result means no such row and is passed on.
            object[] fields = base.GetFromLabelInt("t_actions", CompID, "id_societe");
            if (fields == null)
                return null;

            CAction cmp = new CAction();
            int pos = 0;
            try
            {
                int n = fields.Length;

                // Columns are read in table order: id, id_societe, texte. If a read throws, the
                // message shows pos, which already points past the failing column, and the partly
                // filled object is still returned.
                cmp.id = SafeRead.Int(fields[pos++]);
                cmp.id_societe = SafeRead.Int(fields[pos++]);
                cmp.texte = SafeRead.String(fields[pos++]);
            }
            catch
            {
                Local.MsgBox("Donnée incorrecte  " + pos.ToString());
            }

            return cmp;
        }

        /**********************************************************************/
        public CCompany GetCompany(int ID)
        {
            // Loads the row with id equal to ID; a null result means there is no such company and
            // is returned to the caller.
            object[] fields = base.GetFromLabelInt("t_societes", ID, "id");
            if (fields == null)
                return null;

            // param holds the label of the column being read, so the error message can name the
            // one that failed.
            string param = "OK";
            CCompany Comp = new CCompany();
            int pos = 0;
            try
            {
                int n = fields.Length;
                param = "ID ";
                // Positions follow RequestCreateTableCompany: id first, then groupe only when
                // CConfigTALTALIX.Groupe is on, then nom through longitude; Opened is not read.
                // Example with the flag off: id is at 0, nom at 1 and website at 2. If the website
                // cast fails, pos is already 3 and the message shows the Website label followed by
                // 3.
                Comp.id = TelneRo.SafeRead.Int(fields[pos++]);
                if (CConfigTALTALIX.Groupe)
                {
                    param = "Groupe ";
                    Comp.Groupe = (string)fields[pos++];
                }
                param = "Nom ";
                // Direct string casts throw on any value that is not a string, such as a database
                // null. That ends the read at that column, and every later field keeps CCompany's
                // default.
                Comp.Nom = (string)fields[pos++];
                param = "Website ";
                Comp.Website = (string)fields[pos++];
                param = "Activite ";
                Comp.activite = (string)fields[pos++];
                param = "CA ";
                Comp.ca = (string)fields[pos++];
                param = "Effectif";
                Comp.effectif = (string)fields[pos++];
                param = "Statut";
                Comp.status = (string)fields[pos++];
                param = "Dernier RV";
                // Dates go through SafeRead.DateTime instead of a cast.
                Comp.dernierRV = SafeRead.DateTime(fields[pos++]);
                param = "Prochain RV";
                Comp.prochainRV = SafeRead.DateTime(fields[pos++]);
                param = "Adresse ";
                Comp.adresse = (string)fields[pos++];
                param = "CP ";
                Comp.cp = (string)fields[pos++];
                param = "Ville ";
                Comp.ville = (string)fields[pos++];
                param = "Pays ";
                Comp.pays = (string)fields[pos++];
                param = "Document ";
                Comp.documents = (string)fields[pos++];
                param = "latitude";
                Comp.latitude = (string)fields[pos++];
                param = "longitude";
                Comp.longitude = (string)fields[pos++];
            }
            catch
            {
                // The partly filled Comp is still returned, so a caller cannot tell from the
                // result alone that reading stopped early.
                Local.MsgBox("Donnée incorrecte paramètre " +param+ pos.ToString());
            }

            return Comp;
        }

        /**********************************************************************/
        public PointF GetCompanyCoordinates(int ID)
        {
            // Returns (0, 0) when the query yields fewer than two entries, returns null, or either
            // value fails to convert, because every exception in the block below is swallowed.
            PointF p = new PointF();
            List<object> Pos = ExecuteReader("SELECT Latitude, Longitude from t_societes WHERE ID ="+ID.ToString());
            try
            {
                // X holds latitude and Y holds longitude, matching UpdateCompanyLatLong; both are
                // narrowed from double to float.
                p.X = (float)Tools.ConvToDouble(Pos[0]);
                p.Y = (float)Tools.ConvToDouble(Pos[1]);
            }
            catch { };
            return p;
        }

        /**********************************************************************/
        public CCompany GetCompanyByName(string Name)
        {
            // Looks up by exact nom and takes column 0 as the id. It then reloads the full row
            // through GetCompany, so the positional mapping is written in one method only. When
            // several companies share a name, GetFromLabel decides which one is used.
            object[] fields = base.GetFromLabel("t_societes", Name, "nom");
            if (fields == null)
                return null;

            return GetCompany((int)fields[0]);
        }

        /**********************************************************************/
        public int SetStatus(int ID, string NewStatus)
		{
			// Changes only status; every other column of the row stays as stored.
			string RQ = "UPDATE t_societes SET status = '" + Escape(NewStatus) + "' WHERE id = " + ID.ToString();
			return NonQuery(RQ);
		}
        
        /**********************************************************************/
        private string RequestCreatContact(CContact Cont)
		{
			// id_societe is appended unquoted as an integer, matching its INTEGER column. nom,
			// prenom and poste go straight to FilterApos; the other text fields go through Escape.
			string RQ = "INSERT into t_contacts (nom, prenom, poste, mail, tel1, tel2, listes, id_societe) VALUES(";
            RQ += "'" + FilterApos(Cont.nom)+"'";
            RQ += ",'" + FilterApos(Cont.prenom) + "'";
            RQ += ",'" + FilterApos(Cont.poste) + "'";
            RQ += ",'" + Escape(Cont.mail) + "'";
			RQ += ",'" + Escape(Cont.tel1)+"'";
			RQ += ",'" + Escape(Cont.tel2)+"'";
            RQ += ",'" + Escape(Cont.listes) + "'";
            RQ += "," + Cont.id_societe.ToString();
			RQ += ");";
            return RQ;
        }

        /**********************************************************************/
        public int InsertContact(CContact Cont)
		{
            // Same as CreateContact, kept under a second name.
            return CreateContact(Cont);
        }

        /**********************************************************************/
        public int CreateContact(CContact Cont)
        {
			// Runs the contact INSERT on the main connection.
			string RQ = RequestCreatContact(Cont);
			return NonQuery(RQ);
		}

        public int CreateContactB(CContact Cont)
        {
            // Runs the same contact INSERT through NonQueryB.
            string RQ = RequestCreatContact(Cont);
            return base.NonQueryB(RQ);
        }
        /**********************************************************************/
        public int UpdateContact(CContact Cont)
		{
			// A contact id of 0 means the contact is not yet stored, so it is inserted instead.
			// Unlike UpdateCompany, no message is shown.
			if (Cont.id == 0)
                return CreateContact(Cont);
            string RQ = "UPDATE t_contacts SET ";
			RQ += " nom = '" + FilterApos(Cont.nom)+"'";
			RQ += ", prenom = '" + FilterApos(Cont.prenom)+"'";
			RQ += ", poste = '" + FilterApos(Cont.poste)+"'";
            RQ += ", mail = '" + Escape(Cont.mail)+"'";
            RQ += ", tel1 = '" + Escape(Cont.tel1)+"'";
			RQ += ", tel2 = '" + Escape(Cont.tel2)+"'";
            RQ += ", listes = '" + Escape(Cont.listes)+"'";
            // Rewriting id_societe lets an update move a contact to another company.
            RQ += ", id_societe = '" + Cont.id_societe.ToString() + "'";
            RQ += " where id=" + Cont.id.ToString() + ";";
			return NonQuery(RQ);
        }

        /**********************************************************************/
        public string RequestCreateTableContacts()
        {
            string RQ = "";
            RQ = "CREATE TABLE `t_contacts` (";
            // Contacts always use the 'X' form of CreateTableBegin, even when called from
            // CreateTableContactsB. The column order after it is what GetContact relies on: nom at
            // position 1 through id_societe at position 8.
            RQ += CreateTableBegin('X') + ",";
            RQ += "  `nom` VARCHAR(48) NOT NULL, ";
            RQ += "  `prenom` VARCHAR(48) NOT NULL, ";
            RQ += "  `poste` VARCHAR(48) NOT NULL, ";
            RQ += "  `mail` VARCHAR(64) NOT NULL, ";
            RQ += "  `tel1` VARCHAR(24), ";
            RQ += "  `tel2` VARCHAR(24), ";
            RQ += "  `listes` VARCHAR(24), ";
            RQ += "  `id_societe` INTEGER)";

            return RQ;
        }

        /**********************************************************************/
        public void CreateTableKanban()
        {

            // Drops the table first so the create starts empty, and every existing kanban row is
            // lost. The drop's result is ignored, so a missing table does not stop the rebuild.
            // Open is called before and Close after, and Error receives only the CREATE result,
            // after the connection is closed.
            string RQ = "DROP table t_kanban ";
            int Res = base.Open();
            base.NonQuery(RQ);
            RQ = "CREATE TABLE t_kanban (" + CreateTableBegin('X') + ",";
            RQ += "  DateCreation DATE ,";
            RQ += "  Societe VARCHAR(48) ,";
            RQ += "  Tache VARCHAR(220) ,";
            RQ += "  Statut VARCHAR(48) ,";
            RQ += "  Developpeur VARCHAR(48))";
            Res = base.NonQuery(RQ);
            Close();
            Error(Res);

        }

        /**********************************************************************/
        public int InsertKanban(string date, string societe, string tache, string statut, string dev)
        {
            string RQ = "INSERT INTO t_kanban (DateCreation, Societe, Tache, Statut, Developpeur) VALUES (";
            // The date arrives as text and is parsed by CPeriod.StringToDate before
            // Tools.DateSharpToSQL formats it, so StringToDate decides which text formats are
            // accepted.
            DateTime d = CPeriod.StringToDate(date);
            RQ += "'"+Tools.DateSharpToSQL(d)+"'";
            RQ += ", '" + Escape(societe) + "'";
            RQ += ", '" + Escape(tache) + "'";
            RQ += ", '" + Escape(statut) + "'";
            RQ += ", '" + Escape(dev) + "'";
            RQ += ")";
            return base.NonQuery(RQ);
        }

        /**********************************************************************/
        public int UpdateKanban(int id,string date, string societe, string tache, string statut, string dev)
        {
            // Overwrites every kanban column of row id, parsing the date in the same way as
            // InsertKanban.
            string RQ = "UPDATE t_kanban SET ";
            DateTime d = CPeriod.StringToDate(date);
            RQ += "DateCreation = '"+ Tools.DateSharpToSQL(d)+"'";
            RQ += ", Societe = '" + Escape(societe) + "'";
            RQ += ", Tache = '" + Escape(tache) + "'";
            RQ += ", Statut = '" + Escape(statut) + "'";
            RQ += ", Developpeur = '" + Escape(dev) + "'";
            RQ += " WHERE ID = " + id.ToString()+";";

            return base.NonQuery(RQ);
        }

        /**********************************************************************/
        public int DeleteKanban(int id)
        {
            // Deletes the single kanban row with this id.
            string NewID = "DELETE FROM t_kanban WHERE id=" + id.ToString();
            return NonQuery(NewID);
        }

        /**********************************************************************/
        public int CreateTableContacts()
		{
			// Uses the same create-and-report pattern as CreateTableCompany: a positive result
			// shows the statement and ErrorMsg.
			string RQ = RequestCreateTableContacts();
			int col = NonQuery(RQ);
			if (col > 0)
				MessageBox.Show(RQ + "\n" + ErrorMsg);
			return col;
		}

        /// <summary>
        /// Runs through NonQueryB, but the statement still uses the 'X' leading columns because
        /// RequestCreateTableContacts takes no Base argument.
        /// </summary>
        public int CreateTableContactsB()
        {
            string RQ = RequestCreateTableContacts();
            int col = base.NonQueryB(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }

        /**********************************************************************/
        public string RequestCreateTableAction(bool SQL = false)
        {
            string RQ = "";
            // Each row holds one text linked to a company by id_societe; GetAction reads id,
            // id_societe and texte in that order.
            RQ = "CREATE TABLE `t_actions` (";
            RQ += CreateTableBegin('X') + ",";
            RQ += "  `id_societe` INTEGER, ";
            RQ += "  `texte` TEXT);";

            return RQ;
        }

        /// <summary>
        /// Creates t_actions on the main connection and shows the statement with ErrorMsg on a
        /// positive result.
        /// </summary>
        public int CreateTableAction()
		{
			string RQ = RequestCreateTableAction();
			int col = NonQuery(RQ);
			if (col > 0)
				MessageBox.Show(RQ + "\n" + ErrorMsg);
			return col;
		}

        /// <summary>
        /// Creates t_actions through NonQueryB, with the same 'X' statement.
        /// </summary>
        public int CreateTableActionB()
        {
            string RQ = RequestCreateTableAction();
            int col = base.NonQueryB(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }

        /**********************************************************************/
        public int UpdateAction(CAction Act)
        {
            // Rewrites both id_societe and texte of row Act.id. texte goes straight to
            // LibSQL.FilterApos, so a null text does not get the '' substitution that Escape
            // makes.
            string RQ = "UPDATE t_actions SET ";
            RQ += " id_societe = " + Act.id_societe.ToString();
            RQ += ", texte = '" + LibSQL.FilterApos(Act.texte) + "'";
            RQ += " WHERE id=" + Act.id.ToString();
            return base.NonQuery(RQ);
        }

        public string RequestInsertAction(CAction Act)
        {
            // No id value is given; id_societe is appended unquoted and the text is quoted.
            string RQ = ("INSERT into t_actions (id_societe, texte) VALUES("); ;
            RQ += Act.id_societe.ToString() +",";
            RQ += "'" + LibSQL.FilterApos(Act.texte) + "');";
            return RQ;
        }
        /**********************************************************************/
        public int InsertAction(CAction Act)
        {
            // Inserts the action on the main connection.
            string RQ = RequestInsertAction(Act);
            return base.NonQuery(RQ);
        }
        /// <summary>
        /// Inserts the same action statement through NonQueryB.
        /// </summary>
        public int InsertActionB(CAction Act)
        {
            string RQ = RequestInsertAction(Act);
            return base.NonQueryB(RQ);
        }

        /**********************************************************************/
        public int DeleteAction(int ID)
        {
            // Deletes one action row by its own id, not by company.
            string NewID = "DELETE FROM t_actions WHERE id=" + ID.ToString();
            return NonQuery(NewID);
        }

        /**********************************************************************/
        public void ContactStringSQL(ref string FName, ref string LName, ref string Poste, ref string Mail)
		{
			// The four strings are passed by ref, so the caller's variables are replaced with
			// Tools.FilterSQL's output.
			FName = TelneRo.Tools.FilterSQL(FName);
			LName = TelneRo.Tools.FilterSQL(LName);
			Poste = TelneRo.Tools.FilterSQL(Poste);
			Mail = TelneRo.Tools.FilterSQL(Mail);
		}

        /**********************************************************************/
        public List<CContact> GetAllContactID(int id)
		{
            // Returns null rather than an empty list when the company has no contacts or the query
            // fails. Each id becomes a CContact through GetContact, and a null from GetContact is
            // added to the list as is.
            string RQ = "SELECT ID FROM t_contacts WHERE id_societe = "+ id.ToString();
            List<object> LLC = ExecuteReader(RQ);
            if (LLC == null)
                return null;
            if (LLC.Count == 0)
                return null;
            List<CContact> Lcont = new List<CContact>();
            foreach(object obj in LLC)
            {
                // The unboxing cast requires ExecuteReader to return ids as boxed int; any other
                // numeric type throws here.
                int id_cont = (int)obj;
                CContact Cont = GetContact(id_cont);
                Lcont.Add(Cont);

            }

            return Lcont;
		}

        /**********************************************************************/
        public CContact GetCompanyContact(int id)
        {
            // ORDER BY ID ASC makes the result the contact with the lowest id; GetFirstContact
            // runs a similar query without ORDER BY.
            string RQ = "SELECT ID FROM t_contacts WHERE id_societe = "+ id.ToString()+" ORDER by ID ASC";
            List<object> LLC = ExecuteReader(RQ);
            if (LLC == null)
                return null;

            if (LLC.Count == 0)
                return null;

            int id_cont = (int)LLC[0];
            return GetContact(id_cont);
        }

        /**********************************************************************/
        public CContact GetContact(int ContID)
		{
            // select * returns the columns in table order, so positions 1 to 8 below are nom
            // through id_societe. Position 0 is skipped because ContID already is the id.
            string RQ = ("select * from t_contacts " + "where id=" + ContID.ToString() + ";");
            List<object> LCont = ExecReadLine(RQ);
            if (LCont == null)
                return null;

            if (LCont.Count == 0)
                return null;

            CContact Cont = new CContact();
            Cont.id = ContID;
            Cont.nom= (string)LCont[1];
            Cont.prenom= (string)LCont[2];
            Cont.poste = (string)LCont[3];
            Cont.mail = (string)LCont[4];
            Cont.tel1= (string)LCont[5];
            Cont.tel2= (string)LCont[6];
            // Any value of listes that is not a string, such as a database null, becomes an empty
            // string instead of failing the cast.
            if (LCont[7] is string)
                Cont.listes= (string)LCont[7];
            else
                Cont.listes = "";
            // id_societe must come back as a boxed int for this unboxing cast to work.
            Cont.id_societe = (int)LCont[8];
            return Cont;
		}

        /**********************************************************************/
        public CContact GetFirstContact(int CompID)
        {
            bool Verb = true;
            // Without ORDER BY, which contact id GetValue yields depends on the database's row
            // order. A null result, or one that is not a boxed int, gives null.
            object ID = GetValue("SELECT id FROM t_contacts WHERE id_societe=" + CompID.ToString(),Verb);
            if (ID == null)
                return null;

            int id_cont;
            try
            {
                id_cont = (int)ID;
                return GetContact((int)ID);

            }
            catch {
                return null;
            }
        }

        /**********************************************************************/
        public int InsertDocument(CDocument MyDoc)
        {
            // Stores the name, creation date and description on the main connection. It calls
            // neither ToStringSQL2 nor CutString, unlike RequestCreateDocument.
            string RQ = "INSERT into t_documents (nom, creation, description) VALUES(";
            RQ += "'" + Escape(MyDoc.m_Name) + "',";
            RQ += "'" + Tools.DateSharpToSQL(MyDoc.m_Creation) + "',";
            RQ += "'" + Escape(MyDoc.m_Description) + "');";
            return base.NonQuery(RQ);
        }

        /**********************************************************************/
        public CDocument GetDocument(int Id)
        {
            List<object> DocList = ExecReadLine("SELECT * FROM t_documents WHERE id = " + Id.ToString());
            if (DocList == null)
                return null;

            // The row must hold id, nom, creation and description. A shorter row, or any cast that
            // fails, returns null instead of a partly filled object.
            if (DocList.Count < 4)
                return null;
            try
            {
                CDocument Doc = new CDocument();
                Doc.m_ID = (int)DocList[0];
                Doc.m_Name = (string)DocList[1];
                Doc.m_Creation = SafeRead.DateTime(DocList[2]);
                Doc.m_Description = Tools.ConvToString( DocList[3]);
                return Doc;
            }
            catch { }

            return null;
        }

        /**********************************************************************/
        private string RequestCreateDocument(CDocument Doc)
        {
            // ToStringSQL2 runs first. The name and description then pass through Tools.CutString
            // with 45 and 80, the widths declared in RequestCreateTableDocuments. Doc itself is
            // changed.
            Doc.ToStringSQL2();
            Doc.m_Name = Tools.CutString(Doc.m_Name, 45);
            Doc.m_Description = Tools.CutString(Doc.m_Description, 80);
            string RQ = "INSERT into t_documents ";
            RQ += "(";
            RQ += "nom, description, creation) VALUES(";
            RQ += "'" + Escape(Doc.m_Name) + "'";
            RQ += ",'" + Escape(Doc.m_Description) + "'";
            RQ += ",'" + Tools.DateSharpToSQL(Doc.m_Creation) + "'";
            RQ += ");";
            return RQ;
        }

        /**********************************************************************/
        public int CreateDocumentB(CDocument Doc)
        {
            // Runs the document INSERT through NonQueryB.
            string RQ = RequestCreateDocument(Doc);
            return base.NonQueryB(RQ);
        }

        /**********************************************************************/
        public int DeleteDocument(int ID)
        {
            // Deletes one document row by id.
            string NewID = "DELETE FROM t_documents WHERE id=" + ID.ToString();
            return NonQuery(NewID);
        }

        /**********************************************************************/
        public string RequestCreateTableDocuments(char Base='X')
        {
            // Declares three data columns after the leading ones; GetDocument reads nom at 1,
            // creation at 2 and description at 3.
            string RQ = "CREATE TABLE `t_documents` (";
            RQ += CreateTableBegin(Base) + ",";
            RQ += "  `nom` VARCHAR(45), ";
            RQ += "  `creation` DATE, ";
            RQ += "  `description` VARCHAR(80));";
            return RQ;
        }
        public int CreateTableDocuments()
        {
            string RQ = RequestCreateTableDocuments('X');
            int col = NonQuery(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }

        public int CreateTableDocumentsB()
        {
            string RQ = RequestCreateTableDocuments('B');
            int col = base.NonQueryB(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }

        /**********************************************************************/
        public List<object> RecupDocumentList()
        {
            // Returns all document ids, in no requested order.
            string RQ = "SELECT ID FROM t_documents";
            return ExecuteReader(RQ);
        }

        /**********************************************************************/
        public int UpdateDocument(CDocument Doc)
        {
            // Only the description changes; the name and creation date stay as stored.
            string RQ = "UPDATE t_documents SET description= '" + Escape(Doc.m_Description) + "' WHERE id=" + Doc.m_ID.ToString()+";";
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public int CreateTableCodeZone()
        {
            int col = 0;
            // This table has no leading columns from CreateTableBegin. id is a zone number and may
            // repeat across rows; numero is the postal number that GetCodeZone searches on.
            string RQ = "CREATE TABLE `t_codezone` (";
            RQ += "  `id` INTEGER ,";
            RQ += "  `numero` INTEGER);";

            col = NonQuery(RQ);
            // The first seed row is inserted only if the create succeeded, and its result replaces
            // col. If either step fails, ErrorMsg is shown and the method returns before the
            // remaining inserts.
            if (col == 0)
            {
                col = InsertCodeZone(2, 73000);// 'Chambéry  
            }
            if (col > 0)
            {
                MessageBox.Show(ErrorMsg);
                return col;
            }

            // The results of these inserts are ignored, so the method returns the result of the
            // create or of the first insert. Each call adds one row pairing a zone id with a
            // postal number.
            InsertCodeZone(2, 73100);// 'Aix les bains  
            InsertCodeZone(2, 73120);// 'Courchevel  
            InsertCodeZone(2, 73121);// 'Courchevel  
            InsertCodeZone(2, 73130);// 'St Cassin de la cluze  
            InsertCodeZone(1, 73150);// 'Chindrieux, LePlanLeBourget, SaintOffenge, 
            InsertCodeZone(1, 73151);// 'Montgellafrey Le Chatelard 
            InsertCodeZone(1, 73152);// 'Calvin et serrières
            InsertCodeZone(1, 73153);// 'Melloir Gerbaix St Sulpix
            InsertCodeZone(2, 73160);// 'Cognin  
            InsertCodeZone(2, 73200);// 'Albertville  
            InsertCodeZone(4, 73210);// 'LaPlagne
            InsertCodeZone(2, 73220);// 'Aiguebelle  
            InsertCodeZone(2, 73260);// 'Bourg St Maurice  
            InsertCodeZone(2, 73270);// 'Albanne  
            InsertCodeZone(7, 73300);// 'St Jean de Maurienne  
            InsertCodeZone(9, 73320);// 'Tignes  
            InsertCodeZone(8, 73321);// 'St Martin de Belleville  
            InsertCodeZone(2, 73370);// 'Le Bourget du lac  
            InsertCodeZone(2, 73400);// 'Ugines  
            InsertCodeZone(2, 73420);// 'Voglans
            InsertCodeZone(2, 73440);// 'St Rémy  
            InsertCodeZone(7, 73450);// 'Lanslevillard  
            InsertCodeZone(7, 73480);// 'Les BotteauxsBozel  
            InsertCodeZone(2, 73490);// 'Notre Dame de leVilles  
            InsertCodeZone(2, 73500);// 'Modane  
            InsertCodeZone(2, 73530);// 'La Motte Servolex  
            InsertCodeZone(2, 73550);// 'Montmelian  
            InsertCodeZone(2, 73570);// 'Montmeillan  
            InsertCodeZone(2, 73571);// 'Montmeillan  
            InsertCodeZone(2, 73590);// 'Venthon  
            InsertCodeZone(2, 73600);// 'Moutiers  
            InsertCodeZone(2, 73620);// 'Moutiers  
            InsertCodeZone(2, 73640);// 'Mouxy  
            InsertCodeZone(8, 73660);// 'Val Thorens  
            InsertCodeZone(4, 73700);// 'Bourg Saint Maurice  
            InsertCodeZone(2, 73710);// 'Tours en Savoie  
            InsertCodeZone(2, 73790);// 'Axens  
            InsertCodeZone(2, 73800);// 'La Rochette su Axens
            InsertCodeZone(6, 74000);// 'Annecy  
            InsertCodeZone(6, 74100);// 'Etrembieres  
            InsertCodeZone(6, 74120);// 'Megève  
            InsertCodeZone(6, 74130);// 'Bonneville
            InsertCodeZone(6, 74160);// 'St Julien 
            InsertCodeZone(6, 74170);// 'Leschaux  
            InsertCodeZone(6, 74200);// 'Thonon les Bains
            InsertCodeZone(6, 74210);// 'Doussard la clusaz  
            InsertCodeZone(6, 74220);// 'la clusaz  
            InsertCodeZone(6, 74230);// 'thones-peney  
            InsertCodeZone(6, 74300);// 'Cluses  
            InsertCodeZone(5, 74310);// 'les houches chamonix  
            InsertCodeZone(6, 74340);// 'abondance
            InsertCodeZone(6, 74400);// 'Annecy  
            InsertCodeZone(6, 74410);// 'Chamonix  
            InsertCodeZone(6, 74410);// `Chamonix  
            InsertCodeZone(6, 74430);// 'Le Biot  
            InsertCodeZone(6, 74440);// 'Verchaix  
            InsertCodeZone(6, 74450);// 'Le Grand Bornand  
            InsertCodeZone(6, 74470);// 'Samoëns  
            InsertCodeZone(6, 74490);// 'St Jeoire  
            InsertCodeZone(5, 74500);// 'Evian-les-Bains  
            InsertCodeZone(6, 74550);// 'Perrignier  
            InsertCodeZone(6, 74700);// 'Sallanches  
            InsertCodeZone(6, 74800);// 'La Roche sur Forn  
            InsertCodeZone(6, 74920);// 'Combloux  
            InsertCodeZone(6, 74930);// 'Reignier  
            InsertCodeZone(6, 74940);// 'Annecy Le Vieux  
            InsertCodeZone(6, 74960);// 'Annecy Meythet  

            return col;
        }

        /**********************************************************************/
        public int InsertCodeZone(int id, int Num)
        {
            // Both values are integers appended unquoted. A new row is added on every call, even
            // for a pair that is already present.
            string RQ = "INSERT into t_codezone (id, numero) VALUES(" + id.ToString() + "," + Num.ToString() + ");";
            return base.NonQuery(RQ);
        }

        /**********************************************************************/
        public int GetCodeZone(string CodePostal, bool Verbose)
        {
            int code;
            // Input that int.TryParse rejects returns 0 without running a query. Example: "73000"
            // parses to 73000, and with the rows seeded by CreateTableCodeZone the lookup returns
            // zone 2.
            if (!int.TryParse(CodePostal, out code))
                return 0;
            // Leading zeros are lost in the parse, so "07300" is searched as 7300.
            object obj = GetValue("SELECT id FROM t_codezone WHERE numero=" + code.ToString(), Verbose);
            // A boxed int or a numeric string is accepted. No row (null) or any other type gives
            // 0, so 0 covers both an unknown postal number and an invalid one.
            if (obj is int)
                return (int)obj;
            else if (obj is string)
                return Convert.ToInt32((string)obj);
            return 0;
        }

        /**********************************************************************/
        public List<string> GetTableCompanyColumns()
        {
            // Follows the INSERT order of RequestCreateCompany, with groupe first when the flag is
            // on. The last entry, actions, is not a column created by RequestCreateTableCompany.
            List<string> TableColumns = new List<string>();
            if (CConfigTALTALIX.Groupe)
                TableColumns.Add("groupe");
            TableColumns.Add("nom");
            TableColumns.Add("website");
            TableColumns.Add("activite");
            TableColumns.Add("ca");
            TableColumns.Add("effectif");
            TableColumns.Add("status");
            TableColumns.Add("dernierRV");
            TableColumns.Add("prochainRV");
            TableColumns.Add("adresse");
            TableColumns.Add("cp");
            TableColumns.Add("ville");
            TableColumns.Add("pays");
            TableColumns.Add("documents");
            TableColumns.Add("actions");

            return TableColumns;
        }

        /**********************************************************************/
        public List<string> GetTableContactsColumns()
        {
            // Lists the contact column names in table order, without id and id_societe.
            List<string> TableColumns = new List<string>();
            TableColumns.Add("nom");
            TableColumns.Add("prenom");
            TableColumns.Add("poste");
            TableColumns.Add("mail");
            TableColumns.Add("tel1");
            TableColumns.Add("tel2");
            TableColumns.Add("listes");
            return TableColumns;
        }

        /**********************************************************************/
        public int CreateTableToDo()
        {
            // t_todo has no leading columns. id is supplied by the caller in InsertToDo and is the
            // key that GetToDo and UpdateToDo search on.
            string RQ = "CREATE TABLE `t_todo` (";
            RQ+= "  `id` INTEGER, `texte` TEXT);";
            int col = NonQuery(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            
            return col;
        }

        /**********************************************************************/
        public int InsertToDo(int id, string Text)
        {
            string RQ = "INSERT into t_todo (id, texte) ";
            RQ += "VALUES(";
            RQ += id.ToString();
            RQ += ",'"+ Escape(Text)+"'";
            RQ += ");";
            return base.NonQuery(RQ);
        }

        /**********************************************************************/
        public int UpdateToDo(int id,string Text)
        {
            // The text goes straight to FilterApos, so a null text does not get Escape's ''
            // substitution.
            string RQ = "UPDATE t_todo SET texte= '" + FilterApos(Text) + "' WHERE id=" + id.ToString() + ";";
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public string GetToDo(int ID)
        {
            // Returns null when no row matches; otherwise returns the text at position 1, after
            // the id column.
            string todo = "";
            string RQ = ("select * from t_todo where id=" + ID.ToString() + ";");
            List<object> LTodo = ExecReadLine(RQ);
            if (LTodo == null)
                return null;
            if (LTodo.Count == 0)
                return null;

            todo = (string)LTodo[1];
            return todo;
        }

        /**********************************************************************/
        private string RequestCreateTableVentes(char Base='X')
        {
            // The column order after the leading one is what GetVente reads: id_societe at 1
            // through commentaire at 9.
            string RQ = "CREATE TABLE t_ventes (" + CreateTableBegin(Base)+",";
            RQ += " id_societe INTEGER ,";
            RQ += " type VARCHAR(32),";
            RQ += " devis DATE,";
            RQ += " debut DATE,";
            RQ += " fin DATE,";
            RQ += " estimation DOUBLE,";
            RQ += " montant DOUBLE,";
            RQ += " reel DOUBLE,";
            RQ += " commentaire TEXT);";
            return RQ;
        }

        /**********************************************************************/
        public int CreateTableVentes()
        {
            string RQ = RequestCreateTableVentes('X');
            int col = NonQuery(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }

        public int CreateTableVentesB()
        {
            string RQ = RequestCreateTableVentes('B');
            int col = base.NonQueryB(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }

        /**********************************************************************/
        private string RequestCreateVente(CVente Vente )
        {
            // ToStringSQL2 runs first, then typ passes through CutString with 32, the width of
            // type; the CVente passed in is modified.
            Vente.ToStringSQL2();
            Vente.typ = Tools.CutString(Vente.typ, 32);
            string RQ = "INSERT into t_ventes ";
            RQ += "(";
            RQ += "id_societe, type, devis, debut, fin, estimation, montant, reel, commentaire) VALUES(";
            RQ += "'" + Vente.societe.ToString() + "'";
            RQ += ",'" + Escape(Vente.typ) + "'";
            RQ += ",'" + Tools.DateSharpToSQL( Vente.Devis) + "'";
            RQ += ",'" + Tools.DateSharpToSQL(Vente.Debut) + "'";
            RQ += ",'" + Tools.DateSharpToSQL(Vente.Fin) + "'";
            // The three amounts go through Tools.DecimalToSQL and are appended unquoted; the dates
            // go through DateSharpToSQL inside quotes.
            RQ += "," + Tools.DecimalToSQL(Vente.estimation);
            RQ += "," + Tools.DecimalToSQL(Vente.montant);
            RQ += "," + Tools.DecimalToSQL(Vente.reel);
            // commentaire is converted with ToString before it is escaped.
            RQ += ",'" + Escape(Vente.commentaire.ToString()) + "'";
            RQ += ");";
            return RQ;
        }

        /**********************************************************************/
        public int InsertVenteB(CVente Vente)
        {
            // Runs the sale INSERT through NonQueryB.
            string RQ = RequestCreateVente(Vente);
            return base.NonQueryB(RQ);
        }

        /**********************************************************************/
        public int CreateTableCash()
        {
            int col = 0;
            // t_cash declares its own id key rather than taking its leading columns from
            // CreateTableBegin.
            string RQ = "CREATE TABLE t_cash ( id AUTO_INCREMENT PRIMARY KEY, id_societe INTEGER , famille VARCHAR(64), reference VARCHAR(64), PUV DOUBLE, quantite DOUBLE, jour DATE);";
            col = NonQuery(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }

        /**********************************************************************/
        public List<object> RecupVenteList(int CompanyID)
        {
            // Returns the ids of the sales recorded for one company.
            string RQ = "SELECT ID FROM t_ventes WHERE id_societe =" + CompanyID.ToString();
            return ExecuteReader(RQ);
        }

        /**********************************************************************/
        public int InsertVente2(int Societe, string Type, DateTime Devis, DateTime Begin, DateTime End, decimal Estim, decimal Value, decimal Reel, string Commentaire = "")
        {
            // Takes the values directly instead of a CVente and runs on the main connection. The
            // company id is unquoted, and neither ToStringSQL2 nor truncation is applied.
            string RQ = "INSERT into t_ventes (id_societe, type, devis, debut, fin, estimation, montant, reel, commentaire) ";
            RQ += "VALUES(" + Societe.ToString();
            RQ += ",'" + Escape(Type) + "'";
            RQ += ",'" + Tools.DateSharpToSQL(Devis) + "'";
            RQ += ",'" + Tools.DateSharpToSQL(Begin) + "'";
            RQ += ",'" + Tools.DateSharpToSQL(End) + "'";
            RQ += "," + Tools.DecimalToSQL(Estim);
            RQ += "," + Tools.DecimalToSQL(Value);
            RQ += "," + Tools.DecimalToSQL(Reel);
            RQ += ",'" + Escape(Commentaire) + "'";
            RQ += ");";
            return base.NonQuery(RQ);
        }

        /**********************************************************************/
        public int UpdateVente2(int ID, string Type, DateTime Devis, DateTime Begin, DateTime End, decimal Offer, decimal Value, decimal Reel, string Commentaire = "")
        {
            // Overwrites every column except id_societe; the Offer argument is what goes into
            // estimation.
            string RQ = "UPDATE t_ventes SET ";
            RQ += "type = '" + Escape(Type) + "'";
            RQ += ", devis = '" + Tools.DateSharpToSQL(Devis) + "'";
            RQ += ", debut = '" + Tools.DateSharpToSQL(Begin) + "'";
            RQ += ", fin = '" + Tools.DateSharpToSQL(End) + "'";
            RQ += ", estimation = " + Tools.DecimalToSQL(Offer);
            RQ += ", montant = " + Tools.DecimalToSQL(Value);
            RQ += ", reel = " + Tools.DecimalToSQL(Reel);
            RQ += ", commentaire = '" + Escape(Commentaire) + "'";
            RQ += " WHERE id = " + ID.ToString();
            return base.NonQuery(RQ);
        }

        /**********************************************************************/
        public int UpdateVenteComment(int ID,  string Commentaire = "")
        {
            // Changes only the comment of one sale.
            string RQ = "UPDATE t_ventes SET ";
            RQ += " commentaire = '" + Escape(Commentaire) + "'";
            RQ += " WHERE id = " + ID.ToString();
            return base.NonQuery(RQ);
        }

        /**********************************************************************/
        public int UpdateVenteMontant(int ID,  decimal Value)
        {
            // Changes only the amount of one sale; reel and estimation stay as stored.
            string RQ = "UPDATE t_ventes SET ";
            RQ += " montant = " + Tools.DecimalToSQL(Value);
            RQ += " WHERE id = " + ID.ToString();
            return base.NonQuery(RQ);
        }

        public int CloseVente(int ID, decimal real=0)
        {
            string RQ = "UPDATE t_ventes SET ";
            // A real of 0 means no value was given, so the database copies the stored montant into
            // reel. Example: CloseVente(5) sets reel = montant for row 5, while CloseVente(5, 120)
            // writes 120. In both cases fin becomes the current date, replacing any end date
            // stored earlier.
            if (real != 0)
                RQ += "reel = " + Tools.DecimalToSQL(real);
            else
                RQ += "reel = montant";

            RQ += ", fin = '" + Tools.DateSharpToSQL(DateTime.Now) + "'";
            RQ += " WHERE id = " + ID.ToString();

            return base.NonQuery(RQ);
        }
        /**********************************************************************/
        public CVente GetVente(int ID)
        {
            // Maps the row by position, with id at 0 replaced by ID. id_societe and type use plain
            // casts that throw on other types; the remaining columns go through SafeRead or the
            // Tools converters.
            string RQ = "select * from t_ventes where id=" + ID.ToString() + ";";
            List<object> LVent = ExecReadLine(RQ);
            if (LVent == null)
                return null;
            if (LVent.Count == 0)
                return null;
            CVente Vent = new CVente();
            Vent.id = ID;
            Vent.societe = (int)LVent[1];
            Vent.typ = (string)LVent[2];
            Vent.Devis = SafeRead.DateTime(LVent[3]);
            Vent.Debut = SafeRead.DateTime(LVent[4]);
            Vent.Fin = SafeRead.DateTime(LVent[5]);
            Vent.estimation = Tools.ConvToDecimal(LVent[6]);
            Vent.montant = Tools.ConvToDecimal(LVent[7]);
            Vent.reel = Tools.ConvToDecimal(LVent[8]);
            Vent.commentaire = Tools.ConvToString(LVent[9]);
            return Vent;
        }

        /**********************************************************************/
        public int CreateTableLicences()
        {
            {
                // Works like CreateTableKanban: existing licences are deleted, the drop's result
                // is ignored, and only the create's result is returned. No Open or Close is done
                // here.
                string RQ = "DROP table t_licences ";
                base.NonQuery(RQ);
                RQ = "CREATE TABLE t_licences (" + CreateTableBegin('X') + ",";
                RQ += "  Code VARCHAR(32), ";
                RQ += "  Options INTEGER , ";
                RQ += "  DateDebut DATE , ";
                RQ += "  DateFin DATE , ";
                RQ += "  idSociete INTEGER , ";
                RQ += "  Serial VARCHAR(32) , ";
                RQ += "  Comment TEXT)";
                return base.NonQuery(RQ);
            }
        }

        /**********************************************************************/
        public int InsertLicence(CLicense Licence, DateTime Start, DateTime End)
        {
            // Start and End come from the caller rather than from the CLicense. Options and
            // idSociete are appended unquoted.
            string RQ = "INSERT INTO t_licences (Code, Options, DateDebut, DateFin, idSociete, Serial, Comment) VALUES (";
            RQ += "'" + Escape(Licence.Code) + "'";
            RQ += "," + Licence.Options.ToString();
            RQ += ", '" + Tools.DateSharpToSQL(Start) + "'";
            RQ += ", '" + Tools.DateSharpToSQL(End) + "'";
            RQ += ", " + Licence.idSociete.ToString();
            RQ += ", '" + Escape(Licence.Serial) + "'";
            RQ += ", '" + Escape(Licence.Comment) + "'";
            RQ += ")";
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public int UpdateLicence(int id, int options, DateTime dateDebut, DateTime dateFin, int idSociete, int serial, string comment)
        {
            // Code is not changed by this update; Serial is received as an int and appended
            // unquoted.
            string RQ = "UPDATE t_licences SET ";
            RQ += "Options = " + options.ToString();
            RQ += ", DateDebut='" + Tools.DateSharpToSQL(dateDebut) + "'";
            RQ += ", DateFin='" + Tools.DateSharpToSQL(dateFin) + "'";
            RQ += ", idSociete=" + idSociete.ToString();
            RQ += ", Serial=" + serial.ToString();
            RQ += ", Comment='" + Escape(comment) + "'";
            RQ += " WHERE ID = " + id.ToString() + ";";

            return NonQuery(RQ);
        }

        /**********************************************************************/
        public int DeleteLicence(int id)
        {
            // Deletes one licence row by its id.
            string RQ = "DELETE FROM t_licences WHERE ID=" + id.ToString();
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public List<CLicense> GetLicensesFromSocieteId(int Id_societe)
        {
            // GetLicensesFromLicensesIdObjList turns the licence ids into CLicense objects, and
            // returns null when Tools.IsValidList rejects the id list.
            string RQ = "SELECT ID FROM t_licences WHERE idSociete = " + Id_societe.ToString();
            List<object> LLId = ExecuteReader(RQ);

            return GetLicensesFromLicensesIdObjList(LLId);
        }

        /**********************************************************************/
        public List<CLicense> GetLicensesFromSocieteIdAndSerial(int idSociete, string serial)
        {
            // Narrows the lookup to licences of one company that also carry exactly this serial.
            string RQ = "SELECT ID FROM t_licences WHERE idSociete = "+idSociete.ToString()+" AND Serial = '" + Escape(serial) + "'";
            List<object> LLId = ExecuteReader(RQ);

            return GetLicensesFromLicensesIdObjList(LLId);
        }

        /**********************************************************************/
        private List<CLicense> GetLicensesFromLicensesIdObjList(List<object> MyList)
        {
            // i follows the same position as the foreach, so MyList[i] is MyObject, and the
            // unboxing cast needs boxed ints. GetLicense fills no row id, so this list does not
            // keep which row each licence came from; the dictionary variants keep it as the key.
            if (!Tools.IsValidList(MyList))
                return null;

            List<CLicense> licensesList = new List<CLicense>();
            int i = 0;
            foreach(object MyObject in MyList)
            {
                int id = (int)MyList[i];
                CLicense license = GetLicense(id);
                licensesList.Add(license);
                i++;
            }
            return licensesList;
        }

        /**********************************************************************/
        public CLicense GetLicense(int id)
        {
            // Positions follow CreateTableLicences: Code 1, Options 2, DateDebut 3 (not read),
            // DateFin 4, idSociete 5, Serial 6, Comment 7. The date part of the end date becomes
            // ValidityDate, and CLicense.GetNbMois computes NbMois from it.
            string RQ = "select * from t_licences where id=" + id.ToString() + ";";
            List<object> LLic = ExecReadLine(RQ);
            if (LLic == null)
                return null;
            if (LLic.Count == 0)
                return null;

            CLicense Licence = new CLicense();
            Licence.Code = Tools.ConvToString(LLic[1]);
            Licence.Options = Tools.ConvToInt(LLic[2]);
            DateTime dt = Tools.ConvToDate(LLic[4]);
            Licence.ValidityDate = dt.Date;
            Licence.NbMois = CLicense.GetNbMois(dt);
            Licence.idSociete = Tools.ConvToInt(LLic[5]);
            Licence.Serial = Tools.ConvToString(LLic[6]);
            Licence.Comment = Tools.ConvToString(LLic[7]);
            return Licence;
        }

        /**********************************************************************/
        public Dictionary<int, CLicense> GetLicensesAndIdsFromSocieteId(int idSociete)
        {
            // Uses the same lookup as GetLicensesFromSocieteId, but the result is keyed by each
            // licence's row id.
            string RQ = "SELECT ID FROM t_licences WHERE idSociete = " + idSociete.ToString();
            List<object> LLId = ExecuteReader(RQ);

            return GetLicensesAndIdsFromLicenseIdObjList(LLId);
        }

        /**********************************************************************/
        public Dictionary<int, CLicense> GetLicensesAndIdsFromSocieteIdAndSerial(int idSociete, string serial)
        {
            // Uses the company-and-serial lookup, keyed by row id.
            string RQ = "SELECT ID FROM t_licences WHERE idSociete = " + idSociete.ToString() + " AND Serial = '" + Escape(serial) + "'";
            List<object> LLId = ExecuteReader(RQ);

            return GetLicensesAndIdsFromLicenseIdObjList(LLId);
        }

        /**********************************************************************/
        private Dictionary<int, CLicense> GetLicensesAndIdsFromLicenseIdObjList(List<object> MyList)
        {
            // Ids are converted with Tools.ConvToInt instead of a cast. A repeated id overwrites
            // the earlier entry with the same licence.
            if (!Tools.IsValidList(MyList))
                return null;

            Dictionary<int, CLicense> licensesDic = new Dictionary<int, CLicense>();
            int i = 0;
            foreach (object MyObject in MyList)
            {
                int id = Tools.ConvToInt(MyList[i]);
                CLicense license = GetLicense(id);
                licensesDic[id] = license;
                i++;
            }
            return licensesDic;
        }

        /**********************************************************************/
        public bool LicenceExists(CLicense Licence)
        {
            // Returns true when a row with exactly this Code exists; only the first row is read.
            string RQ = ("select * from t_licences where Code='" + Escape(Licence.Code) + "';");
            List<object> LLic = ExecReadLine(RQ);
            if (LLic.Count == 0)
                return false;
            return true;
        }

        /**********************************************************************/
        public int InsertLicense(CLicense Licence)
        {
            // The start date is today's date and the end date comes from Licence.GetEnd(). Both go
            // through DateToSQL with 'X' and are appended without extra quotes, while Options and
            // idSociete are quoted.
            string RQ = "insert into t_licences (Code, Options, DateDebut, DateFin, idSociete, Serial, Comment)";
            RQ += "VALUES('" + Escape(Licence.Code);
            RQ += "','" + Licence.Options.ToString() + "'";
            RQ += "," + DateToSQL(DateTime.Now.Date, 'X');
            RQ += "," + DateToSQL(Licence.GetEnd(), 'X');
            RQ += ",'" + Licence.idSociete.ToString() + "'";
            RQ += ",'" + Escape(Licence.Serial) + "'";
            RQ += ",'" + Escape(Licence.Comment) + "'";
            RQ += ");";
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public int DeleteLicenceFromCode(string licenceCode)
        {
            // LIKE '%...' matches every code that ends with the given text, not only an exact
            // match, so several licences can be removed at once.
            string RQ = "DELETE FROM t_licences WHERE Code like '%"+Escape(licenceCode)+"'";
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public int DeleteLicenceFromId(int id)
        {
            // Deletes exactly one licence by its row id.
            string RQ = "DELETE FROM t_licences WHERE id = " + id.ToString();
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public int UpdateLicense(CLicense license, int id, string comment = "")
        {
            // DateDebut is left as stored and DateFin is recomputed from license.GetEnd(). The
            // comment parameter is not what gets written; license.Comment is.
            string RQ = "UPDATE t_licences SET";
            RQ += " Code = '" + Escape(license.Code) + "'";
            RQ += ", Options = '" + license.Options.ToString() + "'";
            RQ += ", DateFin = " + DateToSQL(license.GetEnd(), 'X');
            RQ += ", idSociete = '" + license.idSociete.ToString() + "'";
            RQ += ", Serial = '" + Escape(license.Serial) + "'";
            RQ += ", Comment = '" + Escape(license.Comment) + "'";
            RQ += " WHERE id = " + id.ToString();
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public int InsertCash(int Societe, string Famille, string Reference,decimal PUV, decimal Qty, DateTime Day)
        {
            // Records one cash line: unit price and quantity as unquoted decimals, the day as a
            // quoted date.
            string RQ = "INSERT into t_cash (id_societe, famille, reference, PUV, quantite, jour) ";
            RQ += "VALUES(" + Societe.ToString();
            RQ += ",'" + Escape(Famille) + "'";
            RQ += ",'" + Escape(Reference) + "'";
            RQ += "," + Tools.DecimalToSQL(PUV);
            RQ += "," + Tools.DecimalToSQL(Qty);
            RQ += ",'" + Tools.DateSharpToSQL(Day) + "'";
            RQ += ");";
            return base.NonQuery(RQ);
        }

        /**********************************************************************/
        public int CreateTables()
        {
            int col = 0;
            // Opens the connection, then creates the tables in a fixed order, stopping at the
            // first positive result and returning it. The connection is not closed here, and
            // CreateTableCustom comes from the base class.
            base.Open();
            col = CreateTableCompany();
            if (col > 0)
                return col;
            {
                // col is always 0 when this block is reached, so the first check always passes.
                if (col == 0)
                    col = CreateTableContacts();
                if (col == 0)
                    col = CreateTableDocuments();
                if (col == 0)
                    col = CreateTableAction();
                if (col == 0)
                    col = CreateTableCustom();
                if (col == 0)
                    col = CreateTableVentes();
                return col;
            }
        }

        /**********************************************************************/
        public int CreateSqlTables()
        {
            int col = 0;

            // Uses a MySQL-style schema with explicit AUTO_INCREMENT keys instead of
            // CreateTableBegin, and no groupe column whatever CConfigTALTALIX.Groupe says. The
            // column order matches RequestCreateTableCompany, so GetCompany's positions apply when
            // the flag is off.
            string RQ = "CREATE TABLE t_societes (";
            RQ += "  id INT NOT NULL AUTO_INCREMENT, ";
            RQ += "  nom VARCHAR(45) NOT NULL, ";
            RQ += "  website VARCHAR(64) NOT NULL,";
            RQ += " activite VARCHAR(64), ";
            RQ += " ca VARCHAR(16), ";
            RQ += " effectif VARCHAR(16), ";
            RQ += " status VARCHAR(16), ";
            RQ += " dernierRV DATE, ";
            RQ += " prochainRV DATE, ";
            RQ += " adresse VARCHAR(64) NOT NULL, ";
            RQ += " cp VARCHAR(8), ";
            RQ += " ville VARCHAR(64) NOT NULL, ";
            RQ += " pays VARCHAR(64) NOT NULL, ";
            RQ += " documents VARCHAR(128) NOT NULL,";
            RQ += " Latitude VARCHAR(48), ";
            RQ += " Longitude VARCHAR(48), ";
            RQ += " Opened VARCHAR(48), ";
            RQ += " PRIMARY KEY (id));";
            col = NonQuery(RQ);
            // If the company table fails, the method returns before creating the contacts table.
            if (col > 0)
            {
                MessageBox.Show(RQ + "\n" + ErrorMsg);
                return col;
            }

            RQ = "CREATE TABLE t_contacts (";
            RQ += "  `id` INT NOT NULL AUTO_INCREMENT, ";
            RQ += "  `nom` VARCHAR(45) NOT NULL, ";
            RQ += "  `prenom` VARCHAR(45) NOT NULL, ";
            RQ += "  `poste` VARCHAR(45) NOT NULL, ";
            RQ += "  `mail` VARCHAR(64) NOT NULL, ";
            RQ += "  `tel1` VARCHAR(24), ";
            RQ += "  `tel2` VARCHAR(24), ";
            RQ += "  `listes` VARCHAR(24), ";
            RQ += "  `id_societe` INTEGER, ";
            RQ += "  PRIMARY KEY (id));";
            col = NonQuery(RQ);
            if (col > 0)
                MessageBox.Show(RQ + "\n" + ErrorMsg);
            return col;
        }

        /**********************************************************************/
        public int InsertBank(string table, CBank v)
        {
            // The table name is inserted as given. InsertSaleBank and InsertExpenseBank pass
            // t_bank and t_expenses, both built by CreateBank with jour, montant, societe, vente
            // and payzen.
            string RQ = "INSERT INTO " + table + " (jour, montant, societe, vente, payzen) VALUES (";
            // v.date is text parsed by CPeriod.StringToDate before DateSharpToSQL formats it.
            DateTime d = CPeriod.StringToDate(v.date);
            RQ += "'" + Tools.DateSharpToSQL(d) + "'";
            RQ += ", " + Tools.DecimalToSQL(v.montant);
            RQ += ", '" + Escape(v.company) + "'";
            RQ += ", '" + Escape(v.vente)+ "'";
            RQ += ", '" + Escape(v.payzen) + "'";
            RQ += ")";
            return base.NonQuery(RQ);
        }

        public int InsertSaleBank(CBank v)
        {
            // Records a sale in t_bank.
            return InsertBank("t_bank",v);
        }

        public int InsertExpenseBank(CBank v)
        {
            // Records an expense in t_expenses, which has the same layout as t_bank.
            return InsertBank("t_expenses", v);
        }

        public CBank GetOperation(string req)
        {
            // Runs any query and maps the returned entries by position: id, jour formatted as
            // dd/MM/yyyy, montant, societe and vente. payzen is read only when more than five
            // entries came back. facture and statut are not stored in these tables and are always
            // set to "0". A null or empty result gives null.
            List<object> ven = ExecuteReader(req);
            if (ven == null)
                return null;

            if (ven.Count == 0)
                return null;

            CBank v = new CBank();
            v.id = (int)ven[0];
            v.date = Tools.ConvToDate(ven[1]).ToString("dd/MM/yyyy");
            v.montant = Tools.ConvToDecimal(ven[2]);
            v.company = (string)ven[3];
            v.vente = (string)ven[4];
            v.facture = "0";
            v.statut = "0";
            if (ven.Count > 5)
                v.payzen = Tools.ConvToString( ven[5]);
            return v;
        }

        public CBank GetSaleBank(string sdate, string company)
        {

            // Both bounds are the same day, so BETWEEN selects this company's operations on
            // exactly that date.
            DateTime dd = CPeriod.StringToDate(sdate);
            DateTime dd2 = dd;
            string RQ = ("SELECT * from t_bank WHERE (societe = '" + Escape(company) + "') AND ");
            RQ += " jour " + IntervalDate(dd,dd2);
            return GetOperation(RQ);
        }

        public CBank GetSaleBankByID(int ID)
        {
            // Looks up one sale operation by id, mapped through GetOperation.
            string RQ = ("SELECT * from t_bank WHERE ID = " + ID.ToString());
            return GetOperation(RQ);
        }

        private string IntervalDate(DateTime date1, DateTime date2)
        {
            // GetConnexionMySQL from the base class picks the literal form: quoted yyyy-MM-dd text
            // for MySQL, otherwise the Jet form delimited by #.
            string RQ = " BETWEEN ";
            string dte = date1.ToString("yyyy-MM-dd");
            string dte2 = date2.ToString("yyyy-MM-dd");

            if (GetConnexionMySQL())
                RQ += "'" + dte + "' AND '" + dte2 + "'";
            else
                RQ += "#" + dte + "# AND #" + dte2 + "#";

            return RQ;
        }

        /**********************************************************************/
        public CBank GetExpenseBank(string sdate, string company)
        {
            // Same single-day lookup as GetSaleBank, run against t_expenses.
            DateTime dd = CPeriod.StringToDate(sdate);
            DateTime dd2 = dd; 
            string RQ = ("SELECT * from t_expenses WHERE (societe = '" + Escape(company) + "') ");
            RQ += " AND jour " + IntervalDate(dd,dd2);
            return GetOperation(RQ);
        }

        /**********************************************************************/
        public int UpdateSaleBank(CBank sale)
        {
            // Rewrites every stored field of row sale.id; the date string is parsed as in
            // InsertBank.
            string RQ = "UPDATE t_bank SET ";
            DateTime d = CPeriod.StringToDate(sale.date);
            RQ += "jour = '" + Tools.DateSharpToSQL(d)+"'";
            RQ += ", montant = " + Tools.DecimalToSQL(sale.montant);
            RQ += ", societe = '" + Escape(sale.company) + "'";
            RQ += ", vente = '" + Escape(sale.vente) + "'";
            RQ += ", payzen = '" + Escape(sale.payzen) + "'";
            RQ += " WHERE ID = " + sale.id.ToString() + ";";
            return NonQuery(RQ);
        }

        /**********************************************************************/
        public int CreateBank(string table)
        {
            // Drops and recreates the named table, losing its rows. The results of Open and of the
            // drop are overwritten, so only the create's result is returned. The connection is
            // left open for the caller to close.
            string RQ = "DROP table " + table;
            int Res = base.Open();

            Res = base.NonQuery(RQ);
            RQ = "CREATE TABLE " + table + " (" + CreateTableBegin('X') + ",";
            RQ += "  jour DATE , ";
            RQ += "  montant DOUBLE , ";
            RQ += "  societe VARCHAR(220) , ";
            RQ += "  vente VARCHAR(48) , ";
            RQ += "  payzen VARCHAR(48))";
            return NonQuery(RQ);
        }
        /**********************************************************************/
        public void CreateBankCredit()
        {
            // Rebuilds t_bank, reports the create result through Error, then closes the connection
            // that CreateBank opened.
            int Res = CreateBank("t_bank");
            Error(Res);
            Close();
        }
        /**********************************************************************/
        public void CreateBankExpenses()
        {
            // Rebuilds t_expenses in the same way and closes the connection afterwards.
            int Res = CreateBank("t_expenses");
            Error(Res);
            Close();
        }
    }
}
