// The host example's window: the list of loaded plug-ins (name, icon, toolbar category), the
// document's table, and the panel that shows the chosen plug-in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AtomNET;
using AtomPluginNet;

namespace AtomHost
{
    public class HostForm : Form, IAtomHost
    {
        private const ulong FLAG_PLUGIN_CAN_RESIZE = (ulong)ENUMS_ATOM.ATOM_FLAGS_PLUGIN.FLAG_PLUGIN_CAN_RESIZE;

        public readonly MiddleMan MiddleMan = new MiddleMan();
        public readonly List<AtomPluginNetBaseClass> Plugins;
        public readonly List<string> LoadErrors = new List<string>();
        /// <summary>The older spectrum-operations panel (011): the host created it itself, as its lost native half did.</summary>
        public readonly AtomSpeOperations.MyUserControl SpeOperations = new AtomSpeOperations.MyUserControl();
        /// <summary>The older camera panel (029): the host created it itself, as its lost native half did.</summary>
        public readonly NET_CameraPlugin.MyUserControl Camera = new NET_CameraPlugin.MyUserControl();
        /// <summary>021's report control (AtomReport): the host created it itself (it is no plug-in).</summary>
        public readonly AtomPluginGUI.MainUserControl Report = new AtomPluginGUI.MainUserControl();
        /// <summary>The older sample-order panel (016): the host created it and told it when the current probe changed.</summary>
        public readonly AtomSampleOrder.MyUserControl SampleOrder = new AtomSampleOrder.MyUserControl();
        /// <summary>The older picture viewer (033): the host created it and handed it its store of the current spectrum's pictures.</summary>
        public readonly AtomMediaVisualizer.MyUserControl MediaVisualizer;
        /// <summary>The older alloy-catalogue panel (007): the host created it and handed it the parsed catalogue.</summary>
        public readonly NET_AlloyBase.MyUserControl AlloyBase = new NET_AlloyBase.MyUserControl();

        private readonly HashSet<AtomPluginNetBaseClass> _created = new HashSet<AtomPluginNetBaseClass>();
        private readonly ListView _list = new ListView();
        private readonly TreeView _table = new TreeView();
        private readonly ToolStripComboBox _documents = new ToolStripComboBox();
        private List<IMeasurementEventReceiverNet> _receivers = new List<IMeasurementEventReceiverNet>();
        private bool _refreshing;
        private readonly Panel _pluginPanel = new Panel();
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();

        public HostForm()
        {
            Text = "Хост модулей (пример)";
            Size = new Size(1100, 720);
            MiddleMan.Host = this;
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.StartupPath, "ini"));

