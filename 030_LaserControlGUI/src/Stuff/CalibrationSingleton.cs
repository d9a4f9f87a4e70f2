namespace LaserControlGUI.Stuff
{
    /// <summary>
    /// Общая для программы калибровка: пересчет координат кадра, изображения, шагов моторов и траектории
    /// </summary>
    public class CalibrationSingleton
    {
        private static readonly CalibrationSingleton m_Instance = new CalibrationSingleton();

        public static CalibrationSingleton Instance
        {
            get { return m_Instance; }
        }

        public Calibration Calibration { get; set; }
    }
}
