using System;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Data of a pallet label (F_Casino). The Decode methods read the packing of the product:
    /// PCB (units per parcel), parcels per layer, layers per pallet and supplier reference, from
    /// the product's Ref[1..4] (legacy) or from its custom row champ01..champ04 (custom). From
    /// the ordered quantity they give the parcels (NbColis) and one label per pallet (Count); the
    /// DUN-14 is the EAN's 12 first digits behind the indicator 1, with its check digit.
    /// </summary>
    public class CPaletLabel
    {
        public string Poids = "", NbColis = "", NbPalettes = "", Transporteur = "";
        public string reference = "", EAN = "", Description = "", RefSupplier = "";
        public string sPCB = "0", Dun14 = "0000", ColisParCouche = "", Couches = "";
        public int Count = 1;
        public int OrderQuantity = 0;

        public void DecodeLegacyPCB(CProduct prod, F_Casino.ClientJalvirel Client)
        {
            Decode(prod.Ref[1], prod.Ref[2], prod.Ref[3], prod.Ref[4]);
        }

        public void DecodeCustomPCB(CProduct prod, CCustom cust, F_Casino.ClientJalvirel Client)
        {
            Decode(cust.champ01, cust.champ02, cust.champ03, cust.champ04);
        }

        private void Decode(string PCB, string PerLayer, string Layers, string Supplier)
        {
            sPCB = PCB ?? "0";
            ColisParCouche = PerLayer ?? "";
            Couches = Layers ?? "";
            RefSupplier = Supplier ?? "";
            int Pcb = Math.Max(Tools.ConvToInt(sPCB), 1);
            int Colis = (OrderQuantity + Pcb - 1) / Pcb;
            NbColis = Colis.ToString();
            int PerPallet = Math.Max(Tools.ConvToInt(ColisParCouche) * Tools.ConvToInt(Couches), 1);
            Count = Math.Max((Colis + PerPallet - 1) / PerPallet, 1);
            if (EAN != null && EAN.Length >= 12)
            {
                string Code = "1" + EAN.Substring(0, 12);
                Dun14 = Code + BarcodeLib.CEan13.ChecksumDigit2(Code);
            }
        }
    }
}
