/*
 * Turns the unshifted French keyboard number row into digits when Filter is true, e.g. 'é' gives
 * '2' and 'à' gives '0', and upper-cases any other character; with Filter false the character
 * comes back unchanged.
 */
using System;
using System.Windows.Forms;

namespace IxroZa
{
    public static class CKeyboard 
    {
        public static char UpperNumKeys(char car,bool Filter)
        {
            if( Filter == false )
                return (car);
            switch( car )
            {
                case '&': return ('1');
                case 'é': return ('2');
                case '"': return ('3');
                case '\'': return ('4');
                case '(': return ('5');
                // '-' stays '-' only when CodeBarre_Tiret is set, otherwise it becomes '6'.
                case '-': 
                    if( TelneRo.CConfig.CodeBarre_Tiret )
                        return ('-');
                     else return ('6');
                case 'è': return ('7');
                case '_': return ('8');
                case 'ç': return ('9');
                case 'à': return ('0');
                case ')': return ('-');
                case '°': return ('_');
            }
            car = char.ToUpper(car);
            return (car);
        }
    }
}
