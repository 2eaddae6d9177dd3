namespace ICExpress
{
    partial class OptionsDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelConfigFolder = new System.Windows.Forms.Label();
            this.textBoxConfigFolder = new System.Windows.Forms.TextBox();
            this.labelPictureFolder = new System.Windows.Forms.Label();
            this.textBoxPictureFolder = new System.Windows.Forms.TextBox();
            this.labelCameraCount = new System.Windows.Forms.Label();
            this.numericUpDownCameraCount = new System.Windows.Forms.NumericUpDown();
            this.labelColumns = new System.Windows.Forms.Label();
            this.numericUpDownColumns = new System.Windows.Forms.NumericUpDown();
            this.labelSecondsToCapture = new System.Windows.Forms.Label();
            this.numericUpDownSecondsToCapture = new System.Windows.Forms.NumericUpDown();
            this.labelRunningMode = new System.Windows.Forms.Label();
            this.comboBoxRunningMode = new System.Windows.Forms.ComboBox();
            this.labelSoftwareTriggerFrequency = new System.Windows.Forms.Label();
            this.numericUpDownSoftwareTriggerFrequency = new System.Windows.Forms.NumericUpDown();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.checkBoxCameraSubDirs = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCameraCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSecondsToCapture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSoftwareTriggerFrequency)).BeginInit();
            this.SuspendLayout();
            // 
            // labelConfigFolder
            // 
            this.labelConfigFolder.AutoSize = true;
            this.labelConfigFolder.Location = new System.Drawing.Point(12, 15);
            this.labelConfigFolder.Name = "labelConfigFolder";
            this.labelConfigFolder.Size = new System.Drawing.Size(110, 13);
            this.labelConfigFolder.TabIndex = 0;
            this.labelConfigFolder.Text = "Configuration folder";
            // 
            // textBoxConfigFolder
            // 
            this.textBoxConfigFolder.Location = new System.Drawing.Point(150, 12);
            this.textBoxConfigFolder.Name = "textBoxConfigFolder";
            this.textBoxConfigFolder.Size = new System.Drawing.Size(250, 20);
            this.textBoxConfigFolder.TabIndex = 1;
            // 
            // labelPictureFolder
            // 
            this.labelPictureFolder.AutoSize = true;
            this.labelPictureFolder.Location = new System.Drawing.Point(12, 41);
            this.labelPictureFolder.Name = "labelPictureFolder";
            this.labelPictureFolder.Size = new System.Drawing.Size(110, 13);
            this.labelPictureFolder.TabIndex = 2;
            this.labelPictureFolder.Text = "Picture folder";
            // 
            // textBoxPictureFolder
            // 
            this.textBoxPictureFolder.Location = new System.Drawing.Point(150, 38);
            this.textBoxPictureFolder.Name = "textBoxPictureFolder";
            this.textBoxPictureFolder.Size = new System.Drawing.Size(250, 20);
            this.textBoxPictureFolder.TabIndex = 3;
            // 
            // labelCameraCount
            // 
            this.labelCameraCount.AutoSize = true;
            this.labelCameraCount.Location = new System.Drawing.Point(12, 67);
            this.labelCameraCount.Name = "labelCameraCount";
            this.labelCameraCount.Size = new System.Drawing.Size(110, 13);
            this.labelCameraCount.TabIndex = 4;
            this.labelCameraCount.Text = "Cameras";
            // 
            // numericUpDownCameraCount
            // 
            this.numericUpDownCameraCount.Location = new System.Drawing.Point(150, 64);
            this.numericUpDownCameraCount.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numericUpDownCameraCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownCameraCount.Name = "numericUpDownCameraCount";
            this.numericUpDownCameraCount.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownCameraCount.TabIndex = 5;
            // 
            // labelColumns
            // 
            this.labelColumns.AutoSize = true;
            this.labelColumns.Location = new System.Drawing.Point(12, 93);
            this.labelColumns.Name = "labelColumns";
            this.labelColumns.Size = new System.Drawing.Size(110, 13);
            this.labelColumns.TabIndex = 6;
            this.labelColumns.Text = "Columns (0 = 3)";
            // 
            // numericUpDownColumns
            // 
            this.numericUpDownColumns.Location = new System.Drawing.Point(150, 90);
            this.numericUpDownColumns.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numericUpDownColumns.Name = "numericUpDownColumns";
            this.numericUpDownColumns.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownColumns.TabIndex = 7;
            // 
            // labelSecondsToCapture
            // 
            this.labelSecondsToCapture.AutoSize = true;
            this.labelSecondsToCapture.Location = new System.Drawing.Point(12, 119);
            this.labelSecondsToCapture.Name = "labelSecondsToCapture";
            this.labelSecondsToCapture.Size = new System.Drawing.Size(110, 13);
            this.labelSecondsToCapture.TabIndex = 8;
            this.labelSecondsToCapture.Text = "Seconds to capture";
            // 
            // numericUpDownSecondsToCapture
            // 
            this.numericUpDownSecondsToCapture.Location = new System.Drawing.Point(150, 116);
            this.numericUpDownSecondsToCapture.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericUpDownSecondsToCapture.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSecondsToCapture.Name = "numericUpDownSecondsToCapture";
            this.numericUpDownSecondsToCapture.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSecondsToCapture.TabIndex = 9;
            // 
            // labelRunningMode
            // 
            this.labelRunningMode.AutoSize = true;
            this.labelRunningMode.Location = new System.Drawing.Point(12, 145);
            this.labelRunningMode.Name = "labelRunningMode";
            this.labelRunningMode.Size = new System.Drawing.Size(110, 13);
            this.labelRunningMode.TabIndex = 10;
            this.labelRunningMode.Text = "Running mode";
            // 
            // comboBoxRunningMode
            // 
            this.comboBoxRunningMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRunningMode.Location = new System.Drawing.Point(150, 142);
            this.comboBoxRunningMode.Name = "comboBoxRunningMode";
            this.comboBoxRunningMode.Size = new System.Drawing.Size(120, 20);
            this.comboBoxRunningMode.TabIndex = 11;
            // 
            // labelSoftwareTriggerFrequency
            // 
            this.labelSoftwareTriggerFrequency.AutoSize = true;
            this.labelSoftwareTriggerFrequency.Location = new System.Drawing.Point(12, 171);
            this.labelSoftwareTriggerFrequency.Name = "labelSoftwareTriggerFrequency";
            this.labelSoftwareTriggerFrequency.Size = new System.Drawing.Size(110, 13);
            this.labelSoftwareTriggerFrequency.TabIndex = 12;
            this.labelSoftwareTriggerFrequency.Text = "Software trigger (Hz)";
            // 
            // numericUpDownSoftwareTriggerFrequency
            // 
            this.numericUpDownSoftwareTriggerFrequency.Location = new System.Drawing.Point(150, 168);
            this.numericUpDownSoftwareTriggerFrequency.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownSoftwareTriggerFrequency.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSoftwareTriggerFrequency.Name = "numericUpDownSoftwareTriggerFrequency";
            this.numericUpDownSoftwareTriggerFrequency.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSoftwareTriggerFrequency.TabIndex = 13;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(406, 37);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 14;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // checkBoxCameraSubDirs
            // 
            this.checkBoxCameraSubDirs.AutoSize = true;
            this.checkBoxCameraSubDirs.Location = new System.Drawing.Point(150, 194);
            this.checkBoxCameraSubDirs.Name = "checkBoxCameraSubDirs";
            this.checkBoxCameraSubDirs.Size = new System.Drawing.Size(200, 17);
            this.checkBoxCameraSubDirs.TabIndex = 15;
            this.checkBoxCameraSubDirs.Text = "A folder for each camera prefix";
            this.checkBoxCameraSubDirs.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(325, 224);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 16;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(406, 224);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // OptionsDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(493, 259);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxCameraSubDirs);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxConfigFolder);
            this.Controls.Add(this.labelConfigFolder);
            this.Controls.Add(this.textBoxPictureFolder);
            this.Controls.Add(this.labelPictureFolder);
            this.Controls.Add(this.numericUpDownCameraCount);
            this.Controls.Add(this.labelCameraCount);
            this.Controls.Add(this.numericUpDownColumns);
            this.Controls.Add(this.labelColumns);
            this.Controls.Add(this.numericUpDownSecondsToCapture);
            this.Controls.Add(this.labelSecondsToCapture);
            this.Controls.Add(this.comboBoxRunningMode);
            this.Controls.Add(this.labelRunningMode);
            this.Controls.Add(this.numericUpDownSoftwareTriggerFrequency);
            this.Controls.Add(this.labelSoftwareTriggerFrequency);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCameraCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSecondsToCapture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSoftwareTriggerFrequency)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelConfigFolder;
        private System.Windows.Forms.TextBox textBoxConfigFolder;
        private System.Windows.Forms.Label labelPictureFolder;
        private System.Windows.Forms.TextBox textBoxPictureFolder;
        private System.Windows.Forms.Label labelCameraCount;
        private System.Windows.Forms.NumericUpDown numericUpDownCameraCount;
        private System.Windows.Forms.Label labelColumns;
        private System.Windows.Forms.NumericUpDown numericUpDownColumns;
        private System.Windows.Forms.Label labelSecondsToCapture;
        private System.Windows.Forms.NumericUpDown numericUpDownSecondsToCapture;
        private System.Windows.Forms.Label labelRunningMode;
        private System.Windows.Forms.ComboBox comboBoxRunningMode;
        private System.Windows.Forms.Label labelSoftwareTriggerFrequency;
        private System.Windows.Forms.NumericUpDown numericUpDownSoftwareTriggerFrequency;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.CheckBox checkBoxCameraSubDirs;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
