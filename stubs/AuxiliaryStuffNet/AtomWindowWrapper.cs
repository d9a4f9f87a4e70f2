// Stand-in for the helper library's AtomWindowWrapper (AuxiliaryStuffNet): the host program's main
// window, here the host example's form (AtomNET's MiddleMan.Host), and its start-measurement command.
using System;
using AtomNET;

namespace AuxiliaryStuffNet
{
    public class AtomWindowWrapper
    {
        /// <summary>The host's main window handle, to own the plug-ins' dialogs.</summary>
        public IntPtr GetHandler()
        {
            if (MiddleMan.Host == null)
            {
                throw new AtomWindowIsAbsentException();
            }
            return MiddleMan.Host.MainWindowHandle;
        }

        /// <summary>Gives the host window the command to start a measurement, as its toolbar button does.</summary>
        public void StartMeasurementSync()
        {
            GetHandler();
            new MiddleMan().MAIN_StartMeasurement(MeasurementStartType.Normal);
        }
    }

    public class AtomWindowIsAbsentException : Exception
    {
        public AtomWindowIsAbsentException() : base("Окно программы Атом не найдено") { }
    }

    /// <summary>A command the host window did not take (a message that could not be posted to it).</summary>
    public class AtomWindowPostMessageFailedException : Exception
    {
        public AtomWindowPostMessageFailedException() : base("Не удалось передать команду окну программы Атом") { }
    }
}
