// Stand-in for the host suite's native XML parser (NET_ATOM_AddInCommon.ParserXML) and the MSXML node
// that 007 holds as native pointers. On System.Xml: a pointer here is a handle to the managed object.
using System;
using System.Runtime.InteropServices;
using System.Xml;
using MSXML2;

namespace MSXML2
{
    /// <summary>A node of the document; code holds it only as IXMLDOMNode* (see ParserXML.Node).</summary>
    public struct IXMLDOMNode { }
}

namespace NET_ATOM_AddInCommon
{
    /// <summary>Kind of a node of the alloy catalogue tree.</summary>
    public enum TreeNodeType { UNKNOWN_TYPE = 0, FOLDER_TYPE = 1, ALLOY_TYPE = 2 }

    /// <summary>The alloy base service of the suite (007 only keeps a field of it).</summary>
    public class AlloyBaseServer { }

    /// <summary>One XML document; code holds it as ParserXML*.</summary>
    public unsafe struct ParserXML
    {
        public static ParserXML* Load(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            return (ParserXML*)GCHandle.ToIntPtr(GCHandle.Alloc(doc));
        }

        public static XmlDocument Document(ParserXML* p) => (XmlDocument)GCHandle.FromIntPtr((IntPtr)p).Target;

        public static XmlNode Node(IXMLDOMNode* node) => node == null ? null : (XmlNode)GCHandle.FromIntPtr((IntPtr)node).Target;

        public static IXMLDOMNode* Handle(XmlNode node) => node == null ? null : (IXMLDOMNode*)GCHandle.ToIntPtr(GCHandle.Alloc(node));

        public static IXMLDOMNode* SelectNode(ParserXML* p, string xpath) => Handle(Document(p).SelectSingleNode(xpath));

        /// <summary>folder → FOLDER_TYPE, alloy → ALLOY_TYPE, anything else (or no node) → UNKNOWN_TYPE.</summary>
        public static int GetNodeType(ParserXML* p, string xpath)
        {
            switch (Document(p).SelectSingleNode(xpath)?.Name)
            {
                case "folder": return (int)TreeNodeType.FOLDER_TYPE;
                case "alloy": return (int)TreeNodeType.ALLOY_TYPE;
                default: return (int)TreeNodeType.UNKNOWN_TYPE;
            }
        }

        /// <summary>The attribute's value, null when the node has none.</summary>
        public static string GetAttribute(IXMLDOMNode* node, string name) => ((XmlElement)Node(node)).GetAttributeNode(name)?.Value;

        public static void AddAttribute(IXMLDOMNode* node, string name, string value)
        {
            var element = (XmlElement)Node(node);
            element.Attributes.Append(element.OwnerDocument.CreateAttribute(name)).Value = value;
        }

        public static void SetAttribute(IXMLDOMNode* node, string name, string value) => ((XmlElement)Node(node)).SetAttribute(name, value);

        public static void Save(ParserXML* p, string path) => Document(p).Save(path);
    }
}
