// Stand-in: not part of the host program's API. The link between this AtomNET stand-in and the
// program that plays the host (host/ in this repo): what the native host did itself when the API
// asked it to (show a plug-in, repaint its table, forward an event to every loaded plug-in, tell
// the measurement receivers about a measurement, run a step later on its window thread).
using System;

namespace AtomNET
{
    public interface IAtomHost
    {
        /// <summary>The host's main window handle (a real form, so dialogs can be owned by it).</summary>
        IntPtr MainWindowHandle { get; }

        void StartPlugin(string internalName);
        void StopPlugin(string internalName);

        /// <summary>Repaints the host's view of the document.</summary>
        void RefreshGUI();

        /// <summary>Sends a support-plugin event to every loaded plug-in.</summary>
        void SendSupportEvent(ulong code, IntPtr pv);

        /// <summary>A measurement begins: the plug-ins that receive measurement events and take part in it get Begin.</summary>
        void MeasurementBegin(int measurementType, IntPtr storage);
        void MeasurementReceive(MeasurementEventNet measurementEvent, uint timer, uint exposure);
        void MeasurementEnd(IntPtr storage, int error);

        /// <summary>A frame of the camera that a loaded camera plug-in or panel has open; null if none.</summary>
        System.Drawing.Bitmap GetImageFromCamera(bool fullFrame);

        /// <summary>Runs the action on the host's window thread after the given delay.</summary>
        void RunLater(int milliseconds, Action action);
    }
}
