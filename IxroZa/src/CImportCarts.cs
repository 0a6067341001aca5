/*
 * Reads order files in several text layouts and turns each order into carts (CPanier) that hold
 * stock-out movements, stored through the LibGSM given to Set. Each import opens the connection
 * with m_GSM.Open, inserts a cart, gets its id from GetLastPanierID, and then inserts one
 * CMouvement per product line with a negated quantity. The connection is closed with m_GSM.Close
 * at the end. Codes are turned into product references in one of two ways. One way searches four
 * reference columns and creates a bare product when none matches; the other uses an exact lookup
 * and logs unknown codes to ERROR_FILE. A result of 0 means success, as with the LibGSM calls it
 * relays. OpenPDF saves a PDF's text, copied through the clipboard, to a .pdf.txt file and returns
 * that file's path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using TelneRo;

namespace IxroZa
{
  public class CImportCarts
  {
    // ***********************************************************************
    public void Set(LibGSM gsm)
    {
      m_GSM = gsm;
    }

    protected LibGSM m_GSM = null;
    /// <summary>
    /// Carts of the current MELTAVAN import in header order, so entry k matches file column k+8;
    /// ImportCameleon also resets it but does not fill it.
    /// </summary>
    List<CPanier> m_Carts = null;

    /// <summary>
    /// A relative path, so the file lands in the current directory; each WC or BRARETEC import
    /// overwrites it.
    /// </summary>
    protected string ERROR_FILE = "Cart_Import_Errors.txt";

    // ***********************************************************************
    private string GetCanonicalRef(string code, string Designation)
    {
      // A product is created only when all four lookups fail; null comes back only if that
      // creation fails too.
      return GetCanonicalRefNoCreation(code, Designation) ?? FastProductCreation(code, Designation);
    }

    /// <summary>
    /// Tries the main reference first and returns the code unchanged, then Ref2, Ref3 and Ref4,
    /// returning the matched product's main Reference; for example, a code found only as Ref3 of
    /// product X returns X's Reference.
    /// </summary>
    protected string GetCanonicalRefNoCreation(string code, string Designation)
    {
      CProduct prod = m_GSM.GetProductByReference(code);
      if (prod != null) return code;

      prod = m_GSM.GetProductByRef2(code);
      if (prod != null) return prod.Reference;

      prod = m_GSM.GetProductByRef3(code);
      if (prod != null) return prod.Reference;

      prod = m_GSM.GetProductByRef4(code);
      if (prod != null) return prod.Reference;
      return null;
    }

    /// <summary>
    /// Only reference and designation are set; a nonzero insert result calls m_GSM.Error and
    /// returns null, which callers treat as a failed line.
    /// </summary>
    protected string FastProductCreation(string code, string Designation)
    {
      CProduct prod = new CProduct();
      prod.Reference = code;
      prod.Designation = Designation;
      int retVal = m_GSM.InsertProduct(prod);
      if (retVal != 0) { m_GSM.Error(); return null; }

      return code;
    }
    // ***********************************************************************
    public int ImportMELTAVAN(string FineSource)
    {
      // Semicolon matrix: one row per product, with the reference in column 1 and the designation
      // in column 2, and from column 8 on one column per cart, named by its header cell.
      StreamReader sr = new StreamReader(FineSource);
      List<string> lst0 = new List<string>();
      m_Carts = new List<CPanier>();
      int retVal = 0;

      string line = sr.ReadLine();
      // The ?? lets Split run on an empty file; a header that does not match the three checked
      // labels returns 1 before the database is opened.
      string[] tab = (line ?? "").Split(';');
      if (tab[0] != "Nr" || tab[1] != "Artikulas" || tab[6] != "Suma, EUR")
      {
        MessageBox.Show("Incorrect first line " + line);
        sr.Close();
        return 1;
      }

      int errVal = 0;
      m_GSM.Open(null);
      // Columns 0 to 7 are fixed; each later header cell creates one cart, which is reread by its
      // new id so m_Carts holds stored ids; for example, 11 header fields create 3 carts from
      // fields 8, 9 and 10.
      int i = tab.Length;
      for (int j = 0; j < i; j++)
      {
        if (j < 8) continue;
        CPanier panier = new CPanier();
        panier.name = tab[j];
        panier.jour = DateTime.Now;
        retVal = m_GSM.InsertPanier(panier);
        // A failed cart insert stops cart creation, but the data lines are still read using the
        // carts created so far.
        if (retVal != 0) { errVal = retVal; break; }

        int ID = m_GSM.GetLastPanierID();
        panier = m_GSM.GetPanier(ID);
        m_Carts.Add(panier);
      }

      while (!sr.EndOfStream)
      {
        line = sr.ReadLine();
        tab = line.Split(';');
        string r = tab[1]; // reference
        string d = tab[2]; // Designation

        for (int j = 0; j < tab.Length; j++)
        {
          if (j < 8) continue;
          if (tab[j].Length > 0)
          {
            CBac entree = new CBac();
            // Negated because cart lines are outgoing; for example, cell "3" in column 9 records
            // -3 of the product into m_Carts[1].
            entree.quantite = - Tools.ConvToDecimal2(tab[j]);
            entree.reference = GetCanonicalRef(r, d);
            if (entree.reference == null) retVal = 1;
            else
            {
              CMouvement mouvement = new CMouvement();
              // A cell beyond the last cart column is reported with the line and gets no movement.
              if (j - 8 > m_Carts.Count - 1) MessageBox.Show("Too many semi-columns in line\r\n" + line);
              else
              {
                mouvement.id_cart = m_Carts[j - 8].id;
                mouvement.bac = entree;
                retVal = m_GSM.InsertEntreeSortie(mouvement);
              }
            }
            // A failure skips the rest of this line only; later lines are still imported, and
            // errVal keeps the last failure code.
            if (retVal != 0)
            {
              errVal = retVal;
              m_GSM.Error();
              MessageBox.Show(line);
              break;
            }
          }
        }
      }

      m_GSM.Close();
      sr.Close();
      return errVal;

    }

    // ***********************************************************************
    public int ImportCameleon(string FineSource)
    {
      // One row per order line: order id in column 0, reference in 4, quantity in 6 and
      // designation in 7; consecutive rows with the same id share one cart, so rows must be
      // grouped by order.
      StreamReader sr = new StreamReader(FineSource);
      List<string> lst0 = new List<string>();
      m_Carts = new List<CPanier>();
      int retVal = 0;

      string line = sr.ReadLine();
      string[] tab = (line ?? "").Split(';');
      if (tab[0] != "orderId" || tab[1] != "customerId")
      {
        MessageBox.Show("Erreur de format: orderId;customerId  " + line);
        sr.Close();
        return 1;
      }

      m_GSM.Open(null);
      CPanier panier = null; string olderid = "";
      while (!sr.EndOfStream)
      {
        line = sr.ReadLine();
        tab = line.Split(';');
        string cmdID = tab[0];
        string desig = tab[7]; // Designation
        string qte = tab[6];
        string r = tab[4]; // reference

        // Rows without a usable reference are skipped before any cart is created for them.
        if (!Tools.IsValidString(r)) continue;
        r = GetCanonicalRef(r, desig);

        if (olderid != cmdID)
        {
          // new panier
          panier = new CPanier();
          panier.name = cmdID;
          // The cart insert result stays in retVal, so a failed cart insert also ends the import
          // at the check below.
          retVal = m_GSM.InsertPanier(panier);
          panier.id = m_GSM.GetLastPanierID();
          olderid = cmdID;
        }
        if (r == null) retVal = 1;
        if (retVal == 0)
        {
          CBac entree = new CBac();
          entree.quantite = -Tools.ConvToDecimal2(qte);
          entree.reference = r;

          CMouvement myMouvement = new CMouvement();
          myMouvement.id_cart = panier.id;
          myMouvement.bac = entree;
          retVal = m_GSM.InsertEntreeSortie(myMouvement);
        }

        // Unlike ImportMELTAVAN, the first failure ends the whole import and its code is returned.
        if (retVal != 0)
        {
          m_GSM.Error();
          MessageBox.Show(line);
          break;
        }
      }

      m_GSM.Close();
      sr.Close();
      return retVal;

    }
    // ***********************************************************************
    public int ImportSysazo()
    {
      return 0;
    }
    // ***********************************************************************
    protected int CreateCart(string name)
    {
      // Returns the new cart id, or 0 after m_GSM.Error when the insert fails; callers treat 0 as
      // failure.
      CPanier myPanier = new CPanier();
      myPanier.name = name;
      int retVal = m_GSM.InsertPanier(myPanier);
      if (retVal != 0) { m_GSM.Error(); return 0; }
      return m_GSM.GetLastPanierID();
    }
    // ***********************************************************************
    private int InsertCartWC(string str, int ID, StreamWriter SW)
    {
      // Space-separated line: reference, unit price and quantity. Lines with fewer than three
      // fields are skipped, and unknown references are logged and skipped, both returning 0. A
      // price unequal to the product's PUA is logged but still imported.
      CBac entree = new CBac();
      string[] tab = str.Split(' ');

      if (tab.Length < 3) return 0; //new line without real cart line

      string r = tab[0]; // reference
      string p = tab[1];
      // The euro sign is removed before the price is converted.
      p = p.Replace('€', ' ');
      decimal PUA_TTC = Tools.ConvToDecimal3(p);
      
      string q = tab[2]; // quantity
      entree.quantite = - Tools.ConvToDecimal2(q);
      entree.reference = r;

      CProduct prod = m_GSM.GetProductByReference(r);

      if (prod == null)
      {
        SW.WriteLine("Produit inconnu: " + str);
        return 0;
      }
      if (prod.PUA != PUA_TTC) SW.WriteLine("Prix incorrect: " + str);

      CMouvement mouvement = new CMouvement();
      mouvement.id_cart = ID;
      mouvement.bac = entree;
      return m_GSM.InsertEntreeSortie(mouvement);
    }
    // ***********************************************************************
    public int ImportWC(string FileName)
    {
      int i = 0;
      List<string> header = new List<string>();
      List<string> body = new List<string>();
      string name = "";
      string city = "";
      string client = "";
      string clientLine = null;
      string lastLine = null;
      StreamReader sr = new StreamReader(FileName);
      while (!sr.EndOfStream)
      {
        client = sr.ReadLine();
        i++;
        if (i < 11)
        {
          header.Add(client);
          continue;
        }
        if (i < 20)
        {
          switch (i)
          {
            case 13:
            case 14: 
            case 15: 
            case 16: name = client;break;
            case 17: break;
            case 18: break;
            case 19: city = client; break;
          }
        }
        else
        {
          if (i > 24)
          {
            if (client.Contains("Sous-total")) break;
            // An "approvisionnement" line is dropped, and the next line is joined after the
            // previous one with "APPRO" appended; for example, lines "A", "x approvisionnement"
            // and "B" give body entries "A" and "A BAPPRO".
            if (client.Contains("approvisionnement")) clientLine = lastLine;
            else
            {
              if(clientLine!=null)
              {
                clientLine = null;
                client = lastLine + " " + client + "APPRO" ;
              }
              body.Add(client);
              lastLine = client;
            }
          }
        }
      }
      sr.Close();

      client = "Address:\r\n";
      foreach (string s in header) client += s + "\r\n";
      // The parsed address and articles are shown before anything is written to the database.
      MessageBox.Show(client);

      client = "Articles:\r\n";
      foreach (string s in body) client += s + "\r\n";
      MessageBox.Show(client);

      m_GSM.Open(null);

      int ID = CreateCart(name);
      if (ID == 0) { m_GSM.Close(); return 1; }

      int retVal = 0;
      // Collects unknown products and price mismatches, and is handed to Tools.Launcher only when
      // an insert returns nonzero.
      StreamWriter SW = new StreamWriter(ERROR_FILE);
      foreach (string s in body)
      {
        retVal = InsertCartWC(s, ID, SW);
        if (retVal != 0) break;
      }
      SW.Close();

      m_GSM.Close();
      if (retVal != 0) Tools.Launcher(ERROR_FILE, true);
      return retVal;
    }
    // ***********************************************************************
    private int InsertCartBRARETEC(string str, int ID, StreamWriter SW)
    {
      CBac entree = new CBac();
      // Same flow as InsertCartWC, but fields are split on '!' and no price is checked.
      string[] tab = str.Split('!');

      if (tab.Length < 3) return 0; //new line without real cart line

      string r = tab[0]; // reference

      string q = tab[1]; // quantity
      decimal qte = Tools.ConvToDecimal2(q);
      entree.quantite = -qte;
      entree.reference = r;

      CProduct prod = m_GSM.GetProductByReference(r);

      if (prod == null)
      {
        SW.WriteLine("Produit inconnu: " + str);
        return 0;
      }

      CMouvement mouvement = new CMouvement();
      mouvement.id_cart = ID;
      mouvement.bac = entree;
      return m_GSM.InsertEntreeSortie(mouvement);
    }
    // ***********************************************************************
    /* to extract .PDF Text
     * Gnostice PStill
     * PStillC /t=txt /p=e:/temp/qr044402.pdf /o=e:/temp/qr044402.pdf.txt /r="col0" n:n
     * e:/pl/n4012.pdf - n4090.pdf
     */
    public int ImportBRARETEC(string FileName)
    {
      int i = 0;
      List<string> header = new List<string>();
      List<string> body = new List<string>();
      string name = "";
      string city = "";
      string client = "";
      string clientLine = null;
      string lastLine = null;
      StreamReader sr = new StreamReader(FileName);
      while (!sr.EndOfStream)
      {
        client = sr.ReadLine();
        i++;
        if (i < 15)
        {
          switch (i)
          {
            case 6: name = Tools.SubString(client, 17, 100); break;
            case 7: city = client; break;
          }
        }
        else
        {
          if (client.Contains("Transféré")) clientLine = Tools.SubString(client, 30, 100);
          if (client.Contains("E2-TEF"))
          {
            string[] tab = client.Split(' ');
            string r = tab[0];
            string q = tab[tab.Length - 1];
            string p = tab[tab.Length - 2];
            // InsertCartBRARETEC reads field 1 as the quantity, so the source's last field must be
            // the quantity; the price in field 2 is not read but brings the entry to three fields.
            client = r + "!" + q + "!" + p;
            body.Add(client);
            lastLine = client;
          }
        }
      }
      sr.Close();

      client = "Articles:\r\n";
      foreach (string s in body) client += s + "\r\n";
      MessageBox.Show(client);

      m_GSM.Open(null);

      int ID = CreateCart(name);
      if (ID == 0) { m_GSM.Close(); return 1; }

      int retVal = 0;
      StreamWriter SW = new StreamWriter(ERROR_FILE);
      foreach (string s in body)
      {
        retVal = InsertCartBRARETEC(s, ID, SW);
        if (retVal != 0) break;
      }
      SW.Close();

      m_GSM.Close();
      if (retVal != 0) Tools.Launcher(ERROR_FILE, true);
      return retVal;
    }
    // ***********************************************************************

    protected string FilterSpaces(string Line)
    {
      // Each pass turns a run of n spaces into ceil(n/2), so six passes reduce runs of up to 64
      // spaces to one; for example, 65 spaces end as 2.
      Line = Line.Replace("  ", " ");
      Line = Line.Replace("  ", " ");
      Line = Line.Replace("  ", " ");
      Line = Line.Replace("  ", " ");
      Line = Line.Replace("  ", " ");
      Line = Line.Replace("  ", " ");
      return Line;
    }

    /// <summary>
    /// After logging an unknown reference it returns errorUnknown, so a caller passing a nonzero
    /// value can stop on it.
    /// </summary>
    protected int InsertCart(string Ref, string Qty, int ID, StreamWriter SW, int errorUnknown = 0)
    {
      CBac entree = new CBac();

      decimal qte = Tools.ConvToDecimal2(Qty);
      entree.quantite = -qte;
      entree.reference = Ref;

      CProduct prod = m_GSM.GetProductByReference(Ref);

      if (prod == null)
      {
        SW.WriteLine("Produit inconnu: " + Ref);
        return errorUnknown;
      }

      CMouvement mouvement = new CMouvement();
      mouvement.id_cart = ID;
      mouvement.bac = entree;
      return m_GSM.InsertEntreeSortie(mouvement);
    }
    // ***********************************************************************
    public static string OpenExcel( string filter)
    {
      // Returns the chosen path, or null on cancel; the filter is passed as given to
      // OpenFileDialog.
      OpenFileDialog FileOpenDlg = new OpenFileDialog();
      FileOpenDlg.Filter = filter;
      if (!Local.French()) FileOpenDlg.Title = "Import carts";
      else FileOpenDlg.Title = "Import paniers";
      DialogResult result = FileOpenDlg.ShowDialog();
      if (result != DialogResult.OK) return null;
      return FileOpenDlg.FileName;
    }
    // ***********************************************************************
    public static string OpenPDF()
    {
      string FileName = OpenExcel("(*.pdf)|*.pdf");
      if (FileName == null) return null;

      // The clipboard is cleared first so old text is not taken as the PDF's text; the prompt is
      // shown at most four times before null is returned.
      Tools.Launcher(FileName, true);

      int retry = 2;
      Clipboard.Clear();
      while (!Clipboard.ContainsText())
      {
        Local.MsgBox("Faites Crl-A et Ctrl-C dans le PDF", "Type Ctrl-A, Ctrl-C in PDF file");
        if (retry-- < 0) return null;
      }

      // The text is saved next to the PDF; for example, order.pdf gives order.pdf.txt, and that
      // path is returned.
      FileName = Path.ChangeExtension(FileName, ".pdf.txt");
      FendatraFile.StringToFile(Clipboard.GetText(), FileName);
      return FileName;
    }
  }
}
