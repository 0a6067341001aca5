/*
 * Holds an action text tied to a company id and parses it from a semicolon line. FromText reads
 * "id;texte;societe": a line with no ';' yields null, and any other field count than three yields
 * an action with id 0, empty text and company 0.
 */
using TelneRo;
using System;
using System.Data.OleDb;


namespace ELMERIA
{
    public class CAction
    {
        public int id;
        public int id_societe;
        public string texte="";
        public CAction(string tx, int ID)
        {
            texte = tx;
            id_societe = ID;
        }
        public CAction()
        {

        }
        public static CAction FromText(string Line, int ID)
        {
            CAction action = new CAction();

            string[] toks = Line.Split(';');

            if (toks.Length == 1)
                return null;

            if (toks.Length == 3)
            {
                action.id = Tools.ConvToInt(toks[0]);
                action.texte = toks[1];
                // A nonzero ID from the caller overrides the third column, so that column is read
                // only when ID is 0.
                if (ID == 0)
                    action.id_societe = Tools.ConvToInt(toks[2]);
                else
                    action.id_societe = ID;
            }
            return action;
        }
    }
}
