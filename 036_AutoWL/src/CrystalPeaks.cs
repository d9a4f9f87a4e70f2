namespace AutoWL
{
    public class CrystalPeaks : Peaks
    {
        /// <summary>
        /// Флаги для каждого пика.
        /// </summary>
        public CrystalPeakFlags[] Flags;

        /// <summary>
        /// Конструктор для создания пустого пика фиксированного размера.
        /// </summary>
        /// <param name="length">Колличество пиков.</param>
        public CrystalPeaks(int length)
            : base(length)
        {
            Flags = new CrystalPeakFlags[length];
        }

        /// <summary>
        /// Создание пиков с указанными координатам и интенсивностями.
        /// Список отклонений и ширин и отношений ширин создается пустым.
        /// </summary>
        /// <param name="coords">Координаты (длина волны).</param>
        /// <param name="values">Интсенсивности (высоты).</param>
        public CrystalPeaks(double[] coords, double[] values)
            : base(coords, values)
        {
            Flags = new CrystalPeakFlags[coords.Length];
        }

        /// <summary>
        /// Создание пика с указанными координатами, интенсивностями и флагами.
        /// </summary>
        /// <param name="coords">Координаты (длина волны).</param>
        /// <param name="values">Интсенсивности (высоты).</param>
        /// <param name="flags">Флаги.</param>
        public CrystalPeaks(double[] coords, double[] values, CrystalPeakFlags[] flags)
            : base(coords, values)
        {
            if (coords.Length != values.Length || coords.Length != flags.Length)
            {
                throw new System.Exception(@"coords, values and flags arrays should has same length.");
            }

            Flags = flags;
        }

        /// <summary>
        /// Создание пика с указанными координатами, высатами, ширинами и флагами.
        /// </summary>
        /// <param name="coords">Координаты (длина волны).</param>
        /// <param name="values">Интсенсивности (высоты).</param>
        /// <param name="widths">Ширины.</param>
        /// <param name="flags">Флаги.</param>
        public CrystalPeaks(double[] coords, double[] values, double[] widths, CrystalPeakFlags[] flags)
            : base(coords, values, widths)
        {
            if (coords.Length != values.Length || coords.Length != flags.Length || widths.Length != flags.Length)
            {
                throw new System.Exception(@"coords, values, widths and flags arrays should has same length.");
            }

            Flags = flags;
        }

        /// <summary>
        /// Создание пика с указанными координатами, высатами, отклонениями шириной, и флагами.
        /// </summary>
        /// <param name="coords">Координаты (длина волны).</param>
        /// <param name="values">Интсенсивности (высоты).</param>
        /// <param name="deviations">Отклонения по Гауссу.</param>
        /// <param name="widths">Ширины по Гауссу.</param>
        /// <param name="flags">Флаги.</param>
        public CrystalPeaks(
            double[] coords, 
            double[] values, 
            double[] deviations, 
            double[] widths, 
            CrystalPeakFlags[] flags)
            : 
            base(coords, values, deviations, widths)
        {
            if (coords.Length != values.Length ||
                coords.Length != flags.Length ||
                deviations.Length != flags.Length ||
                widths.Length != flags.Length)
            {
                throw new System.Exception(@"coords, values, deviations, widths and flags arrays should has same length.");
            }

            Flags = flags;
        }

        /// <summary>
        /// Создание пика с указанными координатами, высатами, отклонениями и флагами.
        /// </summary>
        /// <param name="coords">Координаты (длина волны).</param>
        /// <param name="values">Интсенсивности (высоты).</param>
        /// <param name="deviations">Отклонения по Гауссу максимум.</param>
        /// <param name="widths">Ширины по Гауссу максимум.</param>
        /// <param name="averageCrystapPeaksWidths">Среднее кристалла-пиков.</param>
        /// <param name="leftDiodes">Левые диоды.</param>
        /// <param name="topDiodes">Центральные диоды.</param>
        /// <param name="rightDiodes">Правые диоды.</param>
        /// <param name="flags">Флаги.</param>
        public CrystalPeaks(
            double[] coords, 
            double[] values, 
            double[] deviations, 
            double[] widths, 
            double[] averageCrystapPeaksWidths, 
            double[] leftDiodes, 
            double[] topDiodes, 
            double[] rightDiodes, 
            CrystalPeakFlags[] flags)
            :
            base(
            coords, 
            values, 
            deviations, 
            widths, 
            averageCrystapPeaksWidths, 
            leftDiodes, 
            topDiodes, 
            rightDiodes)
        {
            if (coords.Length != values.Length ||
                coords.Length != flags.Length ||
                deviations.Length != flags.Length ||
                widths.Length != flags.Length)
            {
                throw new System.Exception(@"coords, values, deviations, widths and flags arrays should has same length.");
            }

            Flags = flags;
        }
    }
}
