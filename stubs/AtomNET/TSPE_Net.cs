// Stand-in for the host program's spectrum: pixels with wavelengths and intensities.
namespace AtomNET
{
    public class TSPE_Net
    {
        internal double[] Wavelengths = new double[0];
        internal double[] Intensities = new double[0];

        internal TSPE_Net Copy()
        {
            return new TSPE_Net { Wavelengths = (double[])Wavelengths.Clone(), Intensities = (double[])Intensities.Clone() };
        }
    }
}
