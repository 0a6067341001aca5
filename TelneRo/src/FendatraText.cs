/*
 * Loads numbered message texts from messages.txt in the current directory into a static array on
 * first use and returns them by number. On each line, text from a '#' after the first character
 * onward is cut off, and tabs are removed. A first line of exactly "4" turns legacy mode off. Then
 * Get(n) returns the file's n-th line counting from 1, while in legacy mode Get(n) returns line n
 * counting from 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace TelneRo
{
    public static class FendatraText
    {
        private const int MAX_STR = 700;
        static bool m_Legacy = true;
        private static string[] FT = new string [MAX_STR];
        private static int m_NbText = -1;
        private const string FileName=".\\messages.txt";
        //***************
        public static int Open(System.Text.Encoding m_Encoding)
        {
            int res = 0;
            // m_NbText ends as the index of the last line read, or -1 for an empty file, which
            // makes the next Get try loading again. A failure sets it to 0, so loading is not
            // retried until ResetTexts.
            m_NbText = 0;
            bool a_tester = true;
            try
            {
                StreamReader Sr = new StreamReader(FileName,m_Encoding,false);
                while (!Sr.EndOfStream && m_NbText < MAX_STR)
                {
                    string txt = Sr.ReadLine();
                    int comment = txt.IndexOf("#");
                    if(comment > 0)
                    {
                        txt=txt.Remove(comment);
                	}
                    txt = txt.Replace("\t", "");
                    if(a_tester)
                    {
                    	if(txt == "4")
                    	{
                    		m_Legacy = false;
                    	}
                    }
                    a_tester = false;
                    FT[m_NbText++] = txt;
                }
                Sr.Close();
                m_NbText--;
            }
            catch
            {
                res = 1;
                m_NbText = 0;
            }
            return res;
        }
        //***************
        public static void ResetTexts()
        {
            m_NbText = -1;
        }
        public static string Get(int Num)
        {
            if (Num < 0) return "";
            if (m_NbText == -1)
            {
                Open(System.Text.Encoding.UTF8);
            }
            String MessErr = "Message " + Num.ToString();
            // In non-legacy mode, Num equal to m_NbText+1 maps to the last line, so the bound is
            // one higher.
            if (Num > m_NbText + (m_Legacy ? 0 : 1))
                return MessErr;
            if(!m_Legacy) // ne pas decaler les messages 
            {
            	Num -= 1;
            }
            if (Num < 0 || Num > MAX_STR)
                return "MAX_STR: " + Num.ToString();
            return FT[Num];
        }
    }//END CLASS FendatraText
}
