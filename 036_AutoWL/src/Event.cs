using System;
using System.ComponentModel;

namespace AutoWL
{
	public delegate void CrystalProgressChangedEventHandler(object sender, CrystalProgressChangedEventArgs e);

	public delegate void CrystalGroupEventHandler(object sender, CrystalGroupEventArgs e);

	public delegate void SaveChart1DEventHandler(string fileName, double[] xArray, double[] yArray);

	public delegate void SaveChart2DEventHandler(string fileName, double[,] grid,double min,double max);

	public delegate void SaveChart3DEventHandler(object sender, SaveChart3DEventArgs e);

	public delegate void SaveChartEventHandler(object sender, SaveChartEventArgs e);

	public delegate void UpdateResultEventHandler(CalibrationResult result);
	
	public delegate void ProgressChangedEventHandler(object sender,ProgressChangedEventArgs e);

	
	public enum CalibrationMode
	{
		Recalibrate,
		CalibrateUp
	}

	public enum CorrelationMethod
	{
		Peaks,Fourier
	}
	public enum CorrelationMode
	{
		Peak5,Peak7,Peak9
	}

	public enum CrystalPeakFlags
	{
		None,FromSecondRow,TwoRowBoth,
		ColibriLine = 4
	}


	/// <summary>
	/// Содержит информацию о прогрессе выполнения операции калибровки.
	/// </summary>
	public interface ICalibrationStatus
	{
		/// <summary>
		/// Получает общее количество групп кристаллов.
		/// </summary>
		int GroupsLength { get; }

		/// <summary>
		/// Получает количество проходов по группам кристаллов, выполненных к текущему моменту, начиная с 0.
		/// </summary>
		int GroupsCompleted { get; }

		/// <summary>
		/// Получает общее количество кристаллов вo всех группах.
		/// </summary>
		int AllCrystalsLength { get; }

		/// <summary>
		/// Получает количество кристаллов, с которыми проделаны вычисления к текущему моменту, начиная с 0.
		/// </summary>
		int AllCrystalsCompleted { get; }



		/// <summary>
		/// Получает информацию о текущей операции сканирования кристалла.
		/// </summary>
		string ScanCrystalStepInfo { get; }

		/// <summary>
		/// Получает количество проходов по сетке кристалла при сканировании кристалла.
		/// </summary>
		int ScanCrystalStepLength { get; }

		/// <summary>
		/// Получает количество проходов по сетке кристалла, выполненных к текущему моменту, начиная с 0, при сканировании кристалла.
		/// </summary>
		int ScanCrystalStepCompleted { get; }
	}


	/// <summary>
	/// Содержит оценку действительного диапазона при сканировании кристалла. Не установленные границы заданы как NaN.
	/// </summary>
	public struct ScanEstimation
	{
		/// <summary>
		/// Получает или устанавливает левую границу канала высокого спектрального разрешения.
		/// </summary>
		public double Begin;

		/// <summary>
		/// Получает или устанавливает правую границу канала высокого спектрального разрешения.
		/// </summary>
		public double End;

		/// <summary>
		/// Получает или устанавливает локальную область сканирования грубой сетки в канале сплайн интерполяции.
		/// </summary>
		public FlexScanArea? SplineScanArea;

		/// <summary>
		/// Получает или устанавливает диапазон сканирования c1.
		/// </summary>
		public CountedRange C1Range;
	}
}
