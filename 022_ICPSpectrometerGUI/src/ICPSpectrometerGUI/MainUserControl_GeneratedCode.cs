/*
 * Builds the measurement start/stop buttons, the total progress bar and the service-settings tabs
 * for power stages, gas flows, valves, mirror calibration and statistics, taking texts and layout
 * from the resource file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using AtomPluginNet;
using AuxiliaryStuffNet;


namespace ICPSpectrometerGUI
{
    public partial class MainUserControl
    {
        /// <summary>
        /// Each decimal array is {low, mid, high, flags}, and 65536 in flags means one decimal
        /// place, so {1,0,0,65536} gives 0.1 and {5,0,0,131072} gives 0.05.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            //
            // analysisTotalProgressBar
            //
            this.analysisTotalProgressBar.Maximum = 160;
            this.analysisTotalProgressBar.Name = "analysisTotalProgressBar";
            this.analysisTotalProgressBar.Value = 14;

            //
            // labelTotalProgressText
            //
            resources.ApplyResources(this.labelTotalProgressText, "labelTotalProgressText");
            this.labelTotalProgressText.Name = "labelTotalProgressText";
            // 
            // tableMeasurementsButtons
            // 
            resources.ApplyResources(this.tableMeasurementsButtons, "tableMeasurementsButtons");
            this.tableMeasurementsButtons.Controls.Add(this.buttonMeasurementsStart, 0, 0);
            this.tableMeasurementsButtons.Controls.Add(this.buttonMeasurementsStop, 0, 2);
            this.tableMeasurementsButtons.Name = "tableMeasurementsButtons";
            // 
            // buttonMeasurementsStart
            // 
            resources.ApplyResources(this.buttonMeasurementsStart, "buttonMeasurementsStart");
            this.buttonMeasurementsStart.ImageList = this.imagesProcessButtons;
            this.buttonMeasurementsStart.Name = "buttonMeasurementsStart";
            this.toolTipButtons.SetToolTip(this.buttonMeasurementsStart, resources.GetString("buttonMeasurementsStart.ToolTip"));
            this.buttonMeasurementsStart.UseVisualStyleBackColor = true;
            this.buttonMeasurementsStart.Click += new System.EventHandler(this.buttonMeasurementsStart_Click);
            // 
            // imagesProcessButtons
            // 
            this.imagesProcessButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagesProcessButtons.ImageStream")));
            this.imagesProcessButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imagesProcessButtons.Images.SetKeyName(0, "pause");
            this.imagesProcessButtons.Images.SetKeyName(1, "start");
            this.imagesProcessButtons.Images.SetKeyName(2, "stop");
            this.imagesProcessButtons.Images.SetKeyName(3, "unpause");
            // 
            // buttonMeasurementsStop
            // 
            resources.ApplyResources(this.buttonMeasurementsStop, "buttonMeasurementsStop");
            this.buttonMeasurementsStop.ImageList = this.imagesProcessButtons;
            this.buttonMeasurementsStop.Name = "buttonMeasurementsStop";
            this.toolTipButtons.SetToolTip(this.buttonMeasurementsStop, resources.GetString("buttonMeasurementsStop.ToolTip"));
            this.buttonMeasurementsStop.UseVisualStyleBackColor = true;
            this.buttonMeasurementsStop.Click += new System.EventHandler(this.buttonMeasurementsStop_Click);
            // 
            // tabPageServiceSettings
            // 
            this.tabPageServiceSettings.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPageServiceSettings.Controls.Add(this.tablePageServiceSettings);
            resources.ApplyResources(this.tabPageServiceSettings, "tabPageServiceSettings");
            this.tabPageServiceSettings.Name = "tabPageServiceSettings";
            this.tabPageServiceSettings.Tag = "Сервисные настройки";
            // 
            // tablePageServiceSettings
            // 
            resources.ApplyResources(this.tablePageServiceSettings, "tablePageServiceSettings");
            this.tablePageServiceSettings.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tablePageServiceSettings.Controls.Add(this.tabControlServiceSettings, 0, 0);
            this.tablePageServiceSettings.Controls.Add(this.tablePageServiceSettingsBottom, 0, 1);
            this.tablePageServiceSettings.Name = "tablePageServiceSettings";
            // 
            // tabControlServiceSettings
            // 
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsPlasma);
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsGasStages);
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsPlasmaView);
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsMirror);
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsStatistics);
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsAutoSampler);
            resources.ApplyResources(this.tabControlServiceSettings, "tabControlServiceSettings");
            this.tabControlServiceSettings.Name = "tabControlServiceSettings";
            this.tabControlServiceSettings.SelectedIndex = 0;
            // 
            // tabPageServiceSettingsPlasma
            // 
            this.tabPageServiceSettingsPlasma.Controls.Add(this.tableServiceSettingsMain);
            resources.ApplyResources(this.tabPageServiceSettingsPlasma, "tabPageServiceSettingsPlasma");
            this.tabPageServiceSettingsPlasma.Name = "tabPageServiceSettingsPlasma";
            this.tabPageServiceSettingsPlasma.UseVisualStyleBackColor = true;
            // 
            // tableServiceSettingsMain
            // 
            this.tableServiceSettingsMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.tableServiceSettingsMain, "tableServiceSettingsMain");
            this.tableServiceSettingsMain.Controls.Add(this.tableLayoutPanel5, 1, 1);
            this.tableServiceSettingsMain.Controls.Add(this.tableLayoutPanel6, 1, 0);
            this.tableServiceSettingsMain.Name = "tableServiceSettingsMain";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.label51, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.label52, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.buttonServiceSettings_GasStage4, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label51.Name = "label51";
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // buttonServiceSettings_GasStage4
            // 
            resources.ApplyResources(this.buttonServiceSettings_GasStage4, "buttonServiceSettings_GasStage4");
            this.buttonServiceSettings_GasStage4.ImageList = this.imagesMain;
            this.buttonServiceSettings_GasStage4.Name = "buttonServiceSettings_GasStage4";
            this.buttonServiceSettings_GasStage4.UseVisualStyleBackColor = true;
            this.buttonServiceSettings_GasStage4.Click += new System.EventHandler(this.buttonServiceSettings_GasStage4_Click);
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Time0, 3, 1);
            this.tableLayoutPanel6.Controls.Add(this.label6, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.label17, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.label38, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.label39, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Time1, 3, 2);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Power1, 2, 2);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Power2, 2, 3);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Power3, 2, 4);
            this.tableLayoutPanel6.Controls.Add(this.label40, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.label41, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.label42, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.label43, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.label44, 0, 6);
            this.tableLayoutPanel6.Controls.Add(this.label45, 0, 7);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Time2, 3, 3);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Time3, 3, 4);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Time4, 3, 5);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Time5, 3, 6);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Time6, 3, 7);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Power6, 2, 7);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Power5, 2, 6);
            this.tableLayoutPanel6.Controls.Add(this.numServiceSettings_Power4, 2, 5);
            this.tableLayoutPanel6.Controls.Add(this.label46, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.label16, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.label47, 1, 4);
            this.tableLayoutPanel6.Controls.Add(this.label49, 1, 5);
            this.tableLayoutPanel6.Controls.Add(this.label48, 1, 6);
            this.tableLayoutPanel6.Controls.Add(this.label50, 1, 7);
            this.tableLayoutPanel6.Controls.Add(this.buttonServiceSettings_GasStage0, 4, 1);
            this.tableLayoutPanel6.Controls.Add(this.buttonServiceSettings_GasStage1, 4, 3);
            this.tableLayoutPanel6.Controls.Add(this.buttonServiceSettings_GasStage2, 4, 5);
            this.tableLayoutPanel6.Controls.Add(this.label18, 4, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // numServiceSettings_Time0
            // 
            resources.ApplyResources(this.numServiceSettings_Time0, "numServiceSettings_Time0");
            this.numServiceSettings_Time0.DecimalPlaces = 1;
            this.numServiceSettings_Time0.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numServiceSettings_Time0.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numServiceSettings_Time0.Name = "numServiceSettings_Time0";
            this.numServiceSettings_Time0.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTipHint.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.tableLayoutPanel6.SetColumnSpan(this.label39, 2);
            this.label39.Name = "label39";
            // 
            // numServiceSettings_Time1
            // 
            resources.ApplyResources(this.numServiceSettings_Time1, "numServiceSettings_Time1");
            this.numServiceSettings_Time1.DecimalPlaces = 1;
            this.numServiceSettings_Time1.Maximum = new decimal(new int[] {
            DefaultProbesList,
            0,
            0,
            0});
            this.numServiceSettings_Time1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numServiceSettings_Time1.Name = "numServiceSettings_Time1";
            this.numServiceSettings_Time1.Value = new decimal(new int[] {
            DefaultProbesList,
            0,
            0,
            0});
            // 
            // numServiceSettings_Power1
            // 
            resources.ApplyResources(this.numServiceSettings_Power1, "numServiceSettings_Power1");
            this.numServiceSettings_Power1.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power1.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numServiceSettings_Power1.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power1.Name = "numServiceSettings_Power1";
            this.numServiceSettings_Power1.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numServiceSettings_Power2
            // 
            resources.ApplyResources(this.numServiceSettings_Power2, "numServiceSettings_Power2");
            this.numServiceSettings_Power2.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceSettings_Power2.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power2.Name = "numServiceSettings_Power2";
            this.numServiceSettings_Power2.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numServiceSettings_Power3
            // 
            resources.ApplyResources(this.numServiceSettings_Power3, "numServiceSettings_Power3");
            this.numServiceSettings_Power3.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power3.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceSettings_Power3.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power3.Name = "numServiceSettings_Power3";
            this.numServiceSettings_Power3.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // numServiceSettings_Time2
            // 
            resources.ApplyResources(this.numServiceSettings_Time2, "numServiceSettings_Time2");
            this.numServiceSettings_Time2.DecimalPlaces = 1;
            this.numServiceSettings_Time2.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numServiceSettings_Time2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numServiceSettings_Time2.Name = "numServiceSettings_Time2";
            this.numServiceSettings_Time2.Value = new decimal(new int[] {
            DefaultProbesList,
            0,
            0,
            0});
            // 
            // numServiceSettings_Time3
            // 
            resources.ApplyResources(this.numServiceSettings_Time3, "numServiceSettings_Time3");
            this.numServiceSettings_Time3.DecimalPlaces = 1;
            this.numServiceSettings_Time3.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numServiceSettings_Time3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numServiceSettings_Time3.Name = "numServiceSettings_Time3";
            this.numServiceSettings_Time3.Value = new decimal(new int[] {
            DefaultProbesList,
            0,
            0,
            0});
            // 
            // numServiceSettings_Time4
            // 
            resources.ApplyResources(this.numServiceSettings_Time4, "numServiceSettings_Time4");
            this.numServiceSettings_Time4.DecimalPlaces = 1;
            this.numServiceSettings_Time4.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numServiceSettings_Time4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numServiceSettings_Time4.Name = "numServiceSettings_Time4";
            this.numServiceSettings_Time4.Value = new decimal(new int[] {
            DefaultProbesList,
            0,
            0,
            0});
            // 
            // numServiceSettings_Time5
            // 
            resources.ApplyResources(this.numServiceSettings_Time5, "numServiceSettings_Time5");
            this.numServiceSettings_Time5.DecimalPlaces = 1;
            this.numServiceSettings_Time5.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numServiceSettings_Time5.Name = "numServiceSettings_Time5";
            this.numServiceSettings_Time5.Value = new decimal(new int[] {
            DefaultProbesList,
            0,
            0,
            0});
            // 
            // numServiceSettings_Time6
            // 
            resources.ApplyResources(this.numServiceSettings_Time6, "numServiceSettings_Time6");
            this.numServiceSettings_Time6.DecimalPlaces = 1;
            this.numServiceSettings_Time6.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numServiceSettings_Time6.Name = "numServiceSettings_Time6";
            this.numServiceSettings_Time6.Value = new decimal(new int[] {
            DefaultProbesList,
            0,
            0,
            0});
            // 
            // numServiceSettings_Power6
            // 
            resources.ApplyResources(this.numServiceSettings_Power6, "numServiceSettings_Power6");
            this.numServiceSettings_Power6.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power6.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numServiceSettings_Power6.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power6.Name = "numServiceSettings_Power6";
            this.numServiceSettings_Power6.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numServiceSettings_Power5
            // 
            resources.ApplyResources(this.numServiceSettings_Power5, "numServiceSettings_Power5");
            this.numServiceSettings_Power5.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power5.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numServiceSettings_Power5.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power5.Name = "numServiceSettings_Power5";
            this.numServiceSettings_Power5.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numServiceSettings_Power4
            // 
            resources.ApplyResources(this.numServiceSettings_Power4, "numServiceSettings_Power4");
            this.numServiceSettings_Power4.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power4.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceSettings_Power4.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceSettings_Power4.Name = "numServiceSettings_Power4";
            this.numServiceSettings_Power4.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            this.toolTipHint.SetToolTip(this.label46, resources.GetString("label46.ToolTip"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.toolTipHint.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            this.toolTipHint.SetToolTip(this.label47, resources.GetString("label47.ToolTip"));
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            this.toolTipHint.SetToolTip(this.label49, resources.GetString("label49.ToolTip"));
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            this.toolTipButtons.SetToolTip(this.label48, resources.GetString("label48.ToolTip"));
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            this.toolTipHint.SetToolTip(this.label50, resources.GetString("label50.ToolTip"));
            // 
            // buttonServiceSettings_GasStage0
            // 
            resources.ApplyResources(this.buttonServiceSettings_GasStage0, "buttonServiceSettings_GasStage0");
            this.buttonServiceSettings_GasStage0.ImageList = this.imagesMain;
            this.buttonServiceSettings_GasStage0.Name = "buttonServiceSettings_GasStage0";
            this.buttonServiceSettings_GasStage0.UseVisualStyleBackColor = true;
            this.buttonServiceSettings_GasStage0.Click += new System.EventHandler(this.buttonServiceSettings_GasStage0_Click);
            // 
            // buttonServiceSettings_GasStage1
            // 
            resources.ApplyResources(this.buttonServiceSettings_GasStage1, "buttonServiceSettings_GasStage1");
            this.buttonServiceSettings_GasStage1.ImageList = this.imagesMain;
            this.buttonServiceSettings_GasStage1.Name = "buttonServiceSettings_GasStage1";
            this.buttonServiceSettings_GasStage1.UseVisualStyleBackColor = true;
            this.buttonServiceSettings_GasStage1.Click += new System.EventHandler(this.buttonServiceSettings_GasStage1_Click);
            // 
            // buttonServiceSettings_GasStage2
            // 
            resources.ApplyResources(this.buttonServiceSettings_GasStage2, "buttonServiceSettings_GasStage2");
            this.buttonServiceSettings_GasStage2.ImageList = this.imagesMain;
            this.buttonServiceSettings_GasStage2.Name = "buttonServiceSettings_GasStage2";
            this.buttonServiceSettings_GasStage2.UseVisualStyleBackColor = true;
            this.buttonServiceSettings_GasStage2.Click += new System.EventHandler(this.buttonServiceSettings_GasStage2_Click);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // tabPageServiceSettingsGasStages
            // 
            this.tabPageServiceSettingsGasStages.Controls.Add(this.tableLayoutPanel22);
            resources.ApplyResources(this.tabPageServiceSettingsGasStages, "tabPageServiceSettingsGasStages");
            this.tabPageServiceSettingsGasStages.Name = "tabPageServiceSettingsGasStages";
            this.tabPageServiceSettingsGasStages.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel22
            // 
            this.tableLayoutPanel22.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.tableLayoutPanel22, "tableLayoutPanel22");
            this.tableLayoutPanel22.Controls.Add(this.tableLayoutPanel7, 1, 0);
            this.tableLayoutPanel22.Controls.Add(this.groupBoxServiceSettingsGases_Valves, 1, 2);
            this.tableLayoutPanel22.Controls.Add(this.groupBoxServiceSettingsGases_Flows, 1, 1);
            this.tableLayoutPanel22.Controls.Add(this.groupBoxServiceSettingsGases_LimitFlows, 1, 3);
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.comboBoxServiceSettingsGases_SelectedStage, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // comboBoxServiceSettingsGases_SelectedStage
            // 
            resources.ApplyResources(this.comboBoxServiceSettingsGases_SelectedStage, "comboBoxServiceSettingsGases_SelectedStage");
            this.comboBoxServiceSettingsGases_SelectedStage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxServiceSettingsGases_SelectedStage.FormattingEnabled = true;
            this.comboBoxServiceSettingsGases_SelectedStage.Items.AddRange(new object[] {
            resources.GetString("comboBoxServiceSettingsGases_SelectedStage.Items"),
            resources.GetString("comboBoxServiceSettingsGases_SelectedStage.Items1"),
            resources.GetString("comboBoxServiceSettingsGases_SelectedStage.Items2"),
            resources.GetString("comboBoxServiceSettingsGases_SelectedStage.Items3")});
            this.comboBoxServiceSettingsGases_SelectedStage.Name = "comboBoxServiceSettingsGases_SelectedStage";
            this.comboBoxServiceSettingsGases_SelectedStage.SelectedIndexChanged += new System.EventHandler(this.comboBoxServiceSettingsGases_SelectedStage_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBoxServiceSettingsGases_Valves
            // 
            resources.ApplyResources(this.groupBoxServiceSettingsGases_Valves, "groupBoxServiceSettingsGases_Valves");
            this.groupBoxServiceSettingsGases_Valves.Controls.Add(this.tableLayoutPanel26);
            this.groupBoxServiceSettingsGases_Valves.Name = "groupBoxServiceSettingsGases_Valves";
            this.groupBoxServiceSettingsGases_Valves.TabStop = false;
            // 
            // tableLayoutPanel26
            // 
            resources.ApplyResources(this.tableLayoutPanel26, "tableLayoutPanel26");
            this.tableLayoutPanel26.Controls.Add(this.pictureBox59, 1, 3);
            this.tableLayoutPanel26.Controls.Add(this.pictureBox60, 1, 2);
            this.tableLayoutPanel26.Controls.Add(this.pictureBox61, 1, 1);
            this.tableLayoutPanel26.Controls.Add(this.pictureBox62, 1, 0);
            this.tableLayoutPanel26.Controls.Add(this.pictureBox63, 4, 2);
            this.tableLayoutPanel26.Controls.Add(this.pictureBox64, 4, 1);
            this.tableLayoutPanel26.Controls.Add(this.pictureBox65, 4, 0);
            this.tableLayoutPanel26.Controls.Add(this.checkBoxServiceSettingsGases_Valve1, 0, 1);
            this.tableLayoutPanel26.Controls.Add(this.checkBoxServiceSettingsGases_Valve0, 0, 0);
            this.tableLayoutPanel26.Controls.Add(this.checkBoxServiceSettingsGases_Valve2, 0, 2);
            this.tableLayoutPanel26.Controls.Add(this.checkBoxServiceSettingsGases_Valve3, 0, 3);
            this.tableLayoutPanel26.Controls.Add(this.checkBoxServiceSettingsGases_Valve4, 3, 0);
            this.tableLayoutPanel26.Controls.Add(this.checkBoxServiceSettingsGases_Valve5, 3, 1);
            this.tableLayoutPanel26.Controls.Add(this.checkBoxServiceSettingsGases_Valve6, 3, 2);
            this.tableLayoutPanel26.Controls.Add(this.checkBoxServiceSettingsGases_Valve7, 3, 3);
            this.tableLayoutPanel26.Controls.Add(this.pictureBox9, 4, 3);
            this.tableLayoutPanel26.Name = "tableLayoutPanel26";
            // 
            // pictureBox59
            // 
            resources.ApplyResources(this.pictureBox59, "pictureBox59");
            this.pictureBox59.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox59.Name = "pictureBox59";
            this.pictureBox59.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox59, resources.GetString("pictureBox59.ToolTip"));
            // 
            // pictureBox60
            // 
            resources.ApplyResources(this.pictureBox60, "pictureBox60");
            this.pictureBox60.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox60.Name = "pictureBox60";
            this.pictureBox60.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox60, resources.GetString("pictureBox60.ToolTip"));
            // 
            // pictureBox61
            // 
            resources.ApplyResources(this.pictureBox61, "pictureBox61");
            this.pictureBox61.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox61.Name = "pictureBox61";
            this.pictureBox61.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox61, resources.GetString("pictureBox61.ToolTip"));
            // 
            // pictureBox62
            // 
            resources.ApplyResources(this.pictureBox62, "pictureBox62");
            this.pictureBox62.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox62.Name = "pictureBox62";
            this.pictureBox62.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox62, resources.GetString("pictureBox62.ToolTip"));
            // 
            // pictureBox63
            // 
            resources.ApplyResources(this.pictureBox63, "pictureBox63");
            this.pictureBox63.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox63.Name = "pictureBox63";
            this.pictureBox63.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox63, resources.GetString("pictureBox63.ToolTip"));
            // 
            // pictureBox64
            // 
            resources.ApplyResources(this.pictureBox64, "pictureBox64");
            this.pictureBox64.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox64.Name = "pictureBox64";
            this.pictureBox64.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox64, resources.GetString("pictureBox64.ToolTip"));
            // 
            // pictureBox65
            // 
            resources.ApplyResources(this.pictureBox65, "pictureBox65");
            this.pictureBox65.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox65.Name = "pictureBox65";
            this.pictureBox65.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox65, resources.GetString("pictureBox65.ToolTip"));
            // 
            // checkBoxServiceSettingsGases_Valve1
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Valve1, "checkBoxServiceSettingsGases_Valve1");
            this.checkBoxServiceSettingsGases_Valve1.Name = "checkBoxServiceSettingsGases_Valve1";
            this.checkBoxServiceSettingsGases_Valve1.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceSettingsGases_Valve0
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Valve0, "checkBoxServiceSettingsGases_Valve0");
            this.checkBoxServiceSettingsGases_Valve0.Name = "checkBoxServiceSettingsGases_Valve0";
            this.checkBoxServiceSettingsGases_Valve0.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceSettingsGases_Valve2
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Valve2, "checkBoxServiceSettingsGases_Valve2");
            this.checkBoxServiceSettingsGases_Valve2.Name = "checkBoxServiceSettingsGases_Valve2";
            this.checkBoxServiceSettingsGases_Valve2.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceSettingsGases_Valve3
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Valve3, "checkBoxServiceSettingsGases_Valve3");
            this.checkBoxServiceSettingsGases_Valve3.Name = "checkBoxServiceSettingsGases_Valve3";
            this.checkBoxServiceSettingsGases_Valve3.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceSettingsGases_Valve4
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Valve4, "checkBoxServiceSettingsGases_Valve4");
            this.checkBoxServiceSettingsGases_Valve4.Name = "checkBoxServiceSettingsGases_Valve4";
            this.checkBoxServiceSettingsGases_Valve4.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceSettingsGases_Valve5
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Valve5, "checkBoxServiceSettingsGases_Valve5");
            this.checkBoxServiceSettingsGases_Valve5.Name = "checkBoxServiceSettingsGases_Valve5";
            this.checkBoxServiceSettingsGases_Valve5.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceSettingsGases_Valve6
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Valve6, "checkBoxServiceSettingsGases_Valve6");
            this.checkBoxServiceSettingsGases_Valve6.Name = "checkBoxServiceSettingsGases_Valve6";
            this.checkBoxServiceSettingsGases_Valve6.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceSettingsGases_Valve7
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Valve7, "checkBoxServiceSettingsGases_Valve7");
            this.checkBoxServiceSettingsGases_Valve7.Name = "checkBoxServiceSettingsGases_Valve7";
            this.checkBoxServiceSettingsGases_Valve7.UseVisualStyleBackColor = true;
            // 
            // pictureBox9
            // 
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox9, resources.GetString("pictureBox9.ToolTip"));
            // 
            // groupBoxServiceSettingsGases_Flows
            // 
            resources.ApplyResources(this.groupBoxServiceSettingsGases_Flows, "groupBoxServiceSettingsGases_Flows");
            this.groupBoxServiceSettingsGases_Flows.Controls.Add(this.tableLayoutPanel29);
            this.groupBoxServiceSettingsGases_Flows.Name = "groupBoxServiceSettingsGases_Flows";
            this.groupBoxServiceSettingsGases_Flows.TabStop = false;
            // 
            // tableLayoutPanel29
            // 
            resources.ApplyResources(this.tableLayoutPanel29, "tableLayoutPanel29");
            this.tableLayoutPanel29.Controls.Add(this.pictureBox35, 2, 2);
            this.tableLayoutPanel29.Controls.Add(this.pictureBox34, 2, 1);
            this.tableLayoutPanel29.Controls.Add(this.pictureBox33, 2, 0);
            this.tableLayoutPanel29.Controls.Add(this.numServiceSettingsGases_FlowAuxiliary, 1, 1);
            this.tableLayoutPanel29.Controls.Add(this.numServiceSettingsGases_FlowPlasma, 1, 0);
            this.tableLayoutPanel29.Controls.Add(this.numServiceSettingsGases_FlowNebulizer, 1, 2);
            this.tableLayoutPanel29.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel29.Controls.Add(this.label19, 0, 1);
            this.tableLayoutPanel29.Controls.Add(this.label22, 0, 2);
            this.tableLayoutPanel29.Name = "tableLayoutPanel29";
            // 
            // pictureBox35
            // 
            resources.ApplyResources(this.pictureBox35, "pictureBox35");
            this.pictureBox35.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox35.Name = "pictureBox35";
            this.pictureBox35.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox35, resources.GetString("pictureBox35.ToolTip"));
            // 
            // pictureBox34
            // 
            resources.ApplyResources(this.pictureBox34, "pictureBox34");
            this.pictureBox34.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox34.Name = "pictureBox34";
            this.pictureBox34.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox34, resources.GetString("pictureBox34.ToolTip"));
            // 
            // pictureBox33
            // 
            resources.ApplyResources(this.pictureBox33, "pictureBox33");
            this.pictureBox33.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox33.Name = "pictureBox33";
            this.pictureBox33.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox33, resources.GetString("pictureBox33.ToolTip"));
            // 
            // numServiceSettingsGases_FlowAuxiliary
            // 
            resources.ApplyResources(this.numServiceSettingsGases_FlowAuxiliary, "numServiceSettingsGases_FlowAuxiliary");
            this.numServiceSettingsGases_FlowAuxiliary.DecimalPlaces = 2;
            this.numServiceSettingsGases_FlowAuxiliary.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numServiceSettingsGases_FlowAuxiliary.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numServiceSettingsGases_FlowAuxiliary.Name = "numServiceSettingsGases_FlowAuxiliary";
            // 
            // numServiceSettingsGases_FlowPlasma
            // 
            resources.ApplyResources(this.numServiceSettingsGases_FlowPlasma, "numServiceSettingsGases_FlowPlasma");
            this.numServiceSettingsGases_FlowPlasma.DecimalPlaces = 2;
            this.numServiceSettingsGases_FlowPlasma.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numServiceSettingsGases_FlowPlasma.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.numServiceSettingsGases_FlowPlasma.Name = "numServiceSettingsGases_FlowPlasma";
            this.numServiceSettingsGases_FlowPlasma.Value = new decimal(new int[] {
            DefaultProbesList,
            0,
            0,
            0});
            // 
            // numServiceSettingsGases_FlowNebulizer
            // 
            resources.ApplyResources(this.numServiceSettingsGases_FlowNebulizer, "numServiceSettingsGases_FlowNebulizer");
            this.numServiceSettingsGases_FlowNebulizer.DecimalPlaces = 2;
            this.numServiceSettingsGases_FlowNebulizer.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numServiceSettingsGases_FlowNebulizer.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numServiceSettingsGases_FlowNebulizer.Name = "numServiceSettingsGases_FlowNebulizer";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // groupBoxServiceSettingsGases_LimitFlows
            // 
            resources.ApplyResources(this.groupBoxServiceSettingsGases_LimitFlows, "groupBoxServiceSettingsGases_LimitFlows");
            this.groupBoxServiceSettingsGases_LimitFlows.Controls.Add(this.tableLayoutPanel27);
            this.groupBoxServiceSettingsGases_LimitFlows.Name = "groupBoxServiceSettingsGases_LimitFlows";
            this.groupBoxServiceSettingsGases_LimitFlows.TabStop = false;
            // 
            // tableLayoutPanel27
            // 
            resources.ApplyResources(this.tableLayoutPanel27, "tableLayoutPanel27");
            this.tableLayoutPanel27.Controls.Add(this.pictureBox38, 2, 2);
            this.tableLayoutPanel27.Controls.Add(this.pictureBox37, 2, 1);
            this.tableLayoutPanel27.Controls.Add(this.pictureBox36, 2, 0);
            this.tableLayoutPanel27.Controls.Add(this.checkBoxServiceSettingsGases_Check_FlowAuxiliary, 0, 1);
            this.tableLayoutPanel27.Controls.Add(this.numServiceSettingsGases_Limit_FlowAuxiliary, 1, 1);
            this.tableLayoutPanel27.Controls.Add(this.numServiceSettingsGases_Limit_FlowPlasma, 1, 0);
            this.tableLayoutPanel27.Controls.Add(this.checkBoxServiceSettingsGases_Check_FlowPlasma, 0, 0);
            this.tableLayoutPanel27.Controls.Add(this.checkBoxServiceSettingsGases_Check_FlowNebulizer, 0, 2);
            this.tableLayoutPanel27.Controls.Add(this.numServiceSettingsGases_Limit_FlowNebulizer, 1, 2);
            this.tableLayoutPanel27.Name = "tableLayoutPanel27";
            // 
            // pictureBox38
            // 
            resources.ApplyResources(this.pictureBox38, "pictureBox38");
            this.pictureBox38.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox38.Name = "pictureBox38";
            this.pictureBox38.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox38, resources.GetString("pictureBox38.ToolTip"));
            // 
            // pictureBox37
            // 
            resources.ApplyResources(this.pictureBox37, "pictureBox37");
            this.pictureBox37.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox37.Name = "pictureBox37";
            this.pictureBox37.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox37, resources.GetString("pictureBox37.ToolTip"));
            // 
            // pictureBox36
            // 
            resources.ApplyResources(this.pictureBox36, "pictureBox36");
            this.pictureBox36.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox36.Name = "pictureBox36";
            this.pictureBox36.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox36, resources.GetString("pictureBox36.ToolTip"));
            // 
            // checkBoxServiceSettingsGases_Check_FlowAuxiliary
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Check_FlowAuxiliary, "checkBoxServiceSettingsGases_Check_FlowAuxiliary");
            this.checkBoxServiceSettingsGases_Check_FlowAuxiliary.Name = "checkBoxServiceSettingsGases_Check_FlowAuxiliary";
            this.checkBoxServiceSettingsGases_Check_FlowAuxiliary.UseVisualStyleBackColor = true;
            // 
            // numServiceSettingsGases_Limit_FlowAuxiliary
            // 
            resources.ApplyResources(this.numServiceSettingsGases_Limit_FlowAuxiliary, "numServiceSettingsGases_Limit_FlowAuxiliary");
            this.numServiceSettingsGases_Limit_FlowAuxiliary.DecimalPlaces = 2;
            this.numServiceSettingsGases_Limit_FlowAuxiliary.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numServiceSettingsGases_Limit_FlowAuxiliary.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numServiceSettingsGases_Limit_FlowAuxiliary.Name = "numServiceSettingsGases_Limit_FlowAuxiliary";
            this.numServiceSettingsGases_Limit_FlowAuxiliary.Value = new decimal(new int[] {
            15,
            0,
            0,
            131072});
            // 
            // numServiceSettingsGases_Limit_FlowPlasma
            // 
            resources.ApplyResources(this.numServiceSettingsGases_Limit_FlowPlasma, "numServiceSettingsGases_Limit_FlowPlasma");
            this.numServiceSettingsGases_Limit_FlowPlasma.DecimalPlaces = 2;
            this.numServiceSettingsGases_Limit_FlowPlasma.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numServiceSettingsGases_Limit_FlowPlasma.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.numServiceSettingsGases_Limit_FlowPlasma.Name = "numServiceSettingsGases_Limit_FlowPlasma";
            this.numServiceSettingsGases_Limit_FlowPlasma.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // checkBoxServiceSettingsGases_Check_FlowPlasma
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Check_FlowPlasma, "checkBoxServiceSettingsGases_Check_FlowPlasma");
            this.checkBoxServiceSettingsGases_Check_FlowPlasma.Name = "checkBoxServiceSettingsGases_Check_FlowPlasma";
            this.checkBoxServiceSettingsGases_Check_FlowPlasma.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceSettingsGases_Check_FlowNebulizer
            // 
            resources.ApplyResources(this.checkBoxServiceSettingsGases_Check_FlowNebulizer, "checkBoxServiceSettingsGases_Check_FlowNebulizer");
            this.checkBoxServiceSettingsGases_Check_FlowNebulizer.Name = "checkBoxServiceSettingsGases_Check_FlowNebulizer";
            this.checkBoxServiceSettingsGases_Check_FlowNebulizer.UseVisualStyleBackColor = true;
            // 
            // numServiceSettingsGases_Limit_FlowNebulizer
            // 
            resources.ApplyResources(this.numServiceSettingsGases_Limit_FlowNebulizer, "numServiceSettingsGases_Limit_FlowNebulizer");
            this.numServiceSettingsGases_Limit_FlowNebulizer.DecimalPlaces = 2;
            this.numServiceSettingsGases_Limit_FlowNebulizer.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numServiceSettingsGases_Limit_FlowNebulizer.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numServiceSettingsGases_Limit_FlowNebulizer.Name = "numServiceSettingsGases_Limit_FlowNebulizer";
            this.numServiceSettingsGases_Limit_FlowNebulizer.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            // 
            // tabPageServiceSettingsPlasmaView
            // 
            this.tabPageServiceSettingsPlasmaView.Controls.Add(this.tableServiceSettingsPlasmaView);
            resources.ApplyResources(this.tabPageServiceSettingsPlasmaView, "tabPageServiceSettingsPlasmaView");
            this.tabPageServiceSettingsPlasmaView.Name = "tabPageServiceSettingsPlasmaView";
            this.tabPageServiceSettingsPlasmaView.UseVisualStyleBackColor = true;
            // 
            // tableServiceSettingsPlasmaView
            // 
            this.tableServiceSettingsPlasmaView.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.tableServiceSettingsPlasmaView, "tableServiceSettingsPlasmaView");
            this.tableServiceSettingsPlasmaView.Controls.Add(this.groupBox5, 1, 0);
            this.tableServiceSettingsPlasmaView.Controls.Add(this.groupBoxMirrorCalibrationRadial, 1, 2);
            this.tableServiceSettingsPlasmaView.Controls.Add(this.checkBoxServiceMirrorCalibration_AllowRadial, 1, 1);
            this.tableServiceSettingsPlasmaView.Name = "tableServiceSettingsPlasmaView";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.tableLayoutPanel3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox42, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.label27, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.label28, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.label29, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_StepSize, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_ZeroValue, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_DefaultValue, 3, 3);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox55, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox56, 4, 2);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox57, 4, 3);
            this.tableLayoutPanel3.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_From, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_To, 3, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBox42
            // 
            resources.ApplyResources(this.pictureBox42, "pictureBox42");
            this.pictureBox42.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox42.Name = "pictureBox42";
            this.pictureBox42.TabStop = false;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.tableLayoutPanel3.SetColumnSpan(this.label27, 3);
            this.label27.Name = "label27";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.tableLayoutPanel3.SetColumnSpan(this.label28, 3);
            this.label28.Name = "label28";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.tableLayoutPanel3.SetColumnSpan(this.label29, 3);
            this.label29.Name = "label29";
            // 
            // numServiceMirrorCalibrationAxial_StepSize
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_StepSize, "numServiceMirrorCalibrationAxial_StepSize");
            this.numServiceMirrorCalibrationAxial_StepSize.DecimalPlaces = 2;
            this.numServiceMirrorCalibrationAxial_StepSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numServiceMirrorCalibrationAxial_StepSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numServiceMirrorCalibrationAxial_StepSize.Name = "numServiceMirrorCalibrationAxial_StepSize";
            this.numServiceMirrorCalibrationAxial_StepSize.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // numServiceMirrorCalibrationAxial_ZeroValue
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_ZeroValue, "numServiceMirrorCalibrationAxial_ZeroValue");
            this.numServiceMirrorCalibrationAxial_ZeroValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationAxial_ZeroValue.Name = "numServiceMirrorCalibrationAxial_ZeroValue";
            this.numServiceMirrorCalibrationAxial_ZeroValue.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // numServiceMirrorCalibrationAxial_DefaultValue
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_DefaultValue, "numServiceMirrorCalibrationAxial_DefaultValue");
            this.numServiceMirrorCalibrationAxial_DefaultValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationAxial_DefaultValue.Name = "numServiceMirrorCalibrationAxial_DefaultValue";
            this.numServiceMirrorCalibrationAxial_DefaultValue.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // pictureBox55
            // 
            resources.ApplyResources(this.pictureBox55, "pictureBox55");
            this.pictureBox55.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox55.Name = "pictureBox55";
            this.pictureBox55.TabStop = false;
            // 
            // pictureBox56
            // 
            resources.ApplyResources(this.pictureBox56, "pictureBox56");
            this.pictureBox56.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox56.Name = "pictureBox56";
            this.pictureBox56.TabStop = false;
            // 
            // pictureBox57
            // 
            resources.ApplyResources(this.pictureBox57, "pictureBox57");
            this.pictureBox57.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox57.Name = "pictureBox57";
            this.pictureBox57.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numServiceMirrorCalibrationAxial_From
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_From, "numServiceMirrorCalibrationAxial_From");
            this.numServiceMirrorCalibrationAxial_From.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationAxial_From.Name = "numServiceMirrorCalibrationAxial_From";
            this.numServiceMirrorCalibrationAxial_From.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // numServiceMirrorCalibrationAxial_To
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_To, "numServiceMirrorCalibrationAxial_To");
            this.numServiceMirrorCalibrationAxial_To.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationAxial_To.Name = "numServiceMirrorCalibrationAxial_To";
            this.numServiceMirrorCalibrationAxial_To.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            // 
            // groupBoxMirrorCalibrationRadial
            // 
            resources.ApplyResources(this.groupBoxMirrorCalibrationRadial, "groupBoxMirrorCalibrationRadial");
            this.groupBoxMirrorCalibrationRadial.Controls.Add(this.tableLayoutPanel9);
            this.groupBoxMirrorCalibrationRadial.Name = "groupBoxMirrorCalibrationRadial";
            this.groupBoxMirrorCalibrationRadial.TabStop = false;
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.label11, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox46, 4, 0);
            this.tableLayoutPanel9.Controls.Add(this.label25, 0, 3);
            this.tableLayoutPanel9.Controls.Add(this.label23, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.label26, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_StepSize, 3, 1);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_ZeroValue, 3, 2);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_DefaultValue, 3, 3);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox52, 4, 1);
            this.tableLayoutPanel9.Controls.Add(this.label13, 2, 0);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox53, 4, 2);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox54, 4, 3);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_From, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_To, 3, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // pictureBox46
            // 
            resources.ApplyResources(this.pictureBox46, "pictureBox46");
            this.pictureBox46.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox46.Name = "pictureBox46";
            this.pictureBox46.TabStop = false;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.tableLayoutPanel9.SetColumnSpan(this.label25, 3);
            this.label25.Name = "label25";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.tableLayoutPanel9.SetColumnSpan(this.label23, 3);
            this.label23.Name = "label23";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.tableLayoutPanel9.SetColumnSpan(this.label26, 3);
            this.label26.Name = "label26";
            // 
            // numServiceMirrorCalibrationRadial_StepSize
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_StepSize, "numServiceMirrorCalibrationRadial_StepSize");
            this.numServiceMirrorCalibrationRadial_StepSize.DecimalPlaces = 2;
            this.numServiceMirrorCalibrationRadial_StepSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numServiceMirrorCalibrationRadial_StepSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numServiceMirrorCalibrationRadial_StepSize.Name = "numServiceMirrorCalibrationRadial_StepSize";
            this.numServiceMirrorCalibrationRadial_StepSize.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // numServiceMirrorCalibrationRadial_ZeroValue
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_ZeroValue, "numServiceMirrorCalibrationRadial_ZeroValue");
            this.numServiceMirrorCalibrationRadial_ZeroValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationRadial_ZeroValue.Name = "numServiceMirrorCalibrationRadial_ZeroValue";
            this.numServiceMirrorCalibrationRadial_ZeroValue.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // numServiceMirrorCalibrationRadial_DefaultValue
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_DefaultValue, "numServiceMirrorCalibrationRadial_DefaultValue");
            this.numServiceMirrorCalibrationRadial_DefaultValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationRadial_DefaultValue.Name = "numServiceMirrorCalibrationRadial_DefaultValue";
            this.numServiceMirrorCalibrationRadial_DefaultValue.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // pictureBox52
            // 
            resources.ApplyResources(this.pictureBox52, "pictureBox52");
            this.pictureBox52.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox52.Name = "pictureBox52";
            this.pictureBox52.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // pictureBox53
            // 
            resources.ApplyResources(this.pictureBox53, "pictureBox53");
            this.pictureBox53.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox53.Name = "pictureBox53";
            this.pictureBox53.TabStop = false;
            // 
            // pictureBox54
            // 
            resources.ApplyResources(this.pictureBox54, "pictureBox54");
            this.pictureBox54.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox54.Name = "pictureBox54";
            this.pictureBox54.TabStop = false;
            // 
            // numServiceMirrorCalibrationRadial_From
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_From, "numServiceMirrorCalibrationRadial_From");
            this.numServiceMirrorCalibrationRadial_From.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationRadial_From.Name = "numServiceMirrorCalibrationRadial_From";
            this.numServiceMirrorCalibrationRadial_From.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numServiceMirrorCalibrationRadial_To
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_To, "numServiceMirrorCalibrationRadial_To");
            this.numServiceMirrorCalibrationRadial_To.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationRadial_To.Name = "numServiceMirrorCalibrationRadial_To";
            this.numServiceMirrorCalibrationRadial_To.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // checkBoxServiceMirrorCalibration_AllowRadial
            // 
            resources.ApplyResources(this.checkBoxServiceMirrorCalibration_AllowRadial, "checkBoxServiceMirrorCalibration_AllowRadial");
            this.checkBoxServiceMirrorCalibration_AllowRadial.Checked = true;
            this.checkBoxServiceMirrorCalibration_AllowRadial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxServiceMirrorCalibration_AllowRadial.Name = "checkBoxServiceMirrorCalibration_AllowRadial";
            this.checkBoxServiceMirrorCalibration_AllowRadial.UseVisualStyleBackColor = true;
            this.checkBoxServiceMirrorCalibration_AllowRadial.CheckedChanged += new System.EventHandler(this.checkBoxServiceMirrorCalibration_AllowRadial_CheckedChanged);
            // 
            // tabPageServiceSettingsMirror
            // 
            this.tabPageServiceSettingsMirror.Controls.Add(this.tableServiceSettingsMirror);
            resources.ApplyResources(this.tabPageServiceSettingsMirror, "tabPageServiceSettingsMirror");
            this.tabPageServiceSettingsMirror.Name = "tabPageServiceSettingsMirror";
            this.tabPageServiceSettingsMirror.UseVisualStyleBackColor = true;
            // 
            // tableServiceSettingsMirror
            // 
            this.tableServiceSettingsMirror.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.tableServiceSettingsMirror, "tableServiceSettingsMirror");
            this.tableServiceSettingsMirror.Controls.Add(this.tableLayoutPanel18, 1, 0);
            this.tableServiceSettingsMirror.Controls.Add(this.tableMirrorServiceSettings, 1, 1);
            this.tableServiceSettingsMirror.Name = "tableServiceSettingsMirror";
            // 
            // tableLayoutPanel18
            // 
            resources.ApplyResources(this.tableLayoutPanel18, "tableLayoutPanel18");
            this.tableLayoutPanel18.Controls.Add(this.pictureBox10, 1, 0);
            this.tableLayoutPanel18.Controls.Add(this.checkBoxMirror_Use, 0, 0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            // 
            // pictureBox10
            // 
            resources.ApplyResources(this.pictureBox10, "pictureBox10");
            this.pictureBox10.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox10, resources.GetString("pictureBox10.ToolTip"));
            // 
            // checkBoxMirror_Use
            // 
            resources.ApplyResources(this.checkBoxMirror_Use, "checkBoxMirror_Use");
            this.checkBoxMirror_Use.Name = "checkBoxMirror_Use";
            this.checkBoxMirror_Use.UseVisualStyleBackColor = true;
            this.checkBoxMirror_Use.CheckedChanged += new System.EventHandler(this.checkBoxMirror_Use_CheckedChanged);
            // 
            // tableMirrorServiceSettings
            // 
            resources.ApplyResources(this.tableMirrorServiceSettings, "tableMirrorServiceSettings");
            this.tableMirrorServiceSettings.Controls.Add(this.tableMirrorManualControl, 0, 0);
            this.tableMirrorServiceSettings.Controls.Add(this.checkBoxMirror_UseDifferentPlasmaViewPositions, 0, 3);
            this.tableMirrorServiceSettings.Controls.Add(this.checkBoxMirror_UseForDarkSignalMeasurement, 0, 2);
            this.tableMirrorServiceSettings.Name = "tableMirrorServiceSettings";
            // 
            // tableMirrorManualControl
            // 
            resources.ApplyResources(this.tableMirrorManualControl, "tableMirrorManualControl");
            this.tableMirrorManualControl.Controls.Add(this.buttonMirrorTestSetPosition, 0, 3);
            this.tableMirrorManualControl.Controls.Add(this.buttonMirrorTestFindZero, 0, 1);
            this.tableMirrorManualControl.Controls.Add(this.numMirrorTestSetPosition, 1, 3);
            this.tableMirrorManualControl.Controls.Add(this.label12, 0, 0);
            this.tableMirrorManualControl.Name = "tableMirrorManualControl";
            // 
            // buttonMirrorTestSetPosition
            // 
            resources.ApplyResources(this.buttonMirrorTestSetPosition, "buttonMirrorTestSetPosition");
            this.buttonMirrorTestSetPosition.Name = "buttonMirrorTestSetPosition";
            this.buttonMirrorTestSetPosition.UseVisualStyleBackColor = true;
            this.buttonMirrorTestSetPosition.Click += new System.EventHandler(this.buttonMirrorTestSetPosition_Click);
            // 
            // buttonMirrorTestFindZero
            // 
            resources.ApplyResources(this.buttonMirrorTestFindZero, "buttonMirrorTestFindZero");
            this.tableMirrorManualControl.SetColumnSpan(this.buttonMirrorTestFindZero, 2);
            this.buttonMirrorTestFindZero.Name = "buttonMirrorTestFindZero";
            this.buttonMirrorTestFindZero.UseVisualStyleBackColor = true;
            this.buttonMirrorTestFindZero.Click += new System.EventHandler(this.buttonMirrorTestFindZero_Click);
            // 
            // numMirrorTestSetPosition
            // 
            resources.ApplyResources(this.numMirrorTestSetPosition, "numMirrorTestSetPosition");
            this.numMirrorTestSetPosition.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numMirrorTestSetPosition.Name = "numMirrorTestSetPosition";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // checkBoxMirror_UseDifferentPlasmaViewPositions
            // 
            resources.ApplyResources(this.checkBoxMirror_UseDifferentPlasmaViewPositions, "checkBoxMirror_UseDifferentPlasmaViewPositions");
            this.checkBoxMirror_UseDifferentPlasmaViewPositions.Name = "checkBoxMirror_UseDifferentPlasmaViewPositions";
            this.checkBoxMirror_UseDifferentPlasmaViewPositions.UseVisualStyleBackColor = true;
            // 
            // checkBoxMirror_UseForDarkSignalMeasurement
            // 
            resources.ApplyResources(this.checkBoxMirror_UseForDarkSignalMeasurement, "checkBoxMirror_UseForDarkSignalMeasurement");
            this.checkBoxMirror_UseForDarkSignalMeasurement.Name = "checkBoxMirror_UseForDarkSignalMeasurement";
            this.checkBoxMirror_UseForDarkSignalMeasurement.UseVisualStyleBackColor = true;
            // 
            // tabPageServiceSettingsStatistics
            // 
            this.tabPageServiceSettingsStatistics.Controls.Add(this.tableServiceSettingsStatistics);
            resources.ApplyResources(this.tabPageServiceSettingsStatistics, "tabPageServiceSettingsStatistics");
            this.tabPageServiceSettingsStatistics.Name = "tabPageServiceSettingsStatistics";
            this.tabPageServiceSettingsStatistics.UseVisualStyleBackColor = true;
            // 
            // tableServiceSettingsStatistics
            // 
            this.tableServiceSettingsStatistics.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.tableServiceSettingsStatistics, "tableServiceSettingsStatistics");
            this.tableServiceSettingsStatistics.Controls.Add(this.groupBox7, 1, 1);
            this.tableServiceSettingsStatistics.Controls.Add(this.groupBox8, 1, 0);
            this.tableServiceSettingsStatistics.Name = "tableServiceSettingsStatistics";
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.tableLayoutPanel20);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // tableLayoutPanel20
            // 
            resources.ApplyResources(this.tableLayoutPanel20, "tableLayoutPanel20");
            this.tableLayoutPanel20.Controls.Add(this.labelServiceSettingsStatistics_PlasmaStarts_Total, 1, 0);
            this.tableLayoutPanel20.Controls.Add(this.label14, 0, 1);
            this.tableLayoutPanel20.Controls.Add(this.label15, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.pictureBox47, 2, 1);
            this.tableLayoutPanel20.Controls.Add(this.pictureBox48, 2, 0);
            this.tableLayoutPanel20.Controls.Add(this.labelServiceSettingsStatistics_PlasmaStarts_Successful, 1, 1);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            // 
            // labelServiceSettingsStatistics_PlasmaStarts_Total
            // 
            resources.ApplyResources(this.labelServiceSettingsStatistics_PlasmaStarts_Total, "labelServiceSettingsStatistics_PlasmaStarts_Total");
            this.labelServiceSettingsStatistics_PlasmaStarts_Total.Name = "labelServiceSettingsStatistics_PlasmaStarts_Total";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // pictureBox47
            // 
            resources.ApplyResources(this.pictureBox47, "pictureBox47");
            this.pictureBox47.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox47.Name = "pictureBox47";
            this.pictureBox47.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox47, resources.GetString("pictureBox47.ToolTip"));
            // 
            // pictureBox48
            // 
            resources.ApplyResources(this.pictureBox48, "pictureBox48");
            this.pictureBox48.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox48.Name = "pictureBox48";
            this.pictureBox48.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox48, resources.GetString("pictureBox48.ToolTip"));
            // 
            // labelServiceSettingsStatistics_PlasmaStarts_Successful
            // 
            resources.ApplyResources(this.labelServiceSettingsStatistics_PlasmaStarts_Successful, "labelServiceSettingsStatistics_PlasmaStarts_Successful");
            this.labelServiceSettingsStatistics_PlasmaStarts_Successful.Name = "labelServiceSettingsStatistics_PlasmaStarts_Successful";
            // 
            // groupBox8
            // 
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.tableLayoutPanel21);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // tableLayoutPanel21
            // 
            resources.ApplyResources(this.tableLayoutPanel21, "tableLayoutPanel21");
            this.tableLayoutPanel21.Controls.Add(this.labelServiceSettingsStatistics_PlasmaWorkingTime_Current, 1, 0);
            this.tableLayoutPanel21.Controls.Add(this.label20, 0, 1);
        }
    }
}
