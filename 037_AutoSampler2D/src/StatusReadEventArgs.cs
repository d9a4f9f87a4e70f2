/*
 * Event data that carries one AutoSampler2DStatus, set at construction and exposed read-only as
 * Status.
 */
using System;

namespace AutoSampler2D
{
    public class StatusReadEventArgs : EventArgs
    {
        private AutoSampler2DStatus status;
        public AutoSampler2DStatus Status { get { return status; } }
        public StatusReadEventArgs(AutoSampler2DStatus autosampler2d_status) { status = autosampler2d_status; }
    }
}
