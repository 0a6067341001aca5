/*
 * Sums forecast quantities of a product for a given day using LibGSM queries: pending carts up to
 * that day, production runs finished before it, and orders open at it. Each method asks LibGSM for
 * a list of quantities. It returns 0 when the list is null and otherwise adds the elements as
 * decimals. The class keeps its own LibGSM instance and no other state.
 */
using System;
using System.Collections.Generic;


using TelneRo;

namespace IxroZa
{
    public class CForecast
    {
        private LibGSM m_GSM = new LibGSM();

        public CForecast()
        {
        }

        // Return the quantity of the required product (cart) that are parked in the cart at the given day
        public decimal PaniersEnCours(string reference, DateTime jour, bool isFamilly = false)
        {
            decimal quantity = 0;

            // If the search key is a product family, search the carts by family
            if (isFamilly)
                quantity = m_GSM.PendingCartsFromFamilly(reference, DateTime.Now.Date, jour);
            else
            {
                // The window runs from today's date at midnight to jour. In the family case LibGSM
                // returns the total directly; in the product case each list element is converted
                // with ConvToDecimal3.
                List<Object> DataL = m_GSM.PendingCarts(reference, DateTime.Now.Date, jour);
                if (Tools.IsValidList(DataL) == false)
                    return 0;

                foreach (object Obj1 in DataL)
                    quantity += Tools.ConvToDecimal3(Obj1);

            }

            return quantity;
        }

        // Return the quantity of the required product produced by compositions done before the given day
        public decimal EndOfComposition(string reference, DateTime jour)
        {
            decimal qte;

            // Check that this reference is a composition
            bool b1 = m_GSM.IsCompo(reference);
            // For a reference that is not a composition, 0 is returned without querying any
            // production runs.
            if (b1 == false)
                return 0;

            qte = 0;
            // Get all the fabrication done befor the requested date
            List<object> DataL = m_GSM.GetFabricationDoneBefore(reference, jour);

            // Calc the total
            if (DataL == null)
                return 0;
            // Each element is unboxed as a double before conversion, so it must be a boxed double
            // or the cast throws InvalidCastException.
            foreach (object Obj1 in DataL)
                qte = qte + (decimal)(double)Obj1;

            return qte;
        }

        public decimal StartOfComposition(string reference, DateTime jour)
        {
            // Get the list of compos corresponding to this reference
            List<string> compos = m_GSM.GetComposUsingReference(reference);
            if (compos == null)
                return 0;
            decimal qte = 0;
            foreach (string compo in compos)
            {
                // Get all the fabrication started befor the requested date
                List<object> DataL = m_GSM.GetFabricationStartedBefore(compo, jour);

                // Calc the total
                if (DataL == null)
                    return 0;
                foreach (object Obj1 in DataL)
                    qte = qte + (decimal)(double)Obj1;
            }
            return qte;
        }


        // Compute the quantity of orders at the given day
        public decimal CommandesEnCours(string reference, DateTime jour)
        {
            decimal qte;

            qte = 0;
            // Get all the orders at the requested date
            List<object> DataL = m_GSM.GetCommandesAtDay(reference, jour);

            // Calc the total
            if (DataL == null)
                return 0;
            // Same unboxing rule as for production runs: each element must be a boxed double.
            foreach (object Obj1 in DataL)
                qte = qte + (decimal)(double)Obj1;

            // Only non-zero totals are traced, so the log lists just the days that have orders.
            if (qte != 0)
                CLog.Trace("Commande: " + jour.ToShortDateString() + " = " + qte.ToString());
            return qte;
        }
    }
}
