/*
 * Lays out the pump, gas-flow, mirror, multi-exposure and analysis controls, hooking their change
 * events to shared handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AtomPluginNet;

namespace ICPSpectrometerGUI {
	public partial class MainUserControl : AtomPluginNetBaseClass, IMeasurementEventReceiverNet {



		private void InitializeComponentPart2() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
			this.pictureBox8.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox8, resources.GetString("pictureBox8.ToolTip"));
			resources.ApplyResources(this.pictureBox7, "pictureBox7");
			this.pictureBox7.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox7, resources.GetString("pictureBox7.ToolTip"));
			resources.ApplyResources(this.pictureBox6, "pictureBox6");
			this.pictureBox6.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox6, resources.GetString("pictureBox6.ToolTip"));
			resources.ApplyResources(this.numMethodPlasma_FlowSpeed_Auxiliary, "numMethodPlasma_FlowSpeed_Auxiliary");
			this.numMethodPlasma_FlowSpeed_Auxiliary.DecimalPlaces = 2;
			this.numMethodPlasma_FlowSpeed_Auxiliary.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.numMethodPlasma_FlowSpeed_Auxiliary.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numMethodPlasma_FlowSpeed_Auxiliary.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
			this.numMethodPlasma_FlowSpeed_Auxiliary.Name = "numMethodPlasma_FlowSpeed_Auxiliary";
			this.numMethodPlasma_FlowSpeed_Auxiliary.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
			this.numMethodPlasma_FlowSpeed_Auxiliary.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodPlasma_FlowSpeed_Auxiliary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			resources.ApplyResources(this.label73, "label73");
			this.label73.Name = "label73";
			resources.ApplyResources(this.label74, "label74");
			this.label74.Name = "label74";
			resources.ApplyResources(this.numMethodPlasma_FlowSpeed_Nebulizer, "numMethodPlasma_FlowSpeed_Nebulizer");
			this.numMethodPlasma_FlowSpeed_Nebulizer.DecimalPlaces = 2;
			this.numMethodPlasma_FlowSpeed_Nebulizer.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.numMethodPlasma_FlowSpeed_Nebulizer.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numMethodPlasma_FlowSpeed_Nebulizer.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
			this.numMethodPlasma_FlowSpeed_Nebulizer.Name = "numMethodPlasma_FlowSpeed_Nebulizer";
			this.numMethodPlasma_FlowSpeed_Nebulizer.Value = new decimal(new int[] {
            45,
            0,
            0,
            131072});
			this.numMethodPlasma_FlowSpeed_Nebulizer.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodPlasma_FlowSpeed_Nebulizer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			resources.ApplyResources(this.numMethodPlasma_FlowSpeed_Plasma, "numMethodPlasma_FlowSpeed_Plasma");
			this.numMethodPlasma_FlowSpeed_Plasma.DecimalPlaces = 1;
			this.numMethodPlasma_FlowSpeed_Plasma.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.numMethodPlasma_FlowSpeed_Plasma.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numMethodPlasma_FlowSpeed_Plasma.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numMethodPlasma_FlowSpeed_Plasma.Name = "numMethodPlasma_FlowSpeed_Plasma";
			this.numMethodPlasma_FlowSpeed_Plasma.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.numMethodPlasma_FlowSpeed_Plasma.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodPlasma_FlowSpeed_Plasma.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// tabPageEditMethodMain
			// 
			this.tabPageEditMethodMain.Controls.Add(this.tableLayoutPanel28);
			resources.ApplyResources(this.tabPageEditMethodMain, "tabPageEditMethodMain");
			this.tabPageEditMethodMain.Name = "tabPageEditMethodMain";
			this.tabPageEditMethodMain.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel28
			// 
			resources.ApplyResources(this.tableLayoutPanel28, "tableLayoutPanel28");
			this.tableLayoutPanel28.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanel28.Controls.Add(this.groupBoxMethodPump_TwoPumpsMode, 1, 3);
			this.tableLayoutPanel28.Controls.Add(this.tableLayoutPanel8, 1, 0);
			this.tableLayoutPanel28.Controls.Add(this.groupBoxMethodPump_NormalMode_Times, 1, 2);
			this.tableLayoutPanel28.Controls.Add(this.tableMethodPump_NormalMode_General, 1, 1);
			this.tableLayoutPanel28.Name = "tableLayoutPanel28";
			// 
			// groupBoxMethodPump_TwoPumpsMode
			// 
			resources.ApplyResources(this.groupBoxMethodPump_TwoPumpsMode, "groupBoxMethodPump_TwoPumpsMode");
			this.groupBoxMethodPump_TwoPumpsMode.Controls.Add(this.tableLayoutPanel1);
			this.groupBoxMethodPump_TwoPumpsMode.Name = "groupBoxMethodPump_TwoPumpsMode";
			this.groupBoxMethodPump_TwoPumpsMode.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.pictureBox11, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.numMethodProbe_TwoPumpsMode_Time_Minutes, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.label53, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label54, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.label60, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.label61, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label62, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.pictureBox12, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.label63, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.pictureBox22, 3, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// pictureBox11
			// 
			resources.ApplyResources(this.pictureBox11, "pictureBox11");
			this.pictureBox11.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox11, resources.GetString("pictureBox11.ToolTip"));
			// 
			// numMethodProbe_TwoPumpsMode_Time_Minutes
			// 
			resources.ApplyResources(this.numMethodProbe_TwoPumpsMode_Time_Minutes, "numMethodProbe_TwoPumpsMode_Time_Minutes");
			this.numMethodProbe_TwoPumpsMode_Time_Minutes.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.numMethodProbe_TwoPumpsMode_Time_Minutes.Name = "numMethodProbe_TwoPumpsMode_Time_Minutes";
			this.numMethodProbe_TwoPumpsMode_Time_Minutes.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numMethodProbe_TwoPumpsMode_Time_Minutes.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodProbe_TwoPumpsMode_Time_Minutes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// label53
			// 
			resources.ApplyResources(this.label53, "label53");
			this.label53.Name = "label53";
			// 
			// label54
			// 
			resources.ApplyResources(this.label54, "label54");
			this.label54.Name = "label54";
			// 
			// numMethodProbe_TwoPumpsMode_Pump1_StartSpeed
			// 
			resources.ApplyResources(this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed, "numMethodProbe_TwoPumpsMode_Pump1_StartSpeed");
			this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed.DecimalPlaces = 2;
			this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed.Name = "numMethodProbe_TwoPumpsMode_Pump1_StartSpeed";
			this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// label60
			// 
			resources.ApplyResources(this.label60, "label60");
			this.label60.Name = "label60";
			// 
			// label61
			// 
			resources.ApplyResources(this.label61, "label61");
			this.label61.Name = "label61";
			// 
			// label62
			// 
			resources.ApplyResources(this.label62, "label62");
			this.label62.Name = "label62";
			// 
			// pictureBox12
			// 
			resources.ApplyResources(this.pictureBox12, "pictureBox12");
			this.pictureBox12.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox12, resources.GetString("pictureBox12.ToolTip"));
			// 
			// label63
			// 
			resources.ApplyResources(this.label63, "label63");
			this.label63.Name = "label63";
			// 
			// numMethodProbe_TwoPumpsMode_Pump2_StartSpeed
			// 
			resources.ApplyResources(this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed, "numMethodProbe_TwoPumpsMode_Pump2_StartSpeed");
			this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed.DecimalPlaces = 2;
			this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed.Name = "numMethodProbe_TwoPumpsMode_Pump2_StartSpeed";
			this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed
			// 
			resources.ApplyResources(this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed, "numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed");
			this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed.DecimalPlaces = 2;
			this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed.Name = "numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed";
			this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed
			// 
			resources.ApplyResources(this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed, "numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed");
			this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed.DecimalPlaces = 2;
			this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed.Name = "numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed";
			this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// pictureBox22
			// 
			resources.ApplyResources(this.pictureBox22, "pictureBox22");
			this.pictureBox22.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox22.Name = "pictureBox22";
			this.pictureBox22.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox22, resources.GetString("pictureBox22.ToolTip"));
			// 
			// tableLayoutPanel8
			// 
			resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
			this.tableLayoutPanel8.Controls.Add(this.pictureBox5, 1, 0);
			this.tableLayoutPanel8.Controls.Add(this.checkBoxMethodProbe_TwoPumpsMode_Use, 0, 0);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			// 
			// pictureBox5
			// 
			resources.ApplyResources(this.pictureBox5, "pictureBox5");
			this.pictureBox5.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox5, resources.GetString("pictureBox5.ToolTip"));
			// 
			// checkBoxMethodProbe_TwoPumpsMode_Use
			// 
			resources.ApplyResources(this.checkBoxMethodProbe_TwoPumpsMode_Use, "checkBoxMethodProbe_TwoPumpsMode_Use");
			this.checkBoxMethodProbe_TwoPumpsMode_Use.Name = "checkBoxMethodProbe_TwoPumpsMode_Use";
			this.checkBoxMethodProbe_TwoPumpsMode_Use.UseVisualStyleBackColor = true;
			this.checkBoxMethodProbe_TwoPumpsMode_Use.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_TwoPumpsMode_Use_CheckedChanged);
			// 
			// groupBoxMethodPump_NormalMode_Times
			// 
			resources.ApplyResources(this.groupBoxMethodPump_NormalMode_Times, "groupBoxMethodPump_NormalMode_Times");
			this.groupBoxMethodPump_NormalMode_Times.Controls.Add(this.tableLayoutPanel30);
			this.groupBoxMethodPump_NormalMode_Times.Name = "groupBoxMethodPump_NormalMode_Times";
			this.groupBoxMethodPump_NormalMode_Times.TabStop = false;
			// 
			// tableLayoutPanel30
			// 
			resources.ApplyResources(this.tableLayoutPanel30, "tableLayoutPanel30");
			this.tableLayoutPanel30.Controls.Add(this.pictureBox20, 2, 6);
			this.tableLayoutPanel30.Controls.Add(this.pictureBox19, 2, 3);
			this.tableLayoutPanel30.Controls.Add(this.pictureBox16, 2, 0);
			this.tableLayoutPanel30.Controls.Add(this.tableLayoutPanel31, 0, 4);
			this.tableLayoutPanel30.Controls.Add(this.tableLayoutPanel32, 0, 1);
			this.tableLayoutPanel30.Controls.Add(this.numMethodProbe_WashingTime, 1, 3);
			this.tableLayoutPanel30.Controls.Add(this.label55, 0, 0);
			this.tableLayoutPanel30.Controls.Add(this.label56, 0, 3);
			this.tableLayoutPanel30.Controls.Add(this.numMethodProbe_TakeTime, 1, 0);
			this.tableLayoutPanel30.Controls.Add(this.label57, 0, 6);
			this.tableLayoutPanel30.Controls.Add(this.numMethodProbe_StabilizingTime, 1, 6);
			this.tableLayoutPanel30.Name = "tableLayoutPanel30";
			// 
			// pictureBox20
			// 
			resources.ApplyResources(this.pictureBox20, "pictureBox20");
			this.pictureBox20.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox20.Name = "pictureBox20";
			this.pictureBox20.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox20, resources.GetString("pictureBox20.ToolTip"));
			// 
			// pictureBox19
			// 
			resources.ApplyResources(this.pictureBox19, "pictureBox19");
			this.pictureBox19.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox19.Name = "pictureBox19";
			this.pictureBox19.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox19, resources.GetString("pictureBox19.ToolTip"));
			// 
			// pictureBox16
			// 
			resources.ApplyResources(this.pictureBox16, "pictureBox16");
			this.pictureBox16.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox16.Name = "pictureBox16";
			this.pictureBox16.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox16, resources.GetString("pictureBox16.ToolTip"));
			// 
			// tableLayoutPanel31
			// 
			resources.ApplyResources(this.tableLayoutPanel31, "tableLayoutPanel31");
			this.tableLayoutPanel30.SetColumnSpan(this.tableLayoutPanel31, 3);
			this.tableLayoutPanel31.Controls.Add(this.pictureBox18, 1, 0);
			this.tableLayoutPanel31.Controls.Add(this.checkBoxMethodProbe_WashingTurbo, 0, 0);
			this.tableLayoutPanel31.Name = "tableLayoutPanel31";
			// 
			// pictureBox18
			// 
			resources.ApplyResources(this.pictureBox18, "pictureBox18");
			this.pictureBox18.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox18.Name = "pictureBox18";
			this.pictureBox18.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox18, resources.GetString("pictureBox18.ToolTip"));
			// 
			// checkBoxMethodProbe_WashingTurbo
			// 
			resources.ApplyResources(this.checkBoxMethodProbe_WashingTurbo, "checkBoxMethodProbe_WashingTurbo");
			this.checkBoxMethodProbe_WashingTurbo.Checked = true;
			this.checkBoxMethodProbe_WashingTurbo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMethodProbe_WashingTurbo.Name = "checkBoxMethodProbe_WashingTurbo";
			this.checkBoxMethodProbe_WashingTurbo.UseVisualStyleBackColor = true;
			this.checkBoxMethodProbe_WashingTurbo.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
			// 
			// tableLayoutPanel32
			// 
			resources.ApplyResources(this.tableLayoutPanel32, "tableLayoutPanel32");
			this.tableLayoutPanel30.SetColumnSpan(this.tableLayoutPanel32, 3);
			this.tableLayoutPanel32.Controls.Add(this.pictureBox17, 1, 0);
			this.tableLayoutPanel32.Controls.Add(this.checkBoxMethodProbe_TakeTurbo, 0, 0);
			this.tableLayoutPanel32.Name = "tableLayoutPanel32";
			// 
			// pictureBox17
			// 
			resources.ApplyResources(this.pictureBox17, "pictureBox17");
			this.pictureBox17.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox17.Name = "pictureBox17";
			this.pictureBox17.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox17, resources.GetString("pictureBox17.ToolTip"));
			// 
			// checkBoxMethodProbe_TakeTurbo
			// 
			resources.ApplyResources(this.checkBoxMethodProbe_TakeTurbo, "checkBoxMethodProbe_TakeTurbo");
			this.checkBoxMethodProbe_TakeTurbo.Checked = true;
			this.checkBoxMethodProbe_TakeTurbo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMethodProbe_TakeTurbo.Name = "checkBoxMethodProbe_TakeTurbo";
			this.checkBoxMethodProbe_TakeTurbo.UseVisualStyleBackColor = true;
			this.checkBoxMethodProbe_TakeTurbo.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
			// 
			// numMethodProbe_WashingTime
			// 
			resources.ApplyResources(this.numMethodProbe_WashingTime, "numMethodProbe_WashingTime");
			this.numMethodProbe_WashingTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.numMethodProbe_WashingTime.Name = "numMethodProbe_WashingTime";
			this.numMethodProbe_WashingTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numMethodProbe_WashingTime.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodProbe_WashingTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// label55
			// 
			resources.ApplyResources(this.label55, "label55");
			this.label55.Name = "label55";
			// 
			// label56
			// 
			resources.ApplyResources(this.label56, "label56");
			this.label56.Name = "label56";
			// 
			// numMethodProbe_TakeTime
			// 
			resources.ApplyResources(this.numMethodProbe_TakeTime, "numMethodProbe_TakeTime");
			this.numMethodProbe_TakeTime.Name = "numMethodProbe_TakeTime";
			this.numMethodProbe_TakeTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numMethodProbe_TakeTime.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodProbe_TakeTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// label57
			// 
			resources.ApplyResources(this.label57, "label57");
			this.label57.Name = "label57";
			// 
			// numMethodProbe_StabilizingTime
			// 
			resources.ApplyResources(this.numMethodProbe_StabilizingTime, "numMethodProbe_StabilizingTime");
			this.numMethodProbe_StabilizingTime.Name = "numMethodProbe_StabilizingTime";
			this.numMethodProbe_StabilizingTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numMethodProbe_StabilizingTime.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodProbe_StabilizingTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// tableMethodPump_NormalMode_General
			// 
			resources.ApplyResources(this.tableMethodPump_NormalMode_General, "tableMethodPump_NormalMode_General");
			this.tableMethodPump_NormalMode_General.Controls.Add(this.pictureBox39, 2, 1);
			this.tableMethodPump_NormalMode_General.Controls.Add(this.pictureBox15, 2, 0);
			this.tableMethodPump_NormalMode_General.Controls.Add(this.checkBoxMethodProbe_PumpAutoStop, 0, 1);
			this.tableMethodPump_NormalMode_General.Controls.Add(this.label59, 0, 0);
			this.tableMethodPump_NormalMode_General.Controls.Add(this.numMethodProbe_PumpSpeed, 1, 0);
			this.tableMethodPump_NormalMode_General.Name = "tableMethodPump_NormalMode_General";
			// 
			// pictureBox39
			// 
			resources.ApplyResources(this.pictureBox39, "pictureBox39");
			this.pictureBox39.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox39.Name = "pictureBox39";
			this.pictureBox39.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox39, resources.GetString("pictureBox39.ToolTip"));
			// 
			// pictureBox15
			// 
			resources.ApplyResources(this.pictureBox15, "pictureBox15");
			this.pictureBox15.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox15.Name = "pictureBox15";
			this.pictureBox15.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox15, resources.GetString("pictureBox15.ToolTip"));
			// 
			// checkBoxMethodProbe_PumpAutoStop
			// 
			resources.ApplyResources(this.checkBoxMethodProbe_PumpAutoStop, "checkBoxMethodProbe_PumpAutoStop");
			this.checkBoxMethodProbe_PumpAutoStop.Checked = true;
			this.checkBoxMethodProbe_PumpAutoStop.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tableMethodPump_NormalMode_General.SetColumnSpan(this.checkBoxMethodProbe_PumpAutoStop, 2);
			this.checkBoxMethodProbe_PumpAutoStop.Name = "checkBoxMethodProbe_PumpAutoStop";
			this.checkBoxMethodProbe_PumpAutoStop.UseVisualStyleBackColor = true;
			this.checkBoxMethodProbe_PumpAutoStop.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
			// 
			// label59
			// 
			resources.ApplyResources(this.label59, "label59");
			this.label59.Name = "label59";
			// 
			// numMethodProbe_PumpSpeed
			// 
			resources.ApplyResources(this.numMethodProbe_PumpSpeed, "numMethodProbe_PumpSpeed");
			this.numMethodProbe_PumpSpeed.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numMethodProbe_PumpSpeed.Name = "numMethodProbe_PumpSpeed";
			this.numMethodProbe_PumpSpeed.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numMethodProbe_PumpSpeed.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
			this.numMethodProbe_PumpSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// tabPagePlasmaView
			// 
			this.tabPagePlasmaView.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.tabPagePlasmaView, "tabPagePlasmaView");
			this.tabPagePlasmaView.Name = "tabPagePlasmaView";
			this.tabPagePlasmaView.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel17, 1, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// tableLayoutPanel17
			// 
			resources.ApplyResources(this.tableLayoutPanel17, "tableLayoutPanel17");
			this.tableLayoutPanel17.Controls.Add(this.tableMirrorRadialView, 2, 1);
			this.tableLayoutPanel17.Controls.Add(this.tableMirrorAxialView, 0, 1);
			this.tableLayoutPanel17.Controls.Add(this.tableLayoutPanel4, 0, 0);
			this.tableLayoutPanel17.Controls.Add(this.tableLayoutPanel15, 2, 0);
			this.tableLayoutPanel17.Name = "tableLayoutPanel17";
			// 
			// tableMirrorRadialView
			// 
			resources.ApplyResources(this.tableMirrorRadialView, "tableMirrorRadialView");
			this.tableMirrorRadialView.Controls.Add(this.tableLayoutPanel14, 0, 1);
			this.tableMirrorRadialView.Controls.Add(this.trackBarMirrorRadialView, 1, 0);
			this.tableMirrorRadialView.Controls.Add(this.pictureBoxMirrorRadialView, 0, 0);
			this.tableMirrorRadialView.Name = "tableMirrorRadialView";
			// 
			// tableLayoutPanel14
			// 
			resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14");
			this.tableMirrorRadialView.SetColumnSpan(this.tableLayoutPanel14, 2);
			this.tableLayoutPanel14.Controls.Add(this.trackBarPlaceHolder, 0, 0);
			this.tableLayoutPanel14.Controls.Add(this.buttonMirrorRadialViewValueSetNow, 0, 2);
			this.tableLayoutPanel14.Controls.Add(this.numMirrorRadialViewValue, 1, 1);
			this.tableLayoutPanel14.Controls.Add(this.label8, 0, 1);
			this.tableLayoutPanel14.Controls.Add(this.label5, 2, 1);
			this.tableLayoutPanel14.Name = "tableLayoutPanel14";
			// 
			// trackBarPlaceHolder
			// 
			this.tableLayoutPanel14.SetColumnSpan(this.trackBarPlaceHolder, 3);
			resources.ApplyResources(this.trackBarPlaceHolder, "trackBarPlaceHolder");
			this.trackBarPlaceHolder.Maximum = 30;
			this.trackBarPlaceHolder.Name = "trackBarPlaceHolder";
			this.trackBarPlaceHolder.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBarPlaceHolder.Value = 15;
			// 
			// buttonMirrorRadialViewValueSetNow
			// 
			resources.ApplyResources(this.buttonMirrorRadialViewValueSetNow, "buttonMirrorRadialViewValueSetNow");
			this.tableLayoutPanel14.SetColumnSpan(this.buttonMirrorRadialViewValueSetNow, 3);
			this.buttonMirrorRadialViewValueSetNow.Name = "buttonMirrorRadialViewValueSetNow";
			this.buttonMirrorRadialViewValueSetNow.UseVisualStyleBackColor = true;
			this.buttonMirrorRadialViewValueSetNow.Click += new System.EventHandler(this.buttonMirrorRadialViewValueSetNow_Click);
			// 
			// numMirrorRadialViewValue
			// 
			resources.ApplyResources(this.numMirrorRadialViewValue, "numMirrorRadialViewValue");
			this.numMirrorRadialViewValue.DecimalPlaces = 2;
			this.numMirrorRadialViewValue.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numMirrorRadialViewValue.Name = "numMirrorRadialViewValue";
			this.numMirrorRadialViewValue.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
			this.numMirrorRadialViewValue.ValueChanged += new System.EventHandler(this.numMirrorRadialViewValue_ValueChanged);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// trackBarMirrorRadialView
			// 
			resources.ApplyResources(this.trackBarMirrorRadialView, "trackBarMirrorRadialView");
			this.trackBarMirrorRadialView.LargeChange = 1;
			this.trackBarMirrorRadialView.Maximum = 30;
			this.trackBarMirrorRadialView.Name = "trackBarMirrorRadialView";
			this.trackBarMirrorRadialView.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBarMirrorRadialView.Value = 16;
			this.trackBarMirrorRadialView.ValueChanged += new System.EventHandler(this.trackBarMirrorRadialView_ValueChanged);
			// 
			// pictureBoxMirrorRadialView
			// 
			resources.ApplyResources(this.pictureBoxMirrorRadialView, "pictureBoxMirrorRadialView");
			this.pictureBoxMirrorRadialView.Image = global::ICPSpectrometerGUI.Properties.Resources.PlasmaView2;
			this.pictureBoxMirrorRadialView.Name = "pictureBoxMirrorRadialView";
			this.pictureBoxMirrorRadialView.TabStop = false;
			this.pictureBoxMirrorRadialView.Click += new System.EventHandler(this.pictureBoxMirrorRadialView_Click);
			// 
			// tableMirrorAxialView
			// 
			resources.ApplyResources(this.tableMirrorAxialView, "tableMirrorAxialView");
			this.tableMirrorAxialView.Controls.Add(this.pictureBoxMirrorAxialView, 0, 0);
			this.tableMirrorAxialView.Controls.Add(this.tableLayoutPanel16, 0, 1);
			this.tableMirrorAxialView.Name = "tableMirrorAxialView";
			// 
			// pictureBoxMirrorAxialView
			// 
			resources.ApplyResources(this.pictureBoxMirrorAxialView, "pictureBoxMirrorAxialView");
			this.pictureBoxMirrorAxialView.Image = global::ICPSpectrometerGUI.Properties.Resources.PlasmaView1;
			this.pictureBoxMirrorAxialView.Name = "pictureBoxMirrorAxialView";
			this.pictureBoxMirrorAxialView.TabStop = false;
			this.pictureBoxMirrorAxialView.Click += new System.EventHandler(this.pictureBoxMirrorAxialView_Click);
			// 
			// tableLayoutPanel16
			// 
			resources.ApplyResources(this.tableLayoutPanel16, "tableLayoutPanel16");
			this.tableLayoutPanel16.Controls.Add(this.trackBarMirrorAxialView, 0, 0);
			this.tableLayoutPanel16.Controls.Add(this.label1, 0, 1);
			this.tableLayoutPanel16.Controls.Add(this.numMirrorAxialViewValue, 1, 1);
			this.tableLayoutPanel16.Controls.Add(this.label7, 2, 1);
			this.tableLayoutPanel16.Controls.Add(this.buttonMirrorAxialViewValueSetNow, 0, 2);
			this.tableLayoutPanel16.Name = "tableLayoutPanel16";
			// 
			// trackBarMirrorAxialView
			// 
			this.tableLayoutPanel16.SetColumnSpan(this.trackBarMirrorAxialView, 3);
			resources.ApplyResources(this.trackBarMirrorAxialView, "trackBarMirrorAxialView");
			this.trackBarMirrorAxialView.Maximum = 30;
			this.trackBarMirrorAxialView.Name = "trackBarMirrorAxialView";
			this.trackBarMirrorAxialView.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBarMirrorAxialView.Value = 15;
			this.trackBarMirrorAxialView.ValueChanged += new System.EventHandler(this.trackBarMirrorAxialView_ValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// numMirrorAxialViewValue
			// 
			resources.ApplyResources(this.numMirrorAxialViewValue, "numMirrorAxialViewValue");
			this.numMirrorAxialViewValue.DecimalPlaces = 2;
			this.numMirrorAxialViewValue.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numMirrorAxialViewValue.Name = "numMirrorAxialViewValue";
			this.numMirrorAxialViewValue.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.numMirrorAxialViewValue.ValueChanged += new System.EventHandler(this.numMirrorAxialViewValue_ValueChanged);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// buttonMirrorAxialViewValueSetNow
			// 
			resources.ApplyResources(this.buttonMirrorAxialViewValueSetNow, "buttonMirrorAxialViewValueSetNow");
			this.tableLayoutPanel16.SetColumnSpan(this.buttonMirrorAxialViewValueSetNow, 3);
			this.buttonMirrorAxialViewValueSetNow.Name = "buttonMirrorAxialViewValueSetNow";
			this.buttonMirrorAxialViewValueSetNow.UseVisualStyleBackColor = true;
			this.buttonMirrorAxialViewValueSetNow.Click += new System.EventHandler(this.buttonMirrorAxialViewValueSetNow_Click);
			// 
			// tableLayoutPanel4
			// 
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.pictureBox44, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this.radioButtonMirrorAxialView, 1, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			// 
			// pictureBox44
			// 
			resources.ApplyResources(this.pictureBox44, "pictureBox44");
			this.pictureBox44.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox44.Name = "pictureBox44";
			this.pictureBox44.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox44, resources.GetString("pictureBox44.ToolTip"));
			// 
			// radioButtonMirrorAxialView
			// 
			resources.ApplyResources(this.radioButtonMirrorAxialView, "radioButtonMirrorAxialView");
			this.radioButtonMirrorAxialView.Checked = true;
			this.radioButtonMirrorAxialView.Name = "radioButtonMirrorAxialView";
			this.radioButtonMirrorAxialView.TabStop = true;
			this.radioButtonMirrorAxialView.UseVisualStyleBackColor = true;
			this.radioButtonMirrorAxialView.CheckedChanged += new System.EventHandler(this.radioButtonMirrorAxialView_CheckedChanged);
			// 
			// tableLayoutPanel15
			// 
			resources.ApplyResources(this.tableLayoutPanel15, "tableLayoutPanel15");
			this.tableLayoutPanel15.Controls.Add(this.pictureBox45, 2, 0);
			this.tableLayoutPanel15.Controls.Add(this.radioButtonMirrorRadialView, 1, 0);
			this.tableLayoutPanel15.Name = "tableLayoutPanel15";
			// 
			// pictureBox45
			// 
			resources.ApplyResources(this.pictureBox45, "pictureBox45");
			this.pictureBox45.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox45.Name = "pictureBox45";
			this.pictureBox45.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox45, resources.GetString("pictureBox45.ToolTip"));
			// 
			// radioButtonMirrorRadialView
			// 
			resources.ApplyResources(this.radioButtonMirrorRadialView, "radioButtonMirrorRadialView");
			this.radioButtonMirrorRadialView.Name = "radioButtonMirrorRadialView";
			this.radioButtonMirrorRadialView.TabStop = true;
			this.radioButtonMirrorRadialView.UseVisualStyleBackColor = true;
			this.radioButtonMirrorRadialView.CheckedChanged += new System.EventHandler(this.radioButtonMirrorRadialView_CheckedChanged);
			// 
			// tabPageEditMethodMultiExposition
			// 
			this.tabPageEditMethodMultiExposition.Controls.Add(this.tableLayoutPanel23);
			resources.ApplyResources(this.tabPageEditMethodMultiExposition, "tabPageEditMethodMultiExposition");
			this.tabPageEditMethodMultiExposition.Name = "tabPageEditMethodMultiExposition";
			this.tabPageEditMethodMultiExposition.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel23
			// 
			resources.ApplyResources(this.tableLayoutPanel23, "tableLayoutPanel23");
			this.tableLayoutPanel23.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanel23.Controls.Add(this.tableLayoutPanel25, 1, 0);
			this.tableLayoutPanel23.Controls.Add(this.tableLayoutPanel37, 1, 1);
			this.tableLayoutPanel23.Name = "tableLayoutPanel23";
			// 
			// tableLayoutPanel25
			// 
			resources.ApplyResources(this.tableLayoutPanel25, "tableLayoutPanel25");
			this.tableLayoutPanel25.Controls.Add(this.pictureBox25, 1, 0);
			this.tableLayoutPanel25.Controls.Add(this.checkBoxMethodMultiExposition_IUse, 0, 0);
			this.tableLayoutPanel25.Name = "tableLayoutPanel25";
			// 
			// pictureBox25
			// 
			resources.ApplyResources(this.pictureBox25, "pictureBox25");
			this.pictureBox25.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
			this.pictureBox25.Name = "pictureBox25";
			this.pictureBox25.TabStop = false;
			this.toolTipHint.SetToolTip(this.pictureBox25, resources.GetString("pictureBox25.ToolTip"));
			// 
			// checkBoxMethodMultiExposition_IUse
			// 
			resources.ApplyResources(this.checkBoxMethodMultiExposition_IUse, "checkBoxMethodMultiExposition_IUse");
			this.checkBoxMethodMultiExposition_IUse.Name = "checkBoxMethodMultiExposition_IUse";
			this.checkBoxMethodMultiExposition_IUse.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel37
			// 
			resources.ApplyResources(this.tableLayoutPanel37, "tableLayoutPanel37");
			this.tableLayoutPanel37.Controls.Add(this.gridMethodMultiExposition_Steps, 0, 0);
			this.tableLayoutPanel37.Name = "tableLayoutPanel37";
			// 
			// gridMethodMultiExposition_Steps
			// 
			this.gridMethodMultiExposition_Steps.AllowUserToAddRows = false;
			this.gridMethodMultiExposition_Steps.AllowUserToDeleteRows = false;
			this.gridMethodMultiExposition_Steps.AllowUserToResizeRows = false;
			this.gridMethodMultiExposition_Steps.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.gridMethodMultiExposition_Steps.BackgroundColor = System.Drawing.SystemColors.Control;
			this.gridMethodMultiExposition_Steps.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridMethodMultiExposition_Steps.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.gridMethodMultiExposition_Steps.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridMethodMultiExposition_Steps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
			resources.ApplyResources(this.gridMethodMultiExposition_Steps, "gridMethodMultiExposition_Steps");
			this.gridMethodMultiExposition_Steps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.gridMethodMultiExposition_Steps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRegimeShow,
            this.ColumnRegime,
            this.ColumnTime,
            this.ColumnFreqDivShow,
            this.ColumnFreqDiv});
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridMethodMultiExposition_Steps.DefaultCellStyle = dataGridViewCellStyle15;
			this.gridMethodMultiExposition_Steps.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.gridMethodMultiExposition_Steps.EnableHeadersVisualStyles = false;
			this.gridMethodMultiExposition_Steps.Name = "gridMethodMultiExposition_Steps";
			this.gridMethodMultiExposition_Steps.RowHeadersVisible = false;
			this.gridMethodMultiExposition_Steps.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
			this.gridMethodMultiExposition_Steps.RowsDefaultCellStyle = dataGridViewCellStyle16;
			this.gridMethodMultiExposition_Steps.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.gridMethodMultiExposition_Steps.RowTemplate.Height = 48;
			this.gridMethodMultiExposition_Steps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridMethodMultiExposition_Steps.ShowEditingIcon = false;
			this.gridMethodMultiExposition_Steps.ShowRowErrors = false;
			// 
			// ColumnRegimeShow
			// 
			this.ColumnRegimeShow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.ColumnRegimeShow, "ColumnRegimeShow");
			this.ColumnRegimeShow.Name = "ColumnRegimeShow";
			this.ColumnRegimeShow.ReadOnly = true;
			this.ColumnRegimeShow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnRegime
			// 
			this.ColumnRegime.AutoComplete = false;
			this.ColumnRegime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnRegime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			resources.ApplyResources(this.ColumnRegime, "ColumnRegime");
			this.ColumnRegime.Name = "ColumnRegime";
			// 
			// ColumnTime
			// 
			this.ColumnTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.ColumnTime, "ColumnTime");
			this.ColumnTime.Name = "ColumnTime";
			this.ColumnTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnFreqDivShow
			// 
			this.ColumnFreqDivShow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.ColumnFreqDivShow, "ColumnFreqDivShow");
			this.ColumnFreqDivShow.Name = "ColumnFreqDivShow";
			this.ColumnFreqDivShow.ReadOnly = true;
			this.ColumnFreqDivShow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnFreqDiv
			// 
			this.ColumnFreqDiv.AutoComplete = false;
			this.ColumnFreqDiv.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnFreqDiv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			resources.ApplyResources(this.ColumnFreqDiv, "ColumnFreqDiv");
			this.ColumnFreqDiv.MaxDropDownItems = 10;
			this.ColumnFreqDiv.Name = "ColumnFreqDiv";
			// 
			// tableLayoutPanel19
			// 
			resources.ApplyResources(this.tableLayoutPanel19, "tableLayoutPanel19");
			this.tableLayoutPanel19.Controls.Add(this.buttonEditMethodSaveAs, 2, 0);
			this.tableLayoutPanel19.Controls.Add(this.buttonEditMethodSave, 1, 0);
			this.tableLayoutPanel19.Controls.Add(this.buttonEditMethodCancel, 3, 0);
			this.tableLayoutPanel19.Name = "tableLayoutPanel19";
			// 
			// buttonEditMethodSaveAs
			// 
			resources.ApplyResources(this.buttonEditMethodSaveAs, "buttonEditMethodSaveAs");
			this.buttonEditMethodSaveAs.ImageList = this.imagesMain;
			this.buttonEditMethodSaveAs.Name = "buttonEditMethodSaveAs";
			this.buttonEditMethodSaveAs.UseVisualStyleBackColor = true;
			this.buttonEditMethodSaveAs.Click += new System.EventHandler(this.buttonEditMethodSaveAs_Click);
			// 
			// buttonEditMethodSave
			// 
			resources.ApplyResources(this.buttonEditMethodSave, "buttonEditMethodSave");
			this.buttonEditMethodSave.ImageList = this.imagesMain;
			this.buttonEditMethodSave.Name = "buttonEditMethodSave";
			this.buttonEditMethodSave.UseVisualStyleBackColor = true;
			this.buttonEditMethodSave.Click += new System.EventHandler(this.buttonEditMethodSave_Click);
			// 
			// buttonEditMethodCancel
			// 
			resources.ApplyResources(this.buttonEditMethodCancel, "buttonEditMethodCancel");
			this.buttonEditMethodCancel.ImageList = this.imagesMain;
			this.buttonEditMethodCancel.Name = "buttonEditMethodCancel";
			this.buttonEditMethodCancel.UseVisualStyleBackColor = true;
			this.buttonEditMethodCancel.Click += new System.EventHandler(this.buttonEditMethodCancel_Click);
			// 
			// tabPageAnalysis
			// 
			this.tabPageAnalysis.Controls.Add(this.tablePageAnalysis);
			resources.ApplyResources(this.tabPageAnalysis, "tabPageAnalysis");
			this.tabPageAnalysis.Name = "tabPageAnalysis";
			this.tabPageAnalysis.Tag = "Проведение анализа";
			this.tabPageAnalysis.UseVisualStyleBackColor = true;
			// 
			// tablePageAnalysis
			// 
			resources.ApplyResources(this.tablePageAnalysis, "tablePageAnalysis");
			this.tablePageAnalysis.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tablePageAnalysis.Controls.Add(this.tablePlan, 0, 1);
			this.tablePageAnalysis.Controls.Add(this.tableMeasurementsTop, 0, 0);
			this.tablePageAnalysis.Name = "tablePageAnalysis";
			// 
			// tablePlan
			// 
			resources.ApplyResources(this.tablePlan, "tablePlan");
			this.tablePlan.Controls.Add(this.gridProbes, 0, 1);
			this.tablePlan.Controls.Add(this.tableStepsEdit, 0, 0);
			this.tablePlan.Name = "tablePlan";
			// 
			// gridProbes
			// 
			this.gridProbes.AllowUserToAddRows = false;
			this.gridProbes.AllowUserToDeleteRows = false;
			this.gridProbes.AllowUserToResizeRows = false;
			dataGridViewCellStyle17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(243)))));
			this.gridProbes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle17;
			this.gridProbes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.gridProbes.BackgroundColor = System.Drawing.Color.White;
			this.gridProbes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridProbes.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.gridProbes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(114)))), ((int)(((byte)(196)))));
			dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			dataGridViewCellStyle18.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridProbes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
			resources.ApplyResources(this.gridProbes, "gridProbes");
			this.gridProbes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.gridProbes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIndex,
            this.ColumnName,
            this.ColumnParallelsCount,
            this.ColumnParallelsDone});
			this.gridProbes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.gridProbes.EnableHeadersVisualStyles = false;
			this.gridProbes.GridColor = System.Drawing.Color.White;
			this.gridProbes.Name = "gridProbes";
			this.gridProbes.RowHeadersVisible = false;
			this.gridProbes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(235)))), ((int)(((byte)(244)))));
			this.gridProbes.RowsDefaultCellStyle = dataGridViewCellStyle19;
			this.gridProbes.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.gridProbes.RowTemplate.Height = 54;
			this.gridProbes.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.gridProbes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridProbes.ShowEditingIcon = false;
			this.gridProbes.ShowRowErrors = false;
			this.gridProbes.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridProbes_CellValidating);
			this.gridProbes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProbes_CellValueChanged);
			this.gridProbes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridProbes_DataError);
			this.gridProbes.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.gridProbes_RowStateChanged);
			this.gridProbes.SelectionChanged += new System.EventHandler(this.gridProbes_SelectionChanged);
			// 
			// ColumnIndex
			// 
			this.ColumnIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.ColumnIndex.FillWeight = 50F;
			resources.ApplyResources(this.ColumnIndex, "ColumnIndex");
			this.ColumnIndex.Name = "ColumnIndex";
			this.ColumnIndex.ReadOnly = true;
			this.ColumnIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnName
			// 
			this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnName.FillWeight = 120F;
			resources.ApplyResources(this.ColumnName, "ColumnName");
			this.ColumnName.Name = "ColumnName";
			this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnParallelsCount
			// 
			this.ColumnParallelsCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.ColumnParallelsCount.FillWeight = 120F;
			resources.ApplyResources(this.ColumnParallelsCount, "ColumnParallelsCount");
			this.ColumnParallelsCount.Name = "ColumnParallelsCount";
			this.ColumnParallelsCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnParallelsDone
			// 
			this.ColumnParallelsDone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.ColumnParallelsDone.FillWeight = 120F;
			resources.ApplyResources(this.ColumnParallelsDone, "ColumnParallelsDone");
			this.ColumnParallelsDone.Name = "ColumnParallelsDone";
			this.ColumnParallelsDone.ReadOnly = true;
			this.ColumnParallelsDone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// tableStepsEdit
			// 
			resources.ApplyResources(this.tableStepsEdit, "tableStepsEdit");
			this.tableStepsEdit.Controls.Add(this.buttonProbesAddBlank, 1, 0);
			this.tableStepsEdit.Controls.Add(this.buttonProbesRemove, 2, 0);
			this.tableStepsEdit.Controls.Add(this.buttonProbesAdd, 0, 0);
			this.tableStepsEdit.Controls.Add(this.buttonProbesMoveUp, 5, 0);
			this.tableStepsEdit.Controls.Add(this.buttonProbesMoveDown, 6, 0);
			this.tableStepsEdit.Controls.Add(this.dropDownButtonImport, 3, 0);
			this.tableStepsEdit.Name = "tableStepsEdit";
			// 
			// buttonProbesAddBlank
			// 
			resources.ApplyResources(this.buttonProbesAddBlank, "buttonProbesAddBlank");
			this.buttonProbesAddBlank.ImageList = this.imagesMain;
			this.buttonProbesAddBlank.Name = "buttonProbesAddBlank";
			this.toolTipButtons.SetToolTip(this.buttonProbesAddBlank, resources.GetString("buttonProbesAddBlank.ToolTip"));
			this.buttonProbesAddBlank.UseVisualStyleBackColor = true;
			this.buttonProbesAddBlank.Click += new System.EventHandler(this.buttonProbesAddBlank_Click);
			// 
			// buttonProbesRemove
			// 
			resources.ApplyResources(this.buttonProbesRemove, "buttonProbesRemove");
			this.buttonProbesRemove.ImageList = this.imagesMain;
			this.buttonProbesRemove.Name = "buttonProbesRemove";
			this.toolTipButtons.SetToolTip(this.buttonProbesRemove, resources.GetString("buttonProbesRemove.ToolTip"));
			this.buttonProbesRemove.UseVisualStyleBackColor = true;
			this.buttonProbesRemove.Click += new System.EventHandler(this.buttonProbesRemove_Click);
			// 
			// buttonProbesAdd
			// 
			resources.ApplyResources(this.buttonProbesAdd, "buttonProbesAdd");
			this.buttonProbesAdd.ImageList = this.imagesMain;
			this.buttonProbesAdd.Name = "buttonProbesAdd";
			this.toolTipButtons.SetToolTip(this.buttonProbesAdd, resources.GetString("buttonProbesAdd.ToolTip"));
			this.buttonProbesAdd.UseVisualStyleBackColor = true;
			this.buttonProbesAdd.Click += new System.EventHandler(this.buttonProbesAdd_Click);
			// 
			// buttonProbesMoveUp
			// 
			resources.ApplyResources(this.buttonProbesMoveUp, "buttonProbesMoveUp");
			this.buttonProbesMoveUp.ImageList = this.imagesMain;
			this.buttonProbesMoveUp.Name = "buttonProbesMoveUp";
			this.toolTipButtons.SetToolTip(this.buttonProbesMoveUp, resources.GetString("buttonProbesMoveUp.ToolTip"));
			this.buttonProbesMoveUp.UseVisualStyleBackColor = true;
			this.buttonProbesMoveUp.Click += new System.EventHandler(this.buttonProbesMoveUp_Click);
			// 
			// buttonProbesMoveDown
			// 
			resources.ApplyResources(this.buttonProbesMoveDown, "buttonProbesMoveDown");
			this.buttonProbesMoveDown.ImageList = this.imagesMain;
			this.buttonProbesMoveDown.Name = "buttonProbesMoveDown";
			this.toolTipButtons.SetToolTip(this.buttonProbesMoveDown, resources.GetString("buttonProbesMoveDown.ToolTip"));
			this.buttonProbesMoveDown.UseVisualStyleBackColor = true;
			this.buttonProbesMoveDown.Click += new System.EventHandler(this.buttonProbesMoveDown_Click);
			// 
			// dropDownButtonImport
			// 
			resources.ApplyResources(this.dropDownButtonImport, "dropDownButtonImport");
			this.dropDownButtonImport.ImageList = this.imagesMain;
			this.dropDownButtonImport.Menu = this.contextMenuStripProbesImport;
			this.dropDownButtonImport.Name = "dropDownButtonImport";
			this.toolTipButtons.SetToolTip(this.dropDownButtonImport, resources.GetString("dropDownButtonImport.ToolTip"));
			this.dropDownButtonImport.UseVisualStyleBackColor = true;
			// 
			// contextMenuStripProbesImport
			// 
			resources.ApplyResources(this.contextMenuStripProbesImport, "contextMenuStripProbesImport");
			this.contextMenuStripProbesImport.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.contextMenuStripProbesImport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemProbeImport_FromTable,
            this.toolStripMenuItemProbeImport_FromClipboard});
			this.contextMenuStripProbesImport.Name = "contextMenuStripProbesImport";
			// 
			// toolStripMenuItemProbeImport_FromTable
			// 
			this.toolStripMenuItemProbeImport_FromTable.Image = global::ICPSpectrometerGUI.Properties.Resources.appointment;
			this.toolStripMenuItemProbeImport_FromTable.Name = "toolStripMenuItemProbeImport_FromTable";
			resources.ApplyResources(this.toolStripMenuItemProbeImport_FromTable, "toolStripMenuItemProbeImport_FromTable");
			this.toolStripMenuItemProbeImport_FromTable.Click += new System.EventHandler(this.toolStripMenuItemProbeImport_FromTable_Click);
			// 
			// toolStripMenuItemProbeImport_FromClipboard
			// 
			this.toolStripMenuItemProbeImport_FromClipboard.Image = global::ICPSpectrometerGUI.Properties.Resources.editpaste;
			this.toolStripMenuItemProbeImport_FromClipboard.Name = "toolStripMenuItemProbeImport_FromClipboard";
			resources.ApplyResources(this.toolStripMenuItemProbeImport_FromClipboard, "toolStripMenuItemProbeImport_FromClipboard");
			this.toolStripMenuItemProbeImport_FromClipboard.Click += new System.EventHandler(this.toolStripMenuItemProbeImport_FromClipboard_Click);
			// 
			// tableMeasurementsTop
			// 
			resources.ApplyResources(this.tableMeasurementsTop, "tableMeasurementsTop");
			this.tableMeasurementsTop.Controls.Add(this.tableMeasurementsProgress, 0, 0);
			this.tableMeasurementsTop.Controls.Add(this.tableMeasurementProgressTotal, 0, 1);
			this.tableMeasurementsTop.Controls.Add(this.tableMeasurementsButtons, 0, 0);
			this.tableMeasurementsTop.Name = "tableMeasurementsTop";
			// 
			// tableMeasurementsProgress
			// 
			resources.ApplyResources(this.tableMeasurementsProgress, "tableMeasurementsProgress");
			this.tableMeasurementsProgress.Controls.Add(this.tableAnalysisCommandsBorder, 0, 0);
			this.tableMeasurementsProgress.Name = "tableMeasurementsProgress";
			// 
			// tableAnalysisCommandsBorder
			// 
			resources.ApplyResources(this.tableAnalysisCommandsBorder, "tableAnalysisCommandsBorder");
			this.tableAnalysisCommandsBorder.Controls.Add(this.tableMeasurementsProgressCommandsInner, 0, 0);
			this.tableAnalysisCommandsBorder.Name = "tableAnalysisCommandsBorder";
			// 
			// tableMeasurementsProgressCommandsInner
			// 
			resources.ApplyResources(this.tableMeasurementsProgressCommandsInner, "tableMeasurementsProgressCommandsInner");
			this.tableMeasurementsProgressCommandsInner.BackColor = System.Drawing.Color.LightCyan;
			this.tableMeasurementsProgressCommandsInner.Controls.Add(this.labelAnalysisCommandText, 0, 0);
			this.tableMeasurementsProgressCommandsInner.Controls.Add(this.panelAnalysisCommand, 0, 1);
			this.tableMeasurementsProgressCommandsInner.Name = "tableMeasurementsProgressCommandsInner";
			// 
			// labelAnalysisCommandText
			// 
			resources.ApplyResources(this.labelAnalysisCommandText, "labelAnalysisCommandText");
			this.labelAnalysisCommandText.Name = "labelAnalysisCommandText";
			// 
			// panelAnalysisCommand
			// 
			this.panelAnalysisCommand.Controls.Add(this.panelAnalysisCommandContinue);
			this.panelAnalysisCommand.Controls.Add(this.panelAnalysisCommandPlasmaOff);
			this.panelAnalysisCommand.Controls.Add(this.panelAnalysisCommandProgressor);
			resources.ApplyResources(this.panelAnalysisCommand, "panelAnalysisCommand");
			this.panelAnalysisCommand.Name = "panelAnalysisCommand";
			// 
			// panelAnalysisCommandContinue
			// 
			this.panelAnalysisCommandContinue.Controls.Add(this.tableAnalysisCommandContinue);
			resources.ApplyResources(this.panelAnalysisCommandContinue, "panelAnalysisCommandContinue");
			this.panelAnalysisCommandContinue.Name = "panelAnalysisCommandContinue";
			// 
			// tableAnalysisCommandContinue
			// 
			resources.ApplyResources(this.tableAnalysisCommandContinue, "tableAnalysisCommandContinue");
			this.tableAnalysisCommandContinue.Controls.Add(this.buttonAnalysisCommandButton, 1, 1);
			this.tableAnalysisCommandContinue.Name = "tableAnalysisCommandContinue";
			// 
			// buttonAnalysisCommandButton
			// 
			resources.ApplyResources(this.buttonAnalysisCommandButton, "buttonAnalysisCommandButton");
			this.buttonAnalysisCommandButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
			this.buttonAnalysisCommandButton.ForeColor = System.Drawing.Color.White;
			this.buttonAnalysisCommandButton.ImageList = this.imagesMain;
			this.buttonAnalysisCommandButton.Name = "buttonAnalysisCommandButton";
			this.buttonAnalysisCommandButton.UseVisualStyleBackColor = false;
			this.buttonAnalysisCommandButton.Click += new System.EventHandler(this.buttonAnalysisCommandButton_Click);
			// 
			// panelAnalysisCommandPlasmaOff
			// 
			this.panelAnalysisCommandPlasmaOff.Controls.Add(this.tableAnalysisCommandPlasmaOff);
			resources.ApplyResources(this.panelAnalysisCommandPlasmaOff, "panelAnalysisCommandPlasmaOff");
			this.panelAnalysisCommandPlasmaOff.Name = "panelAnalysisCommandPlasmaOff";
			// 
			// tableAnalysisCommandPlasmaOff
			// 
			resources.ApplyResources(this.tableAnalysisCommandPlasmaOff, "tableAnalysisCommandPlasmaOff");
			this.tableAnalysisCommandPlasmaOff.Controls.Add(this.buttonAnalysisPlasmaStopAfterFinished, 1, 1);
			this.tableAnalysisCommandPlasmaOff.Name = "tableAnalysisCommandPlasmaOff";
			// 
			// buttonAnalysisPlasmaStopAfterFinished
			// 
			resources.ApplyResources(this.buttonAnalysisPlasmaStopAfterFinished, "buttonAnalysisPlasmaStopAfterFinished");
			this.buttonAnalysisPlasmaStopAfterFinished.BackColor = System.Drawing.Color.OrangeRed;
			this.buttonAnalysisPlasmaStopAfterFinished.ForeColor = System.Drawing.Color.White;
			this.buttonAnalysisPlasmaStopAfterFinished.ImageList = this.imagesMain;
			this.buttonAnalysisPlasmaStopAfterFinished.Name = "buttonAnalysisPlasmaStopAfterFinished";
			this.buttonAnalysisPlasmaStopAfterFinished.UseVisualStyleBackColor = false;
			this.buttonAnalysisPlasmaStopAfterFinished.Click += new System.EventHandler(this.buttonPlasmaStopAfterFinished_Click);
			// 
			// panelAnalysisCommandProgressor
			// 
			this.panelAnalysisCommandProgressor.Controls.Add(this.tableAnalysisCommandProgressor);
			resources.ApplyResources(this.panelAnalysisCommandProgressor, "panelAnalysisCommandProgressor");
			this.panelAnalysisCommandProgressor.Name = "panelAnalysisCommandProgressor";
			// 
			// tableAnalysisCommandProgressor
			// 
			resources.ApplyResources(this.tableAnalysisCommandProgressor, "tableAnalysisCommandProgressor");
			this.tableAnalysisCommandProgressor.Controls.Add(this.progressBarAnalysisState, 1, 1);
			this.tableAnalysisCommandProgressor.Name = "tableAnalysisCommandProgressor";
			// 
			// progressBarAnalysisState
			// 
			resources.ApplyResources(this.progressBarAnalysisState, "progressBarAnalysisState");
			this.progressBarAnalysisState.Maximum = 1000;
			this.progressBarAnalysisState.Name = "progressBarAnalysisState";
			// 
			// tableMeasurementProgressTotal
			// 
			resources.ApplyResources(this.tableMeasurementProgressTotal, "tableMeasurementProgressTotal");
			this.tableMeasurementsTop.SetColumnSpan(this.tableMeasurementProgressTotal, 2);
			this.tableMeasurementProgressTotal.Controls.Add(this.tableLayoutPanel10, 0, 0);
			this.tableMeasurementProgressTotal.Name = "tableMeasurementProgressTotal";
			// 
			// tableLayoutPanel10
			// 
			resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
			this.tableLayoutPanel10.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanel10.Controls.Add(this.analysisTotalProgressBar, 0, 1);
			this.tableLayoutPanel10.Controls.Add(this.labelTotalProgressText, 0, 0);
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			// 
			// analysisTotalProgressBar
			// 
			resources.ApplyResources(this.analysisTotalProgressBar, "analysisTotalProgressBar");
		}
	}
}
