/*
 * Describes a working field: its size and the racks placed on it. FieldSerializer stores it as XML
 * holding a format version, the size and each rack's ID and position. Each rack's own contents go
 * to a separate file named rack-<ID>.xml in a rack directory. Saving writes the field file and
 * then the rack files; loading reads the field file, rebuilds the rack list from it and then fills
 * each rack from its file.
 */
using Stuff;
using XMLAdvanced_Net;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace AutoSampler2D
{
    public class Field
    {
        /// <summary>
        /// A shared instance; changes made to it are seen by every user of Field.Empty.
        /// </summary>
        public static readonly Field Empty = new Field ();

        public RackList Racks = new RackList ();
        public DecimalSize Size { get; set; } = DecimalSize.Empty;

        public Field ()
        {
        }

        public Field (DecimalSize size)
        {
            // Copies width and height into a new DecimalSize instead of keeping the caller's
            // object.
            Size = new DecimalSize (size.Width, size.Height);
        }
        
        public Rack GetRack (string id)
        {
            // Matches racks by exact ID.
            return Racks.Find ((x) => { return x.ID == id; });
        }
    }
    
    public class FieldSerializer
    {
        public static readonly int FormatVersion_1 = 1;
        /// <summary>
        /// Loading accepts this version or older and rejects newer files.
        /// </summary>
        public static readonly int CurrentFormatVersion = FormatVersion_1;
        /// <summary>
        /// A rack file name is this prefix, the rack ID and ".xml", for example rack-A1.xml, so
        /// rack IDs must also be valid file names.
        /// </summary>
        public static readonly string RackPrefix = "rack-";
        
        public static void SaveToFileWithRacks (Field field, string filepath, string rack_directory)
        {
            if (field == null)
                throw new ArgumentNullException ("field");
            
            if (filepath == null)
                throw new ArgumentNullException ("filepath");
            
            if (string.IsNullOrEmpty (filepath))
                throw new ArgumentException ("filepath cannot be empty", "filepath");
            
            if (rack_directory == null)
                throw new ArgumentNullException ("rack_directory");
                
            // The field file is written before any rack file, so a failed rack save leaves the new
            // field file in place.
            var text = SaveToXML (field);
            System.IO.File.WriteAllText (filepath, text);
            
            //also save racks to appropriate location
            SaveRacks (field, rack_directory);
        }
        
        public static void LoadFromFileWithRacks (Field field, string filepath, string rack_directory)
        {
            if (field == null)
                throw new ArgumentNullException ("field");
            
            if (filepath == null)
                throw new ArgumentNullException ("filepath");
            
            if (string.IsNullOrEmpty (filepath))
                throw new ArgumentException ("filepath cannot be empty", "filepath");

            if (rack_directory == null)
                throw new ArgumentNullException ("rack_directory");

            var text = System.IO.File.ReadAllText (filepath);
            // Replaces field.Size and field.Racks in the passed object; rack contents are only
            // filled in by LoadRacks next.
            LoadFromXML (field, text);
            
            //also load racks from specified location
            LoadRacks (field, rack_directory);
        }
        
        public static string SaveToXML (Field field)
        {
            if (field == null)
                throw new ArgumentNullException ("field");
            
            XMLAdvancedNet xml = new XMLAdvancedNet ();
            
            //SAVE FILE
            xml.SetRaw ("version", CurrentFormatVersion);
            
            //SAVE GENERAL
            xml.SetPhys ("General/Size/Width", UnitsNet.Meters, field.Size.Width);
            xml.SetPhys ("General/Size/Height", UnitsNet.Meters, field.Size.Height);
            
            //SAVE RACKS
            string racks_section = "Racks";
            
            // Each rack becomes one Rack item in the Racks array; an error here stops the save
            // before any rack is written.
            if (!(xml.Array_Create (racks_section, "Rack")))
                throw new MyExceptionError ("Failed to create Racks array");
                
            foreach (var rack in field.Racks)
            {
                // Rack values are written relative to the new item, and the context is cleared
                // afterwards so later paths are not nested under it.
                xml.SetContext (xml.Array_AddItem (racks_section));
                
                xml.SetRaw ("ID", rack.ID);
                xml.SetPhys ("Position/X", UnitsNet.Meters, rack.Position.X);
                xml.SetPhys ("Position/Y", UnitsNet.Meters, rack.Position.Y);
                
                xml.SetContext (null);
            }
            
            // Parsing and printing again reformats the library's output as indented XML.
            string text = XDocument.Parse (xml.SaveMainToString ()).ToString (SaveOptions.None);
                
            return text;
        }
        
        private static Field LoadFromXML (Field field, string xml_string)
        {
            XMLAdvancedNet xml = new XMLAdvancedNet ();
            
            xml.LoadFromStringUnrooted (xml_string, string.Empty);
            
            //LOAD FILE
            int version = xml.GetInt ("version");
            
            // Example: a file with version 2 throws here, while version 1 or lower continues.
            if (version > CurrentFormatVersion)
                throw new Exception (string.Format("Файл имеет неподдерживаемую версию: {0}", version));
            
            //LOAD GENERAL
            decimal width = xml.GetDecimal ("General/Size/Width");
            decimal height = xml.GetDecimal ("General/Size/Height");
            field.Size = new DecimalSize (width, height);
            
            //LOAD RACKS
            field.Racks = new RackList ();
            string racks_section = "Racks";
            int racks_count = xml.Array_GetLength (racks_section, "Rack");
            
            for (int i = 0; i < racks_count; i++)
            {
                // Items are addressed from 1, so with three racks this asks for items 1, 2 and 3.
                string context_path = xml.Array_Get (racks_section, 1 + i, "Rack");
                
                if (string.IsNullOrEmpty (context_path))
                    throw new Exception ("racks section is not valid");
                
                xml.SetContext (context_path);
                
                Rack rack = new Rack ();
                
                rack.ID = xml.GetString ("ID");
                decimal rack_pos_x = xml.GetDecimal ("Position/X");
                decimal rack_pos_y = xml.GetDecimal ("Position/Y");
                rack.Position = new DecimalPoint (rack_pos_x, rack_pos_y);
                
                xml.SetContext (null);
                
                field.Racks.Add (rack);
            }
            
            return field;
        }
        
        private static void LoadRacks (Field field, string rack_directory)
        {
            foreach (var rack in field.Racks)
            {
                // Built the same way as in SaveRacks, so a rack loads only from the file its ID
                // was saved under.
                string rack_filename = RackPrefix + rack.ID + ".xml";
                string rack_filepath = System.IO.Path.Combine (rack_directory, rack_filename);
                
                RackSerializer.LoadFromFile (rack, rack_filepath);
            }
        }
        
        private static void SaveRacks (Field field, string rack_directory)
        {
            foreach (var rack in field.Racks)
            {
                string rack_filename = RackPrefix + rack.ID + ".xml";
                string rack_filepath = System.IO.Path.Combine (rack_directory, rack_filename);
                
                RackSerializer.SaveToFile (rack, rack_filepath);
            }
        }
    }
}
