using Devices;

namespace LaserControlGUI.Stuff
{
    /// <summary>
    /// Пилотная подсветка лазера. Лазером управляет отдельная программа управления генератором:
    /// подсветка включается и выключается сообщениями ее окну.
    /// </summary>
    public static class LaserLight
    {
        private const string GeneratorWindowClass = Windows.LaserGeneratorClass;

        private const uint WM_LASERLIGHT_GETSTATE = Windows.WM_APP + 1;
        private const uint WM_LASERLIGHT_SET = Windows.WM_APP + 2;

        private static System.IntPtr GeneratorHWND
        {
            get { return Windows.FindWindow(GeneratorWindowClass); }
        }

        /// <summary>
        /// Окно программы управления генератором найдено
        /// </summary>
        public static bool IsGeneratorHWNDCorrect()
        {
            return Windows.IsWindow(GeneratorHWND);
        }

        public static bool LaserLight_GetState()
        {
            return Windows.SendMessage(GeneratorHWND, WM_LASERLIGHT_GETSTATE, 0, 0) == 1;
        }

        public static void LaserLight_TurnOn()
        {
            Windows.SendMessage(GeneratorHWND, WM_LASERLIGHT_SET, 1, 0);
        }

        public static void LaserLight_TurnOff()
        {
            Windows.SendMessage(GeneratorHWND, WM_LASERLIGHT_SET, 0, 0);
        }
    }
}
