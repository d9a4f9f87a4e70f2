/*
 * Calibration converts coordinates between four spaces: camera image pixels; a display frame that
 * shows the image scaled to fit with centered margins; real units, through per-pixel and per-step
 * scale factors; and absolute motor positions anchored at a matching pair of start points. Config
 * gathers the camera choice, that Calibration, and the crosshair, support range, snapshot and fire
 * settings. It writes them to and reads them from an XML file whose version must equal
 * FormatVersion. LoadFromFile writes into the existing fields, including the existing Calibration
 * object, while Clone builds copies whose calibration and point objects are separate from the
 * original's.
 */
using Camera_NET;
using HardwareDevices;

using SettingsStuff;

namespace LaserControlGUI
{
    /// <summary>
    /// PixelX/Y and MotorStepX/Y are real units per pixel and per motor step: the ...ToReal methods
    /// multiply by them and the Real... methods divide by them.
    /// </summary>
    public class Calibration
    {
		public decimal PixelX = 0.005m;

		public decimal PixelY = 0.005m;

		public decimal MotorStepX = 0.04m;

		public decimal MotorStepY = 0.04m;
        
		/// <summary>
		/// Both sizes are read by ImageToFrame and FrameToImage, and any zero side turns those
		/// mappings off.
		/// </summary>
		public System.Drawing.Size m_ImageSize;

		public System.Drawing.Size m_FrameSize;

		/// <summary>
		/// The start pair is a motor position and the real position that matches it;
		/// AbsRealToAbsMotor and AbsMotorToAbsReal measure offsets from both, so both must be set
		/// before those calls.
		/// </summary>
		public HardwareDevices.SupportDevicePoint StartPointSupport;

		public DecimalPoint StartPointReal;

		/// <summary>
		/// Config.SaveToFile stores CurrentPointSupport as last_support_position.
		/// </summary>
		public HardwareDevices.SupportDevicePoint CurrentPointSupport;

		public DecimalPoint CurrentPointReal;
        
		/// <summary>
		/// MemberwiseClone already copies the decimals and Size structs by value; the four point
		/// fields are references, so each is cloned separately or the copy would share them. Null
		/// points stay null.
		/// </summary>
		public Calibration Clone()
		{
			Calibration calibration = (Calibration) this.MemberwiseClone();

			if ( this.StartPointSupport != null ) {
				calibration.StartPointSupport = this.StartPointSupport.Clone();
			}

			if ( this.StartPointReal != null ) {
				calibration.StartPointReal = this.StartPointReal.Clone();
			}

			if ( this.CurrentPointSupport != null ) {
				calibration.CurrentPointSupport = this.CurrentPointSupport.Clone();
			}

			if ( this.CurrentPointReal != null ) {
				calibration.CurrentPointReal = this.CurrentPointReal.Clone();
			}

			return calibration;
		}
        
