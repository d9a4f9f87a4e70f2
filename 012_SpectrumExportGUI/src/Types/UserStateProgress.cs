/*
 * A plain carrier for five progress counters, copied one-to-one from the constructor arguments.
 * The values are not checked, so a done count may exceed its total or be negative.
 */
using System.Windows.Forms;
using SpectrumExportGUI.Types;
using AtomNET;

namespace SpectrumExportGUI.Types
{
    /// <summary>
    /// Внутренняя структура для передачи состояния
    /// </summary>
    class UserStateProgress
    {
        /// <summary>
        /// The class has default internal access, so only this assembly can create or read it.
        /// </summary>
        public int progress_value;

        public int probes_count;

        public int probes_done;

        public int spectra_count;

        public int spectra_done;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_progress_value"></param>
        /// <param name="_probes_count"></param>
        /// <param name="_probes_done"></param>
        /// <param name="_spectra_count"></param>
        /// <param name="_spectra_done"></param>
        public UserStateProgress(int _progress_value, int _probes_count, int _probes_done, int _spectra_count, int _spectra_done)
        {
            this.progress_value = _progress_value;
            this.probes_count = _probes_count;
            this.probes_done = _probes_done;
            this.spectra_count = _spectra_count;
            this.spectra_done = _spectra_done;
        }
    }
}
