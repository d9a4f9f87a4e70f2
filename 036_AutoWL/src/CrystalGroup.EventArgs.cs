/*
 * Declares the handler delegate for events about a crystal group.
 */
namespace AutoWL
{
	#region CrystalGroupEventArgs

	public delegate void CrystalGroupEventHandler(object sender, CrystalGroupEventArgs e);

	#endregion
}