            var toolbar = new ToolStrip();
            toolbar.Items.Add("Измерение", null, (s, e) => MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
            toolbar.Items.Add("Новый документ", null, (s, e) => MiddleMan.NewDocument());
            // The host window's command "start measurements" (WM_CODE_SET_COMMAND_DATA, data 1), as the host sends it to the plug-ins.
            toolbar.Items.Add("Запуск серии измерений", null, (s, e) => SendWindowEvent((ulong)ENUMS_ATOM.ATOM_CODE_WM.WM_CODE_SET_COMMAND_DATA, (IntPtr)1));
            toolbar.Items.Add("Темновой сигнал", null, (s, e) => TakeDarkSignal());
            toolbar.Items.Add("AutoWL", null, (s, e) => StartAutoWL());
            _documents.DropDownStyle = ComboBoxStyle.DropDownList;
            _documents.SelectedIndexChanged += (s, e) =>
            {
                if (!_refreshing) MiddleMan.MAIN_SetCurrentDocument(MiddleMan.MAIN_GetOpenedDocuments()[_documents.SelectedIndex]);
            };
            toolbar.Items.Add(_documents);
            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(_status);

            var icons = new ImageList { ImageSize = new Size(32, 32), ColorDepth = ColorDepth.Depth32Bit };
            _list.View = View.Tile;
            _list.TileSize = new Size(250, 40);
            _list.LargeImageList = icons;
            _list.MultiSelect = false;
            _list.Dock = DockStyle.Fill;
            _list.ShowItemToolTips = true;
            _list.ItemActivate += (s, e) =>
            {
                if (_list.SelectedItems.Count == 0) return;
                if (_list.SelectedItems[0].Tag == SpeOperations) { ShowSpeOperations(); return; }
                if (_list.SelectedItems[0].Tag == Camera) ShowCamera();
                else if (_list.SelectedItems[0].Tag == Report) ShowReport();
                else if (_list.SelectedItems[0].Tag == SampleOrder || _list.SelectedItems[0].Tag == MediaVisualizer || _list.SelectedItems[0].Tag == AlloyBase) ShowOlderPanel((Control)_list.SelectedItems[0].Tag);
                else ShowPlugin((AtomPluginNetBaseClass)_list.SelectedItems[0].Tag);
            };

            _table.Dock = DockStyle.Fill;
            _table.HideSelection = false;
            _table.AfterSelect += (s, e) => { if (!_refreshing) MiddleMan.Select((int)e.Node.Tag); };
            var left = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            left.Panel1.Controls.Add(_list);
            left.Panel2.Controls.Add(_table);
            _pluginPanel.Dock = DockStyle.Fill;
            _pluginPanel.AutoScroll = true;
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(left);
            split.Panel2.Controls.Add(_pluginPanel);
            Controls.Add(split);
            Controls.Add(toolbar);
            Controls.Add(statusStrip);
            split.SplitterDistance = 270;
            left.SplitterDistance = 380;

            Plugins = PluginLoader.LoadAll((file, e) => LoadErrors.Add(file + ": " + e.Message));
            foreach (var plugin in Plugins)
            {
                plugin.ATOM_SetMiddleMan(MiddleMan);
                var category = plugin.ATOM_Icon_ToolbarCategory();
                var group = _list.Groups.Cast<ListViewGroup>().FirstOrDefault(g => g.Name == category.ToString())
                            ?? _list.Groups.Add(category.ToString(), category.ToString());
                var icon = plugin.ATOM_Icon_GetIcon();
                if (icon != null) icons.Images.Add(icon);
                _list.Items.Add(new ListViewItem(plugin.ATOM_Plugin_GetExternalName(), icon != null ? icons.Images.Count - 1 : -1)
                {
                    Tag = plugin, Group = group, ToolTipText = plugin.ATOM_Icon_GetTooltip(),
                });
            }
            SpeOperations.m_pMiddleMan = MiddleMan;
            _list.Items.Add(new ListViewItem("Операции со спектрами", -1) { Tag = SpeOperations });
            Camera.m_pMiddleMan = MiddleMan;
            var device = AtomIconToolbarCategory.Device.ToString();
            _list.Items.Add(new ListViewItem("Камера", -1)
            {
                Tag = Camera, Group = _list.Groups.Cast<ListViewGroup>().FirstOrDefault(g => g.Name == device) ?? _list.Groups.Add(device, device),
            });
            // Its wish to have its height follow its content (AskAutoSizeChange) becomes its docking.
            Report.AskAutoSizeChange = (horizontal, vertical) =>
            {
                Report.AutoSize = horizontal || vertical;
                Report.Dock = vertical ? DockStyle.Top : DockStyle.Fill;
            };
            _list.Items.Add(new ListViewItem("Отправка данных из Атома", -1) { Tag = Report });
            // The older panels 016 and 033 (their options are read from ini/ at construction).
            SampleOrder.m_pMiddleMan = MiddleMan;
            MediaVisualizer = new AtomMediaVisualizer.MyUserControl { m_pMiddleMan = MiddleMan };
            unsafe
            {
                var pictures = (CItemForStorageCollection*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(CItemForStorageCollection));
                *pictures = default;
                MediaVisualizer.m_pPicturesCollection = pictures;
            }
            _list.Items.Add(new ListViewItem("Порядок проб", -1) { Tag = SampleOrder });
            _list.Items.Add(new ListViewItem("Снимки спектра", -1) { Tag = MediaVisualizer });
            AlloyBase.m_pMiddleMan = MiddleMan;
            AlloyBase.sExePath = Application.StartupPath;
            unsafe { AlloyBase.m_pParserXML = NET_ATOM_AddInCommon.ParserXML.Load(System.IO.Path.Combine(Application.StartupPath, NET_AlloyBase.MyUserControl.CatalogFileName)); }
            AlloyBase.FillTreeFromXML();
            _list.Items.Add(new ListViewItem("База сплавов", -1) { Tag = AlloyBase });
            _status.Text = $"Модулей: {Plugins.Count}" + (LoadErrors.Count > 0 ? "; не загружены: " + string.Join("; ", LoadErrors) : "");
            foreach (var error in LoadErrors) Console.Error.WriteLine("Plugin not loaded: " + error);
            RefreshTable();
        }