		/// <summary>
		/// Keeps the image's aspect ratio: the relatively wider side fills the frame and the other
		/// side is centered with equal margins. Example: image 1000x500 in frame 400x400 takes the
		/// first branch, scale 0.4, scaled height 200, top margin (400-200)/2 = 100, so (500,250)
		/// becomes (200,200).
		/// </summary>
		public DecimalPoint ImageToFrame( DecimalPoint coordinates ) 
		{
			int frame_width = this.m_FrameSize.Width;
			int frame_height = this.m_FrameSize.Height;

			int image_width = this.m_ImageSize.Width;
			int image_height = this.m_ImageSize.Height;

			decimal x = coordinates.x;
			decimal y = coordinates.y;

            // A zero side would cause a division by zero below; here the result is (0,0), whereas
            // FrameToImage returns null.
            if ( frame_width == 0 
					 || frame_height == 0 
					 || image_width == 0
					 || image_height == 0 )
			{
				return new DecimalPoint();
			}

			// The math runs in float, so results keep only about seven significant digits before
			// being turned back into decimal.
			float image_proportion = (float) image_width / (float) image_height;
			float frame_proportion = (float) frame_width / (float) frame_height;
            
			float fx = (float) x;
			float fy = (float) y;

			// Equal proportions take the else branch, where the computed margin is zero.
			if ( image_proportion > frame_proportion ) 
			{
				float compress_proportion = (float)frame_width / (float)image_width;

				fx *= compress_proportion;

				float resize_proportion = (float) frame_width / (float) image_width;
				float compress_image_height = resize_proportion * image_height;
				float translate_vertical_half = frame_height - compress_image_height;
				translate_vertical_half /= 2f;

				fy *= resize_proportion;
				fy += translate_vertical_half;
			} 
			else 
			{
				// Image 500x1000 in frame 400x400 gives scale 0.4, scaled width 200 and a left
				// margin of 100.
				float compress_proportion = (float) frame_height / (float) image_height;

				fy *= compress_proportion;

				float resize_proportion = (float) frame_height / (float) image_height;
				float compress_image_width = resize_proportion * image_width;
				float translate_horizontal_half = frame_width - compress_image_width;
				translate_horizontal_half /= 2f;

				fx *= resize_proportion;
				fx += translate_horizontal_half;
			}

			return new DecimalPoint( (decimal) fx, (decimal) fy );
		}

		/// <summary>
		/// Undoes ImageToFrame by removing the margin and dividing by the same scale: with image
		/// 1000x500 and frame 400x400, (200,200) gives back (500,250). Points in the margins land
		/// outside the image, e.g. frame y 50 becomes (50-100)/0.4 = -125.
		/// </summary>
		public DecimalPoint FrameToImage( DecimalPoint coordinates )
		{
			int frame_width = this.m_FrameSize.Width;
			int frame_height = this.m_FrameSize.Height;

			int image_width = this.m_ImageSize.Width;
			int image_height = this.m_ImageSize.Height;

			decimal x = coordinates.x;
			decimal y = coordinates.y;

			// Callers must check for this null.
			if ( frame_width == 0 
					 || frame_height == 0 
					 || image_width == 0
					 || image_height == 0 )
			{
				return null;
			}

			float image_proportion = (float) image_width / (float) image_height;
			float frame_proportion = (float) frame_width / (float) frame_height;

			float fx = (float) x;
			float fy = (float) y;

			if ( image_proportion > frame_proportion ) 
			{
				// Multiplying by image width / frame width equals dividing by resize_proportion,
				// which the y axis does after the margin is removed.
				float compress_proportion = (float) image_width / (float) frame_width;

				fx *= compress_proportion;

				float resize_proportion = (float) frame_width / (float) image_width;
				float compress_image_height = resize_proportion * image_height;
				float translate_vertical_half = frame_height - compress_image_height;
				translate_vertical_half /= 2f;

				fy -= translate_vertical_half;

				fy /= resize_proportion;
			} 
			else 
			{
				float compress_proportion = (float) image_height / (float) frame_height;

				fy *= compress_proportion;

				float resize_proportion = (float) frame_height / (float) image_height;
				float compress_image_width = resize_proportion * image_width;
				float translate_horizontal_half = frame_width - compress_image_width;
				translate_horizontal_half /= 2f;

				fx -= translate_horizontal_half;

				fx /= resize_proportion;
			}

			return new DecimalPoint( (decimal) fx, (decimal) fy );
		}
        
		/// <summary>
		/// Example: 200 pixels * 0.005 = 1.0 real units, and RealToPixelX divides 1.0 / 0.005 = 200
		/// back.
		/// </summary>
		public decimal PixelToRealX( decimal x )
		{
			return ConvertMultiply( x, this.PixelX );
		}

		public decimal PixelToRealY( decimal y )
		{
			return ConvertMultiply( y, this.PixelY );
		}

