/*
 * Implements a host plugin that takes a barcode, typed into a text box or received over a serial
 * port, and uses it as the name of the probe that the next spectrum is stored in. When starting
 * after a read is enabled, it saves the host's table automation mode, turns automation off and
 * starts a measurement. The host's support-plugin events then report the end of the exposition. At
 * that point the spectrum is saved to a probe found or created by that name, and the automation
 * mode is restored. Settings live in a Config that is loaded when the form is first created,
 * mirrored into the check boxes, and saved on unload or after the port dialog. ATOM_SetMiddleMan
 * must run before any measurement or event handling, because every host call goes through
 * m_pMiddleMan.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using AtomNET;
using AtomPluginNet;
using ENUMS_ATOM;
using Stuff;

namespace BarcodeScannerGUI
{
    public unsafe partial class MainUserControl : AtomPluginNetBaseClass
    {
        // Framework
        protected MyExceptionManager m_MyExceptionManager = new MyExceptionManager();

        /// <summary>
        /// Relative to the startup folder; FindConfigPath joins the two, so a startup folder of
        /// C:\App gives C:\App\ini\NET_BarcodeScanner.xml.
        /// </summary>
        protected static readonly string FILE_OPTIONS_XML = @"ini\NET_BarcodeScanner.xml";
        protected Config config = new Config();

        /// <summary>
        /// The silence that ends one serial read: serialPortMain_DataReceived keeps collecting
        /// bytes until none has arrived for this long.
        /// </summary>
        private readonly TimeSpan
            _SerialPortScanTimeout = TimeSpan.FromMilliseconds(50);

        protected static readonly string _ExternalName = "Сканер штрихкодов";
        protected static readonly string _InternalName = "BarcodeScanner";

        private MiddleMan m_pMiddleMan;

        /// <summary>
        /// True between the host's start-of-exposition and end-of-exposition events;
        /// StartMeasurement refuses to start while it is set.
        /// </summary>
        private bool _InExposition;
        /// <summary>
        /// Support-plugin events are ignored until the host has reported a visibility change at
        /// least once.
        /// </summary>
        private bool _PluginWasOpenedAtLeastOnce;
        /// <summary>
        /// Marks the running measurement as one started here, so that only its end triggers saving
        /// the spectrum and restoring automation.
        /// </summary>
        private bool _MeasurementWasStartedByUs;
        private bool _PluginIsVisible;
        /// <summary>
        /// Automation mode saved before a measurement, or -1 when nothing is saved and
        /// AutomationRestore has nothing to do.
        /// </summary>
        protected int _AtomAutomationMode = -1;

        public MainUserControl()
            : base()
        {
            InitializeComponent();

            AtomModuleAutoSizeHorizontally = true;
            AtomModuleAutoSizeVertically = true;

            // Exceptions left uncaught in Windows Forms event handlers are routed to
            // m_MyExceptionManager.
            Application.ThreadException += m_MyExceptionManager.OnThreadException;
        }

        // Callbacks

        public override string ATOM_Plugin_GetExternalName() => _ExternalName;

        public override string ATOM_Plugin_GetInternalName() => _InternalName;

        public override void ATOM_SetMiddleMan(MiddleMan _middleman)
        {
            m_pMiddleMan = _middleman;
        }

        public override void ATOM_FormFirstTimeCreate()
        {
            FocusBarcodeEnteringField();

            config = new Config();
            string configPath = FindConfigPath();
            if (File.Exists(configPath))
            {
                try
                {
                    config.LoadFromFile(configPath);
                }
                catch(Exception e)
                {
                    // A file that fails to load is reported and then overwritten with the current
                    // config: the defaults, plus any fields LoadFromFile set before it threw.
                    MessageBox.Show($"Не удалось загрузить файл конфигурации:\n{configPath}\n\nОшибка:\n{e.Message}");
                    SaveConfig();
                }
            }
            else
            {
                // With no file yet, the defaults are written so that a file exists on the next
                // start.
                SaveConfig();
            }

            // Runs after either branch, so the controls and the serial port reflect whatever
            // config is now held.
            OnConfigLoaded();
        }

        public override void ATOM_Plugin_VisibleChanged(bool visible)
        {
            _PluginIsVisible = visible;
            // Set on hiding as well as on showing, since the visible value is not checked.
            _PluginWasOpenedAtLeastOnce = true;

            if(visible)
                FocusBarcodeEnteringField();
        }
  
        public override void ATOM_OnDestroy()
        {
        }

        public override void ATOM_PluginUnload()
        {
            SaveConfig();
        }

        public override bool ATOM_Event_Window(ulong code, IntPtr pv)
        {
            return true;
        }

        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {
            // Until the plugin has been opened, exposition events change no state, so measurements
            // run before then are not tracked.
            if (!_PluginWasOpenedAtLeastOnce)
                return true;

            switch (code)
            {
                case (int)ATOM_CODE_SP.SP_CODE_START_EXPOSITION:        // Начало экспозиции
                    _InExposition = true;
                    break;
                case (int)ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD:     // Конец экспозиции: автоматический
                    _InExposition = false;
                    OnMeasurementFinished();
                    // The plugin stops itself only when it is on screen and the close option is
                    // checked; this check does not look at whether the measurement was started
                    // here.
                    if(_PluginIsVisible && checkBoxCloseOnMeasurementFinish.Checked)
                        m_pMiddleMan.MAIN_StopPlugin(_InternalName);
                    break;
                case (int)ATOM_CODE_SP.SP_CODE_END_EXPOSITION_ABORT:    // Конец экспозиции: экстренный
                    _InExposition = false;
                    OnMeasurementCanceled();
                    if (_PluginIsVisible && checkBoxCloseOnMeasurementFinish.Checked)
                        m_pMiddleMan.MAIN_StopPlugin(_InternalName);
                    break;
                default:
                    break;
            }

            return true;
        }

        public override bool ATOM_FormClosing()
        {
            return true;
        }

        public override ulong ATOM_Plugin_GetWindowPluginFlags()
        {
            return (ulong)ATOM_FLAGS_PLUGIN.FLAG_PLUGIN_CAN_RESIZE;
        }

        public override bool ATOM_Plugin_GetPanelButton(out System.Drawing.Image image, out int resource_id, out string tooltip)
        {
            image = Properties.Resources.AtomButtonImage;
            // The button id is kept as a resource string, and Convert.ToInt32 throws
            // FormatException if that string is not a number.
            resource_id = Convert.ToInt32(Properties.Resources.AtomButtonBarID);
            tooltip = "";
            return true;
        }

        public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomIconToolbarCategory.Device;
        }

        public override System.Drawing.Image ATOM_Icon_GetIcon()
        {
            return Properties.Resources.AtomButtonImage;
        }

        public override string ATOM_Icon_GetTooltip()
        {
            return "";
        }


        protected void FocusBarcodeEnteringField() {
            textBoxBarcodeRead.Focus();
            // Selecting the text lets the next scan or keystrokes replace the previous barcode
            // instead of appending to it.
            textBoxBarcodeRead.SelectAll();
        }

        private void SaveConfig()
        {
            // There is nothing to write before a config exists. Save errors are shown rather than
            // thrown, so unload and the settings dialog carry on.
            if(config == null) return;

            string configPath = FindConfigPath();
            try
            {
                config.SaveToFile(configPath);
            }
            catch(Exception e)
            {
                MessageBox.Show($"Не удалось сохранить файл конфигурации:\n{configPath}\n\nОшибка:\n{e.Message}");
            }
        }

        private static string FindConfigPath()
        {
            return Path.Combine(Path.GetFullPath(Application.StartupPath), FILE_OPTIONS_XML);
        }

        protected void OnConfigLoaded()
        {
            if (config == null) throw new NullReferenceException();

            // Assigning Checked raises CheckedChanged when the value changes, and those handlers
            // write the same value back to config. The serial-port handler also reconnects, so the
            // port may be reconnected twice here; each reconnect closes the port first.
            checkBoxStartMeasurement.Checked = config.StartMeasurementAfterRead;
            checkBoxCloseOnMeasurementFinish.Checked = config.CloseAfterMeasurement;

            checkBoxUseSerialPort.Checked = config.SerialPortUse;
            if (config.SerialPortUse)
            {
                SerialPortReconnect();
            }
        }

        protected bool StartMeasurement() {
            // Returns false with no side effects while an exposition is running.
            if (_InExposition) {
                return false;
            }

            // The flag is set and automation switched off before the start call. Both are undone
            // if the start fails, so a failed start leaves the host's automation as it was.
            _MeasurementWasStartedByUs = true;

            AutomationSaveAndTurnOff();
            if (StartMeasurementInternal()) {
                return true;
            }

            _MeasurementWasStartedByUs = false;
            AutomationRestore();
            return false;
        }

        protected void AutomationSaveAndTurnOff() {
            // Overwrites any saved mode; AutomationRestore puts back the value stored here.
            _AtomAutomationMode = m_pMiddleMan.TABLE_Automation_Get();
            m_pMiddleMan.TABLE_Automation_TurnOff();
        }

        protected void AutomationRestore() {
            // Restores at most once per save, because the mode is reset to -1 afterwards.
            if (_AtomAutomationMode != -1) {
                m_pMiddleMan.TABLE_Automation_Set(_AtomAutomationMode);
                _AtomAutomationMode = -1;
            }
        }

        protected void OnMeasurementFinished() {
            // Ends of measurements started elsewhere are ignored. The flag is cleared first, so a
            // repeated end event does nothing.
            if (_MeasurementWasStartedByUs) {
                _MeasurementWasStartedByUs = false;

                AutomationRestore();
                
                // The probe name is the text box contents at the moment the measurement ends, not
                // when it started.
                if(!SaveCurrentSpectrumToProbe(textBoxBarcodeRead.Text)) {
                    MessageBox.Show("Не удалось найти или создать пробу для сохранения спектра",
                        "Ошибка поиска пробы для сохранения",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                FocusBarcodeEnteringField();
            }
        }

        protected bool SaveCurrentSpectrumToProbe(string probe_name) {
            TProbe probe = null;
            // Uses the first existing probe with this name; otherwise a new probe is added and
            // looked up by the returned id. Returns false only if both lookups give null.
            probe = m_pMiddleMan.DATAITEM_GetFirstProbeByName(probe_name, true);
            if (probe == null)
            {
                int id = m_pMiddleMan.TABLE_Add_Probe(probe_name);
                probe = m_pMiddleMan.DATAITEM_GetProbeByID(id);
            }

            if (probe == null) return false;

            m_pMiddleMan.TABLE_AddCurrentSpectr(probe.ID, string.Empty);
            return true;
        }

        protected void OnMeasurementCanceled()
        {
            if (_MeasurementWasStartedByUs)
            {
                _MeasurementWasStartedByUs = false;
                AutomationRestore();
            }
        }


        protected bool StartMeasurementInternal()
        {
            bool ok = m_pMiddleMan.MAIN_StartMeasurement(
                MeasurementStartType.Normal);

            // Only reports the failure; StartMeasurement undoes the flag and the automation
            // change.
            if (!ok)
            {
                MessageBox.Show("Не удалось запустить измерение",
                    "Ошибка при запуске измерения",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }

            return ok;
        }

        private void textBoxBarcodeRead_KeyPress(object sender, KeyPressEventArgs e) {
            // A carriage return or tab ends the entry and may start a measurement; other keys are
            // typed normally.
            if (e.KeyChar == (int)'\r' || e.KeyChar == (int)'\t')
            {
                MaybeStartMeasurement();
            }
        }

        private void MaybeStartMeasurement()
        {
            // Start Measurement with whatever read
            if (checkBoxStartMeasurement.Checked)
            {

                // With starting enabled, an empty name is rejected with a warning and no
                // measurement is started.
                if(string.IsNullOrEmpty(textBoxBarcodeRead.Text)) {
                    MessageBox.Show("Не указано или не было прочитано имя пробы для сохранения результата чтения",
                        "Пустое имя пробы",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                StartMeasurement();
            }
        }

        private void buttonBarcodeConfiguration_Click(object sender, EventArgs e)
        {
            // Modal dialog, disposed when it closes.
            using (ZebraBarcodeConfiguration zebra = new ZebraBarcodeConfiguration())
            {
                zebra.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on a thread other than the UI thread, or from the Mono poll timer with null
        /// arguments, which this method never reads.
        /// </summary>
        private void serialPortMain_DataReceived(object sender, SerialDataReceivedEventArgs e) {
            TimeSpan checkTime = TimeSpan.FromMilliseconds(10);

            DateTime timeSart = DateTime.Now;
            List<byte> barcode = new List<byte>();
            try {
                // After each burst of bytes the start time is reset, so the loop ends only after
                // 50 ms without new data, checking every 10 ms. For example, bytes at 0 and 30 ms
                // end the read at about 80 ms.
                while (DateTime.Now - timeSart < _SerialPortScanTimeout) {
                    if (serialPortMain.BytesToRead > 0) {
                        while (serialPortMain.BytesToRead > 0) {
                            int readed = serialPortMain.ReadByte();
                            // ReadByte returns -1 at end of stream, which stops the inner loop.
                            if (readed < 0) {
                                break;
                            }
                            barcode.Add((byte)readed);
                        }
                        timeSart = DateTime.Now;
                    }
                    else {
                        System.Threading.Thread.Sleep(checkTime);
                    }
                }
            } catch {
                // partial reads are discarded
                return;
            }
            if (barcode.Count == 0) {
                return;
            }
            
            BarCodeProcess(barcode.ToArray());
        }

        private void BarCodeProcess(byte[] barcode) {
            // Controls may be touched only on the UI thread, so work from the serial thread is
            // posted with BeginInvoke, which does not wait; calls already on the UI thread run
            // directly.
            if (InvokeRequired) {
                BeginInvoke(new MethodInvoker(() => BarCodeProcessSynced(barcode)));
                return;
            }
            BarCodeProcessSynced(barcode);
        }

        private void BarCodeProcessSynced(byte[] barcode) { 
            // Every received byte is decoded as UTF-8, control bytes included, and replaces the
            // text box contents. The serial path then starts a measurement directly instead of
            // through KeyPress.
            var text = Encoding.UTF8.GetString(barcode);
            textBoxBarcodeRead.Text = text;

            MaybeStartMeasurement();
        }

        private void checkBoxUseSerialPort_CheckedChanged(object sender, EventArgs e) {
            config.SerialPortUse = checkBoxUseSerialPort.Checked;

            if (checkBoxUseSerialPort.Checked) {
                SerialPortReconnect();
                // The port settings button can be used only while the serial port is enabled.
                buttonCOMPortSettings.Enabled = true;
            }
            else {
                SerialPortClose();
                buttonCOMPortSettings.Enabled = false;
            }
        }

        private void buttonSettings_Click(object sender, EventArgs e) {
            // The dialog edits a clone, so cancelling leaves the live settings untouched. On OK
            // its settings replace them, are saved, and the port is reopened with them.
            using (Settings settings = new Settings(config.SerialPortConfig.Clone())) {
                var result = settings.ShowDialog();
                if (DialogResult.OK == result) {
                    config.SerialPortConfig = settings.serialPortConfig;
                    SaveConfig();
                    SerialPortReconnect();
                }
            }
        }

        // Mono raises no DataReceived event: there the port is polled and what arrives goes to the same handler.
        private System.Threading.Timer _serialPortPoll;

        private void SerialPortPoll(object state) {
            try {
                if (serialPortMain.IsOpen && serialPortMain.BytesToRead > 0)
                    serialPortMain_DataReceived(serialPortMain, null);
                // The one-shot timer is rearmed 20 ms after each tick, so ticks never overlap;
                // once SerialPortClose disposes it, the null check or the catch ends the chain.
                _serialPortPoll?.Change(20, System.Threading.Timeout.Infinite);
            }
            catch {
                // whatever
            }
        }

        private void SerialPortClose() {
            // The poll timer is stopped before the port closes, so no tick reads from a closing
            // port.
            _serialPortPoll?.Dispose();
            _serialPortPoll = null;
            labelSerialPortError.Visible = false;
            if (serialPortMain.IsOpen) {
                try {
                    serialPortMain.Close();
                }
                catch {
                    // whatever
                }
            }
        }

        private void SerialPortOpen() {
            labelSerialPortError.Visible = false;
            try {
                if (!serialPortMain.IsOpen) {
                    serialPortMain.Open();
                    // The poll timer is created only under Mono, and only when the port has just
                    // been opened.
                    if (Type.GetType("Mono.Runtime") != null)
                        _serialPortPoll = new System.Threading.Timer(SerialPortPoll, null, 20, System.Threading.Timeout.Infinite);
                }
            }
            catch {
                labelSerialPortError.Text = "Порт не удалось открыть, измените настройки";
                labelSerialPortError.Visible = true;
            }
        }

        private void SerialPortReconnect() {
            // Closing first is needed because PortName cannot be changed while the port is open.
            SerialPortClose();
            try {
                // PortIndex 3 becomes COM3, and 0 or less is rejected. Property setters throw on
                // out-of-range values; both cases show the error label and skip opening.
                if (config.SerialPortConfig.PortIndex <= 0) {
                    throw new Exception("Incorrect Port Index");
                }

                serialPortMain.PortName = $"COM{config.SerialPortConfig.PortIndex}";
                serialPortMain.BaudRate = config.SerialPortConfig.BaudRate;
                serialPortMain.Parity = config.SerialPortConfig.Parity;
                serialPortMain.StopBits = config.SerialPortConfig.StopBit;
            }
            catch {
                labelSerialPortError.Text = "Настройки порта некорректные";
                labelSerialPortError.Visible = true;
                return;
            }
            SerialPortOpen();
        }

        private void checkBoxStartMeasurement_CheckedChanged(object sender, EventArgs e) {
            // Both check boxes only update config; the values reach disk with the next SaveConfig.
            config.StartMeasurementAfterRead = checkBoxStartMeasurement.Checked;
        }

        private void checkBoxCloseOnMeasurementFinish_CheckedChanged(object sender, EventArgs e) {
            config.CloseAfterMeasurement = checkBoxCloseOnMeasurementFinish.Checked;
        }
    }
}
