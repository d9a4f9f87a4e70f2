/*
 * Wraps out-of-range indexes back into the list by adding or subtracting Count. With 4 items, -1
 * reads item 3 and 5 reads item 1.
 */
using System.Collections.Generic;

namespace AutoWL.Text3D
{
    /// <summary>
    /// A list whose indexer wraps around its bounds.
    /// </summary>
    public class CircularList<T> : List<T>
    {
        /// <summary>
        /// This hides the base indexer rather than overriding it, so wrapping applies only through
        /// a CircularList reference.
        /// </summary>
        public new T this[int i]
        {
            get { return base[Normalize(i)]; }
            set { base[Normalize(i)] = value; }
        }

        private int Normalize(int i)
        {
            if (Count == 0)
            {
                return i;
            }

            while (i < 0)
            {
                i += Count;
            }
            while (i >= Count)
            {
                i -= Count;
            }
            return i;
        }
    }
}