		public DecimalPoint PixelToReal( DecimalPoint v )
		{
            if ( v == null )
            {
                return null;
            }

			return new DecimalPoint( this.PixelToRealX( v.x ), this.PixelToRealY( v.y ) );
		}

		public decimal MotorToRealX( decimal x )
		{
			return ConvertMultiply( x, this.MotorStepX );
		}

		public decimal MotorToRealY( decimal y )
		{
			return ConvertMultiply( y, this.MotorStepY );
		}
        
		public DecimalPoint MotorToReal( DecimalPoint v )
		{
            if ( v == null )
            {
                return null;
            }

            return new DecimalPoint( this.MotorToRealX( v.x ), this.MotorToRealY( v.y ) );
        }

		/// <summary>
		/// Goes through ConvertDivide, so a zero or negative PixelX yields 0 instead of throwing.
		/// </summary>
		public decimal RealToPixelX( decimal x )
		{
			return ConvertDivide( x, this.PixelX );
		}

		public decimal RealToPixelY( decimal y )
		{
			return ConvertDivide( y, this.PixelY );
		}

        public DecimalPoint RealToPixel( DecimalPoint v )
        {
            if ( v == null )
            {
                return null;
            }

            return new DecimalPoint( this.RealToPixelX( v.x ), this.RealToPixelY( v.y ) );
        }

        public decimal RealToMotorX( decimal x )
		{
			return ConvertDivide( x, this.MotorStepX );
		}

		public decimal RealToMotorY( decimal y )
		{
			return ConvertDivide( y, this.MotorStepY );
		}
        
		public DecimalPoint RealToMotor( DecimalPoint v ) 
		{
            if ( v == null )
            {
                return null;
            }

            return new DecimalPoint( this.RealToMotorX( v.x ), this.RealToMotorY( v.y ) );
        }

		/// <summary>
		/// Subtracts StartPointReal, turns the offset into whole steps and adds StartPointSupport.
		/// decimal.Round with no mode rounds halves to even: with StartPointReal x 1.0,
		/// StartPointSupport X 100 and step 0.04, real x 1.5 gives 0.5/0.04 = 12.5, which rounds to
		/// 12, so motor X is 112.
		/// </summary>
		public SupportDevicePoint AbsRealToAbsMotor( DecimalPoint abs_real )
		{
			DecimalPoint local_rel_real = new DecimalPoint();
			local_rel_real.x = abs_real.x - this.StartPointReal.x;
			local_rel_real.y = abs_real.y - this.StartPointReal.y;

			// Divides directly instead of through ConvertDivide, so a zero step throws
			// DivideByZeroException, and a count outside the int range throws OverflowException at
			// the cast.
			int local_rel_motor_x = (int) decimal.Round( local_rel_real.x / this.MotorStepX );
			int local_rel_motor_y = (int) decimal.Round( local_rel_real.y / this.MotorStepY );

			SupportDevicePoint cur_motor = new SupportDevicePoint( local_rel_motor_x + this.StartPointSupport.X, local_rel_motor_y + this.StartPointSupport.Y );

			return cur_motor;
		}

		/// <summary>
		/// No rounding on the way back: motor X 112 from the example above gives (112-100)*0.04 +
		/// 1.0 = 1.48, so a round trip can shift a point by up to half a step.
		/// </summary>
		public DecimalPoint AbsMotorToAbsReal( SupportDevicePoint abs_motor )
		{
			SupportDevicePoint local_rel_motor = new SupportDevicePoint( abs_motor.X - this.StartPointSupport.X, abs_motor.Y - this.StartPointSupport.Y );

			DecimalPoint local_rel_real = new DecimalPoint();
			local_rel_real.x = (decimal) local_rel_motor.X * this.MotorStepX;
			local_rel_real.y = (decimal) local_rel_motor.Y * this.MotorStepY;

			DecimalPoint abs_real = new DecimalPoint();
			abs_real.x = local_rel_real.x + this.StartPointReal.x;
			abs_real.y = local_rel_real.y + this.StartPointReal.y;

			return abs_real;
		}

