using System;
using System.Collections.Generic;
using System.Linq;
using AtomHost;
using AtomNET;
using AtomPluginNet;
using Xunit;

namespace Tests
{
    /// <summary>A measurement as the host example runs it: the events every plug-in gets, in order, and a plug-in's veto.</summary>
    public class AtomNetMeasurementTests
    {
        private class Recorder : AtomPluginNetBaseClass, IMeasurementEventReceiverNet
        {
            public readonly List<string> Events = new List<string>();
            public bool Veto;

            public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
            {
                Events.Add(code.ToString());
                if (code == 76 && Veto) MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
                return true;
            }

            public bool Used(int measurement_type, int spectrum_type) => true;
            public void Begin(IntPtr storage) => Events.Add("Begin");
            public void Receive(MeasurementEventNet measurement_event, uint timer, uint exposure) => Events.Add("Receive" + exposure);
            public void End(IntPtr storage, int err) => Events.Add("End");
        }

        private static int Parallels(HostForm host) => host.MiddleMan.DATAITEM_Get_ProbeCollection()
            .Sum(p => host.MiddleMan.DATAITEM_CountParallelsOfProbeID(p.ID, true, true));

        private static void Measure(bool veto, Action<HostForm, Recorder, bool> check)
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                var recorder = new Recorder { Veto = veto };
                host.Plugins.Add(recorder);
                try { check(host, recorder, host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal)); }
                finally { host.Plugins.Remove(recorder); host.Close(); }
            });
        }

        [Fact]
        public void MeasurementSendsItsEventsInOrderAndStoresTheSpectrum()
        {
            Measure(false, (host, recorder, started) =>
            {
                int before = Parallels(host);
                Assert.True(started);
                Assert.True(Ui.WaitUntil(() => recorder.Events.Contains("92")));
                Assert.Equal(new[] { "76", "Begin", "81", "Receive0", "Receive1", "End", "98", "92" }, recorder.Events);
                Assert.Equal(before + 1, Parallels(host));
                Assert.True(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
                Assert.True(Ui.WaitUntil(() => recorder.Events.Count(e => e == "92") == 2));
            });
        }

        [Fact]
        public void VetoedMeasurementIsCancelledBeforeItStarts()
        {
            Measure(true, (host, recorder, started) =>
            {
                int before = Parallels(host);
                Ui.Pump(2 * 300);
                Assert.False(started);
                Assert.Equal(new[] { "76", "80" }, recorder.Events);
                Assert.Equal(before, Parallels(host));
            });
        }
    }
}
