namespace Stuff
{
    public class TextFormating
    {
        public static string CardinalNumeral(int val, string one, string two, string five)
        {
            if ((val > 10) && (val < 20))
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
    }
}
