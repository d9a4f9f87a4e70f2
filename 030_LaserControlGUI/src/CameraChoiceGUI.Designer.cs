using System;

namespace LaserControlGUI
{
    partial class CameraChoiceGUI
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Клиент должен вызвать Dispose() для объекта, когда объект больше не нужен.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraChoiceGUI));
            this.comboBoxResolutionList = new System.Windows.Forms.ComboBox();
            this.labelResolution = new System.Windows.Forms.Label();
            this.buttonCameraProperties = new System.Windows.Forms.Button();
            this.labelSelectedCamera = new System.Windows.Forms.Label();
            this.comboBoxCameras = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxResolutionList
            // 
            resources.ApplyResources(this.comboBoxResolutionList, "comboBoxResolutionList");
            this.comboBoxResolutionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResolutionList.FormattingEnabled = true;
            this.comboBoxResolutionList.Name = "comboBoxResolutionList";
            this.comboBoxResolutionList.SelectedIndexChanged += new System.EventHandler(this.comboBoxResolutionList_SelectedIndexChanged);
            // 
            // labelResolution
            // 
            resources.ApplyResources(this.labelResolution, "labelResolution");
            this.labelResolution.Name = "labelResolution";
            // 
            // buttonCameraProperties
            // 
            resources.ApplyResources(this.buttonCameraProperties, "buttonCameraProperties");
            this.tableLayoutPanel1.SetColumnSpan(this.buttonCameraProperties, 2);
            this.buttonCameraProperties.Name = "buttonCameraProperties";
            this.buttonCameraProperties.UseVisualStyleBackColor = true;
            this.buttonCameraProperties.Click += new System.EventHandler(this.buttonCameraProperties_Click);
            // 
            // labelSelectedCamera
            // 
            resources.ApplyResources(this.labelSelectedCamera, "labelSelectedCamera");
            this.labelSelectedCamera.Name = "labelSelectedCamera";
            // 
            // comboBoxCameras
            // 
            resources.ApplyResources(this.comboBoxCameras, "comboBoxCameras");
            this.comboBoxCameras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCameras.FormattingEnabled = true;
            this.comboBoxCameras.Name = "comboBoxCameras";
            this.comboBoxCameras.SelectedIndexChanged += new System.EventHandler(this.comboBoxCameras_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelSelectedCamera, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCameraProperties, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelResolution, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxResolutionList, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxCameras, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // CameraChoiceGUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CameraChoiceGUI";
            this.Load += new System.EventHandler(this.CameraChoiceGUI_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox comboBoxResolutionList;
        private System.Windows.Forms.Label labelResolution;
        private System.Windows.Forms.Button buttonCameraProperties;
        private System.Windows.Forms.Label labelSelectedCamera;
        private System.Windows.Forms.ComboBox comboBoxCameras;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
