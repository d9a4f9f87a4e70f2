/*
 * Holds the fixed back and fore color pairs for the connection display states normal, selected,
 * disabled and unknown.
 */
using System.Drawing;

namespace OptoSwitchGUI.GUI
{
    class GUIConnectionColors
    {

        public static readonly Color Color_Normal_Back = Color.White;
        public static readonly Color Color_Normal_Fore = Color.Black;

        /// <summary>
        /// Selection colors come from the system highlight colors rather than fixed values.
        /// </summary>
        public static readonly Color Color_Selection_Back = SystemColors.Highlight;
        public static readonly Color Color_Selection_Fore = SystemColors.HighlightText;

        public static readonly Color Color_Disabled_Back = Color.LightGray;
        public static readonly Color Color_Disabled_Fore = Color.DarkGray;

        /// <summary>
        /// Unknown uses the same pair as disabled, so the two states look alike.
        /// </summary>
        public static readonly Color Color_Unknown_Back = Color.LightGray;
        public static readonly Color Color_Unknown_Fore = Color.DarkGray;
    }
}
