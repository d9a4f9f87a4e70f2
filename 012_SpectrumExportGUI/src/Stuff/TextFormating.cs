/*
 * Chooses one of three word forms for a count, following the numeral agreement of Russian.
 */
using AtomPluginNet;
using System;
using System.Windows.Forms;

namespace SpectrumExportGUI.Stuff
{
    // Класс форматирования текстовых строк
    public class TextFormating
    {
        // Ф-я подбирает правильное окончание
        public static string CardinalNumeral(Int32 val, string one, string two, string five)
        {
            // Worked cases: 1 and 21 give one; 2, 3, 4 and 23 give two; 5, 11 to 19 and 112 give
            // five.
            Int32 temp = val % 100;

            // Last two digits from 11 to 19 always take the five form, whatever the final digit
            // is.
            if (temp > 10 && temp < 20)
            {
                return five;
            }

            temp = temp % 10;

            switch (temp)
            {
                case 1: return one;

                case 2:
                case 3:
                case 4: return two;

                default: return five;
            }
        }
    }
}
