/*
 * Everything one calibration run works on, built as the start window's Run hands it over: the
 * spectrum's qualified peaks from the host, split into the device's crystals (Crystals keeps the
 * strongest peaks per sector, UnfilteredCrystals all), the standard lines thinned per sector (for
 * ordinary and for "Colibri" crystals), the crystal indices of each group, the crystal information
 * of the WL to be built, and the result with a state for every crystal. Calibrator reads it and swaps Settings per crystal.
 */
using System.IO;
using System.Linq;
using AtomNET;
using AutoWL.WorkTypes;

namespace AutoWL
{
    public class CalibrationContext
    {
        public MiddleMan MiddleMan { get; private set; }

        /// <summary>
        /// The host's WL as it was when the run started.
        /// </summary>
        public TWL_Net WLBackup { get; private set; }
        public TWL_Net.WLInfo WLInfo { get; private set; }
        public Spectrum Spectrum { get; private set; }
        public Device Device { get; private set; }
        public CalibrationSettings Settings { get; set; }
        public int[] Elements { get; private set; }
        public string LogDirectory { get; private set; }

        public Lines AllElementLines { get; private set; }
        public Lines ElementLines { get; private set; }
        public Lines ElementLinesForColibri { get; private set; }

        public Crystal[] UnfilteredCrystals { get; private set; }
        public Crystal[] Crystals { get; private set; }
        public int[][] GroupsIndices { get; private set; }

        public CalibrationResult Result { get; private set; }

        public AwCrystalStateContextCollection States
        {
            get { return Result.CrystalContextCollection; }
        }

        public CalibrationContext(MiddleMan middleMan, TWL_Net wl, Spectrum spectrum, Device device,
            CalibrationSettings settings, int[] elements, Lines lines, string logDirectory)
        {
            MiddleMan = middleMan;
            WLBackup = wl;
            Spectrum = spectrum;
            Device = device;
            Settings = settings;
            Elements = elements;
            AllElementLines = lines;
            LogDirectory = logDirectory;

            Peaks peaks = Utility.FindQualifiedPeaks(middleMan, spectrum.Header.ID, spectrum.Header.ParentID, settings.PeakSettings);
            CrystalGroupInfo[] groups = device.Groups;
            UnfilteredCrystals = Utility.GetCrystals(peaks, groups);
            Crystals = Utility.FilterCrystals(UnfilteredCrystals, settings.MaxPeaksPerSector);
            GroupsIndices = Utility.CreateGroupIndicies(groups);

            // A sector of the standard lines is StandardLinesSectorLengthDiodes pixels long, in
            // wavelength at the groups' mean dispersion.
            double pixelInWavelength = device.PixelSize *
                groups.Average(g => (g.MinBackwardLinearDispersion4Computing + g.MaxBackwardLinearDispersion4Computing) / 2);
            CalibrationSettings colibri = AutoWLConstants.ColibriCalibrationSettings;
            ElementLines = Utility.FilterSortedLines(lines, settings.StandardLinesMaxNumberPerSector,
                settings.StandardLinesSectorLengthDiodes * pixelInWavelength);
            ElementLinesForColibri = Utility.FilterSortedLines(lines, colibri.StandardLinesMaxNumberPerSector,
                colibri.StandardLinesSectorLengthDiodes * pixelInWavelength);

            // The crystal information of the host's WL, copied so that this run does not change the
            // host's before it is applied; an empty one where it does not fit the device.
            TWL_Net.WLInfo info = wl.GetInfo();
            WLInfo = CalibrationResult.IsValidWLInfo(info, Crystals)
                ? new TWL_Net.WLInfo
                {
                    Crystals = info.Crystals.Select(c => new TWL_Net.WLCrystal
                    {
                        Quality = c.Quality, Type = c.Type, Modified = c.Modified, Elements = c.Elements,
                        GroupIndex = c.GroupIndex, PixelsLength = c.PixelsLength,
                    }).ToArray(),
                }
                : CalibrationResult.CreateWLInfo(device);

            Result = new CalibrationResult(this);
        }

        /// <summary>
        /// The 2D scan picture of a crystal, in its log folder.
        /// </summary>
        public string GetLog2DFileName(int globalIndex)
        {
            return Path.Combine(LogDirectory, string.Format("crystal_{0:D4}", globalIndex), "scan2d.jpg");
        }

        /// <summary>
        /// The good solution nearest before the crystal in its group, or null.
        /// </summary>
        public CrystalResult GetBeforeValidResultInGroupByGlobalIndex(int globalIndex)
        {
            Crystal crystal = Crystals[globalIndex];
            for (int i = globalIndex - 1; i >= crystal.StartCrystalIndex; i--)
            {
                if (Result.IsValid(i))
                {
                    return Result.SafetyGetResult(i);
                }
            }
            return null;
        }

        /// <summary>
        /// The good solution nearest after the crystal in its group, or null.
        /// </summary>
        public CrystalResult GetAfterValidResultInGroupByGlobalIndex(int globalIndex)
        {
            Crystal crystal = Crystals[globalIndex];
            for (int i = globalIndex + 1; i < crystal.StartCrystalIndex + crystal.GroupInfo.CrystalsLength; i++)
            {
                if (Result.IsValid(i))
                {
                    return Result.SafetyGetResult(i);
                }
            }
            return null;
        }
    }
}
