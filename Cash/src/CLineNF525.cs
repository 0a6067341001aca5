/*
 * Holds one sale line read back from a list of eight text fields, in the order id, date, number,
 * family, reference, quantity, price and VAT.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cash
{
	public class CLineNF525
	{
		public int Id;
		public DateTime Date;
		public int Number;
		public string Familly;
		public string Reference;
		public decimal Quantity;
		public decimal Price;
		public decimal TVA;

		// Remplir les valeurs à partir et vers une liste
		public int SetFromList(List <string> myList)
		{
			int myErr = 0;

			// A list shorter than eight returns 1 and leaves every field as it was; items after
			// the eighth are ignored, and 0 means the line was filled.
			if (myList.Count < 8) return 1;
			else
			{
				Id = TelneRo.Tools.ConvToInt(myList[0]);
				Date = TelneRo.Tools.ConvToDate(myList[1]);
				Number = TelneRo.Tools.ConvToInt(myList[2]);
				Familly = myList[3];
				Reference = myList[4];
				Quantity = TelneRo.Tools.ConvToDecimal3(myList[5]);
				Price = TelneRo.Tools.ConvToDecimal3(myList[6]);
				TVA = TelneRo.Tools.ConvToDecimal3(myList[7]);				
			}
			return myErr;
		}

	}
}
