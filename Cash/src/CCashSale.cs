/*
 * Holds the running totals of the sale being rung up in static fields shared by the whole
 * application, so there is only one sale at a time. Reset clears them and reloads the VAT rate
 * from CCashConfig, and ConvertTVAtoRate turns a displayed rate into a number.
 */
using System;
using System.Windows.Forms;
using IxroZa;
using TelneRo;

namespace Cash
{
    public class CCashSale
    {
        public static decimal m_TotalHT = 0;
        public static decimal m_TVARate = 0;
        public static decimal m_MontantTVA = 0;
        public static decimal m_Remise = 0;
        public static decimal m_aPayerTTC = 0;

        public static void Reset()
        {
            m_aPayerTTC = 0;
            m_TotalHT = 0;
            m_Remise = 0;
            m_MontantTVA = 0;
            m_TVARate = CCashConfig.Print_TVA;
        }

        // Convert TVA string to decimal
        public static decimal ConvertTVAtoRate(string TVA_Rate)
        {
            decimal Rate = 0;
            // Only the text is normalised here: "5,5%" becomes "5.5", then Tools.ConvToDecimal3
            // converts it, with no division by 100.
            if (TVA_Rate.Contains("%")) TVA_Rate = TVA_Rate.Replace("%", "");
            if (TVA_Rate.Contains(",")) TVA_Rate = TVA_Rate.Replace(",", ".");
            Rate = Tools.ConvToDecimal3(TVA_Rate);
            return Rate;
        }
    }
}
