/*
 * The options dialog's preview callback (OptionsForm.m_UpdatePreviewFunction): the caller repaints
 * its view with the values being edited.
 */
namespace NET_LinesBase
{
	public delegate void UpdatePreviewFunction();
}