        /// <summary>Starts the wavelength-calibration tool (WPF) as the host did; where WPF is absent (Mono) it says so.</summary>
        public void StartAutoWL()
        {
            try { RunAutoWL(); }
            catch (Exception e)
            {
                Console.Error.WriteLine("AutoWL: " + e);
                _status.Text = "AutoWL не запущен: " + e.Message;
                MessageBox.Show(this, "AutoWL не запущен (нужен WPF):\n" + e.Message, "AutoWL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RunAutoWL()
        {
            AutoWL.Controls.StartAwWindow.Instance.PluginSetMiddleMan(MiddleMan);
            AutoWL.Controls.StartAwWindow.Instance.PluginProcess();
            AutoWL.Controls.StartAwWindow.Instance.PluginUnload();
        }

        public AtomPluginNetBaseClass Find(string internalName) =>
            Plugins.FirstOrDefault(p => p.ATOM_Plugin_GetInternalName() == internalName);

        /// <summary>Shows the plug-in in the panel, creating its form on first show.</summary>
        public void ShowPlugin(AtomPluginNetBaseClass plugin)
        {
            HideAllBut(plugin);
            if (_created.Add(plugin))
            {
                plugin.Visible = false;
                bool resizable = (plugin.ATOM_Plugin_GetWindowPluginFlags() & FLAG_PLUGIN_CAN_RESIZE) != 0;
                plugin.Dock = resizable && plugin.MaximumSize.IsEmpty ? DockStyle.Fill : DockStyle.None;
                _pluginPanel.Controls.Add(plugin);
                plugin.ATOM_FormFirstTimeCreate();
            }
            plugin.Visible = true;
            plugin.ATOM_Plugin_VisibleChanged(true);
            _status.Text = plugin.ATOM_Plugin_GetExternalName();
        }

        /// <summary>Shows the spectrum-operations panel (011) in place of whatever the panel shows; its own Load event fills its lists.</summary>
        public void ShowSpeOperations()
        {
            HideAllBut(SpeOperations);
            if (SpeOperations.Parent == null)
            {
                SpeOperations.Dock = DockStyle.Fill;
                _pluginPanel.Controls.Add(SpeOperations);
            }
            SpeOperations.Visible = true;
            _status.Text = "Операции со спектрами";
        }

        /// <summary>Shows the camera panel; on first show ATOM_FormFirstTimeCreate runs before its Load.</summary>
        public void ShowCamera()
        {
            if (Camera.Parent is Form beside) { beside.Show(); return; }
            HideAllBut(Camera);
            if (Camera.Parent == null)
            {
                Camera.Visible = false;
                Camera.Dock = DockStyle.Fill;
                _pluginPanel.Controls.Add(Camera);
                Camera.ATOM_FormFirstTimeCreate();
            }
            Camera.Visible = true;
            _status.Text = "Камера";
        }

        /// <summary>The camera panel in a window of its own beside the plug-in shown (where the panel area doesn't hold it).</summary>
        public void ShowCameraBeside()
        {
            if (Camera.Parent == _pluginPanel) { ShowCamera(); return; }
            if (Camera.Parent == null)
            {
                var window = new Form { Text = "Камера", Size = new Size(660, 520), ShowInTaskbar = false };
                window.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; window.Hide(); } };
                Camera.Dock = DockStyle.Fill;
                window.Controls.Add(Camera);
                Camera.ATOM_FormFirstTimeCreate();
            }
            ((Form)Camera.Parent).Show(this);
        }

        /// <summary>Shows the report control; its own Load event does its first-time setup.</summary>
        public void ShowReport()
        {
            HideAllBut(Report);
            if (Report.Parent == null)
                _pluginPanel.Controls.Add(Report);
            Report.Visible = true;
            _status.Text = "Отправка данных из Атома";
        }

        /// <summary>Shows the sample-order panel (its Load event fills it) or the picture viewer (filled from its picture store).</summary>
        public void ShowOlderPanel(Control panel)
        {
            HideAllBut(panel);
            if (panel.Parent == null)
            {
                panel.Dock = DockStyle.Fill;
                _pluginPanel.Controls.Add(panel);
            }
            panel.Visible = true;
            if (panel == MediaVisualizer) MediaVisualizer.RemakeFilteredIndexes();
            _status.Text = _list.Items.Cast<ListViewItem>().First(i => i.Tag == panel).Text;
        }

        /// <summary>Hides every plug-in and panel the panel area shows but the one to show.</summary>
        private void HideAllBut(Control keep)
        {
            foreach (var other in Plugins.Where(p => p != keep && p.Visible && p.Parent == _pluginPanel))
                HidePlugin(other);
            foreach (Control other in _pluginPanel.Controls)
                if (other != keep) other.Visible = false;
        }

        /// <summary>
        /// What the host told the older panels when its document changed: the sample-order panel a new
        /// current probe or a change of the table, which both refill its list (unless the panel set the
        /// probe itself), the picture viewer the current spectrum's pictures.
        /// </summary>
        private void TellOlderPanels()
        {
            if (SampleOrder.m_bRefillOnProbeChanged) SampleOrder.OnCurrentProbeChange();
            if (MediaVisualizer.m_bFormLoaded) MediaVisualizer.RemakeFilteredIndexes();
        }

        /// <summary>
        /// A frame for MiddleMan.OTHER_GetImageFromCamera: from the panel or plug-in that takes camera
        /// pictures (ICameraPictureNet) and has its camera open; null if none has.
        /// </summary>
        public Bitmap GetImageFromCamera(bool fullFrame) =>
            Plugins.OfType<ICameraPictureNet>().Prepend(Camera).Select(c => c.GetPicture(fullFrame)).FirstOrDefault(b => b != null);

        public void HidePlugin(AtomPluginNetBaseClass plugin)
        {
            if (!plugin.Visible) return;
            plugin.Visible = false;
            plugin.ATOM_Plugin_VisibleChanged(false);
        }

        /// <summary>Shows the current document: its probes and parallels, the selected item, the opened documents.</summary>
        public void RefreshTable()
        {
            _refreshing = true;
            var doc = MiddleMan.Doc;
            _table.BeginUpdate();
            _table.Nodes.Clear();
            foreach (var probe in doc.Probes)
            {
                var node = _table.Nodes.Add(probe.Probe.Name);
                node.Tag = probe.Probe.ID;
                foreach (var parallel in probe.Parallels)
                {
                    var child = node.Nodes.Add(parallel.Probe.Name);
                    child.Tag = parallel.Probe.ID;
                    if (doc.Selection.Contains(parallel.Probe.ID)) _table.SelectedNode = child;
                }
                if (doc.Selection.Contains(probe.Probe.ID)) _table.SelectedNode = node;
                node.Expand();
            }
            _table.EndUpdate();
            _documents.Items.Clear();
            foreach (var opened in MiddleMan.MAIN_GetOpenedDocuments()) _documents.Items.Add(opened.FilePath);
            _documents.SelectedIndex = MiddleMan.MAIN_GetOpenedDocuments().IndexOf(doc);
            _refreshing = false;
            TellOlderPanels();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!SampleOrder.ATOM_FormClosing() || !MediaVisualizer.ATOM_FormClosing()) { e.Cancel = true; return; }
            int close = 1;
            unsafe { AlloyBase.ATOM_Event((uint)ENUMS_ATOM.ATOM_CODE_WM.WM_CODE_CLOSE_FORM, (IntPtr)(&close)); }
            if (close == 0) { e.Cancel = true; return; }
            bool camera = Camera.Parent != null;
            if (Plugins.Any(p => !p.ATOM_FormClosing()) || (camera && !Camera.ATOM_FormClosing())) { e.Cancel = true; return; }
            foreach (var plugin in Plugins)
            {
                plugin.ATOM_OnDestroy();
                plugin.ATOM_PluginUnload();
            }
            if (camera)
            {
                Camera.ATOM_OnDestroy();
                Camera.ATOM_PluginUnload();
            }
            base.OnFormClosing(e);
        }

