/*
 * A state marking a crystal whose computation was interrupted. It holds only its context.
 */
namespace AutoWL
{
    /// <summary>
    /// Вычисление прервано.
    /// </summary>
    public class CanceledAwCrystalState : AwCrystalState
    {
        public CanceledAwCrystalState(AwCrystalStateContext context)
            : base(context)
        {
        }
    }
}
