/*
 * Holds one product line of a shipment: the ordered, delivered and reserved quantities for a
 * reference, plus the shipment id and a date.
 */
using System;

namespace IxroZa
{
  public class CMouvementExpeditions
  {
    public string reference = null;
    public decimal quantite_commande = 0;
    public decimal quantite_livre = 0;
    public decimal quantite_reserve = 0;
    public int id_expeditions;
    public int id = 0;
    public DateTime jour = default(DateTime);
    public CMouvementExpeditions(string myReference, decimal qte_cmd, decimal qte_livre, decimal qte_reserve, DateTime dt, int id_expe)
    {
      reference = myReference;
      quantite_commande = qte_cmd;
      quantite_livre = qte_livre;
      quantite_reserve = qte_reserve;
      jour = dt;
      id_expeditions = id_expe;
    }

    /// <summary>
    /// Stamps the current time and leaves the quantities and ids at 0.
    /// </summary>
    public CMouvementExpeditions()
    {
      jour = DateTime.Now;
    }
  }
}
