using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace BarcodeScannerGUI
{
    /// <summary>
    /// Настройки последовательного порта сканера
    /// </summary>
    public partial class Settings : Form
    {
        public SerialPortConfig serialPortConfig;

        public Settings(SerialPortConfig config)
        {
            InitializeComponent();

            serialPortConfig = config;

            comboBoxParity.Items.AddRange(new object[] { Parity.None, Parity.Odd, Parity.Even, Parity.Mark, Parity.Space });
            comboBoxStopBits.Items.AddRange(new object[] { StopBits.One, StopBits.OnePointFive, StopBits.Two });

            numericUpDownPortIndex.Value = Math.Max(numericUpDownPortIndex.Minimum, Math.Min(numericUpDownPortIndex.Maximum, config.PortIndex));
            string baudRate = Convert.ToString(config.BaudRate);
            if (!comboBoxBaudRate.Items.Contains(baudRate))
                comboBoxBaudRate.Items.Add(baudRate);
            comboBoxBaudRate.SelectedItem = baudRate;
            comboBoxParity.SelectedItem = config.Parity;
            comboBoxStopBits.SelectedItem = config.StopBit;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            serialPortConfig.PortIndex = (int)numericUpDownPortIndex.Value;
            serialPortConfig.BaudRate = Convert.ToInt32(comboBoxBaudRate.SelectedItem);
            serialPortConfig.Parity = (Parity)comboBoxParity.SelectedItem;
            serialPortConfig.StopBit = (StopBits)comboBoxStopBits.SelectedItem;

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
