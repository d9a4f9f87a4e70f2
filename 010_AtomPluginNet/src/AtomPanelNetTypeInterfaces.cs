using AtomNET;
using System;
using System.Linq;
using System.Drawing ;

namespace AtomPluginNet {
    /// <summary>
    /// Interface that particular C# window module supports when its provides something to be used by
    /// `Measurement` window
    /// </summary>
    public interface IMeasurementEventReceiverNet {
        /// <summary>
        /// Returns true if this module can be used for measuring particular measurement of particular'
        /// spectrum type
        /// </summary>
        /// <param name="measurement_type"></param>
        /// <param name="spectrum_type"></param>
        /// <returns></returns>
        bool Used (int measurement_type, int spectrum_type);

        /// <summary>
        /// Notifies module that some measurement is about to start, and passes `IAtomValuesStorage` instance
        /// to this module
        /// </summary>
        /// <param name="storage"></param>
        void Begin (IntPtr storage);

        void Receive (MeasurementEventNet measurement_event, uint timer, uint exposure) ;
        void End (IntPtr storage, int err) ;

    }

    /// <summary>
    /// Interface that defines Plugin capable of taking full-size pictures from camera
    /// </summary>
    public interface ICameraPictureNet {
        Bitmap                     GetPicture              (bool full_frame) ;
        PictureForStorage_Net      GetPictureForStorage    (bool image_jpeg_compression, bool full_frame) ;
    }
}
