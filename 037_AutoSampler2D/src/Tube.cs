/*
 * Describes one tube position: ID, centre, diameter, volume, probe assignment and state flags.
 * ProbeIndex uses -1 to mean no probe, and HasProbeIndex tests for that value. TubeList and
 * TubeIDList are plain named lists.
 */
using Stuff;
using System.Collections.Generic;

namespace AutoSampler2D
{
    public class Tube
    {
        /// <summary>
        /// Default ProbeIndex of every new tube; HasProbeIndex is false until another index is set.
        /// </summary>
        public static readonly int ProbeIndex_Invalid = -1;
        
        public bool HasProbeIndex
        {
            get { return ProbeIndex != ProbeIndex_Invalid; }
        }

        public string ID = string.Empty;
        
        /// <summary>
        /// Положение относительно пробирочного штатива
        /// </summary>
        public DecimalPoint CenterPosition = DecimalPoint.Empty;
        public decimal Diameter = 0;
        public decimal Volume = 0;
        public int ProbeIndex = ProbeIndex_Invalid;
        public string ProbeName = string.Empty;
        public bool IsWashing = false;
        public bool IsSkipped = false;
        public bool IsSelected = false;
        public bool IsInCurrentMoveorder = false;
        
        public bool IsBlank = false;
    }
    
    public class TubeList : List<Tube>
    { }
    
    public class TubeIDList : List<string>
    { }
}
