using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace SODA
{
    /// <summary>
    /// Expert tools: a new SODA base (t_data and t_logbook) made from the columns of a CSV or
    /// Excel file, with or without its lines.
    /// </summary>
    public class F_ToolBox2 : Form
    {
        public DataGridView m_GridFromParent = new DataGridView();
        private CSODALib m_Lib = new CSODALib();
        private Button buttonNewBase = new Button();
        private Button buttonNewBaseData = new Button();
        private Button buttonQuit = new Button();

        public F_ToolBox2()
        {
            Text = Local.Text("Outils Expert", "Expert tools");
            ClientSize = new System.Drawing.Size(260, 200);
            StartPosition = FormStartPosition.CenterParent;
            buttonNewBase.SetBounds(20, 20, 220, 50);
            buttonNewBase.Text = Local.Text("Nouvelle base (colonnes)", "New base (columns)");
            buttonNewBase.Click += (s, e) => NewSodaBase(false);
            buttonNewBaseData.SetBounds(20, 80, 220, 50);
            buttonNewBaseData.Text = Local.Text("Nouvelle base et données", "New base and data");
            buttonNewBaseData.Click += (s, e) => NewSodaBase(true);
            buttonQuit.SetBounds(20, 140, 220, 50);
            buttonQuit.Text = Local.Text("Quitter", "Quit");
            buttonQuit.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { buttonNewBase, buttonNewBaseData, buttonQuit });
            Load += (s, e) => CConfig.ChangeAppearance(this);
        }

        /// <summary>
        /// Replaces t_data and t_logbook by tables whose columns are the first line of a file the
        /// user chooses (";" separated CSV, or Excel); with Data its other lines fill t_data.
        /// </summary>
        public int NewSodaBase(bool Data)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*.csv;*.xls;*.xlsx|*.csv;*.xls;*.xlsx";
            if (ofd.ShowDialog() != DialogResult.OK) return 1;
            if (!Local.MyQuestion(this, "Les tables t_data et t_logbook actuelles seront remplacées. Continuer ?", "The current t_data and t_logbook tables will be replaced. Continue ?", false)) return 1;
            string csv = ofd.FileName;
            if (!csv.ToUpper().EndsWith(".CSV"))
            {
                csv = FendatraFile.GetTempName("IMPORT") + ".csv";
                if (CExcelDoc.ConvertFromXlsToCsv3(ofd.FileName, csv, true) != 0 || !File.Exists(csv)) return 2;
            }
            int n = CreateBase(File.ReadAllLines(csv, System.Text.Encoding.Default), Data);
            if (n < 0) return 3;
            Local.MsgBox("Nouvelle base: " + Format.NbCol.ToString() + " colonnes, " + n.ToString() + " lignes", "New base: " + Format.NbCol.ToString() + " columns, " + n.ToString() + " lines");
            return 0;
        }

        /// <summary>
        /// Makes the two tables from the header line and, with Data, inserts the other lines.
        /// Returns the number of lines inserted, -1 on error.
        /// </summary>
        public int CreateBase(string[] Lines, bool Data)
        {
            if (Lines.Length == 0) return -1;
            string[] Header = Lines[0].TrimEnd(';').Split(';');
            CSODALib.FilterColumnsNames(ref Header);
            Format.Init(CSODALib.filtre_Header(Header));
            if (m_Lib.Open() != 0) { m_Lib.Error(); return -1; }
            m_Lib.DropTable("t_data");
            m_Lib.DropTable("t_logbook");
            int rc = m_Lib.Create("t_data") + m_Lib.Create("t_logbook");
            // Format now takes the columns as the base holds them, ID first, all of them text.
            Format.Init(m_Lib.GetColumnsFromDB("t_data"));
            Format.m_NameLogbook = m_Lib.GetColumnsFromDB("t_logbook");
            Format.m_Type.Clear();
            for (int i = 0; i < Format.NbCol; i++) Format.m_Type.Add(i == 0 ? "INT" : "TEXT");
            int n = 0;
            if (rc == 0 && Data)
            {
                m_Lib.InitDataClone();
                for (int i = 1; i < Lines.Length; i++)
                {
                    if (!Tools.IsValidString(Lines[i].Trim(';', ' '))) continue;
                    if (m_Lib.InsertData(Lines[i], false, ';') != 0) break;
                    n++;
                }
            }
            m_Lib.Close();
            return rc == 0 ? n : -1;
        }
    }
}
