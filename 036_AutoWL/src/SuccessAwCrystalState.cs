/*
 * A freshly computed good result. IsValid and IsChecked are both true, and the 2D scan and error
 * function are kept.
 */
namespace AutoWL
{
    /// <summary>
    /// Хороший результат.
    /// </summary>
    public class SuccessAwCrystalState : ComputedAwCrystalState
    {
        public SuccessAwCrystalState(
            AwCrystalStateContext context, 
            CrystalResult result, 
            ScanResult2D scanResult2D, 
            ErrorFunction errorFunction)
            : base(context, true, true, result, scanResult2D, errorFunction)
        {
        }
    }
}
