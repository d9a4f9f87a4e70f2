/*
 * Text helpers for the user interface: picking the Russian plural form of a noun after a number,
 * and formatting byte counts with binary units.
 */
namespace Stuff
{
    public static class TextFormating
    {
        /// <summary>
        /// The three forms follow Russian counting. For example, 1 and 21 give one, 3 and 24 give
        /// two, and 5, 12 and 111 give five. A negative val has a negative remainder, so it always
        /// gives five.
        /// </summary>
        public static string CardinalNumeral(this int val, string one, string two, string five)
        {
            if ((val % 100 > 10) && (val % 100 < 20))
            {
                return five;
            }
            else
            {
                int d = val % 10;

                if (d == 1)
                {
                    return one;
                }
                else if ((d >= 2) && (d <= 4))
                {
                    return two;
                }
                else
                {
                    return five;
                }
            }
        }


        // A file size for a table cell: "512 байт", "1.5 КБ", "20.3 МБ"...; empty when unknown.
        public static string FormatSizeToHuman(long? size)
        {
            if (!size.HasValue)
            {
                return string.Empty;
            }
            string[] units = { "байт", "КБ", "МБ", "ГБ" };
            double value = size.Value;
            int unit = 0;
            // Divides by 1024 until the value drops below 1024 or the largest unit is reached. For
            // example, 1536 becomes 1.5, which gives "1.5 КБ". Sizes past gigabytes stay in ГБ.
            while ((value >= 1024) && (unit < units.Length - 1))
            {
                value /= 1024;
                unit++;
            }
            // Bytes are printed as the exact integer. Larger units get at most one decimal with a
            // "." separator.
            return (unit == 0 ? size.Value.ToString() : value.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture)) + " " + units[unit];
        }
    }
}
