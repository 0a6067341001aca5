/*
 * Reports low stock and exports basket confirmations from a stock database reached through a
 * LibGSM object. Init loads FTP and HTTP settings from the EBP_FTP configuration section into
 * static fields. Alarms writes every product whose summed quantity is below its minimum into a
 * numbered Excel file and opens it. ExportConfirmation takes the basket id from the single
 * selected grid row, checks that the basket is finished, and routes it to the inbound or outbound
 * export by its name. Each export reads the cart's stored header row and the journal entries
 * tagged with the basket, then saves a confirmation XML file in the current directory. Each group
 * of queries is wrapped in its own Open and Close on the passed LibGSM object.
 */
using BarcodeLib;
using TelneRo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using static TelneRo.CConfig;
using static TelneRo.Tools;

namespace IxroZa
{
    public class Specifique_ZENVORO
    {
        /// <summary>
        /// These start empty and are filled only by Init, so any reader of them before Init runs
        /// gets empty strings.
        /// </summary>
        static string m_URL = "";
        static string m_URL_FULL = "";
        static string m_User = "";
        static string m_Password = "";
        static string m_Http = "";

        /// <summary>
        /// Each value is read from section EBP_FTP, with the third argument of GetValue as the
        /// value used when the key gives nothing.
        /// </summary>
        static void Init()
        {
            m_URL = "ftp://ftp.stock-host.example";
            m_URL = CConfig.GetValue("EBP_FTP", "FTP", m_URL);

            // FTP_FULL falls back to m_URL as just resolved, so it must be read after FTP. With no
            // FTP_FULL key it equals the configured FTP address, or the built-in one when that is
            // missing too.
            m_URL_FULL = CConfig.GetValue("EBP_FTP", "FTP_FULL", m_URL);

            m_User = CConfig.GetValue("EBP_FTP", "USER", "ftp_user");
            m_Password = CConfig.GetValue("EBP_FTP", "PASSWORD", "<FTP_PASSWORD>");
            m_Http = CConfig.GetValue("EBP_FTP", "HTTP", "https://stock-portal.example/ZENVORO/");
            // Only the HTTP address is traced; the user and password are not written to the log.
            CLog.Trace("HTTP : " + m_Http);
        }

        #region Paniers / FTP
        /// <summary>
        /// These connection values are set inline and Init does not touch them, so changing the
        /// EBP_FTP section does not change them.
        /// </summary>
        static string m_Host = "ftp://ftp.stock-host.example";
        static int m_Port = 21;
        static string m_Username = "ftp_user";
        static string m_Pass = "<FTP_PASSWORD>";
        #endregion

