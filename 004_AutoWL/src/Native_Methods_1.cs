/*
 * Declares fixed-size value types for native interop and the managed classes that carry scan
 * results. Each struct's StructLayout Size fixes its unmanaged byte count, whatever few fields it
 * declares. ScanStatus1D and ScanStatus2D extend ScanStatus with statistics and a value array.
 * PixelSizePeaks extends Peaks with one more array. The scan classes hold data only, with no
 * logic, so whatever fills them must also keep their fields consistent.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

/// <summary>
/// Size = 56 makes the marshalled struct take 56 bytes although only one Int32 field is declared,
/// so the bytes after tmHeight are padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56), UnsafeValueType, NativeCppClass]
internal struct tagTEXTMETRICA
{
    private Int32 tmHeight;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct tagRECT
{
    private Int32 left;
}

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct tagPROPVARIANT
{
    /// <summary>
    /// Nested struct declarations are types, not fields, so they take no space in the union; only
    /// the offset-0 field and the declared Size shape its layout.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass, UnsafeValueType]
    internal struct ValueUnion
    {
        [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
        internal struct ValueRecord
        {
            [StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass]
            internal struct ValueData
            {
                [FieldOffset(0)] private Int64 bstrVal;
            }

            private Int64 bstrBlobVal;
        }

        [FieldOffset(0)] private Int64 cac_prop;
    }

    [StructLayout(LayoutKind.Explicit, Size = 24), UnsafeValueType, NativeCppClass]
    internal struct BlobUnion
    {
        [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
        internal struct BlobRecord
        {
            [StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass]
            internal struct BlobData
            {
                [FieldOffset(0)] private Int64 bstrVal;
            }

            private Int64 bstrBlobVal;
        }

        [FieldOffset(0)] private Int64 cac_blob;
    }

    /// <summary>
    /// vt is tagPROPVARIANT's only instance field, so it lies at offset 0 and the other 16 of the
    /// 24 bytes are padding.
    /// </summary>
    private Int64 vt;
}

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
internal struct tagMSG
{
    private Int64 hwnd;
}

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct tagVARIANT
{
    /// <summary>
    /// Explicit layout puts every field at the offset its FieldOffset names, so fields at offset 0
    /// would overlap; here bstrVal is the only one.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24), UnsafeValueType, NativeCppClass]
    internal struct ValueUnion
    {
        [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
        internal struct ValueRecord
        {
            [StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass]
            internal struct RecordUnion
            {
                [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
                internal struct RecordData
                {
                    private Int64 bstrVal;
                }

                [FieldOffset(0)] private Int64 cac_bstr;
            }

            private Int64 cac_str;
        }

        [FieldOffset(0)] private Int64 bstrVal;
    }

    [StructLayout(LayoutKind.Explicit, Size = 24), UnsafeValueType, NativeCppClass]
    internal struct RefUnion
    {
        [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
        internal struct RefRecord
        {
            [StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass]
            internal struct RefRecordUnion
            {
                [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
                internal struct RefRecordData
                {
                    private Int64 bstrVal;
                }

                [FieldOffset(0)] private Int64 cac_bstr;
            }

            private Int64 cac_str;
        }

        [FieldOffset(0)] private Int64 bstrVal;
    }

    /// <summary>
    /// As in tagPROPVARIANT, vt is the sole field and the declared 24-byte size leaves 16 trailing
    /// bytes unused.
    /// </summary>
    private Int64 vt;
}

namespace AutoWL
{
    public class ScanStatus1D : ScanStatus
    {
        public double RoughMedian;
        public double RoughMaximum;
        public double PeakThreshold;
        public int ComputedStartIndex;
        public int ComputedFinishIndex;
        /// <summary>
        /// Values stays null until a caller assigns it, because the constructor sets nothing.
        /// </summary>
        public double[] Values;

        /// <summary>
        /// The constructor only chains to the base, so every field here starts at zero or null.
        /// </summary>
        public ScanStatus1D()
            : base()
        {
        }
    }

    public class ScanStatus2D : ScanStatus
    {
        public double RoughMedian;
        public double RoughMaximum;
        public double RoughMinimum;
        /// <summary>
        /// A rectangular two-dimensional array, null until assigned.
        /// </summary>
        public double[,] Values;

        public ScanStatus2D()
            : base()
        {
        }
    }

    public class PixelSizePeaks : Peaks
    {
        /// <summary>
        /// Nothing here ties the length of PixelSizes to the number of peaks; callers must keep
        /// them matched.
        /// </summary>
        public double[] PixelSizes;
    }
}

namespace NativeLanguage
{
    /// <summary>
    /// Size = 8 equals the single Int64 field, so no padding is added.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct LanguageSupport
    {
        private Int64 section;
    }
}
