namespace AutoSampler2D
{
    public enum ManipulatorPosition
    {
        Unknown = 0,
        Up = 1, // Верхняя точка
        Down = 2, // Нижняя точка
        SomewhereInBetween = 3, // В любом месте кроме верхней и нижней точек
    }
}
