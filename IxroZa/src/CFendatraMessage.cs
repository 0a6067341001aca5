/*
 * Holds one message's sender, receiver, text and timestamp; Set stamps the current local time.
 */
using System;
using TelneRo;

namespace IxroZa
{
    public class CFendatraMessage
    {
        public void Set(string s, string r, string t)
        {
            date = DateTime.Now;
            sender = s;
            receiver = r;
            // Bare line feeds become CRLF, and an existing CRLF gains an extra CR.
            t = t.Replace("\n", "\r\n");
            text = t;
        }

        public DateTime date = new DateTime();
        public int id = 0;
        public string sender = "";
        public string receiver = "";
        public string text = "";
    }
}
