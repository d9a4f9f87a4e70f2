/*
 * What ErrorComputer gives: the error function of a crystal's solution (matched peaks per pixel
 * offset, to the left and to the right of the standard lines), and one matched pair of a standard
 * line and a sample peak with its quality (lower is better), which Utility scores and turns into
 * calibration points.
 */
namespace AutoWL
{
    public class ErrorFunction
    {
        public Peaks Left { get; private set; }
        public Peaks Right { get; private set; }

        public ErrorFunction(Peaks left, Peaks right)
        {
            Left = left;
            Right = right;
        }
    }

    public class MatchingPeak
    {
        public int Elem { get; private set; }
        public CrystalPeakFlags Flag { get; private set; }
        public double StandardCoord { get; private set; }
        public int StandardIndex { get; private set; }
        public double SampleCoord { get; private set; }
        public int SampleIndex { get; private set; }
        public double Quality { get; set; }

        public MatchingPeak(int elem, CrystalPeakFlags flag, double standardCoord, int standardIndex, double sampleCoord, int sampleIndex)
        {
            Elem = elem;
            Flag = flag;
            StandardCoord = standardCoord;
            StandardIndex = standardIndex;
            SampleCoord = sampleCoord;
            SampleIndex = sampleIndex;
        }
    }
}
