/*
 * Turns one row of the sale grid into the HT, TTC, discount and VAT amounts needed to print it.
 * The constructor binds the row's cells by column name, then derives every value once from the
 * grid's displayed text. The grid's HT and TTC totals are taken as already discounted, and the
 * prices before discount and the unit values are rebuilt from them.
 */
using System;
using System.Windows.Forms;
using IxroZa;

namespace Cash
{
    public class CLineSale
    {
        /// <summary>
        /// The row is only read here; later edits to the grid do not change a CLineSale already
        /// built.
        /// </summary>
        DataGridViewRow m_Row;
        public CProduct m_Product;
        public decimal Price = 0;
        public decimal Qty = 0;

        public decimal TotalBeforeDiscountHT= 0;
        public decimal TotalWithDiscountHT = 0;
        public decimal UnitPriceWithDiscountHT = 0;
        public decimal UnitPriceBeforeDiscountHT = 0;

        public decimal TotalBeforeDiscountTTC = 0;
        public decimal TotalWithDiscountTTC = 0;
        public decimal UnitPriceWithDiscountTTC = 0;
        public decimal UnitPriceBeforeDiscountTTC = 0;

        public string TVAPercent;
        public decimal TVARate;
        public decimal TVAUnitValue;
        public decimal TVATotalValue;

        /// <summary>
        /// Kept as the grid text so it can be printed as shown, for example "Remise 10%" on the
        /// ticket.
        /// </summary>
        public string DiscountPercent; // By %
        public decimal DiscountRate;
        public decimal DiscountUnitValueHT;
        public decimal DiscountUnitValueTTC;
        public decimal DiscountTotalValueHT;
        public decimal DiscountTotalValueTTC;

        public string Reference;
        public string Designation;

        // Cells from Current Dgv
        DataGridViewCell c_Reference;
        DataGridViewCell c_Designation;
        DataGridViewCell c_Price;
        DataGridViewCell c_Qty;
        DataGridViewCell c_TotalHT;
        DataGridViewCell c_TVA;
        DataGridViewCell c_TotalTTC;
        DataGridViewCell c_Discount;

        /// <summary>
        /// Cells must be bound before values are read, because InitializeValues works only through
        /// the c_ fields.
        /// </summary>
        public CLineSale(DataGridViewRow row)
        {
            m_Row = row;
            InitializeCells();
            InitializeValues();
        }

        /// <summary>
        /// Every column name must exist in the grid: indexing Cells by an unknown name throws, and
        /// so does ToString on a null cell value below.
        /// </summary>
        private void InitializeCells()
        {
            //Get current row cell values
            c_Reference = m_Row.Cells["Article"];
            c_Designation = m_Row.Cells["Designation"];
            c_Price = m_Row.Cells["Prix"];
            c_Qty = m_Row.Cells["Quantité"];
            c_TotalHT = m_Row.Cells["HT"];
            c_TVA = m_Row.Cells["TVA"];
            c_TotalTTC = m_Row.Cells["TTC"];
            c_Discount = m_Row.Cells["Remise"];
        }

        private void InitializeValues()
        {
            // Convert data to use Reference and calcul values
            Reference = c_Reference.Value.ToString();
            Designation = c_Designation.Value.ToString();

            Price = c_Price.Value.ToString().ConvToDecimal();
            Qty = c_Qty.Value.ToString().ConvToDecimal();
            DiscountPercent = c_Discount.Value.ToString();
            // The text converted and divided by 100, so 10 gives 0.10 and 100 gives 1, the
            // full-discount case handled below.
            DiscountRate = DiscountPercent.ConvToDecimal() / 100;
            TVAPercent = c_TVA.Value.ToString();
            TVARate = TVAPercent.ConvToDecimal() / 100;

            // HT is computed first because the TTC before-discount value for a 100% discount is
            // taken from TotalBeforeDiscountHT.
            TotalWithDiscountHT = c_TotalHT.Value.ToString().ConvToDecimal();
            UnitPriceWithDiscountHT = TotalWithDiscountHT / Qty;
            // Rebuilds the price before discount from the discounted one; a 100% discount uses the
            // grid price instead, less its VAT when the grid shows TTC prices. Example: 90 HT at
            // 10% gives 100.
            UnitPriceBeforeDiscountHT = DiscountRate == 1 ? (CCashConfig.Col_HT != null ? Price : Price / (1 + TVARate)) : UnitPriceWithDiscountHT / (1 - DiscountRate);
            TotalBeforeDiscountHT = UnitPriceBeforeDiscountHT * Qty;

            TotalWithDiscountTTC = c_TotalTTC.Value.ToString().ConvToDecimal();
            // The grid TTC total is taken as already discounted, so 108 at 10% gives 108 / 0.9 =
            // 120; at 100% the divisor would be zero, so the HT total before discount plus VAT is
            // used instead.
            TotalBeforeDiscountTTC = DiscountRate == 1 ? TotalBeforeDiscountHT * (1 + TVARate) : TotalWithDiscountTTC / (1 - DiscountRate);
            UnitPriceWithDiscountTTC = TotalWithDiscountTTC / Qty;
            UnitPriceBeforeDiscountTTC = TotalBeforeDiscountTTC / Qty;
            
            // Rounded to cents, with halves going away from zero: 12.345 gives 12.35. Unit and
            // total are rounded separately, so TVAUnitValue times Qty can differ from
            // TVATotalValue by a few cents.
            TVAUnitValue = decimal.Round(UnitPriceWithDiscountHT * TVARate, 2, MidpointRounding.AwayFromZero);
            TVATotalValue = decimal.Round(TotalWithDiscountHT * TVARate, 2, MidpointRounding.AwayFromZero);

            // A unit price of 100 HT before discount at 10% gives a discount of 10 per unit, or 30
            // for a quantity of 3.
            DiscountUnitValueHT = UnitPriceBeforeDiscountHT * DiscountRate;
            DiscountUnitValueTTC = UnitPriceBeforeDiscountTTC * DiscountRate;
            DiscountTotalValueHT = DiscountUnitValueHT * Qty;
            DiscountTotalValueTTC = DiscountUnitValueTTC * Qty;
        }

    }
}
