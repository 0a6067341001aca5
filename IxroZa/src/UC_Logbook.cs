using System;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Journal" page: the t_journal lines, searched by column or period, exported, and the
    /// journal synthesis chosen by [DIVERS] SYNTHESE.
    /// </summary>
    public class UC_Logbook : UC_GridPage
    {
        /// <summary>Preview inside another window: only the grid is shown.</summary>
        public bool m_PreviewMode = false;
        const string REFRESH_REQ = "SELECT * FROM t_journal ORDER BY ID DESC";
        DateTimePicker dateTimePickerStart;
        DateTimePicker dateTimePickerEnd;
        UC_Search uC_SearchClient;

        public UC_Logbook()
        {
            Name = "UC_Logbook";
            m_DefaultRequest = REFRESH_REQ;
            AddSearch("Reference", "SELECT * FROM t_journal WHERE reference");
            AddSearch("Designation", "SELECT * FROM t_journal WHERE designation");
            AddSearch("Type", "SELECT * FROM t_journal WHERE type");
            uC_SearchClient = AddSearch(CConfig.GetValue("CLIENTS", "PAGE", "Client"), "SELECT * FROM t_journal WHERE client");
            AddSearch(CConfig.GetValue("AFFAIRES", "PAGE", "Affaire"), "SELECT * FROM t_journal WHERE affaire");
            dateTimePickerStart = new DateTimePicker();
            dateTimePickerEnd = new DateTimePicker();
            dateTimePickerStart.Width = dateTimePickerEnd.Width = 150;
            dateTimePickerStart.Value = DateTime.Today.AddMonths(-1);
            // Both dates one above the other, so the end date does not wrap under the grid.
            FlowLayoutPanel dates = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, Size = new Size(160, 66) };
            dates.Controls.Add(dateTimePickerStart);
            dates.Controls.Add(dateTimePickerEnd);
            panelSearch.Controls.Add(dates);
            AddButton(Local.Text("Rafraîchir", "Refresh"), (s, e) => RefreshFromDB(REFRESH_REQ));
            AddButton(Local.Text("Période", "Period"), (s, e) => RefreshFromDB(PeriodRequest()));
            if (CConfig.Synthese != CConfig.SynthesysLogbook.None) AddButton(Local.Text("Synthèse", "Synthesis"), (s, e) => Synthesis());
            AddButton("Export", (s, e) => ExportGrid());
            Load += (s, e) => { panelSearch.Visible = panelButtons.Visible = !m_PreviewMode; };
        }

        public new void SetRights(uint rights)
        {
            m_Rights = rights;
        }

        string PeriodRequest()
        {
            return "SELECT * FROM t_journal WHERE Dates >= " + ZentaLin.LibSQL.DateToSQL(dateTimePickerStart.Value.Date, 'X')
                + " AND Dates < " + ZentaLin.LibSQL.DateToSQL(dateTimePickerEnd.Value.Date.AddDays(1), 'X') + " ORDER BY ID DESC";
        }

        /// <summary>The journal lines of one reference (preview from another grid).</summary>
        public void DoSearchFromRef(string Reference)
        {
            m_InitOK = true;
            RefreshFromDB("SELECT * FROM t_journal WHERE reference = " + Quote(Reference) + " ORDER BY ID DESC");
        }

        /// <summary>The synthesis of the period for the configured customer model.</summary>
        void Synthesis()
        {
            DateTime start = dateTimePickerStart.Value.Date, end = dateTimePickerEnd.Value.Date;
            switch (CConfig.Synthese)
            {
                case CConfig.SynthesysLogbook.VERGERS_11:
                    LogbookSynthesis_VERGERS V = new LogbookSynthesis_VERGERS();
                    V.Set(start, end.AddDays(1), m_GSM, BackColor, CConfig.DesignColorButton, ForeColor);
                    V.Synthesis_VERGERS();
                    break;
                case CConfig.SynthesysLogbook.QUANEDOR_14:
                    new LogbookSynthesis_QUANEDOR().ExecuteQuanedor(m_GSM, BackColor);
                    break;
                case CConfig.SynthesysLogbook.VALRITIX_SMV_16:
                    new Logbook2020().Synthesis_VALRITIX(m_GSM, start, end);
                    break;
                case CConfig.SynthesysLogbook.BRAROVAN_17:
                    new Logbook_SynthesisBrarovan().ANALYSE(m_GSM, start, end, uC_SearchClient.GetText());
                    break;
                case CConfig.SynthesysLogbook.VAPOTEUR_18:
                    new Logbook2020().Synthesis_Vapoteurs(m_GSM, start, end);
                    break;
                default:
                    SynthesisSpecific(start, end);
                    break;
            }
        }

        /// <summary>Customer models built from the displayed journal lines.</summary>
        void SynthesisSpecific(DateTime start, DateTime end)
        {
            LogbookSynthesis_Specific S = new LogbookSynthesis_Specific();
            S.SetLibGSM(m_GSM);
            string client = uC_SearchClient.GetText();
            string affaire = Cell(SelectedRow(false), "Affaire");
            switch (CConfig.Synthese)
            {
                case CConfig.SynthesysLogbook.PRIVOLIX_21: S.SynthesePRIVOLIX(affaire, DGV1, client); break;
                case CConfig.SynthesysLogbook.PRIVOLIX2_24: S.SynthesePRIVOLIX2(affaire, DGV1, client); break;
                case CConfig.SynthesysLogbook.TORTAVO_23: S.SyntheseTortavo(client, DGV1); break;
                case CConfig.SynthesysLogbook.PRIVONEX_29: S.NewSynthesePrivonex(DGV1); break;
                case CConfig.SynthesysLogbook.MAIRIE_QUATELIO_30: S.SyntheseMairieQuatelio(DGV1); break;
                case CConfig.SynthesysLogbook.TORMEDEX_31: S.SyntheseTormedex(); break;
                case CConfig.SynthesysLogbook.MAIRIE_SAINTMAURICE_32: S.SyntheseMairieBririFen(DGV1, start, end, client); break;
                case CConfig.SynthesysLogbook.GARLEDOR_FENLEVIK_33: S.SyntheseGarledorFenlevikOut(start, end); break;
                case CConfig.SynthesysLogbook.CYLEDEX_36: S.SyntheseCyledex(); break;
                default: Local.MsgBox("Pas de synthèse pour ce paramétrage", "No synthesis for this setting"); break;
            }
        }
    }
}
