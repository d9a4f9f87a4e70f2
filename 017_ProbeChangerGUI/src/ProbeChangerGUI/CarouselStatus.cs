/*
 * Holds one combined snapshot of generator status, carousel status, current position and last
 * carousel error code, with a deep copy.
 */
namespace ProbeChangerGUI
{
    using HardwareDevices;

    /// <summary>
    /// Class with carousel status
    /// </summary>
    public class CarouselStatus
    {
        public GeneratorDeviceStatus General;
        public GeneratorDeviceCarouselStatus Carousel;
        public CarouselPosition Position; // current position
        public int CarouselLastError;

        public CarouselStatus()
        {
            General = new GeneratorDeviceStatus();
            Carousel = new GeneratorDeviceCarouselStatus();
            Position = new CarouselPosition();
            CarouselLastError = 0;
        }

        public CarouselStatus Clone()
        {
            // The copy replaces each nested object with its own clone, and nested fields that are
            // null stay null.
            CarouselStatus instance = (CarouselStatus)this.MemberwiseClone();
            instance.General = General?.Clone();
            instance.Carousel = Carousel?.Clone();
            instance.Position = Position?.Clone();
            return instance;
        }
    }
}
