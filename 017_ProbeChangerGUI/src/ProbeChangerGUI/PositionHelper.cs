/*
 * Handles carousel numbering, with top positions 1..12 and bottom positions 1..36, and maps bottom
 * electrodes to 0-based probe indexes using two adjustable settings. Electrode numbers can be
 * turned into labels, and labels back into electrode numbers, relative to the stored carousel
 * position. Origin conversions shift positions by fixed offsets with wrap-around, and
 * AddToElectrodeNumber performs every shift.
 */
using System;
using System.Linq;


namespace ProbeChangerGUI
{
    using Types;

    public class PositionHelper
    {
        public const int InvalidPositionIndex = -1;
        public const int POSITION_COUNT_TOP = 12;
        public const int POSITION_COUNT_BOTTOM = 36;

        public const int PROBES_OUTPUT_COUNT_MAX = POSITION_COUNT_BOTTOM;
        
        // for normal carousel settings, 3x36 holes
        public int ProbeBottomElectrodeCount = 3;
        // for nomal carousel settings, 3x12 = 36
        public int BottomTopElectrodeRatio = 3;
        /// <summary>
        /// Entry i holds electrode number i + 1, which the conversions below rely on when they
        /// index with number - 1.
        /// </summary>
        public ElectrodeList electrodeListTop = new ElectrodeList();
        public ElectrodeList electrodeListBottom = new ElectrodeList();
        public ElectrodeList ElectrodeListTop { get { return electrodeListTop; } }
        public ElectrodeList ElectrodeListBottom { get { return electrodeListBottom; } }
        public CarouselPosition carouselPosition = new CarouselPosition();

       

        public PositionHelper()
        {
            for (int i = 0; i < POSITION_COUNT_TOP; i++)
            {
                electrodeListTop.Add(new Electrode(true, i + 1));
            }
            for (int i = 0; i < POSITION_COUNT_BOTTOM; i++)
            {
                electrodeListBottom.Add(new Electrode(false, i + 1));
            }
        }
        
        public void SetSettings(int probe_bottom_electrode_count, int bottom_top_electrode_ratio)
        {
            ProbeBottomElectrodeCount = probe_bottom_electrode_count;
            BottomTopElectrodeRatio = bottom_top_electrode_ratio;

        }

        /// <summary>
        /// With the default settings, (36 - 1) / 3 + 1 gives 12 probes.
        /// </summary>
        public int GetProbesDefaultCount()
        {
            return GetProbeIndexForBottomElectrode(POSITION_COUNT_BOTTOM)+1;
        }
        /// <summary>
        /// Example with ratio 3: top 5 maps to bottom 13, and (13 - 1) / 3 gives probe index 4.
        /// </summary>
        public int GetProbeIndexForTopElectrode(int top_number)
        {
            int bottom_number = (top_number - 1) * BottomTopElectrodeRatio + 1;
            return GetProbeIndexForBottomElectrode(bottom_number);
        }
        public int GetProbeIndexForBottomElectrode(int bottom_number)
        {
            return (bottom_number - 1) / ProbeBottomElectrodeCount;
        }
        /// <summary>
        /// Example with ratio 3: bottom numbers 13, 14 and 15 all map to top 5.
        /// </summary>
        public int GetTopElectrodeForBottom(int bottom_number)
        {
            return (bottom_number - 1) / BottomTopElectrodeRatio + 1;
        }
        /// <summary>
        /// Example with 3 electrodes per probe: probe index 4 starts at bottom 13.
        /// </summary>
        public int GetFirstBottomElectrodeForProbe(int probe_index)
        {
            return probe_index * ProbeBottomElectrodeCount + 1;
        }
        public int GetFirstTopElectrodeForProbe(int probe_index)
        {
            int bottom_number = GetFirstBottomElectrodeForProbe(probe_index);
            return GetTopElectrodeForBottom(bottom_number);
        }

