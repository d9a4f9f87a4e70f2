/*
 * Lists the three ways results can be sent, and pairs each with a display name, exposed through
 * properties named for a combo box's value and display members.
 */
namespace AtomPluginGUI.Program
{
	public enum SendingMethod
	{
		ToDisk,
		ToServer,
		ViaEmail
	}

	public class SendingMethodForComboBox
	{
		public SendingMethod Method;
		public string Name;

		public SendingMethod ComboBoxValueMember { get { return Method; } }
		public string ComboBoxDisplayMember { get { return Name; } }

		public SendingMethodForComboBox( SendingMethod method, string name )
		{
			Method = method;
			Name = name;
		}
	}
}
