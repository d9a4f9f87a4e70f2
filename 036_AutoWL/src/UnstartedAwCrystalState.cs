namespace AutoWL
{
    /// <summary>
    /// Вычисление не начато.
    /// </summary>
    public class UnstartedAwCrystalState : AwCrystalState
    {
        public UnstartedAwCrystalState(AwCrystalStateContext context)
            : base(context)
        {
        }
    }
}
