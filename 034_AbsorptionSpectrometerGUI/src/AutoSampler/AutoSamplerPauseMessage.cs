/*
 * Maps a pause code from the autosampler to the prompt shown to the operator: code 1 asks to top
 * up the diluent, code 2 asks for more samples, and any other code throws ArgumentException.
 */
using System;

namespace AutoSampler
{
    public class AutoSamplerPauseMessage
    {
        public static string GetMessage(ushort pause_id)
        {
            if (pause_id == PauseID_AddMoreDiluent)
            {
                return "Долейте разбавитель до отметки 10 мл";
            }
            else if (pause_id == PauseID_AddMoreProbe)
            {
                return "Добавьте пробы";
            }
            else
                throw new ArgumentException("pause_id");
        }

        public const ushort PauseID_AddMoreDiluent = 1;
        public const ushort PauseID_AddMoreProbe = 2;
    }
}
