// Stand-in for the host program's managed API object that plug-ins get through ATOM_SetMiddleMan.
// Every MiddleMan works on the one host state (the program has one set of opened documents, one
// spectrometer and its wavelength calibration); the host example (host/) links itself in through
// Host. This file: plug-ins, documents, measurement, the device and helpers; MiddleMan.Table.cs:
// the table; MiddleMan.Spectra.cs: spectra, their storage, calibration, lines and elements.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using ENUMS_ATOM;

namespace AtomNET
{
    public partial class MiddleMan
    {
        /// <summary>The program playing the host; set by it at start.</summary>
        public static IAtomHost Host;

        internal static readonly List<AtomDocument> Documents = new List<AtomDocument> { new AtomDocument() };
        /// <summary>The current document.</summary>
        internal static AtomDocument Doc = Documents[0];
        /// <summary>The spectrometer's wavelength calibration: 4 crystals of 512 pixels, 190–436 nm.</summary>
        internal static TWL_Net Calibration = TWL_Net.Default(4, 512, 190.0, 0.12);

        /// <summary>Simulated exposure time of one measurement.</summary>
        internal const int ExpositionMilliseconds = 300;
        /// <summary>Single spectra (kinetics frames) read in one measurement.</summary>
        internal const int FramesPerMeasurement = 4;

        public const int IncorrectProbeID = -1;
        public const int IncorrectDataItemID = -1;

        private static bool _measuring, _measurementMode;

        #region Plug-ins and documents

        public void MAIN_StartPlugin(string internalName) { Host?.StartPlugin(internalName); }
        public void MAIN_StopPlugin(string internalName) { Host?.StopPlugin(internalName); }
        public void MAIN_RefreshGUI() { Host?.RefreshGUI(); }

        public AtomDocument MAIN_GetCurrentDocument() => Doc;
        public ReadOnlyCollection<AtomDocument> MAIN_GetOpenedDocuments() => Documents.AsReadOnly();
        public string MAIN_GetCurrentFilePath() => Doc.FilePath;
        public void MAIN_DocumentSetModifiedFlag(bool modified) { Doc.Modified = modified; }

        /// <summary>Makes an opened document current and tells the plug-ins.</summary>
        public bool MAIN_SetCurrentDocument(AtomDocument document)
        {
            if (!Documents.Contains(document)) return false;
            Doc = document;
            Send(ATOM_CODE_SP.SP_CODE_DOCUMENT_CHANGED, IntPtr.Zero);
            return true;
        }

        /// <summary>The host's "new document" command: opens an empty document and makes it current.</summary>
        internal static void NewDocument()
        {
            Documents.Add(new AtomDocument());
            new MiddleMan().MAIN_SetCurrentDocument(Documents[Documents.Count - 1]);
        }

        #endregion

        #region Measurement

        public int APPLICATION_BeginMeasurementMode_MultipleMeasurements()
        {
            if (_measurementMode) return -1;
            _measurementMode = true;
            return 0;
        }

        public void APPLICATION_EndMeasurementMode() { _measurementMode = false; }
        public bool? APPLICATION_IsMeasurementMode() => _measurementMode;

        /// <summary>
        /// Runs a simulated measurement: 76 (a plug-in may veto it: then 80 and false); the measurement
        /// receivers' Begin; 81; the exposures (Receive); after the exposition End, 98 and 92. The spectrum
        /// becomes the current spectrum; with table automation on it is stored under the current probe
        /// (a new probe once that holds the automation's number of parallels), as the host's table does.
        /// Every start type is measured the same way; an automatic start (a plug-in's automatic run, which
        /// reads the result as soon as the call returns) returns when the measurement is over, the host's
        /// window taking no input meanwhile.
        /// </summary>
        public bool MAIN_StartMeasurement(MeasurementStartType type)
        {
            if (_measuring) return false;
            if (Vetoed(ATOM_CODE_SP.SP_CODE_ABOUT_TO_START_EXPOSITION))
            {
                Send(ATOM_CODE_SP.SP_CODE_END_EXPOSITION_ABORT, IntPtr.Zero);
                return false;
            }

            _measuring = true;
            var spe = new TSPE_Net(Calibration.Crystals, Calibration.PixelsPerCrystal, Calibration) { Exposition = ExpositionMilliseconds };
            var handle = GCHandle.Alloc(spe);
            IntPtr storage = GCHandle.ToIntPtr(handle);
            DateTime started = DateTime.Now;
            Host?.MeasurementBegin((int)type, storage);
            // The reading waits for the delayed start a plug-in sets when the exposition starts (device
            // command 118, seconds) unless the reading is broken off (1026).
            var commands = IDevice.Rack(IDevice.Handle).DeviceCommands;
            lock (commands) { commands.Remove(118); commands.Remove(1026); }
            IDevice.Rack(IDevice.Handle).Exposition(true);
            Doc.Measuring = spe;
            Send(ATOM_CODE_SP.SP_CODE_START_EXPOSITION, IntPtr.Zero);
            long delay;
            lock (commands) commands.TryGetValue(118, out delay);
            DateTime readAt = DateTime.Now.AddSeconds(delay);
            Host?.MeasurementReceive(MeasurementEventNet.mesFlash, 0, 0);
            Action finish = () =>
            {
                Read(spe, started);
                IDevice.Rack(IDevice.Handle).Exposition(false);
                Host?.MeasurementEnd(storage, 0);
                handle.Free();
                Doc.CurrentSpectrum = spe;
                Doc.Measuring = null;
                Send(ATOM_CODE_SP.SP_CODE_FINISHING_EXPOSITION, IntPtr.Zero);
                if (Doc.AutomationMode != 0)
                {
                    var probe = Doc.ProbeOf(Doc.CurrentProbeID);
                    if (probe == null || probe.Parallels.Count >= Doc.ParallelsInAutomation)
                        probe = Doc.AddProbe("Проба " + (Doc.Probes.Count + 1));
                    TABLE_AddCurrentSpectr(probe.Probe.ID, null);
                }
                _measuring = false;
                Send(ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD, IntPtr.Zero);
            };
            Action read = null;
            read = () =>
            {
                bool broken;
                lock (commands) broken = commands.ContainsKey(1026);
                if (DateTime.Now < readAt && !broken) { Host.RunLater(100, read); return; }
                started = DateTime.Now;
                Host.RunLater(ExpositionMilliseconds / 2, () =>
                {
                    Host.MeasurementReceive(MeasurementEventNet.mesFollowUp, ExpositionMilliseconds / 2, 1);
                    Host.RunLater(ExpositionMilliseconds / 2, finish);
                });
            };
            if (Host == null) finish();
            else if (type == MeasurementStartType.Automatic)
            {
                // An automatic shot runs through before the call returns (030 checks its flag right after it).
                System.Threading.Thread.Sleep(ExpositionMilliseconds / 2);
                Host.MeasurementReceive(MeasurementEventNet.mesFollowUp, ExpositionMilliseconds / 2, 1);
                System.Threading.Thread.Sleep(ExpositionMilliseconds / 2);
                finish();
            }
            else read();
            return true;
        }

