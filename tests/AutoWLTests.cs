using System;
using System.IO;
using System.Linq;
using AtomNET;
using AutoWL;
using AutoWL.WorkTypes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// AutoWL's logic as the start window's Run handler joins it (WPF does not run under Mono): a
    /// spectrum generated in the host document from the host's lines and a known pixel-to-wavelength
    /// polynomial per crystal is calibrated, the result sent to the host; the scans' and polynomials'
    /// rules; the device lists.
    /// </summary>
    public class AutoWLTests
    {
        private const int Pixels = 4000;
        /// <summary>The two crystals' true polynomials (c0, c1, c2 of the crystal's own pixel).</summary>
        private static readonly double[][] Truth =
        {
            new[] { 190.0, 0.030, 1.0e-9 },
            new[] { 312.0, 0.0295, -1.5e-9 },
        };
        private static readonly int[] AllElements = { 6, 12, 13, 14, 20, 24, 25, 26, 28, 29 };

        private static double Wavelength(double[] c, double x) => c[0] + c[1] * x + c[2] * x * x;

        /// <summary>A parallel in the host document whose two lines show the elements' lines as the polynomials place them.</summary>
        private static Spectrum AddSpectrum(MiddleMan mm, int[] elements)
        {
            var spe = new TSPE_Net(Truth.Length, Pixels, mm.WL_Get());
            for (int crystal = 0; crystal < Truth.Length; crystal++)
            {
                double[] c = Truth[crystal];
                for (int x = 0; x < Pixels; x++) spe.Intensities[crystal * Pixels + x] = 100;
                foreach (var line in elements.SelectMany(e => mm.MND_GetLinesCollectionForAutoWL(e, false, false)))
                {
                    double position = (-c[1] + Math.Sqrt(c[1] * c[1] - 4 * c[2] * (c[0] - line.WL))) / (2 * c[2]);
                    if (position < 5 || position > Pixels - 5) continue;
                    for (int x = 0; x < Pixels; x++)
                        spe.Intensities[crystal * Pixels + x] += 40 * line.Values["I"] * Math.Exp(-Math.Pow((x - position) / 1.2, 2) / 2);
                }
            }
            var probe = MiddleMan.Doc.AddProbe("Эталон");
            var row = MiddleMan.Doc.AddParallel(probe, spe, null);
            return new Spectrum { Header = row.Probe, Spe = mm.SPE_Get_FromTable(row.Probe.ID, row.Probe.ParentID, false) };
        }

        /// <summary>A device of one group of two crystals whose dispersion range holds the polynomials' c1.</summary>
        private static Device CreateDevice()
        {
            var device = Device.CreateDefault();
            device.Groups = new[]
            {
                new CrystalGroupInfo
                {
                    CrystalsLength = 2, StartCrystalIndex = 0, MinWavelength = 180, MaxWavelength = 440,
                    MinBackwardLinearDispersion = 2.0e-6, MaxBackwardLinearDispersion = 2.8e-6,
                },
            };
            return device;
        }

        /// <summary>What StartAwWindow.OkButton_Click does before it hands the calibrator to the computing window.</summary>
        private static Calibrator Prepare(MiddleMan mm, int[] generated, int[] chosen)
        {
            Spectrum spectrum = AddSpectrum(mm, generated);
            Device device = CreateDevice();
            foreach (CrystalGroupInfo gi in device.GroupCollection)
            {
                gi.PixelsPerCrystal = spectrum.Spe.NumDiodesInLine;
                gi.IsTwoRow = spectrum.Spe.Is2Row();
            }
            Assert.True(Utility.ValidateDeviceGroups(device, spectrum.Spe, Utility.GetSpeGroups(spectrum.Spe)));
            Utility.PrepareClearDirectory(Pathes.WLLog);
            string logDir = Utility.CreateLogDirectory(Pathes.WLLog);
            AutoWL.Lines lines = Utility.GetStandardLines(mm, chosen, false, false);
            lines = Utility.FilterLines(lines, AutoWLConstants.CalibrationSettings, device);
            var context = new CalibrationContext(mm, mm.WL_Get(), spectrum, device, AutoWLConstants.CalibrationSettings, chosen, lines, logDir);
            return new Calibrator(context);
        }

        private static double MaxError(double[] coeffs, double[] truth) =>
            Enumerable.Range(0, Pixels).Max(x => Math.Abs(CoreUtility.Transform(x, coeffs) - Wavelength(truth, x)));

        [Fact]
        public void CalibrationRecoversEachCrystalsPolynomialAndTheHostGetsIt()
        {
            var mm = new MiddleMan();
            TWL_Net before = mm.WL_Get();
            try
            {
                Calibrator calibrator = Prepare(mm, AllElements, AllElements);
                // The host's WL holds no crystal information yet: no crystal starts computed.
                Assert.Equal(0, calibrator.Context.States.CheckedCrystalsLength);
                string chart2D = null;
                calibrator.SaveChart2D += (file, grid, min, max) => chart2D = file;
                calibrator.Calibrate(CalibrationMode.Recalibrate);

                var context = calibrator.Context;
                for (int i = 0; i < Truth.Length; i++)
                {
                    var state = Assert.IsType<SuccessAwCrystalState>(context.States[i].State);
                    // Within a pixel (0.03 nm) over the whole crystal: the correlation's bins are 0.3 pixel wide.
                    Assert.True(MaxError(state.Result.Coeffs, Truth[i]) < 0.03, "crystal " + i);
                }
                Assert.Equal(2, context.States.CheckedCrystalsLength);
                Assert.Equal(context.GetLog2DFileName(1), chart2D);

                // Apply: the host's WL gives the polynomials at the global pixels.
                TWL_Net wl = context.Result.CreateWL();
                mm.WL_Apply(wl);
                var measured = new TSPE_Net(Truth.Length, Pixels, mm.WL_Get());
                for (int i = 0; i < Truth.Length; i++)
                    foreach (int x in new[] { 0, Pixels / 2, Pixels - 1 })
                        Assert.InRange(measured.GetWavelength(i * Pixels + x) - Wavelength(Truth[i], x), -0.03, 0.03);

                // A second run on the device starts from the applied crystals (on a copy of their
                // information), so the computing window asks "Recalibrate / Calibrate up".
                CalibrationContext second = Prepare(mm, AllElements, AllElements).Context;
                Assert.All(second.States, s => Assert.IsType<AlreadySuccessAwCrystalState>(s.State));
                Assert.Equal(2, second.States.CheckedCrystalsLength);
                Assert.NotSame(wl.GetInfo().Crystals[0], second.WLInfo.Crystals[0]);
            }
            finally { mm.WL_Apply(before); }
        }

        [Fact]
        public void HostsAutoWLCommandSaysThatWpfIsMissingAndTheHostGoesOn()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        host.StartAutoWL();
                        Assert.Contains(boxes.Texts, t => t.StartsWith("AutoWL: AutoWL не запущен") && t.Contains("PresentationFramework"));
                    }
                    Assert.StartsWith("AutoWL не запущен", ((System.Windows.Forms.ToolStripStatusLabel)Ui.Field(host, "_status")).Text);
                    Assert.True(host.Visible);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void WithoutTheSpectrumsLinesNoCorrelationPeakIsFoundAndTooFewPeaksAreNotSearched()
        {
            // The spectrum shows C, Mg, Al, Cr, Mn, Ni, Cu (12 peaks on the first crystal, 7 on the
            // second); the calibration is asked for Si, Ca and Fe.
            Calibrator calibrator = Prepare(new MiddleMan(), new[] { 6, 12, 13, 24, 25, 28, 29 }, new[] { 14, 20, 26 });
            calibrator.Calibrate(CalibrationMode.Recalibrate);
            Assert.IsType<CorrelationPeakIsNotFoundAwCrystalState>(calibrator.Context.States[0].State);
            Assert.IsType<FewPeaksAwCrystalState>(calibrator.Context.States[1].State);
        }

        [Fact]
        public void StopForAllCancelsEveryCrystalAndStopForOneOnlyThatOne()
        {
            Calibrator calibrator = Prepare(new MiddleMan(), AllElements, AllElements);
            calibrator.StopForAll();
            calibrator.Calibrate(CalibrationMode.Recalibrate);
            Assert.All(calibrator.Context.States, s => Assert.IsType<CanceledAwCrystalState>(s.State));

            // In another run the user stops the search of the first crystal while it runs.
            calibrator = Prepare(new MiddleMan(), AllElements, AllElements);
            calibrator.SaveChart1D += (file, x, y) => { if (calibrator.ComputingCrystal == 0) calibrator.StopSearchingForCrystal(); };
            calibrator.Calibrate(CalibrationMode.Recalibrate);
            Assert.IsType<CanceledAwCrystalState>(calibrator.Context.States[0].State);
            Assert.IsType<SuccessAwCrystalState>(calibrator.Context.States[1].State);
        }

        [Fact]
        public void CalibrateUpRedoesOnlyTheUncheckedCrystalsRecalibrateAll()
        {
            Calibrator calibrator = Prepare(new MiddleMan(), AllElements, AllElements);
            calibrator.Calibrate(CalibrationMode.Recalibrate);
            var states = calibrator.Context.States;
            var first = (ComputedAwCrystalState)states[0].State;
            var second = (ComputedAwCrystalState)states[1].State;
            second.IsChecked = false;
            Assert.Equal(1, states.CheckedCrystalsLength);

            calibrator.Calibrate(CalibrationMode.CalibrateUp);
            Assert.Same(first, states[0].State);
            Assert.NotSame(second, states[1].State);
            Assert.Equal(2, states.CheckedCrystalsLength);

            var up = states[1].State;
            calibrator.Calibrate(CalibrationMode.Recalibrate);
            Assert.NotSame(first, states[0].State);
            Assert.NotSame(up, states[1].State);
        }

        [Fact]
        public void CorrelatorFindsShiftAndDispersionAndStop1DEndsOnlyTheC1Search()
        {
            double[] pixels = { 100, 350, 420, 800, 1210, 1500, 1730, 1999 };
            double[] ones = pixels.Select(x => 1.0).ToArray();
            var standard = new Peaks(pixels.Select(x => 200 + 0.02 * x).ToArray(), ones);
            var correlator = new PeakCorrelator(standard, new Peaks(pixels, ones), 150, 250, 0.002);
            Assert.Equal(1001, correlator.ComputeMedian(0.01, 0.03, 1001, 0, 0).Length);

            ScanResult1D result = correlator.ScanC1(7, 0.025, 0.01, 0.03, 1001, 0, 0);
            Assert.True(result.HasPeak);
            Assert.Equal(0.02, result.MaximumSpline.C1, 6);
            Assert.Equal(200, result.MaximumSpline.C0, 2);

            correlator.Stop1D();
            Assert.Null(correlator.ScanC1(7, 0.025, 0.01, 0.03, 1001, 0, 0));
            Assert.NotNull(correlator.ComputeMedian(0.01, 0.03, 11, 0, 0));
            correlator.StopAny();
            Assert.Null(correlator.ComputeMedian(0.01, 0.03, 11, 0, 0));
        }

        [Fact]
        public void ShiftedPolynomialGivesTheSameWavelengthsAtTheShiftedPixels()
        {
            // p(x) = 200 + 0.01 x + 3e-7 x^2 - 2e-11 x^3 moved by 1234.5 pixels both ways.
            double[] original = { 200, 0.01, 3e-7, -2e-11 };
            double[] coeffs = (double[])original.Clone();
            Utility.ShiftCoeffs(coeffs, 1, 3, new[] { 1234.5 }, false);
            foreach (double x in new[] { 0.0, 100.0, 2579.0 })
                Assert.Equal(CoreUtility.Transform(x, original), CoreUtility.Transform(x + 1234.5, coeffs), 9);
            Utility.ShiftCoeffs(coeffs, 1, 3, new[] { 1234.5 }, true);
            for (int k = 0; k < original.Length; k++)
                Assert.Equal(original[k], coeffs[k], 12);
        }

        [Fact]
        public void StandardFunctionAndUserDevicesLoadAndUserDevicesAreSavedAndReadBack()
        {
            Assert.Equal(new[] { "Спектрометр, 4 x 512", "Блок 3\", 12 x 2580" }, DeviceManager.LoadStandardDevices().Select(d => d.Name));
            Assert.All(DeviceManager.LoadStandardDevices(), d => Assert.False(d.CanEditDevice));
            var function = Assert.Single(DeviceManager.LoadStandardFunctionDevices());
            Assert.Equal(101, function.Function.Length);
            Assert.Equal(5, function.ComputeNumberOfCrystals());

            try
            {
                var devices = DeviceManager.LoadUserDevices();
                Device device = CreateDevice();
                device.Name = "Мой";
                device.GroupCollection.Add(new CrystalGroupInfo { CrystalsLength = 3 });
                devices.Insert(0, device);
                DeviceManager.SaveUserDevices(devices);

                Device read = DeviceManager.LoadUserDevices().First();
                Assert.Equal("Мой", read.Name);
                Assert.True(read.CanEditDevice && !read.IsStandard);
                Assert.Equal(new[] { 2, 3 }, read.Groups.Select(g => g.CrystalsLength));
                Assert.Equal(2.8e-6, read.Groups[0].MaxBackwardLinearDispersion);
                Assert.Equal(5, read.GroupCollection.TotalCrystalsLength);
            }
            finally { File.Delete(Pathes.UserDevicesFullName); }
        }
    }
}
