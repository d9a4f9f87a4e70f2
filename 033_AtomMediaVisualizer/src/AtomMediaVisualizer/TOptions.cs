/*
 * Holds the colour and font settings for the display list and writes them to, or reads them back
 * from, an XML file. SaveOptions builds a root element holding a Version value, a Colors group
 * with one signed ARGB integer per colour field, and a Font group with the family name, size and
 * numeric style. LoadOptions reads that layout with paths relative to the root and rebuilds each
 * Color and the Font. The element names in the two methods must stay identical for a saved file to
 * load.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Text;
using System.IO;


namespace AtomMediaVisualizer
{
    public class TOptions
    {
        public Color m_ColorBackClear;   // background color in the display list -- unselected and not processed image.
        public Color m_ColorForeClear;   // foreground color in the display list -- unselected and not processed image.

        public Color m_ColorBackPartly;  // background color in the display list -- unselected and processed to some degree image.
        public Color m_ColorForePartly;  // foreground color in the display list -- unselected and processed to some degree image.
        
        public Color m_ColorBackFinished;  // background color in the display list -- unselected and completly processed image.
        public Color m_ColorForeFinished;  // foreground color in the display list -- unselected and completly processed image.

        public Color m_ColorBackSelected;  // background color in the display list -- processed and selected image. (does not really matter what it is, because you see only the fore one).

        public Color m_ColorForeSelected;  // foreground color in the display list -- processed and  selected image.

        public Font m_Font;  // font for the display list

        /// <summary>
        /// Writes a fresh UTF-8, indented document, and m_Font must be non-null beforehand because
        /// its family, size and style are read.
        /// </summary>
        public void SaveOptions(String filename)
        {
            System.IO.File.Delete(filename);

            XmlTextWriter xmlWriter = new XmlTextWriter(filename, System.Text.Encoding.UTF8);
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.WriteStartDocument();
				
            xmlWriter.WriteStartElement("root");
            String version = System.Convert.ToString(2); // it is options' version.

            xmlWriter.WriteElementString("Version", version);

            xmlWriter.WriteStartElement("Colors");

            // ToArgb packs alpha, red, green and blue into one signed int, so opaque white (alpha
            // 255) is stored as -1. FromArgb in LoadOptions reverses this, but a named colour
            // comes back unnamed with the same components.
            String backClear = System.Convert.ToString(m_ColorBackClear.ToArgb());
            xmlWriter.WriteElementString("BackClear", backClear);

            String foreClear = System.Convert.ToString(m_ColorForeClear.ToArgb());
            xmlWriter.WriteElementString("ForeClear", foreClear);

            String backPartly = System.Convert.ToString(m_ColorBackPartly.ToArgb());
            xmlWriter.WriteElementString("BackPartly", backPartly);

            String forePartly = System.Convert.ToString(m_ColorForePartly.ToArgb());
            xmlWriter.WriteElementString("ForePartly", forePartly);

            String backFinished = System.Convert.ToString(m_ColorBackFinished.ToArgb());
            xmlWriter.WriteElementString("BackFinished", backFinished);

            String foreFinished = System.Convert.ToString(m_ColorForeFinished.ToArgb());
            xmlWriter.WriteElementString("ForeFinished", foreFinished);

            String backSelected = System.Convert.ToString(m_ColorBackSelected.ToArgb());
            xmlWriter.WriteElementString("BackSelected", backSelected);

            String foreSelected = System.Convert.ToString(m_ColorForeSelected.ToArgb());
            xmlWriter.WriteElementString("ForeSelected", foreSelected);

            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("Font");

            // Only the family name is stored. Size and style follow as separate elements, and the
            // font unit is not written.
            String fName = m_Font.FontFamily.Name;
            xmlWriter.WriteElementString("name", fName);

            String fSize = System.Convert.ToString(m_Font.Size);
            xmlWriter.WriteElementString("size", fSize);

            // FontStyle is a flags enum, so combinations save as one number: Bold (1) plus Italic
            // (2) is written as 3.
            String sSize = System.Convert.ToString((int)m_Font.Style);
            xmlWriter.WriteElementString("style", sSize);

            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();			
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();
			System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Fields are assigned in order, so if a later element is missing or malformed, the
        /// exception leaves the earlier fields already overwritten.
        /// </summary>
        public void LoadOptions(String filename)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTDs and external entities referenced by the file are not fetched
            // during Load.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filename);
            XmlElement xmlNode = xmlDoc.DocumentElement;

            // A missing element makes SelectSingleNode return null, and InnerText then throws
            // NullReferenceException. Non-numeric text makes Convert.ToInt32 throw
            // FormatException.
            Color backClear = Color.FromArgb(System.Convert.ToInt32(xmlNode.SelectSingleNode("Colors/BackClear").InnerText));
            m_ColorBackClear = backClear;

            Color foreClear = Color.FromArgb(System.Convert.ToInt32(xmlNode.SelectSingleNode("Colors/ForeClear").InnerText));
            m_ColorForeClear = foreClear;

            Color backPartly = Color.FromArgb(System.Convert.ToInt32(xmlNode.SelectSingleNode("Colors/BackPartly").InnerText));
            m_ColorBackPartly = backPartly;

            Color forePartly = Color.FromArgb(System.Convert.ToInt32(xmlNode.SelectSingleNode("Colors/ForePartly").InnerText));
            m_ColorForePartly = forePartly;

            Color backFinished = Color.FromArgb(System.Convert.ToInt32(xmlNode.SelectSingleNode("Colors/BackFinished").InnerText));
            m_ColorBackFinished = backFinished;

            Color foreFinished = Color.FromArgb(System.Convert.ToInt32(xmlNode.SelectSingleNode("Colors/ForeFinished").InnerText));
            m_ColorForeFinished = foreFinished;

            Color backSelected = Color.FromArgb(System.Convert.ToInt32(xmlNode.SelectSingleNode("Colors/BackSelected").InnerText));
            m_ColorBackSelected = backSelected;

            Color foreSelected = Color.FromArgb(System.Convert.ToInt32(xmlNode.SelectSingleNode("Colors/ForeSelected").InnerText));
            m_ColorForeSelected = foreSelected;

            // FontFamily throws ArgumentException when no installed family has the stored name.
            FontFamily ffFamily = new FontFamily(xmlNode.SelectSingleNode("Font/name").InnerText);

            // Size is parsed as a double and narrowed to float, and the style number is cast back
            // to FontStyle, so 3 becomes Bold | Italic.
            m_Font = new Font(ffFamily,
                              (float)System.Convert.ToDouble(xmlNode.SelectSingleNode("Font/size").InnerText),
                              (FontStyle)System.Convert.ToInt32(xmlNode.SelectSingleNode("Font/style").InnerText));			
			System.GC.KeepAlive(this);
        }

    }
}
