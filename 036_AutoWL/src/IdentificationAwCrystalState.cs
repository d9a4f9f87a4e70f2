/*
 * A processing state marking that a crystal's elements are being identified.
 */
namespace AutoWL
{
    /// <summary>
    /// Состояние идентификации элементов.
    /// </summary>
    public class IdentificationAwCrystalState : ProcessingAwCrystalState
    {
        public IdentificationAwCrystalState(AwCrystalStateContext context)
            : base(context)
        {
        }
    }
}