		protected decimal ConvertMultiply( decimal v, decimal scale )
		{
			return v * scale;
		}

		/// <summary>
		/// Any scale at or below float.Epsilon returns 0 instead of dividing. This includes zero
		/// and every negative scale.
		/// </summary>
		protected decimal ConvertDivide( decimal v, decimal scale )
		{
			if ( (double) scale <= float.Epsilon ) {
				return 0m;
			}

			return v / scale;
		}
    }
    
	public class Config
	{
		/// <summary>
		/// LoadFromFile accepts only a file whose version element equals this value.
		/// </summary>
		public static readonly decimal FormatVersion = 0.06m;
        
        public string m_sCameraName = "";

        public int m_iCameraIndexInSameNames = 0;

		/// <summary>
		/// LoadFromFile fills this object in place and sets only its four scale factors; its points
		/// keep their values.
		/// </summary>
		public Calibration m_Calibration = new Calibration();
        
		public Resolution m_CameraResolution;
        
        public decimal m_FireSpanTrajectory = 0.5m;
        
        public DecimalPoint m_FireSpansZone = new DecimalPoint( 0.5m, 0.5m );
        
        public decimal m_FireDelay = 0.5m;

        /// <summary>
        /// The argument order is left, right, top, bottom, as in LoadFromFile, so the default spans
        /// -200..200 on both axes with top at 200.
        /// </summary>
        public IntRect m_SupportRanges = new IntRect( -200, 200, 200, -200 );

		public NormalizedPoint m_FirePositionInCamera = new NormalizedPoint( 0.5m, 0.5m );
        
        public bool m_FirePositionShowCrosshair = true;
        
        public bool m_SnapshotsSave = true;
        
        public bool m_SnapshotsCut = true;
        
        /// <summary>
        /// Only LoadFromFile sets this field, from last_support_position. SaveToFile writes that
        /// element from m_Calibration.CurrentPointSupport, so this field gives the position found
        /// in the last file loaded.
        /// </summary>
        protected HardwareDevices.SupportDevicePoint m_LastSupportPoint = new HardwareDevices.SupportDevicePoint( 0, 0 );

        public Config() {}
        
        /// <summary>
        /// MemberwiseClone copies value fields and shares every reference; the steps below replace
        /// shared references with copies. m_LastSupportPoint is not replaced, so the clone and the
        /// original share it.
        /// </summary>
        public Config Clone()
        {
            Config config = (Config) this.MemberwiseClone();

			if ( this.m_sCameraName != null ) {
				config.m_sCameraName = string.Copy( this.m_sCameraName );
			}

			config.m_iCameraIndexInSameNames = this.m_iCameraIndexInSameNames;

			if ( this.m_Calibration != null ) {
				config.m_Calibration = this.m_Calibration.Clone();
			}

			// Casting to object makes this a reference check rather than a call to any == operator
			// Resolution may define.
			if ( (object) this.m_CameraResolution != null ) {
				config.m_CameraResolution = this.m_CameraResolution.Clone();
			}

			config.m_FireSpanTrajectory = this.m_FireSpanTrajectory;
			// These are cloned without a null check, so a null here throws.
			config.m_FireSpansZone = this.m_FireSpansZone.Clone();

			config.m_SupportRanges = this.m_SupportRanges.Clone();
			// Rebuilt as NormalizedPoint because DecimalPoint.Clone returns a plain DecimalPoint,
			// which this field can't hold.
			config.m_FirePositionInCamera = new NormalizedPoint( this.m_FirePositionInCamera.x, this.m_FirePositionInCamera.y );

			return config;
        }
        
        public HardwareDevices.SupportDevicePoint LastSupportPoint
        {
            get { return this.m_LastSupportPoint; }
        }
        
