/*
 * A spectrum of the host's table as the start window lists it: the probe or parallel row and its
 * spectrum.
 */
using System.Collections.ObjectModel;
using AtomNET;

namespace AutoWL.WorkTypes
{
    public class Spectrum
    {
        public TProbe Header { get; set; }
        public TSPE_Net Spe { get; set; }
    }

    public class SpectrumCollection : ObservableCollection<Spectrum>
    {
    }
}
