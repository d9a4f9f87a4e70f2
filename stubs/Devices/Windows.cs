// Stand-in: the windows the device libraries look for on the desktop: the absorption autosampler
// emulator, a separate program that plays the autosampler. Its window (class
// "AbsorptionAutosamplerEmulator") takes the messages WM_APP + 1.. in the order Reset, GetStatus,
// MoveUp, MoveDown, SetPosition, GetVerticalPosition, SetVerticalPosition, SetHorizontalShift,
// GetDispenserCoeff, TakeProbe, GiveProbe, PauseExecution, Sleep (argument in wParam) and answers
// 0 for a command done, the value for a reading, -1 for a message it does not know. And the laser
// generator's control program (window class "LaserGeneratorControl"), which switches the laser's pilot
// light: WM_APP + 1 gives its state (1 on, 0 off), WM_APP + 2 sets it (wParam 1 on, 0 off).
using System;

namespace Devices
{
    public static class Windows
    {
        public const string AutosamplerEmulatorClass = "AbsorptionAutosamplerEmulator";
        public const string LaserGeneratorClass = "LaserGeneratorControl";
        public const uint WM_APP = 0x8000;

        private static readonly IntPtr emulatorWindow = new IntPtr(0x10E1);
        private static readonly Autosampler emulator = new Autosampler();
        private static readonly IntPtr laserWindow = new IntPtr(0x10E2);
        private static bool pilotLight;

        public static IntPtr FindWindow(string className)
        {
            return className == AutosamplerEmulatorClass ? emulatorWindow : className == LaserGeneratorClass ? laserWindow : IntPtr.Zero;
        }

        public static bool IsWindow(IntPtr window)
        {
            return window == emulatorWindow || window == laserWindow;
        }

        public static long SendMessage(IntPtr window, uint message, ulong wParam, long lParam)
        {
            if (!IsWindow(window))
                return 0;
            if (window == laserWindow)
            {
                switch (message - WM_APP)
                {
                    case 1: return pilotLight ? 1 : 0;
                    case 2: pilotLight = wParam != 0; return 0;
                }
                return -1;
            }
            ushort argument = (ushort)wParam;
            switch (message - WM_APP)
            {
                case 1: emulator.Reset(); return 0;
                case 2: return emulator.Status();
                case 3: emulator.MoveUp(); return 0;
                case 4: emulator.MoveDown(); return 0;
                case 5: emulator.SetPosition(argument); return 0;
                case 6: return emulator.VerticalPosition();
                case 7: emulator.SetVerticalPosition(argument); return 0;
                case 8: emulator.SetHorizontalShift(argument); return 0;
                case 10: emulator.TakeProbe(argument); return 0;
                case 11: emulator.GiveProbe(argument); return 0;
                case 12: return 0;
                case 13: emulator.Sleep(argument); return 0;
            }
            return -1;
        }
    }
}