        /// <summary>
        /// Writes indented UTF-8 XML whose root holds version, program, cameras, calibration,
        /// crosshair, support, snapshots and fire. LoadFromFile finds elements by path, so their
        /// order doesn't matter but their names must match. The finally block closes the writer
        /// even when writing fails.
        /// </summary>
        public void SaveToFile( string sFilename )
        {
            System.Xml.XmlTextWriter xmlSFilename = null;
            try
            {
                // Opening the writer by file name overwrites any existing file of that name.
                xmlSFilename = new System.Xml.XmlTextWriter( sFilename, System.Text.Encoding.UTF8 );
                xmlSFilename.Formatting = System.Xml.Formatting.Indented;

                xmlSFilename.WriteStartDocument();
                xmlSFilename.WriteStartElement( "root" );

                // Decimals go through SettingsXMLNumberFormater, the same formatter
                // StringToDecimal reads with; ints and bools use System.Convert.
                xmlSFilename.WriteElementString( "version", this.DecimalToString( FormatVersion ) );

                xmlSFilename.WriteStartElement( "program" );
                xmlSFilename.WriteElementString( "name", "LaserControlGUI" );
                xmlSFilename.WriteEndElement();

                xmlSFilename.WriteStartElement( "cameras" );
				xmlSFilename.WriteStartElement( "main_camera" );
                xmlSFilename.WriteElementString( "name", this.m_sCameraName );
                xmlSFilename.WriteElementString( "index_in_same_names", System.Convert.ToString( this.m_iCameraIndexInSameNames ) );

				xmlSFilename.WriteStartElement( "resolution" );
				// A missing resolution is written as 0 x 0, which LoadFromFile turns back into
				// null.
				int width = (object) this.m_CameraResolution == null ? 0 : this.m_CameraResolution.Width;
				int height = (object) this.m_CameraResolution == null ? 0 : this.m_CameraResolution.Height;
				xmlSFilename.WriteElementString( "width", System.Convert.ToString( width ) );
				xmlSFilename.WriteElementString( "height", System.Convert.ToString( height ) );
                xmlSFilename.WriteEndElement();

				xmlSFilename.WriteEndElement();
                xmlSFilename.WriteEndElement();

				xmlSFilename.WriteStartElement( "calibration" );
                xmlSFilename.WriteStartElement( "camera_pixels" );
				// m_Calibration must be non-null here.
				xmlSFilename.WriteElementString( "x", this.DecimalToString( this.m_Calibration.PixelX ) );
				xmlSFilename.WriteElementString( "y", this.DecimalToString( this.m_Calibration.PixelY ) );
                xmlSFilename.WriteEndElement();

                xmlSFilename.WriteStartElement( "motor_steps" );
				xmlSFilename.WriteElementString( "x", this.DecimalToString( this.m_Calibration.MotorStepX ) );
				xmlSFilename.WriteElementString( "y", this.DecimalToString( this.m_Calibration.MotorStepY ) );
                xmlSFilename.WriteEndElement();

				// Omitted when there is no current point; LoadFromFile tolerates its absence.
				if ( this.m_Calibration.CurrentPointSupport != null ) 
				{
                    xmlSFilename.WriteStartElement( "last_support_position" );
					xmlSFilename.WriteElementString( "x", System.Convert.ToString( this.m_Calibration.CurrentPointSupport.X ) );
					xmlSFilename.WriteElementString( "y", System.Convert.ToString( this.m_Calibration.CurrentPointSupport.Y ) );
                    xmlSFilename.WriteEndElement();
				}

				xmlSFilename.WriteEndElement();

				xmlSFilename.WriteStartElement( "crosshair" );
				xmlSFilename.WriteElementString( "show", this.m_FirePositionShowCrosshair.ToString() );
				xmlSFilename.WriteStartElement( "position" );
				xmlSFilename.WriteElementString( "x", this.DecimalToString( this.m_FirePositionInCamera.x ) );
				xmlSFilename.WriteElementString( "y", this.DecimalToString( this.m_FirePositionInCamera.y ) );
				xmlSFilename.WriteEndElement();
				xmlSFilename.WriteEndElement();
                
                xmlSFilename.WriteStartElement( "support" );

				xmlSFilename.WriteStartElement( "range" );
                xmlSFilename.WriteElementString( "left", System.Convert.ToString( this.m_SupportRanges.Left ) );
				xmlSFilename.WriteElementString( "right", System.Convert.ToString( this.m_SupportRanges.Right ) );
				xmlSFilename.WriteElementString( "top", System.Convert.ToString( this.m_SupportRanges.Top ) );
				xmlSFilename.WriteElementString( "bottom", System.Convert.ToString( this.m_SupportRanges.Bottom ) );
				xmlSFilename.WriteEndElement();

				xmlSFilename.WriteEndElement();

				xmlSFilename.WriteStartElement( "snapshots" );
				xmlSFilename.WriteElementString( "save", System.Convert.ToString( this.m_SnapshotsSave ) );
				xmlSFilename.WriteElementString( "cut", System.Convert.ToString( this.m_SnapshotsCut ) );
				xmlSFilename.WriteEndElement();

                xmlSFilename.WriteStartElement( "fire" );

                xmlSFilename.WriteStartElement( "spans" );
                xmlSFilename.WriteElementString( "trajectory", this.DecimalToString( this.m_FireSpanTrajectory ) );
                xmlSFilename.WriteStartElement( "zone" );
                xmlSFilename.WriteElementString( "x", this.DecimalToString( this.m_FireSpansZone.x ) );
                xmlSFilename.WriteElementString( "y", this.DecimalToString( this.m_FireSpansZone.y ) );
                xmlSFilename.WriteEndElement();
                xmlSFilename.WriteEndElement();

                xmlSFilename.WriteElementString( "delay", this.DecimalToString( this.m_FireDelay ) );

                xmlSFilename.WriteEndElement();

				xmlSFilename.WriteEndElement();
                
            }
            catch ( System.Exception ex )
            {
                throw ex;
            }
            finally
            {
                if ( xmlSFilename != null )
                {
                    xmlSFilename.Close();
                }
            }
        }

