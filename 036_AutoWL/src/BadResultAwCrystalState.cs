/*
 * A freshly computed result judged bad. It keeps the result, the 2D scan and the error function,
 * with IsValid and IsChecked both set to false.
 */
namespace AutoWL
{
    /// <summary>
    /// Плохой результат.
    /// </summary>
    public class BadResultAwCrystalState : ComputedAwCrystalState
    {
        public BadResultAwCrystalState(
            AwCrystalStateContext context, 
            CrystalResult result, 
            ScanResult2D scanResult2D, 
            ErrorFunction errorFunction)
            : base(context, false, false, result, scanResult2D, errorFunction)
        {
        }
    }
}
