/*
 * Reconciles supplier invoices read from PDF files against customer orders stored through
 * LibSOLBENO, and records the outcome in each order's comment. LaunchOrderComparison drives the
 * flow: it reads an order number from each chosen PDF and parses the invoice lines into
 * "reference|quantity|price" strings headed by an invoice label. It then hands them, with the
 * order's stored lines, to CompareInvoiceAndOrderMeltavan, which updates received quantities and
 * builds the report text. Invoices recognised as REHAU take a separate path, where one PDF can
 * cover several orders grouped by the ARK- number on each item. All methods share one LibSOLBENO
 * instance, opened and closed around each unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public class COrderMeltavan
    {
        /// <summary>
        /// Shared by every method in the class. CheckIfOrderExistsMeltavan opens and closes it
        /// itself, and both callers look up the order before their own Open call.
        /// </summary>
        LibSOLBENO m_SOLBENO = new LibSOLBENO();
        /// <summary>
        /// Processes each selected PDF on its own. Failing to find an order number, the order or
        /// invoice lines shows a message and moves on to the next file without touching the
        /// database.
        /// </summary>
        public void LaunchOrderComparison()
        {
            // This function compares the invoice received and the customer order
            string[] FileNames = SelectFilesToCompareMeltavan();
            if (FileNames == null)
                return;

            foreach (string FileName in FileNames)
            {
                int Id = ExtractOrderIdFromPDFMeltavan(FileName);
                // -999 is the value ExtractOrderIdFromPDFMeltavan returns when a line mentions
                // REHAU before any REIMPEX or ARK- line. Those files are handled entirely by
                // ExtractRehauMeltavan.
                if (Id == -999)
                { 
                    // Warning - This is Meltavan invoice from REHAU
                    ExtractRehauMeltavan(FileName);
                    continue;
                }
                if (Id == 0)
                {
                    // The function was unable to retrieve an order number
                    MessageBox.Show("No order Id found in the file \n" + FileName);
                    continue;
                }

                // Open the order
                COrder Order = CheckIfOrderExistsMeltavan(Id);
                if (Order == null)
                {
                    MessageBox.Show("The order " + Id .ToString() + "\n extracted from file \n" + FileName + "\n was not found");
                    continue;
                }

                // Get all the lines of the invoice imported
                List<string> ImportedArticles = GetArticlesFromFileMeltavan(FileName);
                if (ImportedArticles.Count == 0)
                {
                    MessageBox.Show("No article found in the file \n" + FileName);
                    continue;
                }
                // The continue statements inside the try still pass through finally, so the
                // connection is closed whether the file is skipped, compared or throws.
                m_SOLBENO.Open();
                try
                {
                bool Restart = false;
                
                // Check if the invoice is already imported
                if (Order.comment.Contains(ImportedArticles[0]))
                {
                    // The first element is the invoice header: the invoice number, plus any
                    // unknown-reference notes added by MeltavanVBH. Finding it already in the
                    // comment means this invoice was written before. Declining skips the file;
                    // accepting sets Restart so the comparison does not add the quantities to the
                    // received total again.
                    if (!Local.MyQuestion(new Form(), "This Invoice has already been imported. \nWould you like to re-import it ?", false))
                    {
                        continue;
                    }
                    Restart = true;
                }

                // Write the invoice number in the order comment
                if(Tools.IsValidString(Order.comment)) 
                    Order.comment += "\r\n";
                // The header is appended even on re-import, so the comment then holds it twice.
                Order.comment = Order.comment + "Import - " + ImportedArticles[0];
                // Removing the header leaves only article lines, because the comparison splits
                // every element as a reference|quantity|price triple.
                ImportedArticles.Remove(ImportedArticles[0]);

                // Gathers all the order lines (from SOLBENO)
                List<CColis> OrderedArticles = m_SOLBENO.RecupAllColisFromOperation(Id);

                // Comparaison invoice vs order
                string str = CompareInvoiceAndOrderMeltavan(ImportedArticles, OrderedArticles, Restart);

                // Add it if the comment line of the order
                Order.comment += str;

                // Save the changes
                m_SOLBENO.UpdateOrder(Order);
                }
                finally
                {
                    m_SOLBENO.Close();
                }
                
            }
        }

        /// <summary>
        /// Walks the REHAU invoice text item by item, with k as the line cursor and repere as the
        /// expected item number (10, 20, 30, …). Consecutive items carrying the same ARK- order
        /// number are gathered into one list. When the number changes, or when the "Bendra suma"
        /// total line is reached, the gathered list is sent to launchComparisonRehauMeltavan.
        /// </summary>
        void ExtractRehauMeltavan(string File)
        {
            // Extract the native textfrom the pdf
            FendatraPdf PdfDoc = new FendatraPdf();
            string FileContent = PdfDoc.GetFromPdf(File);
            string[] Lines = FileContent.Split('\n');

            FendatraFile.StringToFile(FileContent, "meltavan.txt");

            // Scanning starts at the fifth line. Item numbers start at 10 and grow by 10 for each
            // item accepted or ignored.
            int k = 4;
            int repere = 10;

            // Create a list of articles imported
            List<string> ImportedArticles = new List<string>();
            ImportedArticles.Add("Import REHAU");

            // repere ID of the csharp order
            // indicator - in Coef is used to update the comment
            int repereID = 0;
            // Counts items skipped since the last accepted one, so the item number reported for a
            // missing order can be moved back past them.
            int nbLineIgnored = 0;
            string Serie = "";

            while (k < Lines.Length)
            {
                // The total line ends the item list. When articles beyond the header are gathered,
                // the last group is compared and the method stops. Example: items 10–30 belong to
                // one order, so repere is 40 and 40 is passed; the callee subtracts 10 and would
                // report item 30.
                if (Lines[k].Contains("Bendra suma") && ImportedArticles.Count > 1)
                {
                    launchComparisonRehauMeltavan(repereID, ImportedArticles, File,repere - nbLineIgnored*10);
                    return;
                }
                if (Serie == "")
                {
                    // The series is taken once, as the last word of the first line containing both
                    // "PVM" and "Ser LT". It becomes part of the header that is written to the
                    // comment and checked for re-import.
                    if (Lines[k].Contains("PVM") && Lines[k].Contains("Ser LT"))
                    {
                        string[] chain = Lines[k].Split(' ');
                        Serie = chain[chain.Length - 1];
                        ImportedArticles[0] += " " + Serie;
                    }
                }

                // Each item starts with a line containing "sakymo", which carries the order
                // number. The line after it begins with the item number.
                if (!Lines[k].Contains("sakymo")) 
                {
                    k++;
                    continue;
                }

                string line = Lines[k++];
                string[] chain2 = Lines[k++].Split(' ');
                int trash = Tools.ConvToInt(chain2[0]);
                // Both lines are consumed before the item number is checked, so a pair whose
                // number differs from repere is skipped without advancing repere.
                if (trash != repere) continue;

                // Treat this line
                string[] chain1 = line.Split(' ');
                bool ok = false;
               
                // Search an order number on the line
                int curID = 0;
                // Only the first ARK- word counts; the text after the prefix is parsed as the
                // order ID.
                foreach (string str in chain1)
                {
                    if (str.Contains("ARK-"))
                    {
                        ok = true;
                        string str1 = str.Replace("ARK-", "");
                        curID = Tools.ConvToInt(str1);
                        break;
                    }
                }
                // An item without an order number is skipped, but repere still advances so the
                // next item can match.
                if (ok == false)
                {
                    MessageBox.Show("No order number found on E.Nr " + repere.ToString() + "\r\nThe line will be ignored");
                    repere += 10;
                    nbLineIgnored++;
                    continue;
                }


                // Comparaison with the current order
                if (ImportedArticles.Count > 1 && curID != repereID)
                    launchComparisonRehauMeltavan(repereID, ImportedArticles, File,repere - nbLineIgnored * 10);
                // Example for the value passed just above: items 10–30 are for order A, item 40 is
                // ignored and item 50 is for order B. At 50 it passes 50 − 1×10 = 40, and after
                // its −10 the message names item 30, the last item of order A. The counter resets
                // only after an accepted item.
                nbLineIgnored = 0;

                // Prepare the current line when the new ID is different than the repereID

                string reference = chain2[1];
                // Fixed word positions on the item's second line: the reference is word 1, the
                // quantity word 5 and the line total word 8. Dots are stripped from quantity and
                // total before parsing.
                string qty = chain2[5];
                string total = chain2[8];
                total = total.Replace(".", "");

                qty = qty.Replace(".", "");

                // The unit price is derived as total divided by quantity, e.g. a total of 125 over
                // 10 units gives 12.5.
                decimal d = Tools.ConvToDecimal(total) / Tools.ConvToDecimal(qty);

                // Because repereID starts at 0, the first item starts a new list unless its own
                // order number parses to 0.
                if (repereID == curID)
                {
                    // Add the new line
                    ImportedArticles.Add(reference + "|" + qty + "|" + d.ToString());
                    repere += 10;
                    continue;
                }

                // Restart a new list
                ImportedArticles = new List<string>();
                // Every group gets the same header, "Import REHAU " plus the series, which is what
                // the re-import check looks for in each order's comment.
                ImportedArticles.Add("Import REHAU " + Serie);
                repereID = curID;

                // Add the new line
                ImportedArticles.Add(reference + "|" + qty + "|" + d.ToString());
                repere += 10;
            }
        }

        /// <summary>
        /// Compares one REHAU group with its order in the same steps as the per-file path of
        /// LaunchOrderComparison. repere arrives already moved back past ignored items and is only
        /// used, minus 10, in the not-found message.
        /// </summary>
        void launchComparisonRehauMeltavan(int Id, List<string> importedArticles, string File,int repere)
        {
            bool Restart = false;

            COrder Order = CheckIfOrderExistsMeltavan(Id);
            if (Order == null)
            {
                repere = repere - 10;
                MessageBox.Show("The order " + Id.ToString() + " on  line n° "+ repere.ToString() +"\n extracted from file \n" + File + "\n was not found");
                return ;
            }

            // Open connection
            m_SOLBENO.Open();
            try
            {

            // Check if the invoice is already imported
            if (Order.comment.Contains(importedArticles[0]))
            {
                if (!Local.MyQuestion(new Form(), "This Invoice has already been imported. \nWould you like to re-import it ?", false))
                {
                    return ;
                }
                Restart = true;
            }

            // Write the invoice number in the order comment
            Order.comment = Order.comment + "\r\n" + importedArticles[0];
            // Unlike the main path, the header always gets a leading line break, even on an empty
            // comment. Removing it mutates the caller's list, which ExtractRehauMeltavan replaces
            // right afterwards or abandons by returning.
            importedArticles.Remove(importedArticles[0]);

            // Gathers all the order lines (from SOLBENO)
            List<CColis> OrderedArticles = m_SOLBENO.RecupAllColisFromOperation(Id);

            // Comparaison invoice vs order
            string str = CompareInvoiceAndOrderMeltavan(importedArticles, OrderedArticles, Restart);

            // Add it if the comment line of the order
            Order.comment += str;

            // Save the changes
            m_SOLBENO.UpdateOrder(Order);
            }
            finally
            {
                m_SOLBENO.Close();
            }

        }

        /// <summary>
        /// Matches each invoice line to the first order line with the same reference. Each line
        /// adds one "\r\n"-prefixed report entry: a missing reference, quantity or price
        /// differences, or OK. Matched lines have their received quantity written back through
        /// LibSOLBENO.
        /// </summary>
        string CompareInvoiceAndOrderMeltavan(List<string> ImportedArticles, List<CColis> OrderedArticles, bool Restart = false)
        {
            // This functions makes a looop on all the imported articles
            // Compare them with the order lines
            // Returns a string containing all the modifications
            string final = "";

            
            // Sorts the caller's list in place by whole string, which orders the report by the
            // leading reference.
            ImportedArticles.Sort();

            foreach (string line in ImportedArticles)
            {
               
                string[] label = line.Split('|');
                string reference = label[0];
                decimal quantity = Tools.ConvToDecimal3(label[1]);
                decimal price = Tools.ConvToDecimal3(label[2]);
                // Prices are rounded to two decimals before the exact comparison with prix, e.g.
                // 3.456 becomes 3.46. Math.Round uses banker's rounding here, so 2.345 becomes
                // 2.34.
                price = Math.Round(price, 2);

                int i = 0;
                bool OK = true;
                bool found = false;
                // Search the ref on lines
                foreach (CColis article in OrderedArticles)
                {
                    if (article.reference == reference)
                    {
                        // i ends as the position of the first order line whose reference matches.
                        i = OrderedArticles.IndexOf(article);
                        found = true;
                        break;
                    }
                }
                

                // A reference missing from the order is only reported; nothing is written for it.
                if (!found)
                {
                    final = final + "\r\n !!! Reference " + reference + " not found in this order";
                    continue;
                }

                CColis actualLine = OrderedArticles[i];

                // Quantity and price are checked separately, so one line can give two warnings. OK
                // is written only when both match.
                if (quantity != actualLine.quantite)
                {
                    final = final + "\r\n !!! Reference " + reference + " : Quantity received different than ordered";
                    final = final + "(Ordered=" + actualLine.quantite.ToString() + " Received=" + quantity.ToString() + ")";
                    OK = false;
                }

                if (price != actualLine.prix)
                {
                    final = final + "\r\n !!! Reference " + reference + " : Price difference";
                    final = final + "(Ordered=" + actualLine.prix.ToString() + " Received=" + price.ToString() + ")";
                    OK = false;
                }

                if (OK)
                {
                    final = final + "\r\n OK - Reference " + reference;
                }

                // Add the received quantity
                // In case of restart, remove them
                if(!Restart)
                    actualLine.reel += quantity;

                // Update the catalog
                m_SOLBENO.UpdateColis(actualLine);
                // On a first import reel was increased just above; on a restart it is left as it
                // was. On a restart Operation3 also gets the negated quantity before the positive
                // call that every matched line receives.
                if (Restart)
                    m_SOLBENO.Operation3(reference, -quantity);
                m_SOLBENO.Operation3(reference, quantity);
           }

            return final;
        }

        /// <summary>
        /// The text's header picks the parser: "FAKTŪRA" on the first line selects MeltavanVBH, and
        /// "REIMPEX" in any of the first ten lines selects MeltavanREIMPEX. REIMPEX wins when both
        /// match, since it runs second. With neither the list stays empty, which the caller reports
        /// as no article found.
        /// </summary>
        List<string> GetArticlesFromFileMeltavan(string File)
        {
            List<string> Result = new List<string>();
            // Prepares the return value
            FendatraPdf PdfDoc = new FendatraPdf();
            string FileContent = PdfDoc.GetFromPdf(File);
            string[] Lines = FileContent.Split('\n');
            
            // The extracted text is also written to meltavan.txt, as in the other two PDF readers.
            FendatraFile.StringToFile(FileContent, "meltavan.txt");
            // General variables
            if ((Lines[0].Contains("FAKTŪRA")))
                Result = MeltavanVBH(Lines, File);

            for (int k = 0; k < 10; k++)
                if (Lines[k].Contains("REIMPEX"))
                {
                    Result = MeltavanREIMPEX(Lines, File);
                    break;
                }

            return Result;
        }

        /// <summary>
        /// Reads a REIMPEX invoice. The second line becomes the header, and every line after the
        /// one containing "be PVM" up to the one containing "Suma" is an article. Words are counted
        /// from the end, e.g. "A1 Pipe 5 vnt 2.50 12.50" gives quantity 5 (fourth from last) and
        /// price 2.50 (second from last).
        /// </summary>
        List<string> MeltavanREIMPEX(string[] Lines, string File)
        {

            // Prepares the return value
            List<string> Result = new List<string>();

            // General variables
            int repere = 0;
            string Invoice_Number;

            // Looks for the Invoice Number
            Invoice_Number = Lines[1];

            // Creates the first return value - Invoice Number
            Result.Add(Invoice_Number);

            // Look for the details list beginning
            while (!Lines[repere].Contains("be PVM")) repere++;

            // We are on the "be PVM"
            repere++;

            // Looking for each valid line until we reach the totaLine
            while (!Lines[repere].Contains("Suma"))
            {
                string[] words = Lines[repere].Split(' ');
                string reference = words[0];
                string quantity = words[words.Length - 4];
                string price = words[words.Length - 2];

                Result.Add(reference + "|" + quantity + "|" + price);
                repere++;
            }

            return Result;
        }

        /// <summary>
        /// Reads a "FAKTŪRA" invoice: the header comes from the second line, then the article lines
        /// up to the "viso EUR:" total. The connection stays open for the whole scan because each
        /// candidate reference is looked up in the product catalog.
        /// </summary>
        List<string> MeltavanVBH(string[] Lines, string File)
        {

            // Prepares the return value
            List<string> Result = new List<string>();

            // General variables
            int repere = 0;
            string Invoice_Number;

            // Store the Invoice Number
            Invoice_Number = Lines[1];

            // Creates the first return value - Invoice Number
            Result.Add(Invoice_Number);

            while (!Lines[repere++].Contains("vnt.")) ;

            // Searching all references
            m_SOLBENO.Open();

            // Looking for each valid line until we reach the totaLine
            while (true)
            {
                // The post-increment in the search above leaves repere one past the first "vnt."
                // line, so that line itself is never parsed as an article.
                string line = Lines[repere++];
                if (line.Contains("viso EUR:"))
                {
                    break;
                }
                // Possible line with a quantity
                string correctRef = "";
                string ref1 = "";
                string ref2 = "";
                string quantity = "";
                string unitprice = "";
                // Only lines with a " vnt. ", " kompl. " or " m. " unit marker hold articles.
                // Lines containing "Kiekis PVM" are excluded even when they carry a marker.
                if ((line.Contains(" vnt. ") || line.Contains(" kompl. ") || line.Contains(" m. ")) && !line.Contains("Kiekis PVM"))
                {
                    // Retrieves the reference number
                    string[] list = line.Split(' ');
                    ref1 = list[1];
                    ref2 = list[2];
                    // The reference may be the second or third word; the first one found in the
                    // catalog is used. When neither is found the line is dropped and a note is
                    // added to the header, so it reaches the order comment.
                    if (m_SOLBENO.GetProductByReference(ref1) != null)
                        correctRef = ref1;
                    else if (m_SOLBENO.GetProductByReference(ref2) != null)
                        correctRef = ref2;
                    else
                    {
                        MessageBox.Show("Unknown Reference " + ref1 + " or " + ref2 + " in \n" + File);
                        Result[0] += "\r\n Unknown Reference " + ref1 + " or " + ref2;
                        continue;
                    }
                    string cut = "";
                    // Quantity and unit price are the first two words after the unit marker. For
                    // example "… vnt. 1.200 3,50" gives quantity 1200 once dots are stripped, and
                    // unit price 3,50 left as written.
                    if (line.Contains("vnt."))
                        cut = Tools.CutStringAfter(line, " vnt. ");
                    else if (line.Contains("kompl."))
                        cut = Tools.CutStringAfter(line, " kompl. ");
                    else if (line.Contains("m."))
                        cut = Tools.CutStringAfter(line, " m. ");
                    cut = cut.Trim();
                    string[] listBis = cut.Split(' ');
                    if(listBis.Length!=0)
                        quantity = listBis[0];
                    quantity = quantity.Replace(".", "");
                    if(listBis.Length>1)
                        unitprice = listBis[1];
                }
                // Lines without a marker leave correctRef empty and add nothing.
                if (correctRef != "")
                    Result.Add(correctRef + "|" + quantity + "|" + unitprice);
            }

            m_SOLBENO.Close();
            return Result;
        }

        /// <summary>
        /// Returns the chosen PDF paths, or null when the dialog closes without OK, which ends
        /// LaunchOrderComparison at once.
        /// </summary>
        string[] SelectFilesToCompareMeltavan()
        {
            // Creates the openfile box
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Orders (*.pdf)|*.pdf";
            dialog.Title = "Select and Compare orders";
            dialog.Multiselect = true;

            // Launches the dialog box
            DialogResult drs = dialog.ShowDialog();
            if (drs != DialogResult.OK)
                return null;

            // Return the selected files
            return dialog.FileNames;
        }

        /// <summary>
        /// Returns the order number, 0 when none can be used, or -999 for REHAU invoices. Lines are
        /// read in order, and the first that mentions REIMPEX, REHAU or ARK- decides, with the
        /// checks tried in that order within each line.
        /// </summary>
        int ExtractOrderIdFromPDFMeltavan(string FileName)
        {
            string Id = "";
            // Read the PDF file
            FendatraPdf PdfDoc = new FendatraPdf();
            string FileContent = PdfDoc.GetFromPdf(FileName);
            string[] Lines = FileContent.Split('\n');
            
            FendatraFile.StringToFile(FileContent, "meltavan.txt");

            /// TREAT ALL THE INVOICES ///
            foreach (string str in Lines)
                if (str.Contains("REIMPEX"))
                {
                    // We're looking for the last order number in the file
                    for (int u = Lines.Length - 1; u > 0; u--)
                        if (Lines[u].Contains("ARK-"))
                        {
                            // The backward search stops before the first line and uses the last
                            // line containing ARK-. More than one ARK- word on that line aborts
                            // with a message and 0.
                            string[] words = Lines[u].Split(' ');
                            int match = 0;
                            string SecondID = "";
                            foreach(string chain in words)
                                if(chain.Contains("ARK-"))
                                {
                                    if (SecondID == "")
                                        SecondID = chain;
                                    match++;
                                }

                            if(match >1)
                            {
                                MessageBox.Show("There are multiple order numbers in this REIMPEX invoice.\r\nFile : " + FileName + "\r\nImport aborted");
                                return 0;
                            }

                            // The ID is the first ARK- word after its first hyphen, with leading
                            // zeros and commas removed, e.g. "ARK-00123," gives 123.
                            Id = SecondID.Substring(SecondID.IndexOf('-') + 1);
                            Id = Id.TrimStart('0');
                            Id = Id.Replace(",", "");



                            return Tools.ConvToInt(Id);
                        }
                    // A REIMPEX invoice with no ARK- line past the first also yields 0.
                    return 0;
                }
                else if (str.Contains("REHAU"))
                {
                    return -999;
                }
                else if (str.Contains("ARK-"))
                {
                    // Here the ID is everything after the line's first hyphen, with only leading
                    // zeros removed, e.g. a line "ARK-0042" gives 42.
                    Id = str.Substring(str.IndexOf('-') + 1);
                    Id = Id.TrimStart('0');
                    break;
                }
            // Return a numeric value
            return Tools.ConvToInt(Id);
        }
        
        /// <summary>
        /// Opens and closes the shared connection around a single GetOrder call. Callers treat a
        /// null result as a missing order.
        /// </summary>
        COrder CheckIfOrderExistsMeltavan(int Id)
        {
            // Check is operation exists in database
            m_SOLBENO.Open();
            COrder order = m_SOLBENO.GetOrder(Id);
            m_SOLBENO.Close();

            // Return value
            return order;
        }

    }
}
