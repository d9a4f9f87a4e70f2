using System;

namespace AutoWL
{
    /// <summary>
    /// Состояние, созданное на основе ранее вычисленного хорошего решения в WL.
    /// </summary>
    public class AlreadySuccessAwCrystalState : AlreadyComputedAwCrystalState
    {
        public AlreadySuccessAwCrystalState(
            AwCrystalStateContext context,
            bool isChecked,
            CrystalResult result,
            int[] elements,
            DateTime date,
            DateTime spectrumDate,
            bool isValidDate)
            : base(context, true, isChecked, result, elements, date, spectrumDate, isValidDate)
        {
        }
    }
}
