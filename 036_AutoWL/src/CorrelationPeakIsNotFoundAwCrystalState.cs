namespace AutoWL
{
    /// <summary>
    /// Корреляционный пик не был найден.
    /// </summary>
    public class CorrelationPeakIsNotFoundAwCrystalState : UnsuccessAwCrystalState
    {
        public CorrelationPeakIsNotFoundAwCrystalState(AwCrystalStateContext context)
            : base(context)
        {
        }
    }
}
