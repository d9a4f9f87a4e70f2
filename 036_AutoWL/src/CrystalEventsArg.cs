/*
 * Declares the handler delegate for progress notifications on each crystal.
 */
namespace AutoWL
{
	#region CrystalProgressChangedEventArgs

	public delegate void CrystalProgressChangedEventHandler(object sender, CrystalProgressChangedEventArgs e);
	#endregion
}
