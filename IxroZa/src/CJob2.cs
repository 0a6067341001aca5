using System;
using System.Collections.Generic;
using static TelneRo.Local;

namespace IxroZa
{
	public class CJob2
	{
        public int ID;

        public string Nom = "";
        public string Client = "";
        public string Affaire = "";
        public string Tech = "";
        public string Machine = "";
        public string Statut = "";

        /// <summary>
        /// Both dates default to the moment the object is created.
        /// </summary>
        public DateTime Debut = DateTime.Now;
        public DateTime Fin = DateTime.Now;
        public string Todo = "";
        public string Done = "";

        /// <summary>
        /// Local.Text picks each label from a French and an English form once, when the type is
        /// first initialized.
        /// </summary>
        public static string PENDING = Text("En attente", "Pending");
        public static string TODO = Text("A faire", "To do");
        public static string PREPARATION_RUNNING = Text("En cours", "In progress");
        public static string FINISHED = Text("Terminé", "Finished");
        public static string CANCELLED = Text("Annulé", "Cancelled");

        /// <summary>
        /// Yields the five labels in a fixed order, from pending to cancelled.
        /// </summary>
        public static IEnumerable<string> CJob2Status
        {
            get
            {
                yield return PENDING;
                yield return TODO;
                yield return PREPARATION_RUNNING;
                yield return FINISHED;
                yield return CANCELLED;
            }
        }

        /// <summary>
        /// The Client, Affaire, Tech and Machine lines appear only when the matching CConfig flag
        /// is on. Dates use the current culture's short format, and Nom is printed under both NOM
        /// and JOB.
        /// </summary>
        public string ToMyString()
        {
            string dbeg = Debut.ToShortDateString();
            string dend = Fin.ToShortDateString();

            string res = "NOM: " + Nom + "\n";
            if (TelneRo.CConfig.Client) res += "CLIENT : " + Client + "\n";
            if (TelneRo.CConfig.Affaire) res += "AFFAIRE : " + Affaire + "\n";
            if (TelneRo.CConfig.Techs) res += "TECH : " + Tech + "\n";
            if (TelneRo.CConfig.Machines) res += "MACHINE : " + Machine + "\n";
            res += "JOB : " + Nom + "\n";
            res += "DEBUT : " + dbeg + "\nFIN : " + dend + "\n";
            res += "INFO : " + Todo;
            return res;
        }
        /// <summary>
        /// Copies every field except ID, so the copy keeps ID 0 until it is assigned.
        /// </summary>
        public CJob2 CloneJob2()
        {
            var job2 = new CJob2();
            job2.Nom = this.Nom;
            job2.Client = this.Client;
            job2.Affaire = this.Affaire;
            job2.Tech = this.Tech;
            job2.Machine = this.Machine;
            job2.Statut = this.Statut;
            job2.Todo = this.Todo;
            job2.Done = this.Done;
            job2.Debut = this.Debut;
            job2.Fin = this.Fin;
            return job2;
        }        
    }
}
