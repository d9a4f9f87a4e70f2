/*
 * Converts a rack to and from XML text through XMLAdvancedNet paths, and wraps that in whole-file
 * save and load. Saving writes a format version, the general fields, a Tubes array and a
 * MoveOrders array, each move order with its own list of tube IDs. Several fields are left out
 * when they hold their default value, and loading supplies those same defaults back. Loading fills
 * an existing Rack in place, replaces its tube and move-order lists, and applies the current move
 * order last. The file methods only add argument checks around reading or writing the whole text.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;

using Stuff;
using XMLAdvanced_Net;

namespace AutoSampler2D
{
    public class RackSerializer
    {
        /// <summary>
        /// This version is written into every saved document, and loading rejects any higher
        /// version.
        /// </summary>
        public static readonly int FormatVersion_1 = 1;
        public static readonly int CurrentFormatVersion = FormatVersion_1;

        public static void SaveToFile(Rack rack, string filepath)
        {
            if (rack == null)
            {
                throw new ArgumentNullException("rack");
            }

            if (filepath == null)
            {
                throw new ArgumentNullException("filepath");
            }
            // Null is reported separately above, so this check only rejects the empty string.
            if (String.IsNullOrEmpty(filepath))
            {
                throw new ArgumentException("filepath cannot be empty", "filepath");
            }

            string xml = SaveToXML(rack);

            // File.WriteAllText overwrites any existing file.
            File.WriteAllText(filepath, xml);
        }

        /// <summary>
        /// Reads into the caller's rack rather than returning a new one.
        /// </summary>
        public static void LoadFromFile(Rack rack, string filepath)
        {
            if (rack == null)
            {
                throw new ArgumentNullException("rack");
            }

            if (filepath == null)
            {
                throw new ArgumentNullException("filepath");
            }
            if (String.IsNullOrEmpty(filepath))
            {
                throw new ArgumentException("filepath cannot be empty", "filepath");
            }

            String xml = File.ReadAllText(filepath);

            LoadFromXML(rack, xml);
        }

        public static string SaveToXML(Rack rack)
        {
            if (rack == null)
            {
                throw new ArgumentNullException("rack");
            }

            XMLAdvancedNet x = new XMLAdvancedNet();

            x.SetRaw("version", CurrentFormatVersion);

            x.SetRaw("General/Name", rack.Name);
            x.SetRaw("General/ID", rack.ID);
            x.SetRaw("General/Description", rack.Description);

            // Sizes are written tagged as millimeters.
            x.SetPhys("General/Size/Width", UnitsNet.Units.Length.Millimeter, rack.Size.Width);
            x.SetPhys("General/Size/Height", UnitsNet.Units.Length.Millimeter, rack.Size.Height);

            x.SetRaw("General/Color", rack.Color);

            // Written only when false; LoadFromXML treats a missing entry as true.
            if (rack.IsUsed != true)
            {
                x.SetRaw("General/IsUsed", rack.IsUsed);
            }

            // Reading CurrentMoveOrderID may select the first order, so a rack with orders but no
            // choice saves its first order's ID here.
            if (rack.CurrentMoveOrderID != Rack.CurrentMoveOrderID_None)
            {
                x.SetRaw("General/CurrentMoveOrderID", rack.CurrentMoveOrderID);
            }

            string path_xml_Tubes = "Tubes";
            bool bres = x.Array_Create(path_xml_Tubes, "Tube");
            if (bres == false)
            {
                throw new MyExceptionError("Failed to create Tubes array");
            }
            foreach (var tube in rack.Tubes)
            {
                // Each tube's fields are written relative to its new array item, and the context
                // is cleared before the next item.
                x.SetContext(x.Array_AddItem(path_xml_Tubes));

                x.SetRaw("ID", tube.ID);

                x.SetPhys("CenterPosition/X", UnitsNet.Units.Length.Millimeter, tube.CenterPosition.X);
                x.SetPhys("CenterPosition/Y", UnitsNet.Units.Length.Millimeter, tube.CenterPosition.Y);

                // A zero diameter or volume is left out and read back as 0. Likewise, IsWashing
                // and IsSkipped appear only when true.
                if (tube.Diameter != 0)
                {
                    x.SetPhys("Diameter", UnitsNet.Units.Length.Millimeter, tube.Diameter);
                }
                if (tube.Volume != 0)
                {
                    x.SetPhys("Volume", UnitsNet.Units.Volume.Milliliter, tube.Volume);
                }

                if (tube.IsWashing == true)
                {
                    x.SetRaw("IsWashing", tube.IsWashing);
                }

                if (tube.IsSkipped == true)
                {
                    x.SetRaw("IsSkipped", tube.IsSkipped);
                }

                x.SetContext(null);
            }

            string path_xml_MoveOrders = "MoveOrders";
            bres = x.Array_Create(path_xml_MoveOrders, "MoveOrder");
            if (bres == false)
            {
                throw new MyExceptionError("Failed to create " + path_xml_MoveOrders + " array");
            }
            foreach (var move_order in rack.MoveOrders)
            {
                var path_moveorder = x.Array_AddItem(path_xml_MoveOrders);
                x.SetContext(path_moveorder);

                x.SetRaw("ID", move_order.ID);
                x.SetRaw("Name", move_order.Name);

                string path_xml_tubeids = "TubeIDs";
                // The ID array is created at its final size and then filled by 1-based index, so
                // two IDs go to items 1 and 2.
                bres = x.Array_Create(path_xml_tubeids, "ID", move_order.TubeIDs.Count);
                if (bres == false)
                {
                    throw new MyExceptionError("Failed to create " + path_xml_tubeids + " array");
                }
                for (int i = 0; i < move_order.TubeIDs.Count; i++)
                {
                    string path_xml_tubeid = x.Array_Get(path_xml_tubeids, i + 1, "ID");
                    // The path from Array_Get is written with the context cleared, and then the
                    // move-order context is restored for the next ID.
                    x.SetContext(null);

                    x.SetRaw(path_xml_tubeid, move_order.TubeIDs[i]);

                    x.SetContext(path_moveorder);
                }
                x.SetContext(null);
            }

            // Passing the text through XDocument reformats the output as indented XML.
            var doc = XDocument.Parse(x.SaveMainToString());
            string xml = doc.ToString(SaveOptions.None);

            return xml;
        }

        public static void LoadFromXML(Rack rack, string xml_string)
        {
            if (rack == null)
            {
                throw new ArgumentNullException("rack");
            }

            XMLAdvancedNet x = new XMLAdvancedNet();

            x.LoadFromStringUnrooted(xml_string, String.Empty);

            // Versions up to CurrentFormatVersion load; a higher one throws a plain Exception
            // whose message names the version.
            int version = x.GetInt("version");
            if (version > CurrentFormatVersion)
            {
                throw new Exception(string.Format("Файл имеет неподдерживаемую версию: {0}", version));
            }

            rack.Name = x.GetString("General/Name");
            rack.ID = x.GetString("General/ID");
            rack.Description = x.GetString("General/Description");

            decimal width = x.GetDecimal("General/Size/Width");
            decimal height = x.GetDecimal("General/Size/Height");
            rack.Size = new DecimalSize(width, height);

            rack.Color = x.GetInt("General/Color");
            // Defaults to true because the saver leaves the flag out when it is true.
            rack.IsUsed = x.GetBool("General/IsUsed", true);

            // New lists replace the old ones, so a load never merges with existing tubes or
            // orders.
            rack.Tubes = new TubeList();
            string path_xml_Tubes = "Tubes";
            int tubes_count = x.Array_GetLength(path_xml_Tubes, "Tube");
            for (int i = 0; i < tubes_count; i++)
            {
                // Array items are addressed from 1. An empty path for an index within the reported
                // length is treated as a malformed section.
                string path_tube = x.Array_Get(path_xml_Tubes, i + 1, "Tube");
                if (String.IsNullOrEmpty(path_tube))
                {
                    throw new Exception("Tubes section is not valid");
                }
                x.SetContext(path_tube);

                Tube tube = new Tube();
                tube.ID = x.GetString("ID");

                decimal center_x = x.GetDecimal("CenterPosition/X");
                decimal center_y = x.GetDecimal("CenterPosition/Y");
                tube.CenterPosition = new DecimalPoint(center_x, center_y);

                // These defaults mirror what the saver leaves out: 0 for diameter and volume,
                // false for the flags.
                tube.Diameter = x.GetDecimal("Diameter", 0);
                tube.Volume = x.GetDecimal("Volume", 0);

                tube.IsWashing = x.GetBool("IsWashing", false);
                tube.IsSkipped = x.GetBool("IsSkipped", false);

                x.SetContext(null);

                rack.Tubes.Add(tube);
            }


            // MoveOrders
            rack.MoveOrders = new MoveOrderList();
            string path_xml_MoveOrders = "MoveOrders";
            int count_MoveOrders = x.Array_GetLength(path_xml_MoveOrders, "MoveOrder");
            for (int i = 0; i < count_MoveOrders; i++)
            {
                string path_MoveOrder = x.Array_Get(path_xml_MoveOrders, i + 1, "MoveOrder");
                if (String.IsNullOrEmpty(path_MoveOrder))
                {
                    throw new Exception(path_xml_MoveOrders + " section is not valid");
                }

                x.SetContext(path_MoveOrder);

                MoveOrder move_order = new MoveOrder();
                move_order.Name = x.GetString("Name");
                move_order.ID = x.GetString("ID");

                string path_xml_tubeids = "TubeIDs";
                int count_tubeids = x.Array_GetLength(path_xml_tubeids, "ID");
                for (int i2 = 0; i2 < count_tubeids; i2++)
                {
                    string path_tubeid = x.Array_Get(path_xml_tubeids, i2 + 1, "ID");
                    if (String.IsNullOrEmpty(path_tubeid))
                    {
                        throw new Exception(path_xml_tubeids + " section is not valid");
                    }

                    // Tube ID paths are read with the context cleared, matching how SaveToXML
                    // wrote them, and the move-order context is restored afterwards.
                    x.SetContext(null);
                    string tube_id = x.GetString(path_tubeid);
                    x.SetContext(path_MoveOrder);

                    move_order.TubeIDs.Add(tube_id);
                }
                x.SetContext(null);

                rack.MoveOrders.Add(move_order);
            }

            // Applied only after MoveOrders is rebuilt, because the setter checks the ID against
            // that list; an ID that names no loaded order throws ArgumentException. When the entry
            // is absent, the rack's stored selection is not touched here.
            string current_move_order_id = x.GetString("General/CurrentMoveOrderID", Rack.CurrentMoveOrderID_None);
            if (current_move_order_id != Rack.CurrentMoveOrderID_None)
            {
                rack.CurrentMoveOrderID = current_move_order_id;
            }
        }
    }
}
