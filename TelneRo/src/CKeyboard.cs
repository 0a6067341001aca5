/*
 * Converts one typed character for input fields: with Filter set, the characters & é " ' ( - è _ ç
 * à become the digits 1 to 9 and 0, ')' becomes '-', '°' becomes '_', and every other character is
 * uppercased.
 */
using System;
using System.Windows.Forms;

namespace TelneRo
{
    public static class CKeyboard
    {
        public static char UpperNumKeys(char car, bool Filter, bool Tiret)
        {
            if (!Filter)
            {
                return car;
            }
            switch (car)
            {
                case '&': return '1';
                case 'é': return '2';
                case '"': return '3';
                case '\'': return '4';
                case '(': return '5';
                // With Tiret set, '-' stays a hyphen instead of becoming '6'.
                case '-': if (Tiret) return '-'; return '6';
                case 'è': return '7';
                case '_': return '8';
                case 'ç': return '9';
                case 'à': return '0';
                case ')': return '-';
                case '°': return '_';
            }
            car = char.ToUpper(car);
            return car;
        }
    }
}
