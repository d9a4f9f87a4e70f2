// Stand-in for the unit names that XMLAdvancedNet.SetPhys takes (written UnitsNet.Meters,
// UnitsNet.Units.Length.Millimeter, UnitsNet.Units.Volume.Milliliter by the 2-D autosampler); they
// belong to this XML helper, not to the UnitsNet package. SetPhys stores the symbol beside the value.
namespace XMLAdvanced_Net
{
    public sealed class PhysUnit
    {
        public readonly string Symbol;

        internal PhysUnit(string symbol)
        {
            Symbol = symbol;
        }
    }

    public static class UnitsNet
    {
        public static readonly PhysUnit Meters = new PhysUnit("m");

        public static class Units
        {
            public static class Length
            {
                public static readonly PhysUnit Millimeter = new PhysUnit("mm");
            }

            public static class Volume
            {
                public static readonly PhysUnit Milliliter = new PhysUnit("ml");
            }
        }
    }
}
