using System.Collections.Generic;
using HardwareDevices;

namespace AutoSampler
{
    /// <summary>
    /// Калибровочное (жёлтая стрелка) измерение перед измерением каждой пробы
    /// </summary>
    public enum CalibrationMeasurementMode
    {
        None,
        WithTemperature,
        WithoutTemperature
    }

    /// <summary>
    /// Проба плана измерений: позиция в карусели автодозатора, тип, имя, число параллельных и программа
    /// </summary>
    public class AutoSamplerProbe
    {
        public enum ProbeType
        {
            Nothing,
            Specimen,
            Probe
        }

        public byte Position;
        public ProbeType Type;
        public string Name;
        public int ParallelsCount;
        public AbsorptionProgram Program;

        public AutoSamplerProbe(byte position, ProbeType type, string name, int parallels_count, AbsorptionProgram program)
        {
            this.Position = position;
            this.Type = type;
            this.Name = name;
            this.ParallelsCount = parallels_count;
            this.Program = program;
        }
    }

    public class AutoSamplerProbeList : List<AutoSamplerProbe>
    {
    }
}
