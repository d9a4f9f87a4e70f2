using System;
using System.Runtime.InteropServices;

namespace HardwareDevices
{
    public partial class AbsorptionAutosamplerEmulator
    {
        private static readonly IntPtr EmulatorClass = Marshal.StringToHGlobalUni("AbsorptionAutosamplerEmulator");

        /// <summary>
        /// Ищет окно эмулятора автосамплера; идентификаторы сообщений: WM_APP + 1... в порядке объявления
        /// </summary>
        protected unsafe bool FindEmulatorHWND()
        {
            AbsorptionAutosamplerEmulator_Class = (char*)EmulatorClass.ToPointer();
            WM_MYBASE = 0x8000;
            WM_AutoSampler_Reset = WM_MYBASE + 1;
            WM_AutoSampler_GetStatus = WM_MYBASE + 2;
            WM_AutoSampler_MoveUp = WM_MYBASE + 3;
            WM_AutoSampler_MoveDown = WM_MYBASE + 4;
            WM_AutoSampler_SetPosition = WM_MYBASE + 5;
            WM_AutoSampler_GetVerticalPosition = WM_MYBASE + 6;
            WM_AutoSampler_SetVerticalPosition = WM_MYBASE + 7;
            WM_AutoSampler_SetHorizontalShift = WM_MYBASE + 8;
            WM_AutoSampler_GetDispenserCoeff = WM_MYBASE + 9;
            WM_AutoSampler_TakeProbe = WM_MYBASE + 10;
            WM_AutoSampler_GiveProbe = WM_MYBASE + 11;
            WM_AutoSampler_PauseExecution = WM_MYBASE + 12;
            WM_AutoSampler_Sleep = WM_MYBASE + 13;
            hEmulatorWnd = Module1.FindWindowW(AbsorptionAutosamplerEmulator_Class, null);
            return IsEmulatorHWNDCorrect();
        }
    }
}
