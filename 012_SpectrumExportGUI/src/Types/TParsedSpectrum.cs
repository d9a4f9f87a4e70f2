/*
 * Containers for parsed spectra. A spectrum owns a list of decimal point values, and a collection
 * is a list of such spectra.
 */
using System;
using System.Collections.Generic;

namespace SpectrumExportGUI.Types
{
    public class TParsedSpectrum
    {
        public TParsedSpectrumPoints Points;

        public TParsedSpectrum()
        {
            this.Points = new TParsedSpectrumPoints();
        }

        public TParsedSpectrum(int count)
        {
            this.Points = new TParsedSpectrumPoints(count);
        }
    }

    public class TParsedSpectrumCollection : List<TParsedSpectrum>
    {
        public TParsedSpectrumCollection()
        {
        }
    }

    public class TParsedSpectrumPoints : List<decimal>
    {
        public TParsedSpectrumPoints()
        {
        }

        /// <summary>
        /// Pre-fills count slots with Decimal.MaxValue, e.g. count 3 gives [Max, Max, Max]. A count
        /// of zero or less leaves the list empty.
        /// </summary>
        public TParsedSpectrumPoints(int count)
        {
            for (int i = 0; i < count; i++)
            {
                this.Add(Decimal.MaxValue);
            }
        }
    }
}
