using TelneRo;

namespace IxroZa
{
	/// <summary>Price helpers shared with the till.</summary>
	public static class ToolsPrices
	{
		/// <summary>
		/// Rate between the stock prices and the prices of the documents and the till: GSM.ini
		/// [CASH] GSMPRICECONVERSIONRATE ("%" allowed), 1 when absent or not a number.
		/// </summary>
		public static decimal GetPriceConversionRate()
		{
			decimal rate = Tools.ConvToDecimal3(CConfig.GetValue("CASH", "GSMPRICECONVERSIONRATE", "1").Replace("%", ""));
			return rate == 0 ? 1 : rate;
		}
	}
}