        /// <summary>
        /// Reads the spectrum: the database lines of the elements over a sloping background, each frame
        /// with its own spark-to-spark scatter, the level set by the exposition's length; the detector
        /// saturates at SPDMax.
        /// </summary>
        private static void Read(TSPE_Net spe, DateTime started)
        {
            double scale = Math.Max(0.001, (DateTime.Now - started).TotalSeconds) / (ExpositionMilliseconds / 1000.0);
            var random = new Random();
            var lines = Lines.All.ToList();
            for (int f = 0; f < FramesPerMeasurement; f++)
            {
                var frame = new double[spe.Intensities.Length];
                double scatter = 1 + 0.1 * (random.NextDouble() - 0.5);
                for (int i = 0; i < frame.Length; i++)
                {
                    double wl = spe.GetWavelength(i), signal = 0;
                    foreach (var line in lines.Where(l => Math.Abs(l.WL - wl) < 2))
                        signal += 70 * line.I * Voigt(0.3, 0.5, line.WL, wl);
                    frame[i] = Math.Min(spe.SPDMax, scale * (50 + 0.02 * i + signal * scatter) + random.NextDouble() * 5);
                }
                spe.Frames.Add(frame);
            }
            for (int i = 0; i < spe.Intensities.Length; i++)
            {
                spe.Intensities[i] = spe.Frames.Average(frame => frame[i]);
                spe.Overflow[i] = spe.Frames.Any(frame => frame[i] >= spe.SPDMax);
            }
            spe.RealRead = FramesPerMeasurement;
            spe.Time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private static void Send(ATOM_CODE_SP code, IntPtr pv) { Host?.SendSupportEvent((ulong)code, pv); }

        /// <summary>Sends an event whose BOOL* the plug-ins may set to refuse what it announces; true when one did.</summary>
        public static bool Vetoed(ATOM_CODE_SP code)
        {
            IntPtr veto = Marshal.AllocHGlobal(4);
            try
            {
                Marshal.WriteInt32(veto, 0);
                Send(code, veto);
                return Marshal.ReadInt32(veto) != 0;
            }
            finally { Marshal.FreeHGlobal(veto); }
        }

        public static void Stuff_FillPointerFromBOOL(IntPtr pv, bool value) { Marshal.WriteInt32(pv, value ? 1 : 0); }

        #endregion

        #region The device

        // The spectrometer's own parameters (exposition base, device parameters, regime), kept by the host.
        private static int _expositionBase = 1000, _regimeIndex;
        private static readonly Dictionary<int, int> DeviceParams = new Dictionary<int, int>
        {
            { 7, 5 }, { 12, 200 }, { 1018, 2000 }, { 1019, 500 }, { 1026, 100 },
        };

        /// <summary>The device stand-in's handle (stubs/Devices): what the host hands out for the device.</summary>
        public IntPtr Helper_GetDeviceIntPtr() => IDevice.Handle;

        public int? Device_GetExpositionBase(IntPtr device) => _expositionBase;
        public int? Device_GetDeviceParam(IntPtr device, int param) => DeviceParams.TryGetValue(param, out int value) ? value : (int?)null;
        public int? Device_GetRegimeIndex(IntPtr device) => _regimeIndex;
        public void Device_SetRegimeIndex(IntPtr device, int index) { _regimeIndex = index; }

        /// <summary>The simulated spectrometer measures with the calibration in force: there is nothing to refresh.</summary>
        public void Device_RefreshCalibrationIfNeeded() { }

        #endregion

        #region Helpers

        /// <summary>Pseudo-Voigt profile of height 1 at delta: k parts Lorentz, 1 - k Gauss, both of full width at half maximum width.</summary>
        public double Helper_GetVoigt(double width, double k, double delta, double x) => Voigt(width, k, delta, x);

        private static double Voigt(double width, double k, double delta, double x)
        {
            double t = (x - delta) / (width / 2);
            return k / (1 + t * t) + (1 - k) * Math.Exp(-Math.Log(2) * t * t);
        }

        /// <summary>A frame of the camera open in the host (its camera plug-in or panel); null without one.</summary>
        public Bitmap OTHER_GetImageFromCamera(bool fullFrame) => Host?.GetImageFromCamera(fullFrame);

        #endregion
    }
}
