namespace AutoWL
{
    /// <summary>
    /// Мало пиков для решения.
    /// </summary>
    public class FewPeaksAwCrystalState : InvalidAwCrystalState
    {
        public FewPeaksAwCrystalState(AwCrystalStateContext context)
            : base(context)
        {
        }
    }
}
