/*
 * Decides whether a camera frame shows a dark band, then an open band, then a dark band again,
 * reading from top to bottom. Each row is reduced to a count of pixels whose luminance is below a
 * grey threshold, which gives a vertical projection. Rows whose count exceeds a percentage of the
 * width are dark rows. A window of rows, sized from the image width, slides down that projection
 * through three stages in order, and the result is true only when all three are reached. When
 * requested, the projection is also drawn into the bitmap in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;


namespace ProbeChangerGUI
{
    class CameraImageAnalyzer
    {
        /// <summary>
        /// Defaults applied when the caller passes null for the matching parameter: a grey
        /// threshold on the 0..255 luminance scale, and two percentages of the image width.
        /// </summary>
        public const byte Default_MaxGreySignal = 80;
        public static readonly decimal Default_ProjectionMinPercentage = 5;
        public static readonly decimal Default_MinVerticalSize = 5;

        /// <summary>
        /// Returns false for a null or empty bitmap. The image is only written when draw_on_image
        /// is set, and then only after all counts are taken, so the markers never affect the
        /// detection.
        /// </summary>
        public static bool FindElectrodes(Bitmap image, byte? max_grey_signal, decimal? projection_min_percentage, decimal? min_vertical_size, bool draw_on_image)
        {
            if (max_grey_signal == null)
                max_grey_signal = Default_MaxGreySignal;
            if (projection_min_percentage == null)
                projection_min_percentage = Default_ProjectionMinPercentage;
            if (min_vertical_size == null)
                min_vertical_size = Default_MinVerticalSize;

            if (image == null)
                return false;

            int height = image.Height;
            int width = image.Width;

            if (height <= 0 || width <= 0)
                return false;

            // Prefilled with one zero per row so that the loop below can assign by row index.
            List<decimal> projection_dark_counts = new List<decimal>(height);
            projection_dark_counts.AddRange(Enumerable.Repeat(decimal.Zero, height));

            
        
            for (int y = 0; y < height; y++)
            {
                projection_dark_counts[y] = 0;
                for (int x = 0; x < width; x++)
                {
                    Color c = image.GetPixel(x, y);
                    // Weighted luminance using the standard 0.299/0.587/0.114 weights; the int
                    // cast truncates, and Math.Min keeps the value at or below 255.
                    int pixel_bw_sum = (int)(c.R * 0.299 + c.G * 0.587 + c.B * 0.114);
                    pixel_bw_sum = Math.Min(255, pixel_bw_sum);

                    // The comparison is strict: with the default threshold of 80, a pixel of
                    // luminance 79 is dark and one of 80 is not.
                    if((int)pixel_bw_sum < max_grey_signal)
                    {
                        projection_dark_counts[y]++;
                    }
                }
            }
            
            // Example: a 640-pixel-wide image at 5 % gives 32, so a row needs at least 33 dark
            // pixels to count as dark.
            decimal projection_min = width * projection_min_percentage.Value / 100; // min. avg. count of minimal colors to detect begining/ending


            if (draw_on_image)
            {
                // draw projections to image.
                for (int y = 0; y < height; y++)
                {
                    // The marker sits at x = (count - 1) / 2, truncated; a count of 101 puts it at
                    // x = 50, and a count of 0 is clamped to x = 0. Green-yellow marks a dark row
                    // and orange-red an open one.
                    bool project_equal = projection_dark_counts[y] > projection_min;
                    decimal x = Math.Max(0, (projection_dark_counts[y] - 1) /2);
                    image.SetPixel((int)x, y,
                        project_equal ? Color.GreenYellow : Color.OrangeRed);
                }
            }

            // Stage flags for the scan: each one is only tested after the previous one is set, so
            // the bands must appear in this order.
            bool begin_found = false;
            bool dark_section_found = false;
            bool end_found = false;
           
            decimal z = width; // width
            // Example: width 640 at 5 % gives a window of 32 rows. If width times the percentage
            // is below 100, the window is 0 rows, and every 90 % test then passes at once, so any
            // image at least three rows tall returns true.
            int stripe_height = (int)(z * min_vertical_size.Value / 100); // width is for squared electrode. height = width * width / height
            for (int y = 0; y < height; y++)
            {
                int dark_section_count = 0;
                int open_section_count = 0;
                // Stops once the window would run past the last row, so a window taller than the
                // image finds nothing.
                if (y + stripe_height > height)
                    break;

                for (int i = y; i < y + stripe_height; i++)
                {
                    if (projection_dark_counts[i] > projection_min)
                    {
                        dark_section_count++;
                    }
                    else
                    {
                        open_section_count++;
                    }
                }
          
                if (!begin_found)
                {
                    // seach for dark, electrode begin - 90 % bwhite
                    if (dark_section_count >= (decimal)stripe_height * 0.9m)
                    {
                        // electrode begin found.
                        begin_found = true;
                    }
                }
                else if (!dark_section_found)
                {
                    // seach for open section between electrode holes
                    if (open_section_count >= (decimal)stripe_height * 0.9m)
                    {
                        // open section found
                        dark_section_found = true;
                    }
                }
                else
                {
                    // search for closing dark area, electrode end found
                    if(end_found)
                        break;
                    if (dark_section_count >= (decimal)stripe_height * 0.9m)
                    {
                        // dark area found
                        end_found = true;
                    }
                }
            }

            if (begin_found && dark_section_found && end_found)
            {
                return true;
            }
            return false;
        }

    }
}
