/*
 * Reports how far a calibration has got, counted by groups, by crystals and by scan steps. Each
 * measure pairs a total Length with a Completed count; the crystal count also includes the steps
 * spent scanning for begin and end coordinates.
 */
namespace AutoWL
{
	public interface ICalibrationStatus
	{
		int GroupsLength { get; }
		int GroupsCompleted { get; }

		int AllCrystalsLength { get; }

		/// <summary>
		/// All crystals in all groups + plus all scanning steps for finding 
		/// begin or final coordinates.
		/// </summary>
		int AllCrystalsCompleted { get; }

		/// <summary>
		/// The steps are the same as <see cref="CrystalGroup.ScanRangeBeginMaxNumberOfSteps"/> and
		/// <see cref="CrystalGroup.ScanRangeEndMaxNumberOfSteps"/>
		/// </summary>
		string ScanCrystalStepInfo { get; }

		/// <summary>
		/// The steps are the same as <see cref="CrystalGroup.ScanRangeBeginMaxNumberOfSteps"/> and
		/// <see cref="CrystalGroup.ScanRangeEndMaxNumberOfSteps"/>
		/// </summary>
		int ScanCrystalStepLength { get; }
		int ScanCrystalStepCompleted { get; }
	}
}
