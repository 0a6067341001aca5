-- GSM database: the tables the code reads and writes but does not create itself.
-- Plain CREATE TABLE IF NOT EXISTS (names and types from the SQL in the code and the record classes).
-- Tables the code creates itself (t_custom, t_data, t_logbook, t_kanban, t_todo, t_cash,
-- t_licences, t_codezone, t_webcounters, t_obdero, t_alertes, t_budgets, t_messages, t_OFenCours,
-- t_encours, t_fifo, t_edi, t_sousstocks, t_outputs ...) are left to its own methods.

-- products (CProduct, UC_Products, LibGSM)
CREATE TABLE IF NOT EXISTS t_produits (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Famille VARCHAR(255),
  SousFamille VARCHAR(255),
  Reference VARCHAR(255),
  Ref2 VARCHAR(255),
  Ref3 VARCHAR(255),
  Ref4 VARCHAR(255),
  Ref5 VARCHAR(255),
  Ref6 VARCHAR(255),
  Ref7 VARCHAR(255),
  Ref8 VARCHAR(255),
  Ref9 VARCHAR(255),
  Ref10 VARCHAR(255),
  Ref11 VARCHAR(255),
  Ref12 VARCHAR(255),
  Ref13 VARCHAR(255),
  Reff0 VARCHAR(255), Reff1 VARCHAR(255), Reff2 VARCHAR(255), Reff3 VARCHAR(255),
  Reff4 VARCHAR(255), Reff5 VARCHAR(255), Reff6 VARCHAR(255), Reff7 VARCHAR(255),
  Designation VARCHAR(255),
  Fournisseur VARCHAR(255),
  Emplacement VARCHAR(255),
  Quantite DOUBLE,
  Mini DOUBLE,
  Maxi DOUBLE,
  Unite VARCHAR(255),
  Devise VARCHAR(255),
  PUA DOUBLE,
  PUV DOUBLE,
  PUV2 DOUBLE,
  PU1 DOUBLE,
  PU2 DOUBLE,
  PTA DOUBLE,
  PTV DOUBLE,
  Client VARCHAR(255),
  Affaire VARCHAR(255),
  Commentaire TEXT,
  Facture DATETIME,
  Destination1 VARCHAR(255),
  Destination2 VARCHAR(255),
  Destination3 VARCHAR(255),
  Destination4 VARCHAR(255),
  Destination5 VARCHAR(255),
  Destination6 VARCHAR(255),
  Lot VARCHAR(255),
  DLC DATETIME,
  Propriete VARCHAR(255),
  User1 VARCHAR(255),
  User2 VARCHAR(255),
  Produit VARCHAR(255),
  id_societe INT,
  Photo VARCHAR(255),
  sst1 DOUBLE,
  sst2 DOUBLE,
  sst3 DOUBLE,
  sst4 DOUBLE,
  sst5 DOUBLE,
  sst6 DOUBLE,
  sst7 DOUBLE,
  sst8 DOUBLE,
  sst9 DOUBLE,
  sst10 DOUBLE,
  sst11 DOUBLE,
  sst12 DOUBLE,
  sst13 DOUBLE,
  sst14 DOUBLE,
  sst15 DOUBLE,
  sst16 DOUBLE,
  sst17 DOUBLE,
  sst18 DOUBLE,
  sst19 DOUBLE,
  sst20 DOUBLE,
  sst21 DOUBLE,
  sst22 DOUBLE,
  sst23 DOUBLE,
  sst24 DOUBLE,
  sst25 DOUBLE,
  sst26 DOUBLE,
  sst27 DOUBLE,
  sst28 DOUBLE,
  sst29 DOUBLE,
  sst30 DOUBLE,
  sst31 DOUBLE,
  sst32 DOUBLE,
  sst33 DOUBLE,
  sst34 DOUBLE,
  sst35 DOUBLE,
  sst36 DOUBLE,
  sst37 DOUBLE,
  sst38 DOUBLE,
  sst39 DOUBLE,
  sst40 DOUBLE,
  sst41 DOUBLE,
  sst42 DOUBLE,
  sst43 DOUBLE,
  sst44 DOUBLE,
  sst45 DOUBLE,
  sst46 DOUBLE,
  sst47 DOUBLE,
  sst48 DOUBLE,
  sst49 DOUBLE,
  sst50 DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- stock logbook (LibGSM.LogbookFieldList, InsertLogbook3)
CREATE TABLE IF NOT EXISTS t_journal (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Dates DATETIME,
  Type VARCHAR(255),
  Commentaire TEXT,
  Famille VARCHAR(255),
  SousFamille VARCHAR(255),
  ID_prod INT,
  Designation VARCHAR(255),
  Fournisseur VARCHAR(255),
  Quantite DOUBLE,
  Mouvement DOUBLE,
  Reference VARCHAR(255),
  Ref2 VARCHAR(255),
  Ref3 VARCHAR(255),
  Ref4 VARCHAR(255),
  Ref5 VARCHAR(255),
  Ref6 VARCHAR(255),
  Ref7 VARCHAR(255),
  Ref8 VARCHAR(255),
  Ref9 VARCHAR(255),
  Ref10 VARCHAR(255),
  Ref11 VARCHAR(255),
  Ref12 VARCHAR(255),
  Ref13 VARCHAR(255),
  Mini DOUBLE,
  Emplacement VARCHAR(255),
  PUA DOUBLE,
  PTA DOUBLE,
  PUV DOUBLE,
  PTV DOUBLE,
  Unite VARCHAR(255),
  Utilisateur VARCHAR(255),
  Facturation VARCHAR(255),
  Affaire VARCHAR(255),
  SousStock VARCHAR(255),
  Client VARCHAR(255),
  Destination1 VARCHAR(255),
  Destination2 VARCHAR(255),
  Destination3 VARCHAR(255),
  Destination4 VARCHAR(255),
  Destination5 VARCHAR(255),
  Destination6 VARCHAR(255),
  Lot VARCHAR(255),
  DLC DATETIME,
  Propriete VARCHAR(255),
  User1 VARCHAR(255),
  User2 VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- stock by location (CBox)
CREATE TABLE IF NOT EXISTS t_places (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Jour DATETIME,
  Reference VARCHAR(255),
  Emplacement VARCHAR(255),
  Quantite DOUBLE,
  Reserve VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- lots and serial numbers (CLot)
CREATE TABLE IF NOT EXISTS t_lots (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Nom VARCHAR(255),
  Reference VARCHAR(255),
  prod_Id INT,
  Qty DOUBLE,
  Dlc DATETIME,
  Certificat VARCHAR(255),
  Emplacement VARCHAR(255),
  Jour DATETIME
) DEFAULT CHARSET=utf8mb4;

-- lots by location
CREATE TABLE IF NOT EXISTS t_sublots (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lot_Id INT,
  SubstockIndex INT,
  Emplacement VARCHAR(255),
  Reference VARCHAR(255),
  Qty DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- lot allocations to projects
CREATE TABLE IF NOT EXISTS t_affectations (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Prod_id INT,
  Lot_Id INT,
  Proj_id INT,
  Qty DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- compositions (bills of materials)
CREATE TABLE IF NOT EXISTS t_compos (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Composition VARCHAR(255),
  Composant VARCHAR(255),
  Nombre DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- manufacturing operations
CREATE TABLE IF NOT EXISTS t_operations (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Numero VARCHAR(255),
  Reference VARCHAR(255),
  Quantite DOUBLE,
  Statut VARCHAR(255),
  Debut DATETIME,
  Fin DATETIME,
  Commentaire TEXT,
  Partiel DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- carts
CREATE TABLE IF NOT EXISTS t_paniers (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Nom VARCHAR(255),
  Jour DATETIME,
  Sstock VARCHAR(255),
  Statut VARCHAR(255),
  Client VARCHAR(255),
  Affaire VARCHAR(255),
  Commentaire TEXT
) DEFAULT CHARSET=utf8mb4;

-- cart lines (CMouvement)
CREATE TABLE IF NOT EXISTS t_mouvements (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_cart INT,
  Reference VARCHAR(255),
  Quantite DOUBLE,
  Type VARCHAR(255),
  Emplacement VARCHAR(255),
  Prix DOUBLE,
  Lot VARCHAR(255),
  Commentaire TEXT,
  initialqty DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- sale price of a cart line (LogbookSynthesis_Specific.SyntheseCyledex)
CREATE TABLE IF NOT EXISTS t_mouvementprix (
  id_mouvement INT,
  prix DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- cart picking by location
CREATE TABLE IF NOT EXISTS t_pickings (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_cart INT,
  Reference VARCHAR(255),
  Emplacement VARCHAR(255),
  Quantite DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- scanned picking (F_BarCode)
CREATE TABLE IF NOT EXISTS t_picking (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Barcode VARCHAR(255),
  Designation VARCHAR(255),
  Emplacement VARCHAR(255),
  Quantite DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- purchase orders (COrder)
CREATE TABLE IF NOT EXISTS t_commandes (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(255),
  Fournisseur VARCHAR(255),
  Client VARCHAR(255),
  Statut VARCHAR(255),
  Jour DATETIME,
  Livraison DATETIME,
  Commentaire TEXT
) DEFAULT CHARSET=utf8mb4;

-- order lines / parcels
CREATE TABLE IF NOT EXISTS t_colis (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Operation VARCHAR(255),
  Reference VARCHAR(255),
  Quantite DOUBLE,
  Prix DOUBLE,
  Reel DOUBLE,
  Projet VARCHAR(255),
  Lot VARCHAR(255),
  Jour DATETIME
) DEFAULT CHARSET=utf8mb4;

-- extra fields of t_colis
CREATE TABLE IF NOT EXISTS t_colis_custom_fields (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_colis INT,
  custom1 VARCHAR(255),
  custom2 VARCHAR(255),
  custom3 VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- customers (CContactGSM)
CREATE TABLE IF NOT EXISTS t_clients (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Societe VARCHAR(255),
  Sigle VARCHAR(255),
  Web VARCHAR(255),
  Adresse VARCHAR(255),
  Code VARCHAR(255),
  Ville VARCHAR(255),
  Pays VARCHAR(255),
  Nom VARCHAR(255),
  Prenom VARCHAR(255),
  Poste VARCHAR(255),
  Tel1 VARCHAR(255),
  Tel2 VARCHAR(255),
  Fax VARCHAR(255),
  Mail VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- suppliers (CContactGSM)
CREATE TABLE IF NOT EXISTS t_fournisseurs (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Societe VARCHAR(255),
  Sigle VARCHAR(255),
  Web VARCHAR(255),
  Adresse VARCHAR(255),
  Code VARCHAR(255),
  Ville VARCHAR(255),
  Pays VARCHAR(255),
  Nom VARCHAR(255),
  Prenom VARCHAR(255),
  Poste VARCHAR(255),
  Tel1 VARCHAR(255),
  Tel2 VARCHAR(255),
  Fax VARCHAR(255),
  Mail VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- projects (CContactGSM)
CREATE TABLE IF NOT EXISTS t_affaires (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Societe VARCHAR(255),
  Sigle VARCHAR(255),
  Web VARCHAR(255),
  Adresse VARCHAR(255),
  Code VARCHAR(255),
  Ville VARCHAR(255),
  Pays VARCHAR(255),
  Nom VARCHAR(255),
  Prenom VARCHAR(255),
  Poste VARCHAR(255),
  Tel1 VARCHAR(255),
  Tel2 VARCHAR(255),
  Fax VARCHAR(255),
  Mail VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- technicians (CContactGSM)
CREATE TABLE IF NOT EXISTS t_techs (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Societe VARCHAR(255),
  Sigle VARCHAR(255),
  Web VARCHAR(255),
  Adresse VARCHAR(255),
  Code VARCHAR(255),
  Ville VARCHAR(255),
  Pays VARCHAR(255),
  Nom VARCHAR(255),
  Prenom VARCHAR(255),
  Poste VARCHAR(255),
  Tel1 VARCHAR(255),
  Tel2 VARCHAR(255),
  Fax VARCHAR(255),
  Mail VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- machines (CContactGSM)
CREATE TABLE IF NOT EXISTS t_machines (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Societe VARCHAR(255),
  Sigle VARCHAR(255),
  Web VARCHAR(255),
  Adresse VARCHAR(255),
  Code VARCHAR(255),
  Ville VARCHAR(255),
  Pays VARCHAR(255),
  Nom VARCHAR(255),
  Prenom VARCHAR(255),
  Poste VARCHAR(255),
  Tel1 VARCHAR(255),
  Tel2 VARCHAR(255),
  Fax VARCHAR(255),
  Mail VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- jobs (CContactGSM + status)
CREATE TABLE IF NOT EXISTS t_jobs (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Societe VARCHAR(255),
  Sigle VARCHAR(255),
  Web VARCHAR(255),
  Adresse VARCHAR(255),
  Code VARCHAR(255),
  Ville VARCHAR(255),
  Pays VARCHAR(255),
  Nom VARCHAR(255),
  Prenom VARCHAR(255),
  Poste VARCHAR(255),
  Tel1 VARCHAR(255),
  Tel2 VARCHAR(255),
  Fax VARCHAR(255),
  Mail VARCHAR(255),
  Statut VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- location status (F_PlacesTable)
CREATE TABLE IF NOT EXISTS t_emplacements (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Site VARCHAR(255),
  Magasin VARCHAR(255),
  Emplacement VARCHAR(255),
  Statut VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- custom places: LABSA names (emplacement: F_PlacesTable, F_MoveIn, F_Reception), EVRAVIA places and
-- their barcodes (place, reference: Specifique_EVRAVIA, F_Batch, F_EVRAVIA), BRAROVAN boxes (LibGSM.InsertBoxCustom)
CREATE TABLE IF NOT EXISTS t_custom_places (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  emplacement VARCHAR(255),
  place VARCHAR(255),
  reference VARCHAR(255),
  salle VARCHAR(64),
  allee VARCHAR(64),
  niveau VARCHAR(64),
  p80 INT,
  p100 INT,
  type VARCHAR(64)
) DEFAULT CHARSET=utf8mb4;

-- rentals (CRental)
CREATE TABLE IF NOT EXISTS t_locations (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Reference VARCHAR(255),
  Client VARCHAR(255),
  Quantite DOUBLE,
  Tarif DOUBLE,
  Statut VARCHAR(255),
  Debut DATETIME,
  Fin DATETIME
) DEFAULT CHARSET=utf8mb4;

-- inventory sheet (UC_Inventory)
CREATE TABLE IF NOT EXISTS t_inventaire (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Famille VARCHAR(255),
  SousFamille VARCHAR(255),
  Reference VARCHAR(255),
  Ref2 VARCHAR(255),
  Ref3 VARCHAR(255),
  Ref4 VARCHAR(255),
  Ref5 VARCHAR(255),
  Ref6 VARCHAR(255),
  Ref7 VARCHAR(255),
  Ref8 VARCHAR(255),
  Ref9 VARCHAR(255),
  Ref10 VARCHAR(255),
  Ref11 VARCHAR(255),
  Ref12 VARCHAR(255),
  Ref13 VARCHAR(255),
  Designation VARCHAR(255),
  Unite VARCHAR(255),
  Emplacement VARCHAR(255),
  Quantite DOUBLE,
  Reel DOUBLE,
  Difference DOUBLE,
  Jour DATETIME
) DEFAULT CHARSET=utf8mb4;

-- LORDETRO supplies
CREATE TABLE IF NOT EXISTS t_appros (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Reference VARCHAR(255),
  Demandes DOUBLE,
  Attendues DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- LORDETRO demands
CREATE TABLE IF NOT EXISTS t_demandes (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  intervention VARCHAR(255),
  SIMPAC VARCHAR(255),
  Quantite DOUBLE,
  Quantite_preparee DOUBLE,
  Statut VARCHAR(255),
  DateTraitementGSM VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- LORDETRO allocations
CREATE TABLE IF NOT EXISTS t_dotations (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  intervention VARCHAR(255),
  SIMPAC VARCHAR(255),
  Quantite DOUBLE,
  Quantite_preparee DOUBLE,
  Statut VARCHAR(255),
  DateTraitementGSM VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- LORDETRO receptions
CREATE TABLE IF NOT EXISTS t_receptions (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  intervention VARCHAR(255),
  SIMPAC VARCHAR(255),
  Quantite DOUBLE,
  Quantite_preparee DOUBLE,
  Statut VARCHAR(255),
  DateTraitementGSM VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- supplier consultations (F_ConsultGE)
CREATE TABLE IF NOT EXISTS t_consult_ge (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  operation VARCHAR(255),
  id_colis INT,
  Fournisseur VARCHAR(255),
  Article VARCHAR(255),
  Designation VARCHAR(255),
  Quantite DOUBLE,
  Revision VARCHAR(255),
  Price DOUBLE,
  Frais DOUBLE,
  Total DOUBLE,
  Selected INT
) DEFAULT CHARSET=utf8mb4;

-- missing items of a project preparation
CREATE TABLE IF NOT EXISTS t_manquants_prepa_affaire (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Composition VARCHAR(255),
  ref3 VARCHAR(255),
  Designation VARCHAR(255),
  qte DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- EVRAVIA receipts
CREATE TABLE IF NOT EXISTS t_br (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  noBr VARCHAR(255),
  affaire VARCHAR(255),
  transfert VARCHAR(255),
  reference VARCHAR(255),
  refSym VARCHAR(255),
  refSup VARCHAR(255),
  supplier VARCHAR(255),
  quantite DOUBLE,
  controle VARCHAR(255),
  nbLabel INT,
  isPrint INT
) DEFAULT CHARSET=utf8mb4;

-- imported batch lines
CREATE TABLE IF NOT EXISTS t_batchs (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  line_ VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- GSM.ini lines kept in the base (MainTools.RemoteSettings)
CREATE TABLE IF NOT EXISTS t_params (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  data TEXT
) DEFAULT CHARSET=utf8mb4;

-- prices (WBOT4 special button)
CREATE TABLE IF NOT EXISTS t_prices (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Reference VARCHAR(255),
  Prix DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- sums by reference
CREATE TABLE IF NOT EXISTS t_sommes (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Reference VARCHAR(255),
  Quantite DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- XML receptions
CREATE TABLE IF NOT EXISTS t_inbound_xml (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_cart INT,
  c1 VARCHAR(255),
  c2 VARCHAR(255),
  c3 VARCHAR(255),
  c4 VARCHAR(255),
  c5 VARCHAR(255),
  c6 VARCHAR(255),
  c7 VARCHAR(255),
  c8 VARCHAR(255),
  c9 VARCHAR(255),
  c10 VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- XML shipments
CREATE TABLE IF NOT EXISTS t_outbound_xml (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_cart INT,
  c1 VARCHAR(255),
  c2 VARCHAR(255),
  c3 VARCHAR(255),
  c4 VARCHAR(255),
  c5 VARCHAR(255),
  c6 VARCHAR(255),
  c7 VARCHAR(255),
  c8 VARCHAR(255),
  c9 VARCHAR(255),
  c10 VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- CRM purchases
CREATE TABLE IF NOT EXISTS t_achats (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_societe INT,
  achat VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- CRM products used
CREATE TABLE IF NOT EXISTS t_utilises (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_societe INT,
  utilise VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

-- NF525 till journal (CashLog)
CREATE TABLE IF NOT EXISTS t_nf (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Dates DATETIME,
  vente INT,
  famille VARCHAR(255),
  reference VARCHAR(255),
  quantite DOUBLE,
  prix DOUBLE,
  tva DOUBLE,
  Mouvement DOUBLE
) DEFAULT CHARSET=utf8mb4;

-- SODA base (SODA): t_data has user-defined columns (typed by GSM.ini [COLUMN] n, made by the
-- expert toolbox from a file's header, CSODALib.Create); this is a starting set so that the SODA
-- page opens on a fresh base. t_logbook = LID, LogDate, LogType, ID, then the t_data columns.
CREATE TABLE IF NOT EXISTS t_data (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CodeBarres VARCHAR(128),
  Designation VARCHAR(128),
  Quantite VARCHAR(128),
  Emplacement VARCHAR(128),
  Statut VARCHAR(128),
  client VARCHAR(128)
) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS t_logbook (
  LID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LogDate DATE,
  LogType VARCHAR(32),
  ID INT,
  CodeBarres VARCHAR(128),
  Designation VARCHAR(128),
  Quantite VARCHAR(128),
  Emplacement VARCHAR(128),
  Statut VARCHAR(128),
  client VARCHAR(128)
) DEFAULT CHARSET=utf8mb4;

-- TALTALIX CRM (LibSQL_TALTALIX.CreateTables, CreateBank): the accounting page (UC_Compta), the products'
-- client combo, the documents page and the main window's backup read them before any CRM page opens
CREATE TABLE IF NOT EXISTS t_societes (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nom VARCHAR(64) NOT NULL,
  website VARCHAR(128),
  activite VARCHAR(128),
  ca VARCHAR(16),
  effectif VARCHAR(16),
  status VARCHAR(16),
  dernierRV DATE,
  prochainRV DATE,
  adresse VARCHAR(128) NOT NULL,
  cp VARCHAR(16),
  ville VARCHAR(48) NOT NULL,
  Pays VARCHAR(48),
  documents VARCHAR(128) NOT NULL,
  Latitude VARCHAR(48),
  Longitude VARCHAR(48),
  Opened VARCHAR(48)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS t_contacts (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nom VARCHAR(48) NOT NULL,
  prenom VARCHAR(48) NOT NULL,
  poste VARCHAR(48) NOT NULL,
  mail VARCHAR(64) NOT NULL,
  tel1 VARCHAR(24),
  tel2 VARCHAR(24),
  listes VARCHAR(24),
  id_societe INT
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS t_actions (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_societe INT,
  texte TEXT
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS t_documents (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nom VARCHAR(45),
  creation DATE,
  description VARCHAR(80)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS t_ventes (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_societe INT,
  type VARCHAR(32),
  devis DATE,
  debut DATE,
  fin DATE,
  estimation DOUBLE,
  montant DOUBLE,
  reel DOUBLE,
  commentaire TEXT
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS t_bank (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  jour DATE,
  montant DOUBLE,
  societe VARCHAR(220),
  vente VARCHAR(48),
  payzen VARCHAR(48)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS t_expenses (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  jour DATE,
  montant DOUBLE,
  societe VARCHAR(220),
  vente VARCHAR(48),
  payzen VARCHAR(48)
) DEFAULT CHARSET=utf8mb4;

-- planned jobs and their products (CJob2, CJobProd through LibGSM)
CREATE TABLE IF NOT EXISTS t_jobs2 (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Nom VARCHAR(255),
  Client VARCHAR(255),
  Affaire VARCHAR(255),
  Tech VARCHAR(255),
  Machine VARCHAR(255),
  Statut VARCHAR(255),
  Debut DATETIME,
  Fin DATETIME,
  Todo TEXT,
  Done TEXT
) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS t_jobprods (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_job2 INT,
  Reference VARCHAR(255),
  Quantite DOUBLE,
  InitialQty DOUBLE,
  Type VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;
