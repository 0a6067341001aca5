using System;
using System.Collections.Generic;
using System.IO;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Supplier order document: the Excel model (BC.xls, or BC_&lt;supplier&gt;.xls when present)
	/// filled with the order header (§NUMERO§, §FOURNISSEUR§, §DATE§, §COMMENTAIRE§) and one line
	/// per parcel of the order (reference, designation, quantity, unit price, total), only those of
	/// m_CurrentSupplier when one is set; optionally made a PDF and mailed to the supplier.
	/// </summary>
	internal class OrderPrintClass
	{
		COrder m_Order = null;
		LibGSM m_GSM = new LibGSM();
		public string m_CurrentSupplier = "";

		public void Set(COrder Order)
		{
			m_Order = Order;
			m_GSM.SetDefaultConnection();
		}

		/// <summary>Model name without extension: BC_&lt;supplier&gt; when that model exists, else BC.</summary>
		public string GetFileName()
		{
			string supplier = Tools.IsValidString(m_CurrentSupplier) && m_CurrentSupplier != "TOUS" ? m_CurrentSupplier : m_Order.fournisseur;
			return Tools.IsValidString(supplier) && File.Exists("BC_" + supplier + ".xls") ? "BC_" + supplier : "BC";
		}

		/// <summary>Product of an order line: by reference, else by designation (connection open).</summary>
		public CProduct GetProductBelnolia(string Reference, string Designation)
		{
			CProduct p = m_GSM.GetProductByReference(Reference) ?? m_GSM.GetProductByDesignation(Designation);
			return p ?? new CProduct { Reference = Reference, Designation = Designation };
		}

		public int Excel(string ModelFile, string FileName, string DocName, bool Pdf, bool Mail)
		{
			CExcelDoc doc = new CExcelDoc();
			if (doc.StartExcelDocument(ModelFile, FileName) != 0)
			{
				System.Windows.Forms.MessageBox.Show(doc.m_Message);
				return 1;
			}
			doc.Replace2("§NUMERO§", DocName, false);
			doc.Replace2("§FOURNISSEUR§", m_Order.fournisseur ?? "", false);
			doc.Replace2("§DATE§", m_Order.creation.ToShortDateString(), false);
			doc.Replace2("§COMMENTAIRE§", m_Order.comment ?? "", false);
			CPrintParams pp = new CPrintParams();
			pp.LoadParams("ORDERS");
			int row = pp.Y_DATA;
			decimal total = 0;
			m_GSM.Open();
			foreach (CColis c in m_GSM.GetAllColisFromOperation(m_Order.id))
			{
				CProduct p = m_GSM.GetProductByReference(c.reference);
				if (Tools.IsValidString(m_CurrentSupplier) && m_CurrentSupplier != "TOUS" && (p == null || p.Fournisseur != m_CurrentSupplier)) continue;
				decimal price = c.prix != 0 || p == null ? c.prix : p.PUA;
				int col = pp.X_DATA;
				doc.Write2(row, col++, c.reference);
				doc.Write2(row, col++, p == null ? "" : p.Designation);
				doc.WriteDecimal(row, col++, c.quantite);
				doc.WriteDecimal(row, col++, price);
				doc.WriteDecimal(row, col, price * c.quantite);
				total += price * c.quantite;
				row++;
			}
			CContactGSM supplier = m_GSM.GetSupplierByCompany(m_Order.fournisseur ?? "");
			m_GSM.Close();
			doc.Replace2("§TOTAL§", total.ToString("0.00"), false);
			if (Pdf || Mail) doc.MakePdf(Path.ChangeExtension(FileName, ".pdf"));
			doc.CloseExcelDocument(!Mail);
			if (Mail && supplier != null && Tools.IsValidString(supplier.Mail))
			{
				MAPI mapi = new MAPI();
				mapi.AddRecipientTo(supplier.Mail);
				mapi.AddAttachment(Path.ChangeExtension(FileName, ".pdf"));
				return mapi.SendMailWithNotice("Commande " + DocName, "Commande " + DocName);
			}
			return 0;
		}
	}
}
