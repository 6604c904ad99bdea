namespace CommonControls
{
    partial class DisplaySettingsForm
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
            this.colorPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.envelopeCheckBox = new System.Windows.Forms.CheckBox();
            this.avgCheckBox = new System.Windows.Forms.CheckBox();
            this.maxCheckBox = new System.Windows.Forms.CheckBox();
            this.minCheckBox = new System.Windows.Forms.CheckBox();
            this.persistenceCheckBox = new System.Windows.Forms.CheckBox();
            this.softwareRenderingCheckBox = new System.Windows.Forms.CheckBox();
            this.refreshLabel = new System.Windows.Forms.Label();
            this.refreshNumeric = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.refreshNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // colorPanel
            // 
            this.colorPanel.Location = new System.Drawing.Point(12, 12);
            this.colorPanel.Name = "colorPanel";
            this.colorPanel.Size = new System.Drawing.Size(480, 310);
            this.colorPanel.TabIndex = 0;
            // 
            // envelopeCheckBox
            // 
            this.envelopeCheckBox.AutoSize = true;
            this.envelopeCheckBox.Location = new System.Drawing.Point(12, 334);
            this.envelopeCheckBox.Name = "envelopeCheckBox";
            this.envelopeCheckBox.TabIndex = 1;
            this.envelopeCheckBox.Text = "Envelope";
            // 
            // avgCheckBox
            // 
            this.avgCheckBox.AutoSize = true;
            this.avgCheckBox.Location = new System.Drawing.Point(12, 358);
            this.avgCheckBox.Name = "avgCheckBox";
            this.avgCheckBox.TabIndex = 2;
            this.avgCheckBox.Text = "Show average";
            // 
            // maxCheckBox
            // 
            this.maxCheckBox.AutoSize = true;
            this.maxCheckBox.Location = new System.Drawing.Point(12, 382);
            this.maxCheckBox.Name = "maxCheckBox";
            this.maxCheckBox.TabIndex = 3;
            this.maxCheckBox.Text = "Show maximum";
            // 
            // minCheckBox
            // 
            this.minCheckBox.AutoSize = true;
            this.minCheckBox.Location = new System.Drawing.Point(12, 406);
            this.minCheckBox.Name = "minCheckBox";
            this.minCheckBox.TabIndex = 4;
            this.minCheckBox.Text = "Show minimum";
            // 
            // persistenceCheckBox
            // 
            this.persistenceCheckBox.AutoSize = true;
            this.persistenceCheckBox.Location = new System.Drawing.Point(250, 334);
            this.persistenceCheckBox.Name = "persistenceCheckBox";
            this.persistenceCheckBox.TabIndex = 5;
            this.persistenceCheckBox.Text = "Persistence";
            // 
            // softwareRenderingCheckBox
            // 
            this.softwareRenderingCheckBox.AutoSize = true;
            this.softwareRenderingCheckBox.Location = new System.Drawing.Point(250, 358);
            this.softwareRenderingCheckBox.Name = "softwareRenderingCheckBox";
            this.softwareRenderingCheckBox.TabIndex = 6;
            this.softwareRenderingCheckBox.Text = "Software rendering";
            // 
            // refreshLabel
            // 
            this.refreshLabel.AutoSize = true;
            this.refreshLabel.Location = new System.Drawing.Point(250, 386);
            this.refreshLabel.Name = "refreshLabel";
            this.refreshLabel.Text = "Refresh interval (ms)";
            // 
            // refreshNumeric
            // 
            this.refreshNumeric.Location = new System.Drawing.Point(400, 383);
            this.refreshNumeric.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.refreshNumeric.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.refreshNumeric.Name = "refreshNumeric";
            this.refreshNumeric.Size = new System.Drawing.Size(92, 20);
            this.refreshNumeric.TabIndex = 7;
            this.refreshNumeric.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(336, 440);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(417, 440);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            // 
            // DisplaySettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(504, 477);
            this.Controls.Add(this.colorPanel);
            this.Controls.Add(this.envelopeCheckBox);
            this.Controls.Add(this.avgCheckBox);
            this.Controls.Add(this.maxCheckBox);
            this.Controls.Add(this.minCheckBox);
            this.Controls.Add(this.persistenceCheckBox);
            this.Controls.Add(this.softwareRenderingCheckBox);
            this.Controls.Add(this.refreshLabel);
            this.Controls.Add(this.refreshNumeric);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplaySettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Display Settings";
            ((System.ComponentModel.ISupportInitialize)(this.refreshNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel colorPanel;
        private System.Windows.Forms.CheckBox envelopeCheckBox;
        private System.Windows.Forms.CheckBox avgCheckBox;
        private System.Windows.Forms.CheckBox maxCheckBox;
        private System.Windows.Forms.CheckBox minCheckBox;
        private System.Windows.Forms.CheckBox persistenceCheckBox;
        private System.Windows.Forms.CheckBox softwareRenderingCheckBox;
        private System.Windows.Forms.Label refreshLabel;
        private System.Windows.Forms.NumericUpDown refreshNumeric;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
