/*
 * Edits or creates one product in a dialog. Field editing is handed to the embedded properties
 * control, while this form handles persistence, photos, deletion and custom details through one
 * LibGSM connection object. Callers set the form up before showing it: SetCreate picks insert or
 * update, Set stores the product id, and InitReference remembers the reference as loaded. Save
 * opens the connection, then runs either the create or the modify path and writes a logbook entry
 * once that path succeeds. The configured photo mode decides both what Load displays and what the
 * photo button does.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
  /// <summary> Modification ou création d'un produit</summary>
  public partial class ProductModifForm2 : Form
  {
    /// <summary>
    /// Looks up two localized strings by number: the first becomes the button caption and the
    /// second its tooltip. Every caller here passes the same number for both.
    /// </summary>
    private void Message(Button BT,int mm,int tt)
    {
      string m=TelneRo.Local.Text(mm);
      BT.Text=m;
      string t=TelneRo.Local.Text(tt);
      TP.SetToolTip(BT,t);
    }


    /// <summary>
    /// Shared by the save, delete, photo and custom-details actions, which open it before their
    /// queries.
    /// </summary>
    protected LibGSM m_GSM = new LibGSM();
    private bool m_Create = false;
    /// <summary>
    /// Static, so successive test products across all instances of the form get distinct references
    /// and designations.
    /// </summary>
    private static int m_TestCount = 0;
    /// <summary>
    /// Product id given by Set; the local photo path treats 0 as a product that has not been saved
    /// yet.
    /// </summary>
    private int m_ID;
    /// <summary>
    /// Reference as it was before editing, set by InitReference. SaveModif compares it with the
    /// edited reference, and both SaveModif and deletion use it to find compositions.
    /// </summary>
    private string m_initial_reference = null;
    /// <summary>
    /// InitializeComponent has to run first because every control used below, including the
    /// properties control, is created there. The properties control gets MyClose as its close
    /// callback, so it can end this dialog itself.
    /// </summary>
    public ProductModifForm2()
    {
      InitializeComponent();
      m_GSM.SetDefaultConnection();
      userControlProperties1.SetClose(this.MyClose);

      TP.SetToolTip(buttonPhoto, "Ajoute ou modifie la photo");
      TP.SetToolTip(buttonSave, "Enregistre l'entrée\r\nCtrl: Produit de test");
      TP.SetToolTip(buttonDelete, "Supprime le produit");
      TP.SetToolTip(buttonCancel, "Quitte sans changement");

      TelneRo.CConfig.ChangeAppearance(this);
    }


    /// <summary>
    /// Callback for the properties control; the string argument is ignored.
    /// </summary>
    public void MyClose(string str)
    {
      Close();
    }

    private ToolTip TP= TelneRo.FendatraDesign.MyToolTip();
    /// <summary>
    /// Only called from Load when the interface language is not French, replacing the designer's
    /// French captions.
    /// </summary>
    private void SetLocalTexts()
    {
      Text = TelneRo.Local.Text(64); // Modification de produit

      Message(buttonCancel,49,49);
      Message(buttonPhoto,40,40);
      Message(buttonSave,80,80);
      Message(buttonDelete,124,124);
      Message(buttonCancel,49,49);
      Message(buttonSave,80,80);
    }

    /// <summary>
    /// Must be called before Save and before the form loads. m_Create chooses insert or update in
    /// Save, sets the logbook action name, and decides whether Load tries to show an existing
    /// photo.
    /// </summary>
    public void SetCreate(bool cr)
    {
      m_Create = cr;
      if (cr)
      {
        this.Text = TelneRo.Local.Text("Création produit",65);
        userControlProperties1.m_Mode = UC_Properties.EditMode.CreateNew;
      }
      else
      {
        this.Text = TelneRo.Local.Text("Modification de produit",64);
        userControlProperties1.m_Mode = UC_Properties.EditMode.Modif;
      }
    }

    /// <summary>
    /// Puts the code on the clipboard as well as handing it to the properties control.
    /// </summary>
    public void SetBarCode(string CB)
    {
      Clipboard.Clear();
      Clipboard.SetText(CB);
      userControlProperties1.m_SetBarCode = CB;
    }

    public string GetReference()
    {
      return userControlProperties1.GetReference();
    }


    /// <summary>
    /// Refilling a combo box through FillComboBox3 would otherwise lose what the user typed, so the
    /// text is saved and restored around the refill.
    /// </summary>
    private void FillComboWhenRequired(ComboBox CB,string req)
    {
      string s = CB.Text;
      m_GSM.FillComboBox3(CB, req, 300);
      CB.Text = s;
    }

    /// <summary>
    /// Must receive the reference as loaded from the base, because a rename is detected later by
    /// comparing the edited reference with this value.
    /// </summary>
    public void InitReference(string str)
    {
      userControlProperties1.InitReference(str);
      m_initial_reference = str;
    }

    public void Set(int Id)
    {
      userControlProperties1.Set(Id);
      m_ID = Id;
    }
    public void SetOption(string strRef2, string strRef3, string Fam = null)
    {
      userControlProperties1.SetOption(strRef2, strRef3, Fam);
    }


    protected void ProductToForm(CProduct Prod)
    {
      userControlProperties1.SetProduct(Prod,false);
    }

    /// <summary>
    /// Builds a filled-in product for quick testing. It is only shown in the properties control and
    /// is not written to the base until the user saves it. Example: on the first call m_TestCount
    /// becomes 1, giving reference "10001", designation "Designation1", PUA 2 and PUV 3. The
    /// quantity is 0 when lots or placements are enabled and 1 otherwise.
    /// </summary>
    private CProduct CreateTestProduct()
    {
      CProduct P = new CProduct();
      m_TestCount++;
      P.Comment = "Commentaire";
      P.Fournisseur = "Fournisseur";
      P.Famille = "Famille";
      P.SousFamille = "SousFamille";
      P.Reference = "1" + m_TestCount.ToString("0000");
      P.Ref2 = "Ref2";
      P.Ref3 = "Ref3";
      P.Emplacement = "Emplacement";
      P.Designation = "Designation" + m_TestCount.ToString();
      if ((TelneRo.CConfig.Lot != 0) || (TelneRo.CConfig.Placement!=0))
        P.Quantite = 0;
      else
        P.Quantite = 1;
      P.Money = "€";
      P.PUA = m_TestCount + 1;
      P.PUV = m_TestCount + 2;
      P.PU1 = m_TestCount + 3;
      P.PU2 = m_TestCount + 4;
      P.PU3 = m_TestCount + 5;
      P.Unit = "Unité";
      P.Mini = 3;
      P.Maxi = 100;
      return P;
    }

    /// <summary>
    /// A creation logs the full initial quantity and a modification logs a quantity of 0. A nonzero
    /// logbook result is reported through ErrorLogbook, and the method returns 0 in every case.
    /// </summary>
    protected decimal UpdateLogBookModif(CProduct Prod)
    {
      int r = 0;
      if (m_Create)
        r = m_GSM.InsertLogbook("Creation", Prod, Prod.Quantite);
      else
        r = m_GSM.InsertLogbook("Modif", Prod, 0);


      if (r != 0)
      {
        m_GSM.ErrorLogbook();
      }

      return 0;
    }

    /// <summary>
    /// Returns 3 when the reference already exists and 4 when the insert fails, closing the
    /// connection in both cases. It returns 0 on success and leaves the connection open for Save's
    /// logbook entry and close.
    /// </summary>
    private int SaveCreate(CProduct Product)
    {
      int r = 0;
      CProduct P = m_GSM.GetProductByReference(Product.Reference);
      if (P != null)
      {
        string a = "Attention! La référence " + Product.Reference + " existe déja";
        string b=TelneRo.Local.Text(91)+Product.Reference+TelneRo.Local.Text(92);
        TelneRo.Local.MsgBox( a,b);
        m_GSM.Close();
        return 3;
      }
      // A duplicate second reference only produces a warning; unlike a duplicate main reference,
      // it does not stop the insert.
      if (TelneRo.CConfig.Option > 0)
      {
        CProduct P2 = m_GSM.GetProductByRef2(Product.Ref2);
        if (P2 != null)
        {
          string a = "Attention! La référence 2 " + Product.Ref2 + " existe déja";
          string ss = TelneRo.Local.Text(91) + Product.Reference + TelneRo.Local.Text(92);
          TelneRo.Local.MsgBox(a, ss);
        }
      }

      r = m_GSM.InsertProduct2(Product);
      if (r != 0)
      {
        TelneRo.Local.MsgBox("Erreur : " + m_GSM.ErrorMsg);
        m_GSM.Close();
        return 4;
      }
      return r;
    }

    /// <summary>
    /// The composition and sub-stock checks are advisory, and their errors do not stop the update.
    /// The returned code comes from UpdateProduct alone.
    /// </summary>
    private int SaveModif(CProduct Product)
    {
      int r = 0;

      // Composition links are only checked when the reference changed, because they are keyed by
      // the reference as it was loaded.
      if ((TelneRo.CConfig.Composition != 0)&&(m_initial_reference!=Product.Reference))
      {
        // First case: the product is itself a composition stored under its old reference, so that
        // composition is renamed.
        CCompo[] compos = m_GSM.GetCompos(m_initial_reference);
        if ((compos!=null)&&(compos.Length>0))
        {
          MessageBox.Show("La référence est une composition!");
          bool b = TelneRo.Tools.MyQuestion(this, "Voulez-vous mettre à jour les compositions ? ");
          if (b)
          {
            r = m_GSM.RenameInCompos(m_initial_reference, Product.Reference);
            if (r != 0)
            {
              m_GSM.Error();
            }
          }
        }

        // Second case: the product is a component of other compositions, whose entries get the old
        // reference replaced by the new one. Only the first composition name is shown.
        List<string> comps = m_GSM.GetComposUsingReference(m_initial_reference);
        if ((comps != null) && (comps.Count > 0))
        {
          MessageBox.Show("La référence est utilisée dans la composition " + comps[0]);
          bool b = TelneRo.Tools.MyQuestion(this, "Voulez-vous mettre à jour les compositions ? ");
          if (b)
          {
            r = m_GSM.ReplaceComponentInCompos(m_initial_reference, Product.Reference);
            if (r != 0)
            {
              m_GSM.Error();
            }
          }

        }
      }

      if (TelneRo.CConfig.SousStock!=0)
      {
        if (userControlProperties1.GetQuantityChanged())
          MessageBox.Show("Pensez à vérifier le total des sous-stocks");
      }

      // In this unit mode the unit field holds the sale-to-purchase price ratio, so PUV 15 over
      // PUA 10 gives "1.50". A PUA of 0 gives "1" instead of dividing by zero, which would throw
      // for decimal.
      if (TelneRo.CConfig.Unit == 2)
      {
        if (Product.PUA == 0)
          Product.Unit = "1";
        else
        {
          decimal fact = Product.PUV / Product.PUA;
          Product.Unit = fact.ToString("0.00");
        }
      }

      // Totals are recomputed before writing so the stored row matches the new prices. Properties
      // are written only after the product row update succeeds.
      Product.UpdateTotalPrices(0);
      r = m_GSM.UpdateProduct(Product);
      if (r==0)
      {
        m_GSM.UpdateProductProperty(Product);
      }
      return r;
    }
    /// <summary>
    /// Returns 0 on success, 1 when the properties control cannot build a product (shown as an
    /// incorrect quantity), and 2 when the base cannot be opened. Otherwise it returns the code
    /// from SaveCreate or SaveModif. The connection is opened here because both paths query it.
    /// </summary>
    private int Save()
    {
      CProduct Product = userControlProperties1.GetProduct();

      if (Product == null)
      {
        TelneRo.Local.MsgBox("Quantité incorrecte", 266);
        return 1;
      }
      int r = m_GSM.Open();
      if (r != 0)
      {
        TelneRo.Local.MsgBox("Impossible d'ouvrir la base", 246, m_GSM.ErrorMsg);
        return 2;
      }

      if (m_Create)
        r = SaveCreate(Product);
      else
        r = SaveModif(Product);

      if (r != 0)  // Problème à la sauvegarde
      {
        return r;
      }
      // The logbook is written only after a successful create or update.
      UpdateLogBookModif(Product);
      if (r != 0)
      {
        TelneRo.Local.MsgBox("Erreur à la modification en base", 254, m_GSM.ErrorMsg);
      }
      m_GSM.Close();
      return r;
    }

    /// <summary>
    /// Behaves in one of three ways, depending on the photo setting. A web document URL can be
    /// stored in Ref2 and shown in the browser, an image URL can be stored in Ref2 and downloaded
    /// into the picture box, or a local photo file can be tied to the product id.
    /// </summary>
    private void PhotoClick()
    {
      if (TelneRo.CConfig.Photo == TelneRo.CConfig.PhotoDoc.DocWeb2)
      {
        CProduct P = userControlProperties1.GetProduct();
        if (P == null)
        {
          MessageBox.Show("Il faut enregistrer le produit avant de lui attribuer une photo");
          return;
        }
        FendatraMessageForm fom = new FendatraMessageForm();
        // The URL typed by the user replaces Ref2 and is written straight to the base with
        // UpdateProductRef2, independently of Save.
        P.Ref2 = fom.GetString("URL de l'image: ", "");
        if (TelneRo.Tools.IsValidString(P.Ref2) == false)
          return;
        int err = m_GSM.Open();
        err = m_GSM.UpdateProductRef2(P);
        m_GSM.Close();
        if (err != 0)
          MessageBox.Show("Impossible de lier la photo, erreur : " + err.ToString());
        else
        {
          CPhotoAlbum.WebPhotoLoad(P.Ref2, webBrowser1);
        }
        // The properties control receives the new Ref2 whether or not the base update succeeded.
        userControlProperties1.SetRef2OnPhotoChange(P.Ref2);
      }
      else if (TelneRo.CConfig.Photo == TelneRo.CConfig.PhotoDoc.PhotoWeb3)
      {
        CProduct P = userControlProperties1.GetProduct();
        if (P == null)
        {
          MessageBox.Show("Il faut enregistrer le produit avant de lui attribuer une photo");
          return;
        }
        FendatraMessageForm fom = new FendatraMessageForm();
        P.Ref2 = fom.GetString("URL de l'image: ", "");
        if (TelneRo.Tools.IsValidString(P.Ref2) == false)
          return;
        int err = m_GSM.Open();
        err = m_GSM.UpdateProductRef2(P);
        m_GSM.Close();
        if (err != 0)
          MessageBox.Show("Impossible de lier la photo, erreur : " + err.ToString());
        else
        {
          // The image is downloaded synchronously on the UI thread, so the form waits until the
          // response arrives.
          WebRequest req = WebRequest.Create(P.Ref2);
          WebResponse resp = req.GetResponse();
          Image img = Image.FromStream(resp.GetResponseStream());
          this.pictureBox1.Image = img;
          this.pictureBox1.Size = new Size(200, 200);
        }
        userControlProperties1.SetRef2OnPhotoChange(P.Ref2);
      }
      else
      {
        // A local photo is tied to the product id, so a product without an id from Set cannot have
        // one.
        if (m_ID == 0)
        {
          MessageBox.Show("Il faut enregistrer le produit avant de lui attribuer une photo");
          return;
        }
        int err = CPhotoAlbum.CreatePhoto(this, m_ID);
        if (err != 0)
        {
          MessageBox.Show("Impossible de lier la photo, erreur : " + err.ToString());
          return;
        }
        // A null file name leaves the picture box as it was.
        string PhotoFile = CPhotoAlbum.GetPhotoFile(m_ID);
        if (PhotoFile == null)
          return;
        CPhotoAlbum.SafePhotoLoad(PhotoFile, this.pictureBox1);
      }
    }

    private void buttonPhoto_Click(object sender, EventArgs e)
    {
      PhotoClick();
    }


    /// <summary>
    /// Clicking the picture does the same as the photo button.
    /// </summary>
    private void pictureBox1_Click(object sender, EventArgs e)
    {
      PhotoClick();
    }

    /// <summary>
    /// Composition usage is only reported, listing at most two composition names, and does not
    /// block deletion. The form closes afterwards whether or not the deletion was confirmed.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
      m_GSM.Open();
      if (TelneRo.CConfig.Composition != 0)
      {
        List<string> comps = m_GSM.GetComposUsingReference(m_initial_reference);
        if ((comps != null) && (comps.Count > 0))
        {
          if (comps.Count > 1)
            MessageBox.Show("La rérérence est utilisée les compositions: " + comps[0] + ", " + comps[1] + "...");
          else
            MessageBox.Show("La rérérence est utilisée dans la composition " + comps[0]);
        }
      }


      if (TelneRo.Tools.MyQuestion(this, "Etes-vous sûr de vouloir supprimer ce produit ?",TelneRo.Local.Text(267)))
      {
        // Raised as soon as deletion is confirmed, even if the delete below then fails.
        UC_Inventory.DeleteProduct = true;
        CProduct Prod = userControlProperties1.GetProduct();
        // The row is deleted by the product's id, and the logbook entry is written even when the
        // delete reports an error.
        int r = m_GSM.Delete("t_produits", (uint)Prod.Id);
        if (r != 0)
          m_GSM.Error();

        m_GSM.InsertLogbook2("Suppression", Prod, 0, null);
        // For one custom configuration, the connection is reopened and the user may also delete
        // the lot and affectation rows that point to this product id.
        if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.TALDERO)
        {
          m_GSM.Close();
          m_GSM.Open();
          bool b = TelneRo.Tools.MyQuestion(this, "Voulez-vous supprimer les lots et affectations concernés ? ");
          if (b)
          {
            string sq = "Delete from t_affectations WHERE prod_Id = " + Prod.Id;
            m_GSM.NonQuery(sq);
            sq = "Delete from t_lots WHERE prod_Id = " + Prod.Id;
            m_GSM.NonQuery(sq);
          }
        }
      }
      m_GSM.Close();
      Close();
    }
    /// <summary>
    /// A count of -1 from t_custom is taken as a missing table, which is created first. The
    /// existing record is looked up by "champ0" and the product reference. The dialog's result is
    /// inserted when no record existed and updated otherwise, and a null result saves nothing.
    /// </summary>
    private void GetCustomData()
    {
      int r = 0;

      m_GSM.Open();
      if (m_GSM.GetCount("t_custom") == -1)
      {
        r=m_GSM.CreateTableCustom();
        if (r!=0)
          MessageBox.Show(m_GSM.ErrorMsg);
      }
      F_Custom fom = new F_Custom();
      CCustom Cust = m_GSM.GetCustom("champ0", userControlProperties1.GetReference());
      fom.Set(m_GSM,Cust);
      fom.SetReference(userControlProperties1.GetReference());
      fom.ShowDialog();
      CCustom newCust = fom.GetCustom();
      if (newCust != null)
      {
        if (Cust == null)
          r = m_GSM.InsertCustom(newCust);
        else
          r = m_GSM.UpdateCustom(newCust) ;
      }
      m_GSM.Close();
      if (r != 0)
      {
        MessageBox.Show("Erreur à la modification des détails\r\n" + m_GSM.ErrorMsg);
      }
    }

    private void buttonDetails_Click(object sender, EventArgs e)
    {
      GetCustomData();
    }

    private void buttonSave_Click(object sender, EventArgs e)
    {
      // Holding Ctrl while clicking fills the properties control with a test product instead of
      // saving; a normal click then saves it.
      if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
      {
        bool b = TelneRo.Tools.MyQuestion(this,"Voulez-vous créer un produit de test ? ");
        if (!b)
          return;
        CProduct Prod=CreateTestProduct();
        userControlProperties1.SetProduct(Prod,true);
        m_GSM.Close();
      }
      else
      {
        // The form stays open when Save returns a nonzero code, so the user can correct the entry
        // and retry. For one custom configuration, the custom-details dialog follows a successful
        // save.
        int r = Save();

        // Fenêtre réservée pour les détails
        if ((r == 0) && (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.Jalvirel))
        {
          GetCustomData();
        }

        if (r == 0)
          Close();
      }
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void ProductModifForm_Load(object sender, EventArgs e)
    {
      // Designer captions are French, so localized texts are only loaded for other languages.
      if (!TelneRo.Local.French())
      {
        SetLocalTexts();
      }

      // The photo setting decides which of the picture box and the web browser is shown, since
      // both sit at the top right.
      if (TelneRo.CConfig.Photo == TelneRo.CConfig.PhotoDoc.PhotoNoResize1)
      {
        pictureBox1.Image = null;
        // A new product has no id yet, so no stored photo is loaded.
        if (!m_Create)
        {
          string PhotoFile = CPhotoAlbum.GetPhotoFile(m_ID);
          CPhotoAlbum.SafePhotoLoad(PhotoFile, this.pictureBox1);
        }
        webBrowser1.Visible = false;
      }
      else
      {
        if (TelneRo.CConfig.Photo == TelneRo.CConfig.PhotoDoc.DocWeb2)
        {
          pictureBox1.Visible = false;
          CProduct P = new CProduct();
          m_GSM.Open();
          // The product is reloaded by id because Ref2, which holds the address, is read from the
          // base rather than from the control.
          P = m_GSM.GetProductById(m_ID);
          m_GSM.Close();
          if (P != null)
            CPhotoAlbum.WebPhotoLoad(P.Ref2, webBrowser1);
        }
        else if (TelneRo.CConfig.Photo == TelneRo.CConfig.PhotoDoc.PhotoWeb3)
        {
          pictureBox1.Visible = true;
          webBrowser1.Visible = false;
          CProduct P = new CProduct();
          m_GSM.Open();
          P = m_GSM.GetProductById(m_ID);
          m_GSM.Close();
          // Without a stored Ref2, the picture box stays empty.
          if ((P != null)&&(P.Ref2!=null))
          {
            WebRequest req = WebRequest.Create(P.Ref2);
            WebResponse resp = req.GetResponse();
            Image img = Image.FromStream(resp.GetResponseStream());
            this.pictureBox1.Image = img;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Size = new Size(160, 140);
          }
        }
        else
        {
          // With no photo mode, the photo button and the browser are hidden, while the picture box
          // stays visible but empty.
          buttonPhoto.Visible = false;
          webBrowser1.Visible = false;
        }
      }
    }
  }
}
