/// <summary>
/// 
/// Calcul des total
/// 
/// </summary>
using TelneRo;
using System;
using System.Windows.Forms;

namespace IxroZa
{
    /// <summary>
    /// Totals the rows of a DataGridView and shows the totals in a message window; the lines shown
    /// depend on the language and on CConfig.Custom.
    /// </summary>
    public static class CDataGridSum
    {
        //-------------------------------------------------------------------------
        public static void Calculate(DataGridView dataGridView1, string ColName, bool product)
        {
            // Built up line by line with "\r\n" separators and passed to the message form at the
            // end.
            string resultat = "";
            decimal Quantite = 0;
            decimal TPA = 0;
            decimal TPV = 0;
            // The count is read once, so every row present at the call is summed.
            int nbline = dataGridView1.Rows.Count;
            decimal QUANTITE_A = 0;
            decimal GRAMME_TOTAL = 0;
            decimal PRIX_TOTAL = 0;
            decimal NPALETTE_A = 0;
            decimal NCOLIS_A = 0;
            string TypeRow = "";
            string MouvementRow = "";
            decimal TOTAL_SORTIE = 0;
            decimal TOTAL_ENTREE = 0;
            decimal TOTAL_ENTREE_SORTIE = 0;
            //----------------------------------------------------
            string G = "";
            string Q = "";
            //----------------------------------------------------
            for (int i = 0; i < nbline; i++)
            {
                // Each customer case first adds its own extra columns; the common quantity and
                // price totals below are summed for every row whatever the case.
                switch (CConfig.Custom)
                {
                    case CConfig.OEM.BRAROVAN_72:
                        // Every cell read here calls ToString on Value, so a row with an empty
                        // cell in that column stops the loop with an exception.
                        G = dataGridView1.Rows[i].Cells["Ref5"].Value.ToString();
                        QUANTITE_A += Tools.ConvToDecimal3(G);
                        break;
                    case CConfig.OEM.LUIS_ACME_78:
                        // The movement totals are summed only when product is false; with product
                        // true, this case still shows zero totals below.
                        if (!product)
                        {
                            TypeRow = dataGridView1.Rows[i].Cells["Type"].Value.ToString();
                            // Rows of any other type are skipped, so they change neither movement
                            // total.
                            if (TypeRow == "Entree" || TypeRow == "Sortie")
                            {
                                MouvementRow = dataGridView1.Rows[i].Cells["Mouvement"].Value.ToString();
                                decimal m = Tools.ConvToDecimal3(MouvementRow);
                                // The sign picks the total: -4 is added to TOTAL_SORTIE and 10 to
                                // TOTAL_ENTREE, so the difference shown later is 10 + (-4) = 6.
                                if (m < 0m)
                                    TOTAL_SORTIE += m;
                                else
                                    TOTAL_ENTREE += m;
                            }
                        }
                        break;
                    case CConfig.OEM.TORDARIO_84:
                        G = dataGridView1.Rows[i].Cells["Ref2"].Value.ToString();
                        // Ref2 gives the weight and Ref4 a price; both are summed as weight and as
                        // the weight times price product.
                        decimal gramme = Tools.ConvToDecimal3(G);
                        GRAMME_TOTAL += gramme;
                        Q = dataGridView1.Rows[i].Cells["Ref4"].Value.ToString();
                        decimal prix = Tools.ConvToDecimal3(Q);
                        // For example, rows of 2 × 3 and 1.5 × 4 make QUANTITE_A 6 + 6 = 12, later
                        // shown as "Total prix".
                        QUANTITE_A += (gramme*prix);
                        break;
                    case CConfig.OEM.ATL_INVEST_121:
                        // Mini is summed into PRIX_TOTAL and unite into NCOLIS_A; these two totals
                        // are later labelled as parcel and PCB counts.
                        G = dataGridView1.Rows[i].Cells["Mini"].Value.ToString();
                        PRIX_TOTAL += Tools.ConvToDecimal3(G);
                        G = dataGridView1.Rows[i].Cells["unite"].Value.ToString();
                        NCOLIS_A += Tools.ConvToDecimal3(G);
                        break;
                    case CConfig.OEM.BRINERO_129:
                        G = dataGridView1.Rows[i].Cells["Mini"].Value.ToString();
                        NPALETTE_A += Tools.ConvToDecimal3(G);
                        break;
                }
                //----------------------------------------------------
                decimal qts = (decimal)(double)dataGridView1.Rows[i].Cells[ColName].Value;
                // Each cell value is unboxed as a double, so the quantity, PUA and PUV cells must
                // hold double values; another type throws InvalidCastException.
                decimal PUA = (decimal)(double)dataGridView1.Rows[i].Cells["PUA"].Value;
                decimal PUV = (decimal)(double)dataGridView1.Rows[i].Cells["PUV"].Value;
                Quantite += qts;
                // Purchase and sale totals weight each unit price by the row quantity: quantity 2
                // at PUA 1.5 adds 3 to TPA.
                TPA += (PUA * qts);
                TPV += (PUV * qts);
            }
            //--------------------------------------------------------------------
            if (Local.French())
            {
                resultat += "Vous avez coché la case TOTAL\r\n";
                resultat += "Lignes: " + dataGridView1.Rows.Count.ToString() + "\r\n";
                // These renames change only the label of the quantity line, and only in the French
                // branch.
                if (CConfig.CUSTOM(CConfig.OEM.ATL_INVEST_121))
                    ColName = "Quantité palette";
                if (CConfig.CUSTOM(CConfig.OEM.BRINERO_129))
                    ColName = "Nombre de palettes";
                if(CConfig.CUSTOM(CConfig.OEM.SELRODEX_131))
                    ColName = "Quantité";
                resultat += ColName + " : " + Quantite.ToString() + "\r\n";
                switch (CConfig.Custom)
                {
                    case CConfig.OEM.BRAROVAN_72:
                        resultat += "Poids: " + QUANTITE_A.ToString() + "\r\n";
                        break;
                    // This case builds its own message form and returns early, so its text omits
                    // the PUA/PUV totals and its window gets neither the design colours nor the
                    // title set below.
                    case CConfig.OEM.LUIS_ACME_78:
                        resultat += "Total entree : " + TOTAL_ENTREE.ToString() + "\r\n";
                        resultat += "Total sortie : " + TOTAL_SORTIE.ToString() + "\r\n";
                        TOTAL_ENTREE_SORTIE = (TOTAL_ENTREE + TOTAL_SORTIE);
                        resultat += "Difference : " + TOTAL_ENTREE_SORTIE.ToString() + "\r\n";
                        FendatraMessageForm SM2 = new FendatraMessageForm();
                        SM2.ShowYesButton("Oui");
                        SM2.Show(resultat);
                        return;
                    case CConfig.OEM.TORDARIO_84:
                        resultat += "Gramme : " + GRAMME_TOTAL.ToString() + "\r\n";
                        resultat += "Total prix : " + QUANTITE_A.ToString() + "\r\n";
                        break;
                    case CConfig.OEM.ATL_INVEST_121:
                        resultat += "Nb total colis : " + PRIX_TOTAL.ToString() + "\r\n";
                        resultat += "Nb total PCB : " + NCOLIS_A.ToString() + "\r\n";
                        break;
                    case CConfig.OEM.BRINERO_129:
                        resultat += "Nb total colis : " + NPALETTE_A.ToString() + "\r\n";
                        break;
                }
                //-------------------------------------------
                if (CConfig.PUA)
                {
                    // Format "00.00" pads to two integer digits, so a total of 3 is shown as
                    // "03.00".
                    if (CConfig.CUSTOM(CConfig.OEM.SELRODEX_131))
                        resultat += "Valorisation : " + TPA.ToString("00.00");
                    else
                        resultat += "PTA: " + TPA.ToString("00.00") + "\r\n";
                }
                //-------------------------------------------                
                if (CConfig.PUV)
                    resultat += "PTV: " + TPV.ToString();
                // The Valorisation line has no line break of its own, so with PUV on, "PTV"
                // follows it on the same line.
                resultat += "\r\n";
            }
            else
            {
                // Other languages show only the row count, quantity and price totals, with no
                // customer-specific lines or column renames.
                resultat += Local.Text(320) + "\r\n";
                resultat += "Lines: " + dataGridView1.Rows.Count.ToString() + "\r\n";
                // PUA is not checked here, so the purchase total line is always shown in this
                // branch.
                resultat += "Qty: " + Quantite.ToString("00.00") + "\r\n";
                //-------------------------------------------
                resultat += Local.Text(16) + ": " + TPA.ToString("00.00") + "\r\n";
                //-------------------------------------------
                if (CConfig.PUV)
                    resultat += Local.Text(18) + ": " + TPV.ToString("00.00") + "\r\n";
                //--------------------------------------------
            }
            //--------------------------------------------------------------------
            FendatraMessageForm SM = new FendatraMessageForm();
            // The common result window shown for all cases except the early return above.
            SM.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            SM.ShowYesButton(Local.Text("Ok", "Ok"));
            SM.SetTitle("Total");
            SM.Show(resultat);
        }
        //-------------------------------------------------------------------------
    }
}
