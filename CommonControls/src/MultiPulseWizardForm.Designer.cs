namespace CommonControls
{
    partial class MultiPulseWizardForm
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
            this.pulseCountSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.pulseCountCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.riseCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.fallCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.positionCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.widthCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.maxCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.avgCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.minCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.okButton = new Telerik.WinControls.UI.RadButton();
            this.cancelButton = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseCountSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseCountCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riseCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fallCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.avgCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 14);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(110, 18);
            this.radLabel1.Text = "Number of pulses:";
            // 
            // pulseCountSpinEditor
            // 
            this.pulseCountSpinEditor.DecimalPlaces = 0;
            this.pulseCountSpinEditor.Location = new System.Drawing.Point(130, 12);
            this.pulseCountSpinEditor.Maximum = 20m;
            this.pulseCountSpinEditor.Minimum = 1m;
            this.pulseCountSpinEditor.Name = "pulseCountSpinEditor";
            this.pulseCountSpinEditor.Size = new System.Drawing.Size(70, 20);
            this.pulseCountSpinEditor.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.pulseCountSpinEditor.ThemeName = "ControlDefault";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(12, 44);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(200, 18);
            this.radLabel2.Text = "Measurements for each pulse:";
            // 
            // pulseCountCheckBox
            // 
            this.pulseCountCheckBox.Location = new System.Drawing.Point(12, 70);
            this.pulseCountCheckBox.Name = "pulseCountCheckBox";
            this.pulseCountCheckBox.Size = new System.Drawing.Size(150, 18);
            this.pulseCountCheckBox.Text = "Pulse count";
            this.pulseCountCheckBox.ThemeName = "ControlDefault";
            // 
            // riseCheckBox
            // 
            this.riseCheckBox.Location = new System.Drawing.Point(12, 94);
            this.riseCheckBox.Name = "riseCheckBox";
            this.riseCheckBox.Size = new System.Drawing.Size(150, 18);
            this.riseCheckBox.Text = "Rise time";
            this.riseCheckBox.ThemeName = "ControlDefault";
            // 
            // fallCheckBox
            // 
            this.fallCheckBox.Location = new System.Drawing.Point(12, 118);
            this.fallCheckBox.Name = "fallCheckBox";
            this.fallCheckBox.Size = new System.Drawing.Size(150, 18);
            this.fallCheckBox.Text = "Fall time";
            this.fallCheckBox.ThemeName = "ControlDefault";
            // 
            // positionCheckBox
            // 
            this.positionCheckBox.Location = new System.Drawing.Point(12, 142);
            this.positionCheckBox.Name = "positionCheckBox";
            this.positionCheckBox.Size = new System.Drawing.Size(150, 18);
            this.positionCheckBox.Text = "Pulse position";
            this.positionCheckBox.ThemeName = "ControlDefault";
            // 
            // widthCheckBox
            // 
            this.widthCheckBox.Location = new System.Drawing.Point(12, 166);
            this.widthCheckBox.Name = "widthCheckBox";
            this.widthCheckBox.Size = new System.Drawing.Size(150, 18);
            this.widthCheckBox.Text = "Pulse width";
            this.widthCheckBox.ThemeName = "ControlDefault";
            // 
            // maxCheckBox
            // 
            this.maxCheckBox.Location = new System.Drawing.Point(12, 190);
            this.maxCheckBox.Name = "maxCheckBox";
            this.maxCheckBox.Size = new System.Drawing.Size(150, 18);
            this.maxCheckBox.Text = "Pulse peak";
            this.maxCheckBox.ThemeName = "ControlDefault";
            // 
            // avgCheckBox
            // 
            this.avgCheckBox.Location = new System.Drawing.Point(12, 214);
            this.avgCheckBox.Name = "avgCheckBox";
            this.avgCheckBox.Size = new System.Drawing.Size(150, 18);
            this.avgCheckBox.Text = "Pulse average";
            this.avgCheckBox.ThemeName = "ControlDefault";
            // 
            // minCheckBox
            // 
            this.minCheckBox.Location = new System.Drawing.Point(12, 238);
            this.minCheckBox.Name = "minCheckBox";
            this.minCheckBox.Size = new System.Drawing.Size(150, 18);
            this.minCheckBox.Text = "Pulse minimum";
            this.minCheckBox.ThemeName = "ControlDefault";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(32, 272);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 24);
            this.okButton.Text = "OK";
            this.okButton.ThemeName = "ControlDefault";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(130, 272);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 24);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.ThemeName = "ControlDefault";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // MultiPulseWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.pulseCountSpinEditor);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.pulseCountCheckBox);
            this.Controls.Add(this.riseCheckBox);
            this.Controls.Add(this.fallCheckBox);
            this.Controls.Add(this.positionCheckBox);
            this.Controls.Add(this.widthCheckBox);
            this.Controls.Add(this.maxCheckBox);
            this.Controls.Add(this.avgCheckBox);
            this.Controls.Add(this.minCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.ClientSize = new System.Drawing.Size(232, 308);
            this.Name = "MultiPulseWizardForm";
            this.ShowIcon = false;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multiple Pulse Analysis";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseCountSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseCountCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riseCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fallCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.avgCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadSpinEditor pulseCountSpinEditor;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadCheckBox pulseCountCheckBox;
        private Telerik.WinControls.UI.RadCheckBox riseCheckBox;
        private Telerik.WinControls.UI.RadCheckBox fallCheckBox;
        private Telerik.WinControls.UI.RadCheckBox positionCheckBox;
        private Telerik.WinControls.UI.RadCheckBox widthCheckBox;
        private Telerik.WinControls.UI.RadCheckBox maxCheckBox;
        private Telerik.WinControls.UI.RadCheckBox avgCheckBox;
        private Telerik.WinControls.UI.RadCheckBox minCheckBox;
        private Telerik.WinControls.UI.RadButton okButton;
        private Telerik.WinControls.UI.RadButton cancelButton;
    }
}
