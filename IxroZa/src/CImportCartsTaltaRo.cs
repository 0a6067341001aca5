/*
 * Imports shopping carts from a spreadsheet. The spreadsheet is first converted to a tab-separated
 * file, and each run of consecutive rows sharing a client code and order number becomes one cart.
 * For each cart, the client is inserted or updated, a cart is inserted unless one with the same
 * name exists, and one movement per row is inserted. The header row must go through
 * SetColumnsIndexes before any data row is read, because SetClient, SetNewCart and the row loop
 * all read tokens through the shared Idx fields. Progress is written to a log file, which is
 * opened once the import finishes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;



namespace IxroZa
{
    class CImportCartsTaltaRo : CImportCarts
    {

        /// <summary>
        /// Relative path, so the log is written to the process's current directory.
        /// </summary>
        private string LOG_FILE = "ImportPaniersTaltaRo.txt";

        /// <summary>
        /// Header names expected in the first row; matching is exact and case-sensitive.
        /// </summary>
        private const string COL_NOMCOMMERCIAL = "nomcommercial";
        private const string COL_NOMCLIENT = "NomClient";
        private const string COL_SIGLE = "CLIENT";
        private const string COL_EMAIL = "email";
        private const string COL_ADRESSE = "Adresse1";
        private const string COL_VILLE = "Ville";
        private const string COL_CP = "CodePostal";
        private const string COL_PAYS = "pays";
        private const string COL_TEL1 = "Tel1";
        private const string COL_TEL2 = "Tel2";
        private const string COL_NOM = "Contact";
        private const string COL_REFERENCE = "gencod";
        private const string COL_QTY = "qteinit";
        private const string COL_PRIX = "Prix";
        private const string COL_DATE = "datelivsouhaitee";
        private const string COL_NUM_COMMANDE = "Piece"; 

        /// <summary>
        /// Column positions filled in by SetColumnsIndexes. A column absent from the header leaves
        /// its index at 0, so the first column is read in its place.
        /// </summary>
        int IdxNomCommercial;
        int IdxNomClient;
        int IdxSigle;
        int IdxEmail;
        int IdxAdresse;
        int IdxVille;
        int IdxCP;
        int IdxPays;
        int IdxTel1;
        int IdxTel2;
        int IdxNom;
        int IdxReference;
        int IdxQty;
        int IdxPrix;
        int IdxDate;
        int IdxNumCommande;


        /// <summary>
        /// Records the position of each known header name. If a name appears twice, the last
        /// occurrence wins; unknown headers are ignored.
        /// </summary>
        private void SetColumnsIndexes(string headerLine)
        {
            string[] tokens = headerLine.Split('\t');

            for(int i = 0; i < tokens.Length; i++)
            {
                switch (tokens[i])
                {
                    case COL_NOMCOMMERCIAL:
                        IdxNomCommercial = i;
                        break;
                    case COL_NOMCLIENT:
                        IdxNomClient = i;
                        break;
                    case COL_SIGLE:
                        IdxSigle = i;
                        break;
                    case COL_EMAIL:
                        IdxEmail = i;
                        break;
                    case COL_ADRESSE:
                        IdxAdresse = i;
                        break;
                    case COL_VILLE:
                        IdxVille = i;
                        break;
                    case COL_CP:
                        IdxCP = i;
                        break;
                    case COL_PAYS:
                        IdxPays = i;
                        break;
                    case COL_TEL1:
                        IdxTel1 = i;
                        break;
                    case COL_TEL2:
                        IdxTel2 = i;
                        break;
                    case COL_NOM:
                        IdxNom = i;
                        break;
                    case COL_REFERENCE:
                        IdxReference = i;
                        break;
                    case COL_QTY:
                        IdxQty = i;
                        break;
                    case COL_PRIX:
                        IdxPrix = i;
                        break;
                    case COL_DATE:
                        IdxDate = i;
                        break;
                    case COL_NUM_COMMANDE:
                        IdxNumCommande = i;
                        break;
                }
            }
        }



        /// <summary>
        /// Mise à jour client
        /// </summary>
        private CContactGSM SetClient(string line)
        {
            string[] tokens = line.Split('\t');
            CContactGSM client = new CContactGSM();

            
            // The company name falls back to NomClient when nomcommercial is blank, but Web always
            // receives NomClient.
            if (tokens[IdxNomCommercial] == "")
                client.Societe = tokens[IdxNomClient];
            else client.Societe = tokens[IdxNomCommercial];
            client.Web = tokens[IdxNomClient];

            // Sigle is the key later used to find the client in t_clients, so it decides between
            // insert and update.
            client.Sigle = tokens[IdxSigle];
            client.Mail = tokens[IdxEmail];
            client.Adresse = tokens[IdxAdresse];
            client.Ville = tokens[IdxVille];
            client.Code= tokens[IdxCP];
            client.Pays = tokens[IdxPays];
            client.Tel1 = tokens[IdxTel1];
            client.Tel2 = tokens[IdxTel2];
            client.Nom = tokens[IdxNom];            
            
            return client;
        }


        /// <summary>
        /// CREE
        /// </summary>
        private CPanier SetNewCart(string[] tokens, CContactGSM client)
        {
            CPanier p = new CPanier();

            // The cart name joins the company name and order number, for example Societe "ACME"
            // and Piece "1042" give "ACME_1042". This name is what the duplicate check in
            // InsertCartAndMoves looks up.
            string cartOrderNum = client.Societe+ "_" + tokens[IdxNumCommande].ToString();

            p.name = cartOrderNum;
            // The cart date is taken from the first row of the group; later rows only date their
            // own movements.
            p.jour = TelneRo.Tools.ConvToDate(tokens[IdxDate]);
            p.sstock = "sst1";
            
            return p;
        }


        

        /// <summary>
        /// Writes one grouped cart to the database on a single connection, closing it on every
        /// return path and before rethrowing. It returns 1 for a blank company name or an already
        /// imported cart, and the InsertPanier result if that is non-zero. Otherwise it returns 0
        /// when every known reference was inserted, or the last non-zero movement result. The
        /// client upsert result is overwritten by InsertPanier, and ImportTaltaRo does not read the
        /// return value.
        /// </summary>
        private int InsertCartAndMoves(CContactGSM client, CPanier cart, List<CMouvement> movements, System.IO.StreamWriter SW)
        {
            if (client.Societe == "")
                return 1;
             
            int res = 0;

            m_GSM.Open();
            try
            {

            // MAJ client
            CContactGSM dbClient = m_GSM.GetContactByTableAndSigle("t_clients", client.Sigle);
            // No client with this Sigle exists, so a new one is inserted; otherwise the existing
            // Id is copied so the update targets that row.
            if (dbClient == null)
            {
                SW.WriteLine("\r\nNouveau client : " + client.Societe);
                res = m_GSM.InsertContact("t_clients", client);
            }
            else
            {
                client.Id = dbClient.Id;
                res = m_GSM.UpdateContact("t_clients", client);
                SW.WriteLine("\r\nClient mis à jour : " + client.Societe);
            }

            // test existence panier
            CPanier existingCart = m_GSM.GetPanier(cart.name.Replace("'","''"));

            // A cart with the same name means the order was imported before, so its movements are
            // skipped entirely, though the client has already been upserted.
            if(existingCart != null)
            {
                string str = cart.name + " déjà importé, voir panier avec ID=" + existingCart.id.ToString();
                SW.WriteLine(str);
                m_GSM.Close();
                return 1;
            }

            // insert panier
            res = m_GSM.InsertPanier(cart);

            if(res != 0)
            {
                m_GSM.Close();
                return res; 
            }

            // The new cart's id is taken as the highest id in t_paniers right after the insert,
            // and every movement below is linked to it.
            cart.id = m_GSM.GetMaxID("t_paniers");
            SW.WriteLine("Panier " + cart.name + " créé");


            // insert movements
            int cnt = 0;

            foreach (CMouvement move in movements)
            {
                // get product id
                CProduct p = m_GSM.GetProductByReference(move.bac.reference);
                // Rows whose reference matches no product are logged and skipped; they are not
                // counted and do not change the result.
                if (p == null)
                {
                    SW.WriteLine("   -> reference " + move.bac.reference + " inconnue");
                    continue;
                }

                move.id_cart = cart.id;
                int resMove = m_GSM.InsertEntreeSortie(move);
                if (resMove != 0)
                {
                    res = resMove;
                    continue;
                }
                cnt++;
            }
            m_GSM.Close();

            // The total counts only movements that were inserted successfully.
            SW.WriteLine("TOTAL : " + cnt.ToString() + " articles ajoutés");
            return res;
            }
            catch
            {
                m_GSM.Close();
                throw;
            }
        }


        public void ImportTaltaRo(string fileName)
        {
            // convert excel file
            string fileNameCsv = System.Environment.CurrentDirectory + "\\ImportCartTaltaRo.csv";

            // read csv
            TelneRo.CExcelDoc doc = new TelneRo.CExcelDoc();
            // The tab separator here matches the Split('\t') used on every line read back.
            doc.ConvertFromXlsToCsv3(fileName, fileNameCsv, "\t", true);

            System.IO.StreamReader StrMat = new System.IO.StreamReader(fileNameCsv);

            System.IO.StreamWriter SW = null;
            try
            {
            SW = new System.IO.StreamWriter(LOG_FILE);

            string line = "";
            int n = 1;

            CContactGSM client = new CContactGSM();
            bool isNewCart = true;
            string numCommande = "";

            CPanier cart = new CPanier();

            List<CMouvement> movements = new List<CMouvement>();

            // lignes vides
            int cntEmpty = 0;

            // n counts lines read: 1 is the header, 2 is the first data row.
            while (!StrMat.EndOfStream)
            {
                line = StrMat.ReadLine();

                // header
                if (n == 1)
                {
                    SetColumnsIndexes(line);
                    n++;
                    continue;
                }

                string[] tokens = line.Split('\t');

                // A row with a blank client code increments the run of blank rows; any non-blank
                // code resets it. The sixth consecutive blank row stops reading, for example after
                // five trailing empty spreadsheet rows.
                if (tokens[IdxSigle] == "")
                    cntEmpty++;
                else cntEmpty = 0;

                if (cntEmpty > 5)
                {
                    break;
                }

                //*********************
                // ligne
                // commande ou panier
                //*********************
                if (tokens[IdxSigle] != client.Sigle || tokens[IdxNumCommande] != numCommande)
                    isNewCart = true;
                else isNewCart = false;

                // Before the state is replaced, the previous group is flushed. It is skipped on
                // the first data row, because nothing has been collected yet.
                if (isNewCart && n > 2)
                {
                    //*********************
                    // Fin panier
                    //*********************
                    InsertCartAndMoves(client, cart, movements, SW);
                }

                // nouveau panier ?                
                if (isNewCart)
                {
                    // Client and cart details come only from the first row of each group.
                    client = SetClient(line);
                    cart = SetNewCart(tokens, client);
                    numCommande = tokens[IdxNumCommande];
                    movements = new List<CMouvement>();
                }
                
                //add to list
                CMouvement m = new CMouvement();
                m.bac.reference = tokens[IdxReference];
                m.bac.quantite = TelneRo.Tools.ConvToDecimal(tokens[IdxQty]);
                m.jour = TelneRo.Tools.ConvToDate(tokens[IdxDate]);
                
                movements.Add(m);
             
                n++;
            } // while

            // dernier panier
            InsertCartAndMoves(client, cart, movements, SW);

            }
            finally
            {
                // The reader and log writer are closed even if an insert throws.
                StrMat.Close();
                if (SW != null) SW.Close();
            }

            // Runs only after both streams are closed, so the complete log is shown.
            TelneRo.Tools.Launcher(LOG_FILE, true);
        }
            




    }
}
