/*
 * Reads and writes the tool's XML files (devices, calibration settings). A file that is not there
 * gives the default; one that cannot be read or written is reported to the user with the caller's
 * message, and the work goes on with the default.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AutoWL
{
    public static class SerializationUtility
    {
        public static T FromFileXmlUnthrowGui<T>(string fileName, T defaultValue, string errorMessage)
        {
            if (!File.Exists(fileName))
            {
                return defaultValue;
            }
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(errorMessage + "\n" + ex.Message, "AutoWL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return defaultValue;
            }
        }

        public static void ToFileXmlUnthrowGui<T>(string fileName, T value, string errorMessage)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                using (FileStream stream = File.Create(fileName))
                {
                    new XmlSerializer(typeof(T)).Serialize(stream, value);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(errorMessage + "\n" + ex.Message, "AutoWL", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
