using System;

namespace AutoWL
{
    /// <summary>
    /// Состояние, созданное на основе ранее вычисленного плохого решения в WL.
    /// </summary>
    public class AlreadyBadResultAwCrystalState : AlreadyComputedAwCrystalState
    {
        public AlreadyBadResultAwCrystalState(
            AwCrystalStateContext context,
            bool isChecked,
            CrystalResult result,
            int[] elements,
            DateTime date,
            DateTime spectrumDate,
            bool isValidDate)
            : base(context, false, isChecked, result, elements, date, spectrumDate, isValidDate)
        {
        }
    }
}
