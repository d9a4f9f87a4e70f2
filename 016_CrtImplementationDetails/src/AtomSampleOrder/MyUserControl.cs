/*
 * The other half of the sample-order panel (the designer half is MyUserControl.Designer.cs): the
 * constructor, which creates the options and reads them from ini\SampleOrder_options.xml (the
 * defaults stand when the file is missing or unreadable), and the options button, which edits them
 * in OptionsForm with a live preview in the list and saves them on OK. The two callback types of
 * OptionsForm are here too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AtomSampleOrder
{
    /// <summary>OptionsForm asks its owner to repaint the list with the values being edited.</summary>
    public delegate void UpdatePreviewFunction();

    /// <summary>OptionsForm asks its owner to put the default colours back.</summary>
    public delegate void ResetColorsFunction();

    public partial class MyUserControl
    {
        public MyUserControl()
        {
            InitializeComponent();
            m_Options = new TOptions();
            additionalVerticalMargin = 16;
            sExePath = Application.StartupPath + "\\";
            try
            {
                LoadOptions();
            }
            catch (Exception)
            {
                ResetColors();
                m_Options.m_Font = new Font("Microsoft Sans Serif", 12f);
            }
        }

        /// <summary>The current colours of the options into the open dialog's swatches.</summary>
        private void ColorsToOptionsForm()
        {
            m_pOptionsForm.m_ColorBackClear = m_Options.m_ColorBackClear;
            m_pOptionsForm.m_ColorForeClear = m_Options.m_ColorForeClear;
            m_pOptionsForm.m_ColorBackPartly = m_Options.m_ColorBackPartly;
            m_pOptionsForm.m_ColorForePartly = m_Options.m_ColorForePartly;
            m_pOptionsForm.m_ColorBackFinished = m_Options.m_ColorBackFinished;
            m_pOptionsForm.m_ColorForeFinished = m_Options.m_ColorForeFinished;
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            m_pOptionsForm = new OptionsForm();
            m_pOptionsForm.fontDialogMain.Font = m_Options.m_Font;
            ColorsToOptionsForm();
            m_pOptionsForm.m_UpdatePreviewFunction = Options_UpdatePreviewFunction;
            m_pOptionsForm.m_ResetColorsFunction = Options_ResetColors;
            m_pOptionsForm.ShowDialog(this);
            if (m_pOptionsForm.m_bApply)
            {
                m_Options.m_Font = m_pOptionsForm.fontDialogMain.Font;
                m_Options.m_ColorBackClear = m_pOptionsForm.m_ColorBackClear;
                m_Options.m_ColorForeClear = m_pOptionsForm.m_ColorForeClear;
                m_Options.m_ColorBackPartly = m_pOptionsForm.m_ColorBackPartly;
                m_Options.m_ColorForePartly = m_pOptionsForm.m_ColorForePartly;
                m_Options.m_ColorBackFinished = m_pOptionsForm.m_ColorBackFinished;
                m_Options.m_ColorForeFinished = m_pOptionsForm.m_ColorForeFinished;
                SaveOptions();
            }
            else
            {
                // "Цвета по умолчанию" wrote the defaults into the options: Cancel puts back the saved ones.
                try
                {
                    LoadOptions();
                }
                catch (Exception)
                {
                    ResetColors();
                }
            }
            m_pOptionsForm.Dispose();
            m_pOptionsForm = null;
            ReFontTable(false);
            ReColorTable(false);
            SetFirstDisplayedScrollingRowIndex(false, GetCurrentProbeIndex());
        }
    }
}
