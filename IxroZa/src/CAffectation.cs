/*
 * Holds a quantity with product, project and lot ids, filled by Set or Set2 and printed as one
 * French line by ToString.
 */
using System.Data.SqlClient;
using System.Net.Http;


using Newtonsoft.Json;
namespace IxroZa
{
    public class CAffectation
    {
        public int Id;
        public int Prod_Id;
        public int Proj_Id;
        public decimal Qty;
        public int Lot_Id;

        /// <summary>
        /// Leaves Lot_Id and Id unchanged, so an earlier lot value stays.
        /// </summary>
        public void Set(int P, int A, decimal Q)
        {
            Prod_Id = P; Proj_Id = A; Qty = Q;
        }
        public void Set2(int P,int A,decimal Q,int L)
        {
            Prod_Id = P;Proj_Id = A; Qty = Q; Lot_Id = L;
        }
        public override string ToString()
        {
            // Qty 2, product 5, project 7, lot 0 gives "2 fois 5 pour 7 lot 0".
            return Qty.ToString() + " fois " + Prod_Id.ToString() + " pour " + Proj_Id.ToString() + " lot " + Lot_Id.ToString();
        }
    }

}
