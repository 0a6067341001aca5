using System;
using System.Collections.Generic;
using TelneRo;

namespace IxroZa
{
    // Un produit (ligne de t_produits)
    public class CProduct
    {
        public const int MAX_REFS = 12;         // Ref2 .. Ref13

        public int Id = 0;
        public string Reference = "";
        public string[] Ref = new string[MAX_REFS];     // Ref[0] = Ref2
        public string[] m_reff = new string[8];
        public string Designation = "";
        public string Famille = "";
        public string SousFamille = "";
        public string Fournisseur = "";
        public string Emplacement = "";
        public string Unit = "";
        public string Money = "";
        public string Comment = "";
        public string Client = "";
        public string Project = "";
        public string Destination1 = "", Destination2 = "", Destination3 = "", Destination4 = "", Destination5 = "", Destination6 = "";
        public decimal Quantite, Mini, Maxi, PUA, PUV, PUV2, PUV3, PU1, PU2, PU3, PTA, PTV;
        public DateTime Facture = DateTime.Now;
        public DateTime ProprieteDate = DateTime.MinValue;

        public CProduct()
        {
            for (int i = 0; i < MAX_REFS; i++) Ref[i] = "";
        }

        public string Ref2 { get { return Ref[0]; } set { Ref[0] = value; } }
        public string Ref3 { get { return Ref[1]; } set { Ref[1] = value; } }

        // Totaux après un mouvement de Qty (déjà ajouté à Quantite) : PUA au coût moyen pondéré si CUMP
        public void UpdateTotalPrices(decimal Qty)
        {
            if (CConfig.CUMP != 0 && Qty > 0 && Quantite > 0 && Quantite - Qty >= 0)
                PUA = (PTA + Qty * PUA) / Quantite;
            UpdateTotalPricesAbsolute();
        }

        // Idem, le mouvement entrant au prix d'achat Pua et au prix de vente Puv
        public void UpdateTotalPrices(decimal Qty, decimal Pua, decimal Puv)
        {
            PUA = Pua;
            PUV = Puv;
            UpdateTotalPrices(Qty);
        }

        public void UpdateTotalPricesAbsolute()
        {
            PTA = Quantite * PUA;
            PTV = Quantite * PUV;
        }

        public void UpdateTotalPricesNoCUMP()
        {
            UpdateTotalPricesAbsolute();
        }

        // Familles soumises aux lots : [LOTS] FAMILIES (toutes si vide)
        public static bool NeedsLot(string famille)
        {
            if (CConfig.Lot == CConfig.TypLot.NONE) return false;
            return InList(CConfig.GetListFromConfig("LOTS", "FAMILIES"), famille);
        }

        public bool NeedsLot()
        {
            return NeedsLot(Famille);
        }

        public bool NeedsUniqueQty()
        {
            return CConfig.LotsAreSerial && NeedsLot();
        }

        // Familles louées : [RENTAL] FAMILIES (toutes si vide)
        public bool NeedsRental()
        {
            if (CConfig.Rental == 0 && CConfig.Storage == 0) return false;
            return InList(CConfig.GetListFromConfig("RENTAL", "FAMILIES"), Famille);
        }

        public bool NeedsRentalUniqueQty()
        {
            return CConfig.RentalUniqueProducts && NeedsRental();
        }

        // Sortie interdite depuis un emplacement de [EMPLACEMENTS] UNAUTHORIZED_LOCATIONS
        public bool UnauthorizedOutput()
        {
            return CConfig.Placements_Unauthorized != null && Tools.IsValidString(Emplacement)
                && CConfig.Placements_Unauthorized.Exists(p => p.Equals(Emplacement, StringComparison.OrdinalIgnoreCase));
        }

        static bool InList(List<string> list, string name)
        {
            if (list == null || list.Count == 0) return true;
            return list.Exists(f => f.Equals(name ?? "", StringComparison.OrdinalIgnoreCase));
        }

        // Champ de t_produits nommé Field (import de colonnes)
        public void SetAttribute(string Field, string Value)
        {
            string f = (Field ?? "").Trim().ToLower();
            if (f.StartsWith("ref") && f.Length > 3 && int.TryParse(f.Substring(3), out int n) && n >= 2 && n < MAX_REFS + 2)
            {
                Ref[n - 2] = Value;
                return;
            }
            switch (f)
            {
                case "reference": Reference = Value; break;
                case "designation": Designation = Value; break;
                case "famille": Famille = Value; break;
                case "sousfamille": SousFamille = Value; break;
                case "fournisseur": Fournisseur = Value; break;
                case "emplacement": Emplacement = Value; break;
                case "unite": Unit = Value; break;
                case "devise": Money = Value; break;
                case "commentaire": Comment = Value; break;
                case "client": Client = Value; break;
                case "affaire": Project = Value; break;
                case "quantite": Quantite = Tools.ConvToDecimal3(Value); break;
                case "mini": Mini = Tools.ConvToDecimal3(Value); break;
                case "maxi": Maxi = Tools.ConvToDecimal3(Value); break;
                case "pua": PUA = Tools.ConvToDecimal3(Value); break;
                case "puv": PUV = Tools.ConvToDecimal3(Value); break;
                case "puv2": PUV2 = Tools.ConvToDecimal3(Value); break;
                case "pu1": PU1 = Tools.ConvToDecimal3(Value); break;
                case "pu2": PU2 = Tools.ConvToDecimal3(Value); break;
            }
        }

        public static string ExpectedImport()
        {
            return "Famille;Reference;Designation;Fournisseur;Emplacement;Quantite;Mini;Maxi;PUA;PUV";
        }
    }
}
