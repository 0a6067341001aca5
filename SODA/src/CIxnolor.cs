/*
 * Exports the rows of a DataGridView to product-listing files and imports updates from a delimited
 * text file into the t_data table. The two spreadsheet exports copy a template workbook to
 * Export.xlsx, open it through CExcelDoc and write each grid row into one sheet row from row 15
 * on; the CSV export writes semicolon-separated lines with the header taken from HeaderAmazon.txt.
 * GetAmazonData and GetWallmartData map an output column number either to a grid column index, to
 * a code of 1000 or more for a computed value, or to a constant text left in m_Amazon or m_WM. The
 * export loops call the mapper and then read the matching field at once, before the next call
 * resets it. The import matches each file line to a t_data row by SKU and runs one UPDATE per
 * line.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;

using TelneRo;

namespace Soda
{
    public static class CIxnolor
    {
        static private string GIFT_TEXT1 = " would make the perfect addition to your home or office or gift recipient.";
        static private string GIFT_TEXT2 = "This licensed Fine Art Print was reproduced on Premium Heavy Stock Paper which captures all the vivid colors and details of the original. This magnificent Fine Art Poster Print is ready for hanging or framing and ships in an oversized tube for maximum protection.";
        /// <summary>
        /// GIFT_TEXT is GIFT_TEXT1 followed by a longer print description; ExportAmazon appends it
        /// to the product description for code 1005, while Formula uses only GIFT_TEXT1.
        /// </summary>
        static private string GIFT_TEXT = " would make the perfect addition to your home or office or gift recipient." +
            "This licensed Fine Art Print was reproduced on Premium Heavy Stock Paper which captures all the vivid colors and details of the original. This magnificent Fine Art Poster Print is ready for hanging or framing and ships in an oversized tube for maximum protection.";

        /// <summary>
        /// Template workbooks, looked up relative to the current directory, that the spreadsheet
        /// exports copy over EXPORT_NAME before filling them.
        /// </summary>
        static private string IXNOLOR_AMAZON = "Amazon_Model.xlsx";
        static private string IXNOLOR_WALLMART = "Wallmart_Model.xlsx";
        /// <summary>
        /// Every export, the CSV one included, writes this same file, so each run replaces the
        /// previous output.
        /// </summary>
        static private string EXPORT_NAME = "Export.xlsx";
        static private string EXPORT_SEP = ";";

        /// <summary>
        /// Side outputs of GetAmazonData and GetWallmartData: a constant cell text for the last
        /// column asked for, or null when that column takes no constant.
        /// </summary>
        static public string m_Amazon;
        static public string m_WM;
        
        static private string IS_READY = "is ready for hanging or framing and you will enjoy viewing this Photo Print on your walls for many years to come.";
        static private string IS_READY_OPTIONS = "is ready for hanging or framing and please check the options above to see if you can purchase this Poster in a Laminated or Framed version directly from our company.";

        static private string PACK_FLAT = " Your Photo Print will ship flat in an oversized mailer for maximum protection.";
        static private string PACK_ROLLED = " Your Poster will ship rolled in an oversized tube for maximum protection.";
        static private string PACK_MAILER = " Your Poster will ship in an oversized mailer for maximum protection.";
        static private string GIFT = " would make the perfect addition to your home or office or gift recipient.";

        // Explications Ixnolor
        // \Licensed memorabilia\Sports Fan Shop By Team\Sports Fan Shop By Team\... "This"+NOM+" would make the perfect addition to your home or office"+Texte; default="Posters, Prints & Visual Artwork"
        // Voici les textes suivant la catégorie:
        static private string TX1 = " This superb Sports Photo is ready for hanging or framing and you will enjoy viewing this Photo Print on your walls for many years to come. Your Photo Print will ship flat in an oversized mailer for maximum protection.";
        static private string TX2 = " This superb Movie Poster is ready for hanging or framing and you will enjoy viewing this Photo Print on your walls for many years to come. Your Poster will ship rolled in an oversized tube for maximum protection.";
        static private string TX3 = " This superb Rolled Poster is ready for hanging or framing and please check the options above to see if you can purchase this Poster in a Laminated or Framed version directly from our company. Your Poster will ship in an oversized mailer for maximum protection.";
        static private string TX4 = " This licensed Fine Art Print was reproduced on Premium Heavy Stock Paper which captures all of the vivid colors and details of the original. This magnificent Fine Art Poster Print is ready for hanging or framing and ships in an oversized tube for maximum protection.";
        /// <summary>
        /// TX1 to TX5 are the category endings Formula picks by brand; each starts with a space so
        /// it can follow GIFT_TEXT1 directly.
        /// </summary>
        static private string TX5 = " This Poster Print is ready for hanging or framing and ships in an oversized tube for maximum protection.";

        /// <summary>
        /// Amazon datas
        /// </summary>

        // Modele
        static public int GetAmazonData(int num)
        {
            // Result contract: 1 to 999 is a grid column index, 1000 to 1005 asks the caller to
            // compute a value, and -1 means none; m_Amazon is reset so a constant from an earlier
            // call never leaks into this column.
            int id = -1;
            m_Amazon = null;

            // Each case sets either id or m_Amazon, never both; numbers not listed, and cases 14
            // and 15, give -1 with a null m_Amazon, which leaves the cell empty.
            switch (num)
            {
                case 0: m_Amazon = "2GW7D"; break;  // Catégorie: "Sports Posters & Prints"
                case 1: id = 2; break;
                case 2: m_Amazon = "WALL_ART"; break; // type de post. canonical; "WALL_ART"
                case 3: id = 1; break;  // SKU
                case 4: m_Amazon = "Ixnolor"; break;  // Marque
                case 9: m_Amazon = "ArtWork"; break;   // Sous-Catégorie:            "Facility manager/Architects Plans & Blueprints"
                case 10: m_Amazon = "Prints"; break;
                case 11: m_Amazon = "prints"; break;
                case 12: m_Amazon = "Unit"; break;   // unité: "Unit of the package, can have one or multiple pieces"
                case 13: m_Amazon = "Yes"; break;    // drm: "For digital products, device rights management. Indicates the presence of digital rights management (DRM) technology in a digital title.
                case 14: break;                     // PARENT CATEGORY A1, 
                case 15: break;                     // MAIN PARENT CATEGORY

                case 16: id = 5; break;             // Nom du produit, title
                // Codes 1000 and up are not grid columns; ExportAmazon turns them into computed
                // texts, and the CSV export writes nothing for them.
                case 17: id = 1000; break;          //  v. dim length" & width, v.dim heigth // dimensions du paquet
                case 18: id = 1001; break;          // title // dimensions du paquet
                case 19: id = 1002; break;          // parent-child product information
                case 20: id = 1003; break;          // attribut 1
                case 21: id = 1004; break;          // attribut 2
                case 22: id = 24; break;            // model
                case 37: m_Amazon = "Paper"; break;  // type de papier
                case 45: id = 1005; break;           // description produit, bullet point
                case 46: m_Amazon = "Medium"; break; // qualité d'impression
                case 49: m_Amazon = "Nature"; break; // sujet d'art
                case 55: m_Amazon = "Unframed"; break; // mode d'affichage
                case 62: m_Amazon = "Historical"; break; // période d'art
                case 69: m_Amazon = "Portrait"; break; // Format d'affichage
                case 70: m_Amazon = "Unframed"; break; // Orientation d'affichage
                case 71: m_Amazon = "Unframed"; break; // Conteneur d'affichage
                case 94: m_Amazon = "No"; break; // périssable
                case 105: m_Amazon = "Portrait"; break; // orientation
                // Cases 108 and 177 both read grid column 6, so length and width get the same
                // value.
                case 108: id = 6; break;    // longueur, v.dim length
                case 109: m_Amazon = "Inches"; break;  // unité longueur, length-unit
                case 136: m_Amazon = "Not applicable"; break;   // traitement de l'image
                case 149: m_Amazon = "0.50"; break; // diamètre tube : yes
                case 177: id = 6; break;    // largeur, v.dim width
                case 179: id = 7; break;    // hauteur, v.dim heigth
                case 182: m_Amazon = "28.00"; break;    // Unité portée, shipping weight
                case 220: id = 18; break;    // code etat
                case 236: m_Amazon = "28.00"; break;    // pkg weight
                case 237: m_Amazon = "Inches"; break;   // pkg dim longueur, pkg length unit
                case 238: m_Amazon = "2.0"; break;      // pkg height 
                case 239: m_Amazon = "Inches"; break;   // pkg longueur
                case 240: m_Amazon = "2.0"; break;      // pkg height
                case 241: m_Amazon = "Inches"; break;   // pkg width unit
                case 242: m_Amazon = "1.0"; break;       // pkg width
                case 243: m_Amazon = "Pounds"; break;       // pkd unit
                case 248: m_Amazon = "1"; break;
            }
            return id;
        }
        
        /// <summary>
        /// Export to Amazon version CSV
        /// </summary>
        static public int ExportAmazonVersionCSV(DataGridView DGV)
        {
            // Writes the CSV form of the export: one header line, then one line per grid row with
            // one field per header column.
            StreamWriter file = null;

            try
            {
                // A writer that cannot be created returns 1 without writing anything.
                file = new StreamWriter(EXPORT_NAME);
            }
            catch
            {
                return 1;
            }

            try
            {
            // header
            string str = FendatraFile.FileToString("HeaderAmazon.txt");
            // The header line is copied as read; its number of ';'-separated names sets how many
            // fields each data row gets.
            file.WriteLine(str);

            string[] cols = str.Split(';');

            foreach (DataGridViewRow rw in DGV.Rows)
            {
                for (int i = 0; i < cols.Length; i++)
                {
                    int index = GetAmazonData(i);
                    // The range test skips -1 and the computed codes, so only real grid columns
                    // are read here.
                    if (index > 0 && index < 1000) file.Write(rw.Cells[index].Value.ToString());
                    if (m_Amazon != null) file.Write(m_Amazon);
                    // A separator follows every field, the last one included, so each data line
                    // ends with ';'.
                    file.Write(EXPORT_SEP);
                }
                file.WriteLine("");
            }
            }
            finally
            {
                // The writer is closed even when a row throws; the exception then propagates and
                // the file is not launched.
                file.Close();
            }

            Tools.Launcher(EXPORT_NAME, true);
            return 0;
        }

        /// <summary>
        /// Fills a copy of the Amazon template with the grid rows, 193 columns per row; returns 0
        /// on success and 1 when the copy, the open or a cell write fails.
        /// </summary>
        static public int ExportAmazon(DataGridView DGV)
        {
            int count = 193;
            int status;
            CExcelDoc doc;

            try
            {
                // File.Delete does not throw when the file is missing, so a failure here mostly
                // comes from the copy, for example a missing template.
                File.Delete(EXPORT_NAME);
                File.Copy(IXNOLOR_AMAZON, EXPORT_NAME);
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
                return 1;
            }

            doc = new CExcelDoc();
            // CExcelDoc receives an absolute path built from the current directory, the same
            // directory the template was copied into.
            status = doc.OpenExcelDocument(Environment.CurrentDirectory + "\\" +EXPORT_NAME);
            if(status != 0)
            {
                MessageBox.Show("Open error: " + doc.m_Message);
                return 1;
            }

            // Data starts at sheet row 15; the rows above belong to the template.
            int row = 15;
            try
            {
            foreach (DataGridViewRow rw in DGV.Rows)
            {
                for (int i = 0; i < count; i++)
                {
                    string str = null;
                    int index = GetAmazonData(i);

                    if(index > 0)
                    {
                        // Code 1000 takes grid column 5, converts it with Tools.ConvToDecimal3 and
                        // scales it by 0.7 with two decimals, so 20 gives "14.00" and 5 gives
                        // "03.50" because of the two-digit integer format.
                        if(index == 1000) // length+width+ heigth
                        {
                            str = rw.Cells[5].Value.ToString();
                            decimal value = Tools.ConvToDecimal3(str);
                            str = (value * 0.7M).ToString("00.00");
                        }
                        else if(index == 1001)
                        {
                            // Codes 1001 to 1004 prefix a fixed label to one grid column, for
                            // instance "Paper Size-" before column 41.
                            str = "Title- " + rw.Cells[42].Value.ToString();
                        }
                        else if (index == 1002)
                        {
                            str = "Product Type-" + rw.Cells[43].Value.ToString();
                        }
                        else if (index == 1003)
                        {
                            str = "Paper Size-" + rw.Cells[41].Value.ToString();
                        }
                        else if (index == 1004)
                        {
                            str = "Licensor: " + rw.Cells[13].Value.ToString();
                        }
                        else if (index == 1005)
                        {
                            // Code 1005 builds the description from grid column 35 followed by
                            // GIFT_TEXT.
                            str = rw.Cells[35].Value.ToString() + GIFT_TEXT;
                        }
                        else str = rw.Cells[index].Value.ToString();
                    }
                    // A constant from the mapper replaces any grid value, and cells with neither
                    // are not written at all.
                    if (m_Amazon != null) str = m_Amazon;
                    if (str != null)
                    {
                        // Sheet columns are 1-based while mapper numbers start at 0, hence i + 1.
                        status = doc.Write(row, i + 1, str);
                        CLog.Trace(row.ToString() + ":" + (i + 1) + " = " + str);
                    }
                }
                // status holds the result of the last cell written in the row; a non-zero value
                // stops the export after that row.
                if(status != 0)
                {
                    break;
                }
                row++;
            }
            }
            finally
            {
                // The document is closed on every path, including an exception thrown while
                // reading a grid cell.
                doc.CloseExcelDocument(false);
            }
            // On a write failure the file is not launched and 1 is returned.
            if (status != 0) return 1;
            Tools.Launcher(EXPORT_NAME, true);
            return 0;
        }

        /// <summary>
        /// Wallmart
        /// </summary>
        static public int GetWallmartData(int num)
        {
            // Same contract as GetAmazonData with m_WM: grid index, computed code 1000 to 1002, or
            // a constant.
            int id = -1;
            m_WM = null;

            switch (num)
            {
                // Cases 3 and 80 both read grid column 2.
                case 3: id = 2; break;  // titile
                case 4: id = 1; break;  // SKU
                case 5: m_WM = "EAN"; break;  // Identifier type
                case 6: id = 9; break;      // heigth
                case 7: id = 5; break;      // width
                case 8: id = 14; break;      // Paper type
                case 9: m_WM = "1"; break;  // quantity
                case 10: id = 1001; break;  // image url
                case 11: id = 1002; break;  // mainproduct description
                case 31: m_WM = "Unisex"; break;
                case 32: id = 24; break;
                // Code 1000 is the size text; 1001 is the image link and 1002 the description
                // built by Formula.
                case 25: id = 1000; break;
                case 34: id = 13; break;
                case 42: id = 17; break;
                case 80: id = 2; break;
                case 113: m_WM = "Premium Heavy Stock Paper"; break;    // brand
            }
            return id;
        }

        /// <summary>
        /// Builds the description as title + GIFT_TEXT1 + an ending chosen by brand; for example
        /// brand "photofile" matches "PHOTOFILE" after ToUpper and gets TX1, and any unknown brand
        /// gets TX5.
        /// </summary>
        static private string Formula(string brand, string title)
        {
            string str = title + GIFT_TEXT1;
            switch (brand.ToUpper())
            {
                case "PHOTOFILE": str += TX1;break;
                case "POP CULTURE GRAPHICS": str += TX2;break;
                case "POSTERS": str += TX3 ; break;
                case "IXNOLOR": str += TX4; break;
                default: str += TX5; break;
            }
            return str;
        }

        static public int ExportWallmart(DataGridView DGV)
        {
            // Same flow as ExportAmazon, with the Walmart template, mapper and computed codes.
            int count = 193;
            int status;
            CExcelDoc doc;

            try
            {
                File.Delete(EXPORT_NAME);
                File.Copy(IXNOLOR_WALLMART, EXPORT_NAME);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 1;
            }

            doc = new CExcelDoc();
            status = doc.OpenExcelDocument(Environment.CurrentDirectory + "\\" + EXPORT_NAME);
            if (status != 0)
            {
                MessageBox.Show("Open error: " + doc.m_Message);
                return 1;
            }

            int row = 15;
            try
            {
            foreach (DataGridViewRow rw in DGV.Rows)
            {
                for (int i = 0; i < count; i++)
                {
                    string str = null;
                    int index = GetWallmartData(i);

                    if (index > 0)
                    {
                        switch (index)
                        {
                            case 1000: // width & height
                                // Size joins grid columns 6 and 7, so 24 and 36 give "24 X 36".
                                str = rw.Cells[6].Value.ToString() +  " X "+ rw.Cells[7].Value.ToString();                                
                                break;

                            case 1001:
                                str = rw.Cells[18].Value.ToString();
                                // Column 18 holds the link with an "ITEMIMAGEURL1=" prefix, which
                                // is removed to leave only the link.
                                str = str.Replace("ITEMIMAGEURL1=", "");
                                break;

                            case 1002:
                                // Grid column 14 is passed as the brand and column 1 as the title.
                                str = Formula(rw.Cells[14].Value.ToString(), rw.Cells[1].Value.ToString());
                                break;

                            default: str = rw.Cells[index].Value.ToString(); break;
                        }

                    }
                    // As in the Amazon export, a constant overrides the grid value and empty cells
                    // are skipped.
                    if (m_WM != null) str = m_WM;
                    if (str != null)
                    {
                        status = doc.Write(row, i + 1, str);
                        CLog.Trace(row.ToString() + ":" + (i + 1) + " = " + str);
                    }
                }
                // The export stops after the first row whose last written cell failed.
                if (status != 0)
                {
                    break;
                }
                row++;
            }
            }
            finally
            {
                doc.CloseExcelDocument(false);
            }
            if (status != 0) return 1;
            Tools.Launcher(EXPORT_NAME, true);
            return 0;
        }

        static public void ImportCustomIxnolor(Form parent, SODA.CSODALib m_Lib)
        {
            // Nothing happens unless the user confirms and then picks a file.
            bool exec = Local.MyQuestion(parent, "Import updates from file ?");
            if (!exec) return;

            string pathfile = FendatraFile.BrowseOpen("TXT|*.txt|CSV|*.csv");
            if (!Tools.IsValidString(pathfile)) return;

            // Only the header line is read here, to find the separator and the column names.
            StreamReader file = new StreamReader(pathfile);
            string str = file.ReadLine();
            file.Close();

            char sep = FendatraFile.GetSeparator(str);
            string[] header = str.ToUpper().Split(sep);
            // The test runs on the uppercased header, so "sku" or "Sku" are accepted too.
            if (!header.Contains("SKU"))
            {
                MessageBox.Show("No SKU column found in your file");
                return;
            }

            // Counts every line after the header, blank ones included, to size the progress bar.
            int lgh = 0;
            file = new StreamReader(pathfile);
            file.ReadLine();
            while (file.ReadLine() != null) lgh++;
            file.Close();

            for (int i = 0; i < header.Length; i++)
            {
                // Header names become database column names: spaces turn into underscores, and
                // SIZE and CONDITION get a trailing underscore to match the table's columns.
                header[i] = header[i].Replace(" ", "_");
                if (header[i] == "SIZE") header[i] = "SIZE_";
                if (header[i] == "CONDITION") header[i] = "CONDITION_";
            }

            m_Lib.Open();
            // Column names of t_data are read once and uppercased so the check below ignores case.
            List<string> col = m_Lib.GetColumnsNameFromTable("t_data", 'A');
            m_Lib.Close();

            // verif the columns name
            for (int i = 0; i < col.Count; i++) col[i] = col[i].ToUpper();
            // Every header name missing from t_data is gathered into one comma-separated list so
            // the user sees them all at once.
            string str_err = "";
            foreach (string col2 in header)
            {
                if (!col.Contains(col2))
                {
                    if (Tools.IsValidString(str_err)) str_err += ", ";
                    str_err += col2;
                }
            }
            // Any unknown column aborts the import before a single update runs.
            if (Tools.IsValidString(str_err))
            {
                str_err = "Some columns in your file doesn't exist in your database :\r\n" + str_err;
                MessageBox.Show(str_err);
                return;
            }

            // Position of the SKU field in each data line, found in the renamed header.
            int pos_sku = Array.IndexOf(header, "SKU");
            file = new StreamReader(pathfile);
            // The file is reopened and its header line skipped before the data loop.
            str = file.ReadLine();
            int count = 1, error = 0;
            string str_err2 = "";

            UC_ProgressBar pg = new UC_ProgressBar();
            pg.Set(parent, lgh, "Update in progress...");
            try
            {
                m_Lib.Open();

                while (!file.EndOfStream)
                {
                    int status = 0;
                    str = file.ReadLine();
                    // Blank lines and lines without the separator are skipped silently and do not
                    // count as errors.
                    if (!Tools.IsValidString(str) || !str.Contains(sep))
                    {
                        continue;
                    }

                    string[] line = str.Split(sep);
                    count++;
                    // A line whose field count differs from the header is logged and skipped
                    // without updating the progress bar.
                    if (line.Length != header.Length)
                    {
                        str_err2 += "Line " + count + " : invalid datas\r\n";
                        error++;
                        continue;
                    }

                    // sku
                    string sku = line[pos_sku];

                    // The SET list holds every non-SKU field that is not empty, each quoted after
                    // Tools.FilterApos; empty fields are left out so they keep their stored value.
                    string assignments = "";
                    for (int i = 0; i < header.Length; i++)
                    {
                        if (header[i].ToUpper() == "SKU") continue;
                        if (!Tools.IsValidString(line[i])) continue;
                        if (Tools.IsValidString(assignments)) assignments += ",";
                        assignments += header[i] + "='" + Tools.FilterApos(line[i]) + "'";
                    }

                    // The SKU must already exist in t_data; the import only updates and never
                    // inserts.
                    string sql = "SELECT SKU FROM t_data WHERE SKU ='" + Tools.FilterApos(sku) + "'";
                    object obj = m_Lib.GetValue(sql);
                    if (obj == null)
                    {
                        str_err2 += "Line " + count + " : SKU not found in the software\r\n";
                        error++;
                        pg.StepForward();
                        continue;
                    }

                    // One UPDATE per line, keyed by the same filtered SKU.
                    sql = "UPDATE t_data SET " + assignments;
                    sql += " WHERE sku = '" + Tools.FilterApos(sku) + "'";
                    status = m_Lib.NonQuery(sql);
                    // A failed update is logged and counted, and the loop goes on with the next
                    // line.
                    if (status != 0)
                    {
                        str_err2 += "Line " + count + " : error updating datas\r\n";
                        error++;
                    }
                    pg.StepForward();
                }
            }
            catch (Exception e)
            {
                // Any exception closes the progress bar, the database and the file, shows the
                // message and skips the summary.
                pg.Close();
                m_Lib.Close();
                file.Close();
                MessageBox.Show(e.Message);
                return;
            }

            m_Lib.Close();
            file.Close();

            // With 10 counted lines and 2 errors the summary reads 10 lines read, 8 success, 2
            // errors ignored.
            string success = "Update finished, " + (count - 1) + " lines read";
            success += "\r\n" + (count - 1 - error) + " success";
            success += "\r\n" + error + " errors ignored";
            MessageBox.Show(success);

            if (Tools.IsValidString(str_err2))
            {
                // Per-line errors go to a file under .\TEMP that is then opened for the user.
                string tempfile = ".\\TEMP\\UpdateSodaErrors.txt";
                StreamWriter file2 = new StreamWriter(tempfile);
                file2.WriteLine(str_err2);
                file2.Close();
                Tools.Launcher(tempfile);
            }
        }

    }
}
