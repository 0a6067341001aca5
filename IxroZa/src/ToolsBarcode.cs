/*
 * Checks text against an allowed set of 43 characters: digits, uppercase A-Z and seven symbols.
 * FilterCode39 uppercases the input and tests each character with the three predicates, returning
 * the uppercased string only if every character passes, otherwise null.
 */
using System;

namespace IxroZa
{
    public static class ToolsBarcode
    {
        public static bool CarOK(char car)
        {

            // Accepts exactly seven symbols; everything else, including letters and digits, falls
            // to default.
            switch (car)
            {
                case ' ':
                    return true;
                case '-':
                    return true;
                case '$':
                    return true;
                case '%':
                    return true;
                case '.':
                    return true;
                case '/':
                    return true;
                case '+':
                    return true;
                default:
                    return false;
            }
        }

        public static bool CarNum(char car)
        {
            // Ordinal char comparison, so only ASCII '0'-'9' pass and other Unicode digits fail.
            if (car < '0')
                return false;
            if (car > '9')
                return false;
            return true;
        }

        public static bool CarAlpha(char car)
        {
            // Lowercase is rejected here, so FilterCode39 must uppercase before calling this.
            if (car >= 'A' && car <= 'Z')
                return true;
            return false;
        }

        public static string FilterCode39(string txt)
        {
            string rr = "";
            // ToUpperInvariant does not depend on the current culture, so ASCII letters
            // always map inside A-Z.
            txt = txt.ToUpperInvariant();
            // An empty input skips the loop and returns an empty string.
            foreach (char car in txt)
            {
                if (CarNum(car))
                {
                    rr += car;
                }
                else if (CarAlpha(car))
                {
                    rr += car;
                }
                else if (CarOK(car))
                {
                    rr += car;
                }
                else
                    return (null);
            }
            return (rr);
        }
    }
}
