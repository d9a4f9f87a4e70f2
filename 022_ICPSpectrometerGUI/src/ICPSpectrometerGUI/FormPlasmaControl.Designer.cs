namespace ICPSpectrometerGUI
{
    partial class FormPlasmaControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableMoreInfo = new System.Windows.Forms.TableLayoutPanel();
            this.labelAdcThermoWaveguide = new System.Windows.Forms.Label();
            this.labelAdcThermoResonator = new System.Windows.Forms.Label();
            this.labelAdcThermoMagnetron = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelPhotoDiode = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.labelStatusPlasma = new System.Windows.Forms.Label();
            this.tableIndicators = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelStatusFlowNebulizer = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelVezuviiPowerUnits = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.labelVezuviiPower = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.labelStatusFlowAuxiliary = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.labelStatusFlowPlasma = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.tablePlasmaButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPlasmaStop = new System.Windows.Forms.Button();
            this.buttonPlasmaStart = new System.Windows.Forms.Button();
            this.groupBoxPumpSpeed = new System.Windows.Forms.GroupBox();
            this.tablePumps = new System.Windows.Forms.TableLayoutPanel();
            this.tablePump_TwoPumps = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPump_TwoPumpsFast = new System.Windows.Forms.Button();
            this.buttonPump_TwoPumpsSwap = new System.Windows.Forms.Button();
            this.buttonPump_TwoPumpsStop = new System.Windows.Forms.Button();
            this.buttonPump_TwoPumpsStart = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelPump1_VoltageSpeed = new System.Windows.Forms.Label();
            this.labelPump2_VoltageSpeed = new System.Windows.Forms.Label();
            this.tablePump_Normal = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPumpSpeed_Fast = new System.Windows.Forms.Button();
            this.buttonPumpSpeed_Normal = new System.Windows.Forms.Button();
            this.buttonPumpSpeed_Stop = new System.Windows.Forms.Button();
            this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this.tableMain.SuspendLayout();
            this.tableMoreInfo.SuspendLayout();
            this.tableIndicators.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tablePlasmaButtons.SuspendLayout();
            this.groupBoxPumpSpeed.SuspendLayout();
            this.tablePumps.SuspendLayout();
            this.tablePump_TwoPumps.SuspendLayout();
            this.tablePump_Normal.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            this.tableMain.AutoSize = true;
            this.tableMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableMain.ColumnCount = 1;
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMain.Controls.Add(this.tableMoreInfo, 0, 3);
            this.tableMain.Controls.Add(this.textBoxLog, 0, 5);
            this.tableMain.Controls.Add(this.labelStatusPlasma, 0, 4);
            this.tableMain.Controls.Add(this.tableIndicators, 0, 1);
            this.tableMain.Controls.Add(this.tablePlasmaButtons, 0, 0);
            this.tableMain.Controls.Add(this.groupBoxPumpSpeed, 0, 2);
            this.tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMain.Location = new System.Drawing.Point(3, 3);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 6;
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMain.Size = new System.Drawing.Size(388, 557);
            this.tableMain.TabIndex = 21;
            // 
            // tableMoreInfo
            // 
            this.tableMoreInfo.ColumnCount = 4;
            this.tableMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableMoreInfo.Controls.Add(this.labelAdcThermoWaveguide, 3, 0);
            this.tableMoreInfo.Controls.Add(this.labelAdcThermoResonator, 1, 1);
            this.tableMoreInfo.Controls.Add(this.labelAdcThermoMagnetron, 1, 0);
            this.tableMoreInfo.Controls.Add(this.label1, 0, 1);
            this.tableMoreInfo.Controls.Add(this.label6, 0, 0);
            this.tableMoreInfo.Controls.Add(this.labelPhotoDiode, 3, 1);
            this.tableMoreInfo.Controls.Add(this.label7, 2, 0);
            this.tableMoreInfo.Controls.Add(this.label8, 2, 1);
            this.tableMoreInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMoreInfo.Location = new System.Drawing.Point(0, 321);
            this.tableMoreInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tableMoreInfo.Name = "tableMoreInfo";
            this.tableMoreInfo.RowCount = 2;
            this.tableMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableMoreInfo.Size = new System.Drawing.Size(388, 60);
            this.tableMoreInfo.TabIndex = 27;
            this.tableMoreInfo.Visible = false;
            // 
            // labelAdcThermoWaveguide
            // 
            this.labelAdcThermoWaveguide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAdcThermoWaveguide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAdcThermoWaveguide.Location = new System.Drawing.Point(325, 0);
            this.labelAdcThermoWaveguide.Name = "labelAdcThermoWaveguide";
            this.labelAdcThermoWaveguide.Size = new System.Drawing.Size(60, 30);
            this.labelAdcThermoWaveguide.TabIndex = 24;
            this.labelAdcThermoWaveguide.Text = "0";
            this.labelAdcThermoWaveguide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAdcThermoResonator
            // 
            this.labelAdcThermoResonator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAdcThermoResonator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAdcThermoResonator.Location = new System.Drawing.Point(134, 30);
            this.labelAdcThermoResonator.Name = "labelAdcThermoResonator";
            this.labelAdcThermoResonator.Size = new System.Drawing.Size(54, 30);
            this.labelAdcThermoResonator.TabIndex = 23;
            this.labelAdcThermoResonator.Text = "0";
            this.labelAdcThermoResonator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAdcThermoMagnetron
            // 
            this.labelAdcThermoMagnetron.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAdcThermoMagnetron.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAdcThermoMagnetron.Location = new System.Drawing.Point(134, 0);
            this.labelAdcThermoMagnetron.Name = "labelAdcThermoMagnetron";
            this.labelAdcThermoMagnetron.Size = new System.Drawing.Size(54, 30);
            this.labelAdcThermoMagnetron.TabIndex = 22;
            this.labelAdcThermoMagnetron.Text = "0";
            this.labelAdcThermoMagnetron.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(3, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 17);
            this.label1.TabIndex = 19;
            this.label1.Text = "T резонатора";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(3, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 17);
            this.label6.TabIndex = 20;
            this.label6.Text = "T магнетрона";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPhotoDiode
            // 
            this.labelPhotoDiode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPhotoDiode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPhotoDiode.Location = new System.Drawing.Point(325, 30);
            this.labelPhotoDiode.Name = "labelPhotoDiode";
            this.labelPhotoDiode.Size = new System.Drawing.Size(60, 30);
            this.labelPhotoDiode.TabIndex = 18;
            this.labelPhotoDiode.Text = "0";
            this.labelPhotoDiode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(194, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 17);
            this.label7.TabIndex = 21;
            this.label7.Text = "T волновода";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(194, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 17);
            this.label8.TabIndex = 21;
            this.label8.Text = "Фотодатчик";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLog.HideSelection = false;
            this.textBoxLog.Location = new System.Drawing.Point(3, 422);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.Size = new System.Drawing.Size(382, 132);
            this.textBoxLog.TabIndex = 23;
            this.textBoxLog.WordWrap = false;
            // 
            // labelStatusPlasma
            // 
            this.labelStatusPlasma.AutoSize = true;
            this.labelStatusPlasma.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStatusPlasma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatusPlasma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStatusPlasma.Location = new System.Drawing.Point(3, 384);
            this.labelStatusPlasma.Margin = new System.Windows.Forms.Padding(3);
            this.labelStatusPlasma.MinimumSize = new System.Drawing.Size(2, 32);
            this.labelStatusPlasma.Name = "labelStatusPlasma";
            this.labelStatusPlasma.Size = new System.Drawing.Size(382, 32);
            this.labelStatusPlasma.TabIndex = 24;
            this.labelStatusPlasma.Text = "<Состояние устройства>";
            this.labelStatusPlasma.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableIndicators
            // 
            this.tableIndicators.AutoSize = true;
            this.tableIndicators.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableIndicators.ColumnCount = 4;
            this.tableIndicators.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableIndicators.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableIndicators.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableIndicators.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableIndicators.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableIndicators.Controls.Add(this.tableLayoutPanel4, 2, 0);
            this.tableIndicators.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableIndicators.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableIndicators.Location = new System.Drawing.Point(1, 60);
            this.tableIndicators.Margin = new System.Windows.Forms.Padding(1, 0, 1, 4);
            this.tableIndicators.Name = "tableIndicators";
            this.tableIndicators.RowCount = 1;
            this.tableIndicators.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableIndicators.Size = new System.Drawing.Size(386, 124);
            this.tableIndicators.TabIndex = 29;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelStatusFlowNebulizer, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(98, 4);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(92, 116);
            this.tableLayoutPanel5.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(4, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 17);
            this.label4.TabIndex = 19;
            this.label4.Text = "л/мин";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(1, 7);
            this.label5.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 17);
            this.label5.TabIndex = 18;
            this.label5.Text = "Распыл.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelStatusFlowNebulizer
            // 
            this.labelStatusFlowNebulizer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatusFlowNebulizer.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelStatusFlowNebulizer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStatusFlowNebulizer.Location = new System.Drawing.Point(1, 28);
            this.labelStatusFlowNebulizer.Margin = new System.Windows.Forms.Padding(0);
            this.labelStatusFlowNebulizer.Name = "labelStatusFlowNebulizer";
            this.labelStatusFlowNebulizer.Size = new System.Drawing.Size(90, 60);
            this.labelStatusFlowNebulizer.TabIndex = 18;
            this.labelStatusFlowNebulizer.Text = "—";
            this.labelStatusFlowNebulizer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.labelVezuviiPowerUnits, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.label105, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelVezuviiPower, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(290, 4);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(94, 116);
            this.tableLayoutPanel4.TabIndex = 21;
            // 
            // labelVezuviiPowerUnits
            // 
            this.labelVezuviiPowerUnits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelVezuviiPowerUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelVezuviiPowerUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelVezuviiPowerUnits.Location = new System.Drawing.Point(5, 89);
            this.labelVezuviiPowerUnits.Name = "labelVezuviiPowerUnits";
            this.labelVezuviiPowerUnits.Size = new System.Drawing.Size(84, 17);
            this.labelVezuviiPowerUnits.TabIndex = 19;
            this.labelVezuviiPowerUnits.Text = "Вт";
            this.labelVezuviiPowerUnits.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label105
            // 
            this.label105.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label105.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label105.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label105.Location = new System.Drawing.Point(1, 7);
            this.label105.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(92, 17);
            this.label105.TabIndex = 18;
            this.label105.Text = "Мощность";
            this.label105.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelVezuviiPower
            // 
            this.labelVezuviiPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVezuviiPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelVezuviiPower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelVezuviiPower.Location = new System.Drawing.Point(1, 28);
            this.labelVezuviiPower.Margin = new System.Windows.Forms.Padding(0);
            this.labelVezuviiPower.Name = "labelVezuviiPower";
            this.labelVezuviiPower.Size = new System.Drawing.Size(92, 60);
            this.labelVezuviiPower.TabIndex = 18;
            this.labelVezuviiPower.Text = "—";
            this.labelVezuviiPower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelStatusFlowAuxiliary, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label104, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(194, 4);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(92, 116);
            this.tableLayoutPanel3.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(4, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 17);
            this.label3.TabIndex = 20;
            this.label3.Text = "л/мин";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelStatusFlowAuxiliary
            // 
            this.labelStatusFlowAuxiliary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatusFlowAuxiliary.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelStatusFlowAuxiliary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStatusFlowAuxiliary.Location = new System.Drawing.Point(1, 28);
            this.labelStatusFlowAuxiliary.Margin = new System.Windows.Forms.Padding(0);
            this.labelStatusFlowAuxiliary.Name = "labelStatusFlowAuxiliary";
            this.labelStatusFlowAuxiliary.Size = new System.Drawing.Size(90, 60);
            this.labelStatusFlowAuxiliary.TabIndex = 19;
            this.labelStatusFlowAuxiliary.Text = "—";
            this.labelStatusFlowAuxiliary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label104
            // 
            this.label104.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label104.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label104.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label104.Location = new System.Drawing.Point(1, 7);
            this.label104.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(90, 17);
            this.label104.TabIndex = 18;
            this.label104.Text = "Промеж.";
            this.label104.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelStatusFlowPlasma, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label103, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 4);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(92, 116);
            this.tableLayoutPanel2.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(4, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 17);
            this.label2.TabIndex = 20;
            this.label2.Text = "л/мин";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelStatusFlowPlasma
            // 
            this.labelStatusFlowPlasma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatusFlowPlasma.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelStatusFlowPlasma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStatusFlowPlasma.Location = new System.Drawing.Point(1, 28);
            this.labelStatusFlowPlasma.Margin = new System.Windows.Forms.Padding(0);
            this.labelStatusFlowPlasma.Name = "labelStatusFlowPlasma";
            this.labelStatusFlowPlasma.Size = new System.Drawing.Size(90, 60);
            this.labelStatusFlowPlasma.TabIndex = 18;
            this.labelStatusFlowPlasma.Text = "—";
            this.labelStatusFlowPlasma.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label103
            // 
            this.label103.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label103.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label103.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label103.Location = new System.Drawing.Point(1, 7);
            this.label103.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(90, 17);
            this.label103.TabIndex = 18;
            this.label103.Text = "Плазма";
            this.label103.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tablePlasmaButtons
            // 
            this.tablePlasmaButtons.AutoSize = true;
            this.tablePlasmaButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tablePlasmaButtons.ColumnCount = 2;
            this.tablePlasmaButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePlasmaButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePlasmaButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePlasmaButtons.Controls.Add(this.buttonPlasmaStop, 1, 0);
            this.tablePlasmaButtons.Controls.Add(this.buttonPlasmaStart, 0, 0);
            this.tablePlasmaButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePlasmaButtons.Location = new System.Drawing.Point(0, 0);
            this.tablePlasmaButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tablePlasmaButtons.Name = "tablePlasmaButtons";
            this.tablePlasmaButtons.RowCount = 1;
            this.tablePlasmaButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePlasmaButtons.Size = new System.Drawing.Size(388, 60);
            this.tablePlasmaButtons.TabIndex = 30;
            // 
            // buttonPlasmaStop
            // 
            this.buttonPlasmaStop.BackColor = System.Drawing.Color.OrangeRed;
            this.buttonPlasmaStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonPlasmaStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPlasmaStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPlasmaStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonPlasmaStop.ForeColor = System.Drawing.Color.White;
            this.buttonPlasmaStop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPlasmaStop.ImageKey = "(none)";
            this.buttonPlasmaStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPlasmaStop.Location = new System.Drawing.Point(196, 3);
            this.buttonPlasmaStop.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.buttonPlasmaStop.Name = "buttonPlasmaStop";
            this.buttonPlasmaStop.Size = new System.Drawing.Size(189, 54);
            this.buttonPlasmaStop.TabIndex = 24;
            this.buttonPlasmaStop.Text = "Выключить плазму";
            this.buttonPlasmaStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonPlasmaStop.UseVisualStyleBackColor = false;
            this.buttonPlasmaStop.Click += new System.EventHandler(this.buttonPlasmaStop_Click);
            // 
            // buttonPlasmaStart
            // 
            this.buttonPlasmaStart.BackColor = System.Drawing.Color.ForestGreen;
            this.buttonPlasmaStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonPlasmaStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPlasmaStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPlasmaStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonPlasmaStart.ForeColor = System.Drawing.Color.White;
            this.buttonPlasmaStart.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPlasmaStart.ImageKey = "(none)";
            this.buttonPlasmaStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPlasmaStart.Location = new System.Drawing.Point(3, 3);
            this.buttonPlasmaStart.Margin = new System.Windows.Forms.Padding(3, 3, 2, 3);
            this.buttonPlasmaStart.Name = "buttonPlasmaStart";
            this.buttonPlasmaStart.Size = new System.Drawing.Size(189, 54);
            this.buttonPlasmaStart.TabIndex = 23;
            this.buttonPlasmaStart.Text = "Поджиг плазмы";
            this.buttonPlasmaStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonPlasmaStart.UseVisualStyleBackColor = false;
            this.buttonPlasmaStart.Click += new System.EventHandler(this.buttonPlasmaStart_Click);
            // 
            // groupBoxPumpSpeed
            // 
            this.groupBoxPumpSpeed.AutoSize = true;
            this.groupBoxPumpSpeed.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPumpSpeed.Controls.Add(this.tablePumps);
            this.groupBoxPumpSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPumpSpeed.Location = new System.Drawing.Point(3, 191);
            this.groupBoxPumpSpeed.Name = "groupBoxPumpSpeed";
            this.groupBoxPumpSpeed.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.groupBoxPumpSpeed.Size = new System.Drawing.Size(382, 127);
            this.groupBoxPumpSpeed.TabIndex = 31;
            this.groupBoxPumpSpeed.TabStop = false;
            this.groupBoxPumpSpeed.Text = "Управление перистальтическим насосом";
            // 
            // tablePumps
            // 
            this.tablePumps.AutoSize = true;
            this.tablePumps.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tablePumps.ColumnCount = 1;
            this.tablePumps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tablePumps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePumps.Controls.Add(this.tablePump_TwoPumps, 0, 0);
            this.tablePumps.Controls.Add(this.tablePump_Normal, 0, 1);
            this.tablePumps.Dock = System.Windows.Forms.DockStyle.Top;
            this.tablePumps.Location = new System.Drawing.Point(0, 19);
            this.tablePumps.Name = "tablePumps";
            this.tablePumps.RowCount = 2;
            this.tablePumps.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePumps.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePumps.Size = new System.Drawing.Size(382, 105);
            this.tablePumps.TabIndex = 27;
            // 
            // tablePump_TwoPumps
            // 
            this.tablePump_TwoPumps.AutoSize = true;
            this.tablePump_TwoPumps.ColumnCount = 5;
            this.tablePump_TwoPumps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePump_TwoPumps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tablePump_TwoPumps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePump_TwoPumps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tablePump_TwoPumps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tablePump_TwoPumps.Controls.Add(this.buttonPump_TwoPumpsFast, 2, 1);
            this.tablePump_TwoPumps.Controls.Add(this.buttonPump_TwoPumpsSwap, 2, 0);
            this.tablePump_TwoPumps.Controls.Add(this.buttonPump_TwoPumpsStop, 0, 1);
            this.tablePump_TwoPumps.Controls.Add(this.buttonPump_TwoPumpsStart, 0, 0);
            this.tablePump_TwoPumps.Controls.Add(this.label9, 3, 0);
            this.tablePump_TwoPumps.Controls.Add(this.label10, 3, 1);
            this.tablePump_TwoPumps.Controls.Add(this.labelPump1_VoltageSpeed, 4, 0);
            this.tablePump_TwoPumps.Controls.Add(this.labelPump2_VoltageSpeed, 4, 1);
            this.tablePump_TwoPumps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePump_TwoPumps.Location = new System.Drawing.Point(0, 0);
            this.tablePump_TwoPumps.Margin = new System.Windows.Forms.Padding(0);
            this.tablePump_TwoPumps.Name = "tablePump_TwoPumps";
            this.tablePump_TwoPumps.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tablePump_TwoPumps.RowCount = 2;
            this.tablePump_TwoPumps.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePump_TwoPumps.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePump_TwoPumps.Size = new System.Drawing.Size(382, 70);
            this.tablePump_TwoPumps.TabIndex = 27;
            // 
            // buttonPump_TwoPumpsFast
            // 
            this.buttonPump_TwoPumpsFast.AutoSize = true;
            this.buttonPump_TwoPumpsFast.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPump_TwoPumpsFast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPump_TwoPumpsFast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPump_TwoPumpsFast.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPump_TwoPumpsFast.Location = new System.Drawing.Point(140, 38);
            this.buttonPump_TwoPumpsFast.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.buttonPump_TwoPumpsFast.Name = "buttonPump_TwoPumpsFast";
            this.buttonPump_TwoPumpsFast.Size = new System.Drawing.Size(131, 29);
            this.buttonPump_TwoPumpsFast.TabIndex = 8;
            this.buttonPump_TwoPumpsFast.Text = "Промывка";
            this.toolTipButtons.SetToolTip(this.buttonPump_TwoPumpsFast, "Промывка обоих насосов");
            this.buttonPump_TwoPumpsFast.UseVisualStyleBackColor = true;
            this.buttonPump_TwoPumpsFast.Click += new System.EventHandler(this.buttonPump_TwoPumpsFast_Click);
            // 
            // buttonPump_TwoPumpsSwap
            // 
            this.buttonPump_TwoPumpsSwap.AutoSize = true;
            this.buttonPump_TwoPumpsSwap.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPump_TwoPumpsSwap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPump_TwoPumpsSwap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPump_TwoPumpsSwap.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPump_TwoPumpsSwap.Location = new System.Drawing.Point(140, 3);
            this.buttonPump_TwoPumpsSwap.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.buttonPump_TwoPumpsSwap.Name = "buttonPump_TwoPumpsSwap";
            this.buttonPump_TwoPumpsSwap.Size = new System.Drawing.Size(131, 29);
            this.buttonPump_TwoPumpsSwap.TabIndex = 7;
            this.buttonPump_TwoPumpsSwap.Text = "Переключить";
            this.toolTipButtons.SetToolTip(this.buttonPump_TwoPumpsSwap, "Переключить насос - поменять значения скоростей насосов местами в течение 1 минуты");
            this.buttonPump_TwoPumpsSwap.UseVisualStyleBackColor = true;
            this.buttonPump_TwoPumpsSwap.Click += new System.EventHandler(this.buttonPump_TwoPumpsSwap_Click);
            // 
            // buttonPump_TwoPumpsStop
            // 
            this.buttonPump_TwoPumpsStop.AutoSize = true;
            this.buttonPump_TwoPumpsStop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPump_TwoPumpsStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPump_TwoPumpsStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPump_TwoPumpsStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPump_TwoPumpsStop.Location = new System.Drawing.Point(3, 38);
            this.buttonPump_TwoPumpsStop.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.buttonPump_TwoPumpsStop.Name = "buttonPump_TwoPumpsStop";
            this.buttonPump_TwoPumpsStop.Size = new System.Drawing.Size(131, 29);
            this.buttonPump_TwoPumpsStop.TabIndex = 5;
            this.buttonPump_TwoPumpsStop.Text = "Остановить";
            this.toolTipButtons.SetToolTip(this.buttonPump_TwoPumpsStop, "Остановить оба насоса");
            this.buttonPump_TwoPumpsStop.UseVisualStyleBackColor = true;
            this.buttonPump_TwoPumpsStop.Click += new System.EventHandler(this.buttonPump_TwoPumpsStop_Click);
            // 
            // buttonPump_TwoPumpsStart
            // 
            this.buttonPump_TwoPumpsStart.AutoSize = true;
            this.buttonPump_TwoPumpsStart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPump_TwoPumpsStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPump_TwoPumpsStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPump_TwoPumpsStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPump_TwoPumpsStart.Location = new System.Drawing.Point(3, 3);
            this.buttonPump_TwoPumpsStart.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.buttonPump_TwoPumpsStart.Name = "buttonPump_TwoPumpsStart";
            this.buttonPump_TwoPumpsStart.Size = new System.Drawing.Size(131, 29);
            this.buttonPump_TwoPumpsStart.TabIndex = 4;
            this.buttonPump_TwoPumpsStart.Text = "Запустить";
            this.toolTipButtons.SetToolTip(this.buttonPump_TwoPumpsStart, "Запустить оба насоса");
            this.buttonPump_TwoPumpsStart.UseVisualStyleBackColor = true;
            this.buttonPump_TwoPumpsStart.Click += new System.EventHandler(this.buttonPump_TwoPumpsStart_Click);
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(274, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 17);
            this.label9.TabIndex = 6;
            this.label9.Text = "№ 1:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(274, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 17);
            this.label10.TabIndex = 6;
            this.label10.Text = "№ 2:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPump1_VoltageSpeed
            // 
            this.labelPump1_VoltageSpeed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelPump1_VoltageSpeed.AutoSize = true;
            this.labelPump1_VoltageSpeed.Location = new System.Drawing.Point(329, 9);
            this.labelPump1_VoltageSpeed.Name = "labelPump1_VoltageSpeed";
            this.labelPump1_VoltageSpeed.Size = new System.Drawing.Size(36, 17);
            this.labelPump1_VoltageSpeed.TabIndex = 6;
            this.labelPump1_VoltageSpeed.Text = "0.00";
            // 
            // labelPump2_VoltageSpeed
            // 
            this.labelPump2_VoltageSpeed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelPump2_VoltageSpeed.AutoSize = true;
            this.labelPump2_VoltageSpeed.Location = new System.Drawing.Point(329, 44);
            this.labelPump2_VoltageSpeed.Name = "labelPump2_VoltageSpeed";
            this.labelPump2_VoltageSpeed.Size = new System.Drawing.Size(36, 17);
            this.labelPump2_VoltageSpeed.TabIndex = 6;
            this.labelPump2_VoltageSpeed.Text = "0.00";
            // 
            // tablePump_Normal
            // 
            this.tablePump_Normal.AutoSize = true;
            this.tablePump_Normal.ColumnCount = 5;
            this.tablePump_Normal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tablePump_Normal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tablePump_Normal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tablePump_Normal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tablePump_Normal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tablePump_Normal.Controls.Add(this.buttonPumpSpeed_Fast, 0, 1);
            this.tablePump_Normal.Controls.Add(this.buttonPumpSpeed_Normal, 2, 1);
            this.tablePump_Normal.Controls.Add(this.buttonPumpSpeed_Stop, 4, 1);
            this.tablePump_Normal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePump_Normal.Location = new System.Drawing.Point(0, 70);
            this.tablePump_Normal.Margin = new System.Windows.Forms.Padding(0);
            this.tablePump_Normal.Name = "tablePump_Normal";
            this.tablePump_Normal.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tablePump_Normal.RowCount = 2;
            this.tablePump_Normal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePump_Normal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePump_Normal.Size = new System.Drawing.Size(382, 35);
            this.tablePump_Normal.TabIndex = 26;
            // 
            // buttonPumpSpeed_Fast
            // 
            this.buttonPumpSpeed_Fast.AutoSize = true;
            this.buttonPumpSpeed_Fast.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPumpSpeed_Fast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPumpSpeed_Fast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPumpSpeed_Fast.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPumpSpeed_Fast.Location = new System.Drawing.Point(3, 3);
            this.buttonPumpSpeed_Fast.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.buttonPumpSpeed_Fast.Name = "buttonPumpSpeed_Fast";
            this.buttonPumpSpeed_Fast.Size = new System.Drawing.Size(121, 29);
            this.buttonPumpSpeed_Fast.TabIndex = 1;
            this.buttonPumpSpeed_Fast.Text = "Промывка";
            this.buttonPumpSpeed_Fast.UseVisualStyleBackColor = true;
            this.buttonPumpSpeed_Fast.Click += new System.EventHandler(this.buttonPumpSpeed_Fast_Click);
            // 
            // buttonPumpSpeed_Normal
            // 
            this.buttonPumpSpeed_Normal.AutoSize = true;
            this.buttonPumpSpeed_Normal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPumpSpeed_Normal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPumpSpeed_Normal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPumpSpeed_Normal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPumpSpeed_Normal.Location = new System.Drawing.Point(130, 3);
            this.buttonPumpSpeed_Normal.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.buttonPumpSpeed_Normal.Name = "buttonPumpSpeed_Normal";
            this.buttonPumpSpeed_Normal.Size = new System.Drawing.Size(121, 29);
            this.buttonPumpSpeed_Normal.TabIndex = 2;
            this.buttonPumpSpeed_Normal.Text = "Анализ";
            this.buttonPumpSpeed_Normal.UseVisualStyleBackColor = true;
            this.buttonPumpSpeed_Normal.Click += new System.EventHandler(this.buttonPumpSpeed_Normal_Click);
            // 
            // buttonPumpSpeed_Stop
            // 
            this.buttonPumpSpeed_Stop.AutoSize = true;
            this.buttonPumpSpeed_Stop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPumpSpeed_Stop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPumpSpeed_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPumpSpeed_Stop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPumpSpeed_Stop.Location = new System.Drawing.Point(257, 3);
            this.buttonPumpSpeed_Stop.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.buttonPumpSpeed_Stop.Name = "buttonPumpSpeed_Stop";
            this.buttonPumpSpeed_Stop.Size = new System.Drawing.Size(122, 29);
            this.buttonPumpSpeed_Stop.TabIndex = 3;
            this.buttonPumpSpeed_Stop.Text = "Стоп";
            this.buttonPumpSpeed_Stop.UseVisualStyleBackColor = true;
            this.buttonPumpSpeed_Stop.Click += new System.EventHandler(this.buttonPumpSpeed_Stop_Click);
            // 
            // FormPlasmaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 563);
            this.Controls.Add(this.tableMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(410, 400);
            this.Name = "FormPlasmaControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Контроль плазмы";
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableMoreInfo.ResumeLayout(false);
            this.tableMoreInfo.PerformLayout();
            this.tableIndicators.ResumeLayout(false);
            this.tableIndicators.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tablePlasmaButtons.ResumeLayout(false);
            this.groupBoxPumpSpeed.ResumeLayout(false);
            this.groupBoxPumpSpeed.PerformLayout();
            this.tablePumps.ResumeLayout(false);
            this.tablePumps.PerformLayout();
            this.tablePump_TwoPumps.ResumeLayout(false);
            this.tablePump_TwoPumps.PerformLayout();
            this.tablePump_Normal.ResumeLayout(false);
            this.tablePump_Normal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.Label labelStatusFlowPlasma;
        private System.Windows.Forms.Label labelVezuviiPower;
        private System.Windows.Forms.Label labelStatusPlasma;
        private System.Windows.Forms.TableLayoutPanel tablePump_Normal;
        private System.Windows.Forms.Button buttonPumpSpeed_Fast;
        private System.Windows.Forms.Button buttonPumpSpeed_Normal;
        private System.Windows.Forms.Button buttonPumpSpeed_Stop;
        private System.Windows.Forms.TableLayoutPanel tableIndicators;
        private System.Windows.Forms.TableLayoutPanel tablePlasmaButtons;
        private System.Windows.Forms.Button buttonPlasmaStart;
        private System.Windows.Forms.Button buttonPlasmaStop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label labelStatusFlowAuxiliary;
        private System.Windows.Forms.Label labelPhotoDiode;
        private System.Windows.Forms.GroupBox groupBoxPumpSpeed;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelStatusFlowNebulizer;
        private System.Windows.Forms.Label labelVezuviiPowerUnits;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableMoreInfo;
        private System.Windows.Forms.Label labelAdcThermoWaveguide;
        private System.Windows.Forms.Label labelAdcThermoResonator;
        private System.Windows.Forms.Label labelAdcThermoMagnetron;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonPump_TwoPumpsStart;
        private System.Windows.Forms.TableLayoutPanel tablePumps;
        private System.Windows.Forms.TableLayoutPanel tablePump_TwoPumps;
        private System.Windows.Forms.Button buttonPump_TwoPumpsStop;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelPump1_VoltageSpeed;
        private System.Windows.Forms.Label labelPump2_VoltageSpeed;
        private System.Windows.Forms.Button buttonPump_TwoPumpsFast;
        private System.Windows.Forms.Button buttonPump_TwoPumpsSwap;
        private System.Windows.Forms.ToolTip toolTipButtons;
    }
}