        /// <summary>
        /// A probe is not skipped as soon as one of its bottom electrodes, and the top electrode
        /// that bottom one maps to, are both not skipped. Numbers outside the valid ranges are
        /// ignored, so a probe lying entirely beyond 36 counts as skipped.
        /// </summary>
        public bool IsProbeSkipped(int probe_index)
        {
            int first_bottom = GetFirstBottomElectrodeForProbe(probe_index);
            for (int bottom_index = first_bottom; bottom_index < first_bottom + ProbeBottomElectrodeCount; bottom_index++)
            {
                if (IsElectrodeNumberValid(false, bottom_index))
                {
                    int top_index = GetTopElectrodeForBottom(bottom_index);
                    if(IsElectrodeNumberValid(true, top_index))
                    {
                        if (!ElectrodeListTop[top_index - 1].Skip && !ElectrodeListBottom[bottom_index - 1].Skip)
                        {
                            return false; // one of the electrodes is not skipped
                        }
                    }
                }
            }
            return true;

        }

        /// <summary>
        /// copy whole position to helper, top/bottom electrode numbers 1:36
        /// </summary>
        /// <param name="position"></param>
        public void SetCarouselPosition(CarouselPosition position)
        {
            carouselPosition = position;
        }

        /// <summary>
        /// Valid numbers are 1..12 for the top ring and 1..36 for the bottom ring.
        /// </summary>
        public static bool IsElectrodeNumberValid(bool top, int val)
        {
            if (val == -1)
                return false;
            int POSITION_COUNT = top ? POSITION_COUNT_TOP: POSITION_COUNT_BOTTOM;
            int POSITION_MIN = 1;
            if (val < POSITION_MIN || val > POSITION_COUNT)
                return false;
            return true;
        }

        public static int AddToElectrodeNumber(bool top, int val, int addition)
        {
            int POSITION_COUNT = top ? POSITION_COUNT_TOP: POSITION_COUNT_BOTTOM;
            // For a negative sum, a multiple of the count is added before the remainder is taken.
            // Example: top 2 minus 5 gives calc -4, which becomes -4 + 60 = 56, and 56 % 12 + 1 =
            // 9.
            int calc = val + addition - 1; // -1 position fix (-1 to 0, 0->(n-1))
            if (calc < 0)
            {
                calc += (((-calc)%POSITION_COUNT) + 1) * POSITION_COUNT;
            }
            return (calc % POSITION_COUNT) + 1; // +1 recalc back to 1:n positionss
        }

        /// <summary>
        /// transform electrodes by current position. if position is not accurate, -1 is returned
        /// </summary>
        public int ElectrodeIndexToLabel(bool top, int electrode_index)
        {
            if (carouselPosition == null)
                return -1;
            int carousel_position = top ? carouselPosition.Top : carouselPosition.Bottom;
            int max_count = top ? POSITION_COUNT_TOP : POSITION_COUNT_BOTTOM;

            if (!IsElectrodeNumberValid(top, carousel_position))
                return -1;
            else
                return ((electrode_index - 1 - (carousel_position - 1) + (max_count)) % max_count) + 1;
        }

        /// <summary>
        /// transform electrodes by current position. if position is not accurate, -1 is returned
        /// </summary>
        /// <returns>false when position is invalid number</returns>
        public bool ElectrodeToElectrodeNumber(Electrode electrode, out bool top, out int electrode_number)
        {
            // Searches the top list first, then the bottom list; an electrode found in neither
            // gives false and -1.
            int electrode_index = electrodeListTop.IndexOf(electrode);
            if(electrode_index != -1)
            {
                top = true;
                electrode_number = (electrode_index + 1);
                return true;
            }
            electrode_index = electrodeListBottom.IndexOf(electrode);
            if (electrode_index != -1)
            {
                top = false;
                electrode_number = (electrode_index + 1);
                return true;
            }
            top = false;
            electrode_number = -1;
            return false;
        }

