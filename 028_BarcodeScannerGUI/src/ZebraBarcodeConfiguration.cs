using System.Windows.Forms;

namespace BarcodeScannerGUI
{
    /// <summary>
    /// Подсказка по настройке сканера Zebra для работы с модулем
    /// </summary>
    public partial class ZebraBarcodeConfiguration : Form
    {
        public ZebraBarcodeConfiguration()
        {
            InitializeComponent();
        }
    }
}
