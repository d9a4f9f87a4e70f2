// The native module functions of the panel's lost C++/CLI half: each hands on to the parser
// (stubs/NET_ATOM_AddInCommon). LastNodeId is the node-id counter.
using MSXML2;
using NET_ATOM_AddInCommon;

namespace NET_AlloyBase
{
	internal static unsafe class Module1
	{
		public static int LastNodeId;

		public static int GetNodeType(ParserXML* p, string xpath) => ParserXML.GetNodeType(p, xpath);

		public static string GetAttribute(ParserXML* p, IXMLDOMNode* node, string attr, bool b1, bool b2) => ParserXML.GetAttribute(node, attr);

		public static void AddAttribute(ParserXML* p, IXMLDOMNode* node, string attr, string value, bool b) => ParserXML.AddAttribute(node, attr, value);

		public static void SetAttribute(ParserXML* p, IXMLDOMNode* node, string attr, string value, bool b) => ParserXML.SetAttribute(node, attr, value);

		public static void SelectNode(ParserXML* p, IXMLDOMNode** ppNode, string xpath, bool b) { *ppNode = ParserXML.SelectNode(p, xpath); }
	}
}