        #region IAtomHost

        public IntPtr MainWindowHandle => Handle;

        public void StartPlugin(string internalName)
        {
            // The device plug-ins ask for the camera panel (029) by this name, to see it beside them.
            if (internalName == "CameraPlugin.NET") { ShowCameraBeside(); return; }
            var plugin = Find(internalName);
            if (plugin != null) ShowPlugin(plugin);
        }

        public void StopPlugin(string internalName)
        {
            var plugin = Find(internalName);
            if (plugin != null) HidePlugin(plugin);
        }

        /// <summary>Repaints the table and the plug-ins' tooltips.</summary>
        public void RefreshGUI()
        {
            RefreshTable();
            foreach (ListViewItem item in _list.Items)
                if (item.Tag is AtomPluginNetBaseClass plugin) item.ToolTipText = plugin.ATOM_Icon_GetTooltip();
        }

        /// <summary>The host's dark-signal reading as the plug-ins see it: 120 before it (a BOOL* they set to hold it back), 121 after.</summary>
        public void TakeDarkSignal()
        {
            if (MiddleMan.Vetoed(ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_DARK_SIGNAL_START)) { _status.Text = "Темновой сигнал отменён"; return; }
            SendSupportEvent((ulong)ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_DARK_SIGNAL_END, IntPtr.Zero);
            _status.Text = "Темновой сигнал снят";
        }