        /// <summary>
        /// Fields are assigned one at a time. When a required element is missing, SelectSingleNode
        /// returns null and reading InnerText throws, so fields read earlier are already changed
        /// and later ones are not.
        /// </summary>
        public void LoadFromFile( string sFilename )
        {
            try
            {
                System.Xml.XmlDocument xmlSysXML = new System.Xml.XmlDocument();
                // With no resolver, external DTDs or entities named in the file are not fetched.
                xmlSysXML.XmlResolver = null;
                
                xmlSysXML.Load( sFilename );

                System.Xml.XmlElement xmlRoot = xmlSysXML.DocumentElement;
                
                string version = xmlRoot.SelectSingleNode( "version" ).InnerText;

                // Checked before any field is assigned, so a file with another version leaves the
                // object unchanged.
                if ( this.StringToDecimal( version ) != FormatVersion )
                {
                    throw new System.Exception( "Файл конфигурации имеет неподдерживаемую версию: " + version );
                }

				this.m_sCameraName = xmlRoot.SelectSingleNode( "cameras/main_camera/name" ).InnerText;
                this.m_iCameraIndexInSameNames = System.Convert.ToInt32( xmlRoot.SelectSingleNode( "cameras/main_camera/index_in_same_names" ).InnerText );

				int width = System.Convert.ToInt32( xmlRoot.SelectSingleNode( "cameras/main_camera/resolution/width" ).InnerText );
				int height = System.Convert.ToInt32( xmlRoot.SelectSingleNode( "cameras/main_camera/resolution/height" ).InnerText );
				// Zero in either dimension means no resolution was saved.
				if ( width == 0 || height == 0 ) {
					this.m_CameraResolution = null;
				} else {
					this.m_CameraResolution = new Resolution( width, height );
				}

				if ( this.m_Calibration != null ) 
				{
					this.m_Calibration.MotorStepX = this.StringToDecimal( xmlRoot.SelectSingleNode( "calibration/motor_steps/x" ).InnerText );
					this.m_Calibration.MotorStepY = this.StringToDecimal( xmlRoot.SelectSingleNode( "calibration/motor_steps/y" ).InnerText );

					this.m_Calibration.PixelX = this.StringToDecimal( xmlRoot.SelectSingleNode( "calibration/camera_pixels/x" ).InnerText );
					this.m_Calibration.PixelY = this.StringToDecimal( xmlRoot.SelectSingleNode( "calibration/camera_pixels/y" ).InnerText );

					// Optional element: if it is missing or not an int, the exception is swallowed
					// and m_LastSupportPoint keeps its previous value.
					try 
					{
						int last_support_x = System.Convert.ToInt32( xmlRoot.SelectSingleNode( "calibration/last_support_position/x" ).InnerText );
						int last_support_y = System.Convert.ToInt32( xmlRoot.SelectSingleNode( "calibration/last_support_position/y" ).InnerText );

                        this.m_LastSupportPoint = new SupportDevicePoint( last_support_x, last_support_y );
					}
					catch ( System.Exception ) {}
				}

				this.m_FirePositionShowCrosshair = System.Convert.ToBoolean( xmlRoot.SelectSingleNode( "crosshair/show" ).InnerText );

				decimal x = this.StringToDecimal( xmlRoot.SelectSingleNode( "crosshair/position/x" ).InnerText );
				decimal y = this.StringToDecimal( xmlRoot.SelectSingleNode( "crosshair/position/y" ).InnerText );
				this.m_FirePositionInCamera = new NormalizedPoint( x, y );

                int range_left = System.Convert.ToInt32( xmlRoot.SelectSingleNode( "support/range/left" ).InnerText );
				int range_right = System.Convert.ToInt32( xmlRoot.SelectSingleNode( "support/range/right" ).InnerText );
				int range_top = System.Convert.ToInt32( xmlRoot.SelectSingleNode( "support/range/top" ).InnerText );
				int range_bottom = System.Convert.ToInt32( xmlRoot.SelectSingleNode( "support/range/bottom" ).InnerText );

                this.m_SupportRanges = new IntRect( range_left, range_right, range_top, range_bottom );

				this.m_SnapshotsSave = System.Convert.ToBoolean( xmlRoot.SelectSingleNode( "snapshots/save" ).InnerText );
				this.m_SnapshotsCut = System.Convert.ToBoolean( xmlRoot.SelectSingleNode( "snapshots/cut" ).InnerText );

                this.m_FireSpanTrajectory = this.StringToDecimal( xmlRoot.SelectSingleNode( "fire/spans/trajectory" ).InnerText );

                // The zone is read before the delay but stored after it, so a file without
                // fire/delay leaves both the delay and the zone unchanged.
                decimal zone_x = this.StringToDecimal( xmlRoot.SelectSingleNode( "fire/spans/zone/x" ).InnerText );
                decimal zone_y = this.StringToDecimal( xmlRoot.SelectSingleNode( "fire/spans/zone/y" ).InnerText );
                
                this.m_FireDelay = this.StringToDecimal( xmlRoot.SelectSingleNode( "fire/delay" ).InnerText );

                this.m_FireSpansZone = new DecimalPoint( zone_x, zone_y );
            }
            catch ( System.Exception )
            {
                throw;
            }
        }

		protected string DecimalToString( decimal d )
		{
			return SettingsXMLNumberFormater.ToStr( d );
		}

		/// <summary>
		/// ret starts as a boxed 0m, and whatever FromStr leaves in it is unboxed as decimal.
		/// </summary>
		protected decimal StringToDecimal( string s )
		{
			object ret = 0m;
			SettingsXMLNumberFormater.FromStr( s, ref ret );
			return (decimal) ret;
		}
    }
}