        #region Alarmes
        /// <summary>
        /// ALARMES STOCK PROD 
        /// </summary>
        public static void Alarms(LibGSM m_GSM)
        {
            // The counter key is stored in a shared static on ExpeRecepPrintClass, so other code
            // reading m_CounterFile afterwards sees this value.
            ExpeRecepPrintClass.m_CounterFile = "ALARMS_PROD.txt";
            // The counter is incremented before it is read, so each run gets a new number.
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int _Counter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            // A read of 0 is turned into 1 so the file name never carries 00000.
            if (_Counter == 0) _Counter = 1;
            // The counter is padded to five digits: counter 42 gives DOC\ALARMS_PROD00042 under
            // the current directory.
            string FileName = Directory.GetCurrentDirectory() + @"\DOC\ALARMS_PROD" + _Counter.ToString("00000");

            CExcelDoc Doc = new CExcelDoc();
            // ALARMS_PROD.xls is passed as the template name and FileName as the output path with
            // the .xls extension.
            int result = Doc.StartExcelDocument2("ALARMS_PROD.xls", FileName, ".xls", false);
            Doc.ShowDocument(true);
         
            // Intitulés
            int LineId = 1;
            // The header row has 15 columns; the data row below writes the same 15 values in the
            // same order, so a column added here must be added there too.
            int ColumnId = 1;
            Doc.Write(LineId, ColumnId, $"ID");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"Famille");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"SousFamille");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"Référence");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"Ref2");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"Designation");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"Fournisseur");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"Quantite produit");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"Mini");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"Maxi");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"Emplacement");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"PUA");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"PTA");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"PUV");
            ColumnId++;
            Doc.Write(LineId, ColumnId, $"PTV");
            ColumnId++;

            // Data rows start on row 2, right under the headers.
            LineId++;
            ColumnId = 1;
            m_GSM.Open();
            // Only references with an empty Ref2 are checked, and DISTINCT lists each reference
            // once even when it spans many rows.
            string SQL = "SELECT DISTINCT(Reference) FROM t_produits WHERE Ref2 = ''";
            List<object> LR = m_GSM.ExecuteReader(SQL);
            if (LR != null && LR.Count > 0)
            {
                foreach (object O in LR)
                {
                    // A reference with no product record is skipped and leaves no row in the
                    // sheet.
                    CProduct PA = m_GSM.GetProductByReference(O.ToString());
                    if (PA != null)
                    {
                        decimal mini = PA.Mini;
                        // Backslashes and single quotes are doubled so the reference fits inside
                        // the SQL literal; for example O'Neil becomes O''Neil. A null reference
                        // becomes an empty string.
                        string safeReference = (PA.Reference ?? "").Replace("\\", "\\\\").Replace("'", "''");
                        // Sums the quantity of the rows of this reference alone, not of the references
                        // that contain it.
                        SQL = $"SELECT SUM(quantite) FROM t_produits WHERE Reference = '{safeReference}'";
                        // The sum covers every row of the reference, whatever its Ref2, and is the
                        // value written in the Quantite produit column.
                        decimal qty = ConvToDecimal3(m_GSM.GetValue(SQL, true));
                        // The test is strictly below the minimum: with Mini 10 and rows holding 4
                        // and 5, the sum 9 is listed, while a sum of exactly 10 is not.
                        if (qty < mini)
                        {
                            Doc.Write(LineId, ColumnId, PA.Id.ToString());
                            ColumnId++;
                            Doc.Write(LineId, ColumnId, PA.Famille);
                            ColumnId++;
                            Doc.Write(LineId, ColumnId, PA.SousFamille);
                            ColumnId++;
                            Doc.Write(LineId, ColumnId, PA.Reference);
                            ColumnId++;
                            // The Ref2 column takes the first entry of the product's Ref list.
                            Doc.Write(LineId, ColumnId, PA.Ref[0]);
                            ColumnId++;
                            Doc.Write(LineId, ColumnId, PA.Designation);
                            ColumnId++;
                            Doc.Write(LineId, ColumnId, PA.Fournisseur);
                            ColumnId++;
                            Doc.WriteDecimal(LineId, ColumnId, qty);
                            ColumnId++;
                            Doc.WriteDecimal(LineId, ColumnId, PA.Mini);
                            ColumnId++;
                            Doc.WriteDecimal(LineId, ColumnId, PA.Maxi);
                            ColumnId++;
                            Doc.Write(LineId, ColumnId, PA.Emplacement);
                            ColumnId++;
                            Doc.WriteDecimal(LineId, ColumnId, PA.PUA);
                            ColumnId++;
                            Doc.WriteDecimal(LineId, ColumnId, PA.PTA);
                            ColumnId++;
                            Doc.WriteDecimal(LineId, ColumnId, PA.PUV);
                            ColumnId++;
                            Doc.WriteDecimal(LineId, ColumnId, PA.PTV);
                            ColumnId++;
                            // After each written product the line moves down and the column goes
                            // back to 1, so only products under their minimum take rows.
                            LineId++;
                            ColumnId = 1;
                        }
                    }
                }
            }
            // The database is closed before the workbook is closed and opened with Launcher on the
            // file name the document reports.
            m_GSM.Close();
            Doc.CloseExcelDocument(false);
            Tools.Launcher(Doc.m_FileName, true);
        }
        #endregion


        #region ExportConfirmations
        /// <summary>
        /// Exactly one selected row is required; zero rows or several rows both show the same
        /// message and nothing is exported.
        /// </summary>
        public static void ExportConfirmation(LibGSM m_GSM, System.Windows.Forms.DataGridView DGV)
        {
            if (DGV.SelectedRows.Count == 0 || DGV.SelectedRows.Count > 1)
            {
                System.Windows.Forms.MessageBox.Show("Vous devez sélectionner une ligne");
            }
            else
            {
                // Column 0 of the selected row is read as the basket id.
                int PanierId = ConvToInt(DGV.SelectedRows[0].Cells[0].Value);
                m_GSM.Open();
                // The connection is opened only around the basket lookup; each export opens its
                // own.
                CPanier PA = m_GSM.GetPanier(PanierId);
                m_GSM.Close();
                if (PA != null)
                {
                    // Only a basket whose status is exactly Terminé is exported; any other status,
                    // including a different spelling or case, shows a message instead.
                    if (PA.status != "Terminé")
                    {
                        System.Windows.Forms.MessageBox.Show("Ce panier n'est pas traité");
                    }
                    else
                    {
                        // The two name checks are independent: a name holding both IN_ and OUT_
                        // produces both files, and a name holding neither exports nothing and
                        // shows no message.
                        if (PA.name.Contains("IN_")) ExportConfirmationIN(m_GSM, PA);
                        if (PA.name.Contains("OUT_")) ExportConfirmationOUT(m_GSM, PA);
                    }
                }
                else System.Windows.Forms.MessageBox.Show("Impossible de récupérer le panier");
            }
        }

        /// <summary>
        /// EXPORT WORKING IN
        /// </summary>
        public static void ExportConfirmationIN(LibGSM m_GSM, CPanier panier)
        {
            // The header row and the cart movements are read in one open connection, which is
            // closed before the XML is built.
            m_GSM.Open();
            string SQL = "SELECT * FROM t_inbound_xml WHERE id_cart = " + panier.id.ToString() + " LIMIT 1";
            List<object> L = m_GSM.ExecuteReader(SQL);
            List<CMouvement> MVS = m_GSM.GetMouvementByIDCart(panier.id, true);
            m_GSM.Close();

            // With no stored header the export stops here, before any file is written.
            if (L == null || L.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("un problème est survenue durant la récupération des données");
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

            xmlDoc.AppendChild(xmldecl);

            XmlElement Root = xmlDoc.CreateElement("INBOUNDCONFIRMATION");
            xmlDoc.AppendChild(Root);

            XmlElement ID = xmlDoc.CreateElement("ID");
            // ID and ADVICEID both take the value at position 2 of the header list.
            ID.InnerText = L[2].ToString();
            Root.AppendChild(ID);

            XmlElement ADVICEID = xmlDoc.CreateElement("ADVICEID");
            ADVICEID.InnerText = L[2].ToString();
            Root.AppendChild(ADVICEID);

            XmlElement INBOUNDTYPE = xmlDoc.CreateElement("INBOUNDTYPE");
            INBOUNDTYPE.InnerText = L[3].ToString();
            Root.AppendChild(INBOUNDTYPE);

            XmlElement SITEID = xmlDoc.CreateElement("SITEID");
            SITEID.InnerText = L[6].ToString();
            Root.AppendChild(SITEID);

            XmlElement MESSAGESENDERPARTY = xmlDoc.CreateElement("MESSAGESENDERPARTY");
            MESSAGESENDERPARTY.InnerText = L[7].ToString();
            Root.AppendChild(MESSAGESENDERPARTY);

            XmlElement MESSAGERECIPIENTPARTY = xmlDoc.CreateElement("MESSAGERECIPIENTPARTY");
            MESSAGERECIPIENTPARTY.InnerText = L[8].ToString();
            Root.AppendChild(MESSAGERECIPIENTPARTY);

            XmlElement VENDORPARTY = xmlDoc.CreateElement("VENDORPARTY");
            VENDORPARTY.InnerText = L[9].ToString();
            Root.AppendChild(VENDORPARTY);

            XmlElement PRODUCTRECIPIENTPARTY = xmlDoc.CreateElement("PRODUCTRECIPIENTPARTY");
            PRODUCTRECIPIENTPARTY.InnerText = L[10].ToString();
            Root.AppendChild(PRODUCTRECIPIENTPARTY);

            XmlElement ARRIVALDATETIME = xmlDoc.CreateElement("ARRIVALDATETIME");
            // The arrival time is the local time of the export, formatted by the current culture,
            // not a stored date.
            ARRIVALDATETIME.InnerText = DateTime.Now.ToString();
            Root.AppendChild(ARRIVALDATETIME);

            XmlElement COMMENT = xmlDoc.CreateElement("COMMENT");
            Root.AppendChild(COMMENT);

            XmlElement ITEM = null;
            m_GSM.Open();
            // Journal entries are matched by their comment text Prepa_ followed by the basket id,
            // for example Prepa_57 for basket 57.
            SQL = "SELECT ID FROM t_journal WHERE Commentaire = 'Prepa_" + panier.id.ToString() + "'";
            List<object> LR = m_GSM.ExecuteReader(SQL);
            foreach (object O in LR)
            {
                // Each matched id is loaded as a logbook entry; ids with no entry are skipped and
                // add no ITEM.
                CLogbook LOG = m_GSM.GetLogbookById(ConvToInt(O));
                if (LOG != null)
                {
                    ITEM = xmlDoc.CreateElement("ITEM");

                    XmlElement ITEMID = xmlDoc.CreateElement("ITEMID");
                    // Every ITEM gets the same ITEMID, taken from position 11 of the header list.
                    ITEMID.InnerText = L[11].ToString();
                    ITEM.AppendChild(ITEMID);

                    XmlElement PRODUCTID = xmlDoc.CreateElement("PRODUCTID");
                    PRODUCTID.InnerText = LOG.Reference;
                    ITEM.AppendChild(PRODUCTID);

                    XmlElement QUANTITY = xmlDoc.CreateElement("QUANTITY");
                    // The minus sign is stripped from the movement, so a movement of -3 is written
                    // as 3.
                    QUANTITY.InnerText = LOG.Mouvement.ToString().Replace("-", "");
                    ITEM.AppendChild(QUANTITY);

                    // An entry without Ref2 gets an empty MATERIALS element; with Ref2 it gets one
                    // MATERIAL carrying the quantity, empty RESTRICTEDQUANTITY and IDENTIFIEDSTOCK
                    // elements, and Ref2 as its single SERIAL.
                    if (LOG.Ref2 == "")
                    {
                        XmlElement MATERIALS = xmlDoc.CreateElement("MATERIALS");
                        ITEM.AppendChild(MATERIALS);
                    }
                    else
                    {
                        XmlElement MATERIALS = xmlDoc.CreateElement("MATERIALS");
                        XmlElement MATERIAL = xmlDoc.CreateElement("MATERIAL");
                        XmlElement _QUANTITY = xmlDoc.CreateElement("QUANTITY");
                        _QUANTITY.InnerText = LOG.Mouvement.ToString().Replace("-", "");
                        MATERIAL.AppendChild(_QUANTITY);
                        XmlElement RESTRICTEDQUANTITY = xmlDoc.CreateElement("RESTRICTEDQUANTITY");
                        MATERIAL.AppendChild(RESTRICTEDQUANTITY);
                        XmlElement IDENTIFIEDSTOCK = xmlDoc.CreateElement("IDENTIFIEDSTOCK");
                        MATERIAL.AppendChild(IDENTIFIEDSTOCK);
                        XmlElement SERIALS = xmlDoc.CreateElement("SERIALS");
                        XmlElement SERIAL = xmlDoc.CreateElement("SERIAL");
                        SERIAL.InnerText = LOG.Ref2;
                        SERIALS.AppendChild(SERIAL);
                        MATERIAL.AppendChild(SERIALS);
                        MATERIALS.AppendChild(MATERIAL);
                        ITEM.AppendChild(MATERIALS);
                    }

                    Root.AppendChild(ITEM);
                }
            }
            m_GSM.Close();

            // The file is named after the basket id, so exporting the same basket again overwrites
            // the earlier file.
            xmlDoc.Save(Environment.CurrentDirectory + @"\INBOUND_CONFIRMATION_" + panier.id.ToString() + ".xml");
            System.Windows.Forms.MessageBox.Show("Export terminé");
        }

        /// <summary>
        /// EXPORT WORKING OUT
        /// </summary>
        public static void ExportConfirmationOUT(LibGSM m_GSM, CPanier panier)
        {
            // Unlike the inbound export, no movements are loaded; only the header row is read
            // before the connection is closed.
            m_GSM.Open();
            string SQL = "SELECT * FROM t_outbound_xml WHERE id_cart = " + panier.id.ToString() + " LIMIT 1";
            List<object> L = m_GSM.ExecuteReader(SQL);
            m_GSM.Close();

            if (L == null || L.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("un problème est survenue durant la récupération des données");
            }
            else
            {
                XmlDocument xmlDoc = new XmlDocument();

                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

                xmlDoc.AppendChild(xmldecl);

                XmlElement Root = xmlDoc.CreateElement("OUTBOUNDCONFIRMATION");
                xmlDoc.AppendChild(Root);

                XmlElement ID = xmlDoc.CreateElement("ID");
                ID.InnerText = L[2].ToString();
                Root.AppendChild(ID);

                XmlElement ADVICEID = xmlDoc.CreateElement("ADVICEID");
                ADVICEID.InnerText = L[2].ToString();
                Root.AppendChild(ADVICEID);

                XmlElement OUTBOUNDTYPE = xmlDoc.CreateElement("OUTBOUNDTYPE");
                // The outbound header is read at other positions than the inbound one: type at 3,
                // sender at 5, recipient at 6, vendor at 7 and ship-from at 9.
                OUTBOUNDTYPE.InnerText = L[3].ToString();
                Root.AppendChild(OUTBOUNDTYPE);

                XmlElement SHIPFROM = xmlDoc.CreateElement("SHIPFROM");
                SHIPFROM.InnerText = L[9].ToString();
                Root.AppendChild(SHIPFROM);

                XmlElement MESSAGESENDERPARTY = xmlDoc.CreateElement("MESSAGESENDERPARTY");
                MESSAGESENDERPARTY.InnerText = L[5].ToString();
                Root.AppendChild(MESSAGESENDERPARTY);

                XmlElement MESSAGERECIPIENTPARTY = xmlDoc.CreateElement("MESSAGERECIPIENTPARTY");
                MESSAGERECIPIENTPARTY.InnerText = L[6].ToString();
                Root.AppendChild(MESSAGERECIPIENTPARTY);

                XmlElement VENDORPARTY = xmlDoc.CreateElement("VENDORPARTY");
                VENDORPARTY.InnerText = L[7].ToString();
                Root.AppendChild(VENDORPARTY);

                XmlElement SHIPPINGDATETIME = xmlDoc.CreateElement("SHIPPINGDATETIME");
                SHIPPINGDATETIME.InnerText = DateTime.Now.ToString();
                Root.AppendChild(SHIPPINGDATETIME);

                XmlElement COMMENT = xmlDoc.CreateElement("COMMENT");
                Root.AppendChild(COMMENT);

                XmlElement TRACK = xmlDoc.CreateElement("TRACK");
                XmlElement NUMBER = xmlDoc.CreateElement("NUMBER");
                NUMBER.InnerText = "???";
                TRACK.AppendChild(NUMBER);
                XmlElement URL = xmlDoc.CreateElement("URL");
                URL.InnerText = "???";
                TRACK.AppendChild(URL);
                Root.AppendChild(TRACK);

                XmlElement ITEM = null;
                m_GSM.Open();
                SQL = "SELECT ID FROM t_journal WHERE Commentaire = 'Prepa_" + panier.id.ToString() + "'";
                List<object> LR = m_GSM.ExecuteReader(SQL);
                foreach (object O in LR)
                {
                    CLogbook LOG = m_GSM.GetLogbookById(ConvToInt(O));
                    if (LOG != null)
                    {
                        ITEM = xmlDoc.CreateElement("ITEM");

                        XmlElement ITEMID = xmlDoc.CreateElement("ITEMID");
                        // Every ITEM gets the same ITEMID, taken from position 34 of the header
                        // list.
                        ITEMID.InnerText = L[34].ToString();
                        ITEM.AppendChild(ITEMID);

                        XmlElement PRODUCTID = xmlDoc.CreateElement("PRODUCTID");
                        PRODUCTID.InnerText = LOG.Reference;
                        ITEM.AppendChild(PRODUCTID);

                        XmlElement QUANTITY = xmlDoc.CreateElement("QUANTITY");
                        // As inbound, the sign is removed, so -2 becomes 2.
                        QUANTITY.InnerText = LOG.Mouvement.ToString().Replace("-", "");
                        ITEM.AppendChild(QUANTITY);

                        // Without Ref2 the item gets an empty MATERIALS element; with it, one
                        // MATERIAL holding the quantity and a single SERIAL.
                        if (LOG.Ref2 == "")
                        {
                            XmlElement MATERIALS = xmlDoc.CreateElement("MATERIALS");
                            ITEM.AppendChild(MATERIALS);
                        }
                        else
                        {
                            XmlElement MATERIALS = xmlDoc.CreateElement("MATERIALS");
                            XmlElement MATERIAL = xmlDoc.CreateElement("MATERIAL");
                            XmlElement QTY = xmlDoc.CreateElement("QUANTITY");
                            QTY.InnerText = LOG.Mouvement.ToString().Replace("-", "");
                            MATERIAL.AppendChild(QTY);
                            XmlElement SERIALS = xmlDoc.CreateElement("SERIALS");
                            XmlElement SERIAL = xmlDoc.CreateElement("SERIAL");
                            SERIAL.InnerText = LOG.Ref2;
                            SERIALS.AppendChild(SERIAL);
                            // SERIALS is built first but appended after IDENTIFIEDSTOCK, so the
                            // MATERIAL children come out as QUANTITY, IDENTIFIEDSTOCK, SERIALS,
                            // with no RESTRICTEDQUANTITY.
                            XmlElement IDENTIFIEDSTOCK = xmlDoc.CreateElement("IDENTIFIEDSTOCK");
                            MATERIAL.AppendChild(IDENTIFIEDSTOCK);
                            MATERIAL.AppendChild(SERIALS);
                            MATERIALS.AppendChild(MATERIAL);
                            ITEM.AppendChild(MATERIALS);
                        }
                        Root.AppendChild(ITEM);
                    }
                }
                m_GSM.Close();

                // The file is saved in the current directory under the basket id, overwriting an
                // earlier export of the same basket.
                xmlDoc.Save(Environment.CurrentDirectory + @"\OUTBOUND_CONFIRMATION_" + panier.id.ToString() + ".xml");
                System.Windows.Forms.MessageBox.Show("Export terminé");
            }
        }
        #endregion
    }
}