        public void SendSupportEvent(ulong code, IntPtr pv)
        {
            foreach (var plugin in Plugins) plugin.ATOM_Event_SupportPlugin(code, pv);
            // The spectrum-operations panel's native half handed it the host's events once it was shown.
            if (SpeOperations.m_bFormLoaded) SpeOperations.ATOM_Event((uint)code, pv);
            // The camera panel's native half started and stopped its timed snapshots.
            if (code == (ulong)ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_START_EXPOSITION) Camera.OnMeasureProgressStart();
            if (code == (ulong)ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD) Camera.OnMeasureProgressFinish();
            RefreshTable();
        }

        /// <summary>Sends a window event (a command of the host's window) to every plug-in whose window was created.</summary>
        public void SendWindowEvent(ulong code, IntPtr pv)
        {
            foreach (var plugin in Plugins.Where(_created.Contains)) plugin.ATOM_Event_Window(code, pv);
        }

        public void MeasurementBegin(int measurementType, IntPtr storage)
        {
            _receivers = Plugins.OfType<IMeasurementEventReceiverNet>().Where(r => r.Used(measurementType, 0)).ToList();
            foreach (var receiver in _receivers) receiver.Begin(storage);
        }

        public void MeasurementReceive(MeasurementEventNet measurementEvent, uint timer, uint exposure)
        {
            foreach (var receiver in _receivers) receiver.Receive(measurementEvent, timer, exposure);
        }

        public void MeasurementEnd(IntPtr storage, int error)
        {
            foreach (var receiver in _receivers) receiver.End(storage, error);
        }

        public void RunLater(int milliseconds, Action action)
        {
            var timer = new Timer { Interval = Math.Max(1, milliseconds) };
            timer.Tick += (s, e) => { timer.Dispose(); action(); };
            timer.Start();
        }

        #endregion
    }
}
