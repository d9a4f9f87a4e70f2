/*
 * Drives an external emulator application by sending Windows messages to its window. Each public
 * command first makes sure a live window handle is held, then sends one message with its argument
 * in wParam and 0 in lParam. The window handle is the only state shared between calls; it starts
 * null and is filled by FindEmulatorHWND on the first command that needs it. Setter and motion
 * commands treat any non-zero reply as failure, while the two getters return the reply truncated
 * to their result type.
 */
using System;
using System.Runtime.InteropServices;

namespace HardwareDevices
{
    public partial class AbsorptionAutosamplerEmulator : IDisposable
    {
        protected unsafe char* AbsorptionAutosamplerEmulator_Class;
        // Message identifiers (must be matched in emulator):
        protected uint WM_MYBASE;
        protected uint WM_AutoSampler_Reset;
        protected uint WM_AutoSampler_GetStatus;
        protected uint WM_AutoSampler_MoveUp;
        protected uint WM_AutoSampler_MoveDown;
        protected uint WM_AutoSampler_SetPosition;
        protected uint WM_AutoSampler_GetVerticalPosition;
        protected uint WM_AutoSampler_SetVerticalPosition;
        protected uint WM_AutoSampler_SetHorizontalShift;
        protected uint WM_AutoSampler_GetDispenserCoeff;
        protected uint WM_AutoSampler_TakeProbe;
        protected uint WM_AutoSampler_GiveProbe;
        protected uint WM_AutoSampler_PauseExecution;
        protected uint WM_AutoSampler_Sleep;

        /// <summary>
        /// Null until the emulator window is found, and it goes stale if that window closes, which
        /// is why IsEmulatorHWNDCorrect rechecks it with IsWindow before each command.
        /// </summary>
        protected unsafe global::HWND__* hEmulatorWnd;

        /// <summary>
        /// Returns the stored handle as a native integer, zero if no window has been found yet; it
        /// never searches.
        /// </summary>
        public unsafe nint GetHWND()
        {
            var result = new System.IntPtr(hEmulatorWnd);
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEmulatorHWNDCorrect()
        {
            // A handle counts as valid only when it is non-null and still names an existing
            // window, so a closed emulator is noticed and leads to a fresh search.
            if (hEmulatorWnd != null && Module1.IsWindow(hEmulatorWnd) != 0)
            {
                GC.KeepAlive(this);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public unsafe AbsorptionAutosamplerEmulator()
        {
            // Starting from null means the first command always goes through the search in
            // ThrowIfEmulatorNotFound.
            hEmulatorWnd = null;
        } // default constructor

        protected void ThrowIfEmulatorNotFound()
        {
            // The order matters: the search runs only when the stored handle is null or stale, so
            // a working handle is reused without searching again.
            if (!IsEmulatorHWNDCorrect() && !FindEmulatorHWND())
            {
                // Если дескриптор некорректный, и искать нет возможности - сообщение об ошибке
                throw new ApplicationException("AutoSamplerEmulator: Failed find emulator application");
            }
        }

        protected void ThrowIfFailed(long res)
        {
            // Zero is the only success reply; any other value, for example 3, throws with the text
            // "Command failed with result code: 3".
            if (res != 0L)
            {
                // Если некорректный ответ - сообщение об ошибке, иначе продолжаем обработку
                throw new ApplicationException(string.Format("AutoSamplerEmulator: Command failed with result code: {0}", res));
            }

            GC.KeepAlive(this);
        }

        public unsafe void AutoSampler_SetPosition(byte position)
        {
            ThrowIfEmulatorNotFound();
            unchecked
            {
                // The byte position is widened into wParam, so values 0 to 255 reach the emulator
                // unchanged.
                ThrowIfFailed(Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_SetPosition, position, 0L));
            }

            GC.KeepAlive(this);
        }

        public unsafe void AutoSampler_MoveUp()
        {
            ThrowIfEmulatorNotFound();
            unchecked
            {
                ThrowIfFailed(Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_MoveUp, 0U, 0L));
            }

            GC.KeepAlive(this);
        }

        public unsafe void AutoSampler_MoveDown()
        {
            ThrowIfEmulatorNotFound();
            unchecked
            {
                ThrowIfFailed(Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_MoveDown, 0U, 0L));
            }

            GC.KeepAlive(this);
        }

        public unsafe byte AutoSampler_GetStatus()
        {
            ThrowIfEmulatorNotFound();
            long _result;
            unchecked
            {
                // No ThrowIfFailed here: the reply is the status itself, so a non-zero reply is a
                // normal value, not a failure.
                _result = Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_GetStatus, 0U, 0L);
            }

            GC.KeepAlive(this);
            // Only the low 8 bits survive, e.g. a reply of 0x1234 becomes 0x34.
            return (byte)(int)_result;
        }

        public unsafe ushort AutoSampler_GetVerticalPosition()
        {
            ThrowIfEmulatorNotFound();
            long _result;
            unchecked
            {
                _result = Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_GetVerticalPosition, 0U, 0L);
            }

            GC.KeepAlive(this);
            // Only the low 16 bits survive, e.g. a reply of 70000 becomes 4464.
            return (ushort)(int)_result;
        }

        public unsafe void AutoSampler_SetVerticalPosition(ushort position)
        {
            ThrowIfEmulatorNotFound();
            unchecked
            {
                ThrowIfFailed(Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_SetVerticalPosition, position, 0L));
            }

            GC.KeepAlive(this);
        }

        public unsafe void AutoSampler_SetHorizontalShift(ushort shift)
        {
            ThrowIfEmulatorNotFound();
            unchecked
            {
                ThrowIfFailed(Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_SetHorizontalShift, shift, 0L));
            }

            GC.KeepAlive(this);
        }

        public unsafe void AutoSampler_TakeProbe(ushort amount_steps)
        {
            ThrowIfEmulatorNotFound();
            unchecked
            {
                ThrowIfFailed(Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_TakeProbe, amount_steps, 0L));
            }

            GC.KeepAlive(this);
        }

        public unsafe void AutoSampler_GiveProbe(ushort amount_steps)
        {
            ThrowIfEmulatorNotFound();
            unchecked
            {
                ThrowIfFailed(Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_GiveProbe, amount_steps, 0L));
            }

            GC.KeepAlive(this);
        }

        public unsafe void AutoSampler_PauseExecution(ushort pause_id)
        {
            ThrowIfEmulatorNotFound();
            unchecked
            {
                ThrowIfFailed(Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_PauseExecution, pause_id, 0L));
            }

            GC.KeepAlive(this);
        }

        public unsafe void AutoSampler_Sleep(ushort time_in_ms)
        {
            ThrowIfEmulatorNotFound();
            unchecked
            {
                ThrowIfFailed(Module1.SendMessageW(hEmulatorWnd, WM_AutoSampler_Sleep, time_in_ms, 0L));
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Empty here; a derived class overrides it to release its own resources, and Dispose()
        /// calls it with true before suppressing finalization.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    // class AutoSamplerEmulator
}
// namespace HardwareDevices
