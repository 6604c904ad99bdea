namespace CommonControls
{
    partial class FirmwareUpdateForm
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
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.imagesTextBox = new System.Windows.Forms.TextBox();
            this.statusLabel = new Telerik.WinControls.UI.RadLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.updateButton = new Telerik.WinControls.UI.RadButton();
            this.cancelButton = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 12);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(200, 18);
            this.radLabel1.Text = "Images to load:";
            // 
            // imagesTextBox
            // 
            this.imagesTextBox.Location = new System.Drawing.Point(12, 36);
            this.imagesTextBox.Multiline = true;
            this.imagesTextBox.Name = "imagesTextBox";
            this.imagesTextBox.ReadOnly = true;
            this.imagesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.imagesTextBox.Size = new System.Drawing.Size(456, 100);
            this.imagesTextBox.TabStop = false;
            this.imagesTextBox.WordWrap = false;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = false;
            this.statusLabel.Location = new System.Drawing.Point(12, 146);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(456, 34);
            this.statusLabel.Text = " ";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 184);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(456, 18);
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(278, 214);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(90, 24);
            this.updateButton.Text = "Update";
            this.updateButton.ThemeName = "ControlDefault";
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(378, 214);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 24);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.ThemeName = "ControlDefault";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // FirmwareUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.imagesTextBox);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.cancelButton);
            this.ClientSize = new System.Drawing.Size(480, 250);
            this.Name = "FirmwareUpdateForm";
            this.ShowIcon = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Update";
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpdateForm_FormClosing);
            this.Shown += new System.EventHandler(this.FirmwareUpdateForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel radLabel1;
        private System.Windows.Forms.TextBox imagesTextBox;
        private Telerik.WinControls.UI.RadLabel statusLabel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private Telerik.WinControls.UI.RadButton updateButton;
        private Telerik.WinControls.UI.RadButton cancelButton;
    }
}
