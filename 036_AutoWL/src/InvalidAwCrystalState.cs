namespace AutoWL
{
    /// <summary>
    /// Состояние, в котором вычисление невозможно из-за некоторых видимых проблем:
    /// <list type="list">
    /// <item>
    /// <term>FewPeaksAwCrystalState</term>
    /// <description>Мало пиков для решения кросскорреляционной функции.</description>
    /// </item>
    /// </list>
    /// </summary>
    public abstract class InvalidAwCrystalState : AwCrystalState
    {
        public InvalidAwCrystalState(AwCrystalStateContext context)
            : base(context)
        {
        }
    }
}
