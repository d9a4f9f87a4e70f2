// Stand-in for the host program's managed API object that plug-ins get through ATOM_SetMiddleMan.
// Every MiddleMan works on the one host state (the program has one set of documents); the host
// example (host/) links itself in through Host.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ENUMS_ATOM;

namespace AtomNET
{
    public class MiddleMan
    {
        /// <summary>The program playing the host; set by it at start.</summary>
        public static IAtomHost Host;

        internal static readonly List<AtomDocument> Documents = new List<AtomDocument> { new AtomDocument() };
        internal static AtomDocument Doc => Documents[0];

        /// <summary>Simulated exposure time of one measurement.</summary>
        internal const int ExpositionMilliseconds = 300;

        private static bool _measuring;

        #region Plug-ins

        public void MAIN_StartPlugin(string internalName) { Host?.StartPlugin(internalName); }
        public void MAIN_StopPlugin(string internalName) { Host?.StopPlugin(internalName); }

        #endregion

        #region Table

        public int TABLE_Add_Probe(string name)
        {
            var row = Doc.AddProbe(name);
            Doc.CurrentProbeID = row.Probe.ID;
            return row.Probe.ID;
        }

        public TProbe DATAITEM_GetFirstProbeByName(string name, bool probesOnly)
        {
            foreach (var p in Doc.Probes)
            {
                if (p.Probe.Name == name) return p.Probe;
                if (!probesOnly)
                    foreach (var par in p.Parallels)
                        if (par.Probe.Name == name) return par.Probe;
            }
            return null;
        }

        public TProbe DATAITEM_GetProbeByID(int id) { return Doc.Find(id)?.Probe; }

        /// <summary>Stores the last measured spectrum as a new parallel of the probe; returns its ID, or -1.</summary>
        public int TABLE_AddCurrentSpectr(int probeId, string comment)
        {
            var probe = Doc.Find(probeId);
            if (probe == null || probe.Parallels == null || Doc.CurrentSpectrum == null) return -1;
            if (probe.Probe.ParentID != probe.Probe.ID) probe = Doc.Find(probe.Probe.ParentID);
            return Doc.AddParallel(probe, Doc.CurrentSpectrum.Copy()).Probe.ID;
        }

        public int TABLE_Automation_Get() { return Doc.AutomationMode; }
        public void TABLE_Automation_Set(int mode) { Doc.AutomationMode = mode; }
        public void TABLE_Automation_TurnOff() { Doc.AutomationMode = 0; }

        #endregion

        #region Measurement

        /// <summary>
        /// Runs a simulated measurement: 76 (a plug-in may veto it: then 80 and false), 81, and after
        /// the exposition 98 and 92. The spectrum becomes the current spectrum; with table automation
        /// on it is stored under the current probe, as the host's table does.
        /// </summary>
        public bool MAIN_StartMeasurement(MeasurementStartType type)
        {
            if (_measuring) return false;
            IntPtr veto = Marshal.AllocHGlobal(4);
            try
            {
                Marshal.WriteInt32(veto, 0);
                Send(ATOM_CODE_SP.SP_CODE_ABOUT_TO_START_EXPOSITION, veto);
                if (Marshal.ReadInt32(veto) != 0)
                {
                    Send(ATOM_CODE_SP.SP_CODE_END_EXPOSITION_ABORT, IntPtr.Zero);
                    return false;
                }
            }
            finally { Marshal.FreeHGlobal(veto); }

            _measuring = true;
            DateTime started = DateTime.Now;
            Send(ATOM_CODE_SP.SP_CODE_START_EXPOSITION, IntPtr.Zero);
            Action finish = () =>
            {
                Doc.CurrentSpectrum = Measure(started);
                Send(ATOM_CODE_SP.SP_CODE_FINISHING_EXPOSITION, IntPtr.Zero);
                if (Doc.AutomationMode != 0)
                {
                    var probe = Doc.Find(Doc.CurrentProbeID) ?? Doc.AddProbe("Проба " + (Doc.Probes.Count + 1));
                    Doc.CurrentProbeID = probe.Probe.ID;
                    TABLE_AddCurrentSpectr(probe.Probe.ID, string.Empty);
                }
                _measuring = false;
                Send(ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD, IntPtr.Zero);
            };
            if (Host != null) Host.RunLater(ExpositionMilliseconds, finish);
            else finish();
            return true;
        }

        /// <summary>A spectrum of three emission lines over a sloping background, its level set by the exposition's length.</summary>
        private static TSPE_Net Measure(DateTime started)
        {
            const int pixels = 2048;
            double seconds = Math.Max(0.001, (DateTime.Now - started).TotalSeconds);
            var spe = new TSPE_Net { Wavelengths = new double[pixels], Intensities = new double[pixels] };
            double[] lines = { 324.754, 327.396, 396.152 };
            for (int i = 0; i < pixels; i++)
            {
                double wl = 190.0 + i * 0.12;
                double signal = 50 + 0.02 * i;
                foreach (double line in lines)
                    signal += 4000 * Math.Exp(-Math.Pow((wl - line) / 0.05, 2));
                spe.Wavelengths[i] = wl;
                spe.Intensities[i] = signal * seconds / (ExpositionMilliseconds / 1000.0);
            }
            return spe;
        }

        private static void Send(ATOM_CODE_SP code, IntPtr pv) { Host?.SendSupportEvent((ulong)code, pv); }

        public static void Stuff_FillPointerFromBOOL(IntPtr pv, bool value) { Marshal.WriteInt32(pv, value ? 1 : 0); }

        #endregion
    }
}