        /// <summary>
        /// transform electrodes by current position. if position is not accurate, -1 is returned
        /// </summary>
        public int LabelIndexToElectrodeIndex(bool top, int label_index)
        {
            if (label_index == -1)
                return -1;

            if (carouselPosition == null)
                return -1;
            int carousel_position = top ? carouselPosition.Top : carouselPosition.Bottom;
            int max_count = top ? POSITION_COUNT_TOP : POSITION_COUNT_BOTTOM;

            if (!IsElectrodeNumberValid(top, carousel_position))
                return -1;
            else
                return ((label_index + (carousel_position - 1) ) % max_count) + 1;
        }
        public Electrode LabelIndexToElectrode(bool top, int label_index)
        {
            int electrode_index = LabelIndexToElectrodeIndex(top, label_index);
            // -1 from the index conversion, caused by an unset position or a -1 label, becomes
            // null here.
            if (electrode_index == -1)
                return null;
            
            return (top ? electrodeListTop : electrodeListBottom)[electrode_index - 1];
        }


        /// <summary>
        /// Put adds 6 to top and 18 to bottom, which is half of each ring; Drop adds 9 and 27.
        /// Default and Burn return an unchanged copy. Example: default top 10 becomes Put top 4.
        /// </summary>
        public static CarouselPosition ConvertOriginFromDefault(PositionOrigin origin, CarouselPosition position)
        {
            if (position == null)
                return null;

            CarouselPosition new_position = position.Clone();

            if (origin == PositionOrigin.Put)
            {
                // + 6 top
                new_position.Top = AddToElectrodeNumber(true, new_position.Top, 6);
                new_position.Bottom = AddToElectrodeNumber(false, new_position.Bottom, 18);
            }
            else if(origin == PositionOrigin.Drop)
            {
                new_position.Top = AddToElectrodeNumber(true, new_position.Top, 6 + 3);
                new_position.Bottom = AddToElectrodeNumber(false, new_position.Bottom, 18 + 9);
            }

            return new_position;
        }
        /// <summary>
        /// Reverses ConvertOriginFromDefault. Example: Put top 4 gives 4 - 6 - 1 = -3, which
        /// becomes -3 + 48 = 45, and 45 % 12 + 1 = 10.
        /// </summary>
        public static CarouselPosition ConvertOriginToDefault(PositionOrigin origin, CarouselPosition position)
        {
            if (position == null)
                return null;

            CarouselPosition new_position = position.Clone();

            if (origin == PositionOrigin.Put)
            {
                // + 6 top
                new_position.Top = AddToElectrodeNumber(true, new_position.Top, -6);
                new_position.Bottom = AddToElectrodeNumber(false, new_position.Bottom, -18);
            }
            else if (origin == PositionOrigin.Drop)
            {
                new_position.Top = AddToElectrodeNumber(true, new_position.Top, -(6 + 3));
                new_position.Bottom = AddToElectrodeNumber(false, new_position.Bottom, -(18 + 9));
            }

            return new_position;
        }


        /// <summary>
        /// Applies the same offsets as ConvertOriginToDefault; CarouselDevice uses it for queued
        /// position commands.
        /// </summary>
        public static CarouselPosition OriginToDefault(PositionOrigin origin, CarouselPosition position)
        {
            if (position == null)
                return null;

            CarouselPosition new_position = position.Clone();

            if (origin == PositionOrigin.Put)
            {
                // + 6 top
                new_position.Top = AddToElectrodeNumber(true, new_position.Top, -6);
                new_position.Bottom = AddToElectrodeNumber(false, new_position.Bottom, -18);

            }else if(origin == PositionOrigin.Drop)
            {
                // + 9 top
                new_position.Top = AddToElectrodeNumber(true, new_position.Top, -(6 + 3));
                new_position.Bottom = AddToElectrodeNumber(false, new_position.Bottom, -(18 + 9));
            }

            return new_position;
        }

    }
}
