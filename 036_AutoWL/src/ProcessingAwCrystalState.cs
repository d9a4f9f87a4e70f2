namespace AutoWL
{
    /// <summary>
    /// Процессирующее состояние вычисления кросскорреляции кристала.
    /// </summary>
    public abstract class ProcessingAwCrystalState : AwCrystalState
    {
        public ProcessingAwCrystalState(AwCrystalStateContext context)
            : base(context)
        {
        }
    }
}
