/*
 * Checks whether current stock covers every reference in a basket of movements and builds a French
 * or English message listing any shortfalls.
 */
using TelneRo;
using System;
using System.Collections.Generic;

namespace IxroZa
{
    public class ToolsCarts
    {
        /// <summary>
        /// Returns (true, message) only when every reference is covered, and (false, message)
        /// otherwise, including when the list is empty. Bac quantities are negated and summed per
        /// reference, so moves of -3 and -2 on one reference count as 5 requested, and a positive
        /// movement reduces the amount requested.
        /// </summary>
        public static Tuple<bool, string> GetUnavailableMovementsMessage(LibGSM GSM, List<CMouvement> movements)
        {
            if (!Tools.IsValidList<CMouvement>(movements))
                return Tuple.Create(false, Local.Text("Pas de mouvement dans le panier", "No moves in your cart"));

            string message = "";
            bool allMovementsAvailable = false;

            Dictionary<string, decimal> oppositeMovesByReference = new Dictionary<string, decimal>();
            foreach (CMouvement m in movements)
            {
                string reference = m.bac.reference;
                decimal quantity = m.bac.quantite;
                quantity = -quantity;
                if (!oppositeMovesByReference.ContainsKey(reference))
                    oppositeMovesByReference.Add(reference, quantity);
                else
                    oppositeMovesByReference[reference] += quantity;
            }
            
            string missingMessage = "";
            // The connection is opened once for all product lookups and closed in the finally
            // block, even if a lookup throws.
            GSM.Open();
            try
            {
            foreach (KeyValuePair<string, decimal> pair in oppositeMovesByReference)
            {
                string reference = pair.Key;
                decimal askedForOutput = pair.Value;
                CProduct p = GSM.GetProductByReference(reference);
                // A reference is reported only when the amount requested exceeds its stock
                // quantity: 5 requested against 4 in stock adds a line, and 4 against 4 does not.
                if (askedForOutput > p.Quantite)
                {
                    if (Local.IsFrench())
                        missingMessage += " - Référence " + reference + ": " + askedForOutput + " demandés, seulement " + p.Quantite + " en stock\r\n";
                    else
                        missingMessage += " - Reference " + reference + ": " + askedForOutput + " asked, only " + p.Quantite + " in stock\r\n";
                }
            }
            }
            finally
            {
                GSM.Close();
            }

            // An empty shortfall list is what marks the basket as fully available.
            if (!Tools.IsValidString(missingMessage))
            {
                if(Local.IsFrench())
                    message = "Les articles du panier sont tous disponibles en stock.\r\n";
                else
                    message = "All of the articles are in stock.\r\n";
                allMovementsAvailable = true;
            }
            else
            {
                if(Local.IsFrench())
                    message = "Certaines références ne sont pas disponibles en stock :\r\n\r\n" + missingMessage;
                else
                    message = "Some references aren't available in the stock :\r\n\r\n" + missingMessage;
            }

            return Tuple.Create(allMovementsAvailable, message);
        }
    }
}
