namespace CommonControls
{
    partial class SimulationWizard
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
            this.chansSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.chanLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.levelSpinEditor1 = new Telerik.WinControls.UI.RadSpinEditor();
            this.modDropDownList1 = new Telerik.WinControls.UI.RadDropDownList();
            this.compDropDownList1 = new Telerik.WinControls.UI.RadDropDownList();
            this.chanLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.levelSpinEditor2 = new Telerik.WinControls.UI.RadSpinEditor();
            this.modDropDownList2 = new Telerik.WinControls.UI.RadDropDownList();
            this.compDropDownList2 = new Telerik.WinControls.UI.RadDropDownList();
            this.chanLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.levelSpinEditor3 = new Telerik.WinControls.UI.RadSpinEditor();
            this.modDropDownList3 = new Telerik.WinControls.UI.RadDropDownList();
            this.compDropDownList3 = new Telerik.WinControls.UI.RadDropDownList();
            this.chanLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.levelSpinEditor4 = new Telerik.WinControls.UI.RadSpinEditor();
            this.modDropDownList4 = new Telerik.WinControls.UI.RadDropDownList();
            this.compDropDownList4 = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.typeDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.narrowCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.okButton = new Telerik.WinControls.UI.RadButton();
            this.cancelButton = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chansSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.narrowCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 14);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(120, 18);
            this.radLabel1.Text = "Number of channels:";
            // 
            // chansSpinEditor
            // 
            this.chansSpinEditor.DecimalPlaces = 0;
            this.chansSpinEditor.Location = new System.Drawing.Point(140, 12);
            this.chansSpinEditor.Maximum = 4m;
            this.chansSpinEditor.Minimum = 1m;
            this.chansSpinEditor.Name = "chansSpinEditor";
            this.chansSpinEditor.Size = new System.Drawing.Size(60, 20);
            this.chansSpinEditor.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.chansSpinEditor.ThemeName = "ControlDefault";
            this.chansSpinEditor.ValueChanged += new System.EventHandler(this.chansSpinEditor_ValueChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(60, 48);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(90, 18);
            this.radLabel2.Text = "Level (dBm)";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(160, 48);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(90, 18);
            this.radLabel3.Text = "Modulation";
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(260, 48);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(90, 18);
            this.radLabel4.Text = "Compression";
            // 
            // chanLabel1
            // 
            this.chanLabel1.Location = new System.Drawing.Point(12, 78);
            this.chanLabel1.Name = "chanLabel1";
            this.chanLabel1.Size = new System.Drawing.Size(40, 18);
            this.chanLabel1.Text = "CH1";
            // 
            // levelSpinEditor1
            // 
            this.levelSpinEditor1.DecimalPlaces = 1;
            this.levelSpinEditor1.Increment = 1m;
            this.levelSpinEditor1.Location = new System.Drawing.Point(60, 76);
            this.levelSpinEditor1.Maximum = 20m;
            this.levelSpinEditor1.Minimum = -60m;
            this.levelSpinEditor1.Name = "levelSpinEditor1";
            this.levelSpinEditor1.Size = new System.Drawing.Size(90, 20);
            this.levelSpinEditor1.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.levelSpinEditor1.ThemeName = "ControlDefault";
            // 
            // modDropDownList1
            // 
            this.modDropDownList1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.modDropDownList1.Items.Add("None");
            this.modDropDownList1.Items.Add("Light");
            this.modDropDownList1.Items.Add("Medium");
            this.modDropDownList1.Items.Add("Heavy");
            this.modDropDownList1.Location = new System.Drawing.Point(160, 76);
            this.modDropDownList1.Name = "modDropDownList1";
            this.modDropDownList1.Size = new System.Drawing.Size(90, 20);
            this.modDropDownList1.ThemeName = "ControlDefault";
            // 
            // compDropDownList1
            // 
            this.compDropDownList1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.compDropDownList1.Items.Add("None");
            this.compDropDownList1.Items.Add("Light");
            this.compDropDownList1.Items.Add("Medium");
            this.compDropDownList1.Items.Add("Heavy");
            this.compDropDownList1.Location = new System.Drawing.Point(260, 76);
            this.compDropDownList1.Name = "compDropDownList1";
            this.compDropDownList1.Size = new System.Drawing.Size(90, 20);
            this.compDropDownList1.ThemeName = "ControlDefault";
            // 
            // chanLabel2
            // 
            this.chanLabel2.Location = new System.Drawing.Point(12, 106);
            this.chanLabel2.Name = "chanLabel2";
            this.chanLabel2.Size = new System.Drawing.Size(40, 18);
            this.chanLabel2.Text = "CH2";
            // 
            // levelSpinEditor2
            // 
            this.levelSpinEditor2.DecimalPlaces = 1;
            this.levelSpinEditor2.Increment = 1m;
            this.levelSpinEditor2.Location = new System.Drawing.Point(60, 104);
            this.levelSpinEditor2.Maximum = 20m;
            this.levelSpinEditor2.Minimum = -60m;
            this.levelSpinEditor2.Name = "levelSpinEditor2";
            this.levelSpinEditor2.Size = new System.Drawing.Size(90, 20);
            this.levelSpinEditor2.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.levelSpinEditor2.ThemeName = "ControlDefault";
            // 
            // modDropDownList2
            // 
            this.modDropDownList2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.modDropDownList2.Items.Add("None");
            this.modDropDownList2.Items.Add("Light");
            this.modDropDownList2.Items.Add("Medium");
            this.modDropDownList2.Items.Add("Heavy");
            this.modDropDownList2.Location = new System.Drawing.Point(160, 104);
            this.modDropDownList2.Name = "modDropDownList2";
            this.modDropDownList2.Size = new System.Drawing.Size(90, 20);
            this.modDropDownList2.ThemeName = "ControlDefault";
            // 
            // compDropDownList2
            // 
            this.compDropDownList2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.compDropDownList2.Items.Add("None");
            this.compDropDownList2.Items.Add("Light");
            this.compDropDownList2.Items.Add("Medium");
            this.compDropDownList2.Items.Add("Heavy");
            this.compDropDownList2.Location = new System.Drawing.Point(260, 104);
            this.compDropDownList2.Name = "compDropDownList2";
            this.compDropDownList2.Size = new System.Drawing.Size(90, 20);
            this.compDropDownList2.ThemeName = "ControlDefault";
            // 
            // chanLabel3
            // 
            this.chanLabel3.Location = new System.Drawing.Point(12, 134);
            this.chanLabel3.Name = "chanLabel3";
            this.chanLabel3.Size = new System.Drawing.Size(40, 18);
            this.chanLabel3.Text = "CH3";
            // 
            // levelSpinEditor3
            // 
            this.levelSpinEditor3.DecimalPlaces = 1;
            this.levelSpinEditor3.Increment = 1m;
            this.levelSpinEditor3.Location = new System.Drawing.Point(60, 132);
            this.levelSpinEditor3.Maximum = 20m;
            this.levelSpinEditor3.Minimum = -60m;
            this.levelSpinEditor3.Name = "levelSpinEditor3";
            this.levelSpinEditor3.Size = new System.Drawing.Size(90, 20);
            this.levelSpinEditor3.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.levelSpinEditor3.ThemeName = "ControlDefault";
            // 
            // modDropDownList3
            // 
            this.modDropDownList3.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.modDropDownList3.Items.Add("None");
            this.modDropDownList3.Items.Add("Light");
            this.modDropDownList3.Items.Add("Medium");
            this.modDropDownList3.Items.Add("Heavy");
            this.modDropDownList3.Location = new System.Drawing.Point(160, 132);
            this.modDropDownList3.Name = "modDropDownList3";
            this.modDropDownList3.Size = new System.Drawing.Size(90, 20);
            this.modDropDownList3.ThemeName = "ControlDefault";
            // 
            // compDropDownList3
            // 
            this.compDropDownList3.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.compDropDownList3.Items.Add("None");
            this.compDropDownList3.Items.Add("Light");
            this.compDropDownList3.Items.Add("Medium");
            this.compDropDownList3.Items.Add("Heavy");
            this.compDropDownList3.Location = new System.Drawing.Point(260, 132);
            this.compDropDownList3.Name = "compDropDownList3";
            this.compDropDownList3.Size = new System.Drawing.Size(90, 20);
            this.compDropDownList3.ThemeName = "ControlDefault";
            // 
            // chanLabel4
            // 
            this.chanLabel4.Location = new System.Drawing.Point(12, 162);
            this.chanLabel4.Name = "chanLabel4";
            this.chanLabel4.Size = new System.Drawing.Size(40, 18);
            this.chanLabel4.Text = "CH4";
            // 
            // levelSpinEditor4
            // 
            this.levelSpinEditor4.DecimalPlaces = 1;
            this.levelSpinEditor4.Increment = 1m;
            this.levelSpinEditor4.Location = new System.Drawing.Point(60, 160);
            this.levelSpinEditor4.Maximum = 20m;
            this.levelSpinEditor4.Minimum = -60m;
            this.levelSpinEditor4.Name = "levelSpinEditor4";
            this.levelSpinEditor4.Size = new System.Drawing.Size(90, 20);
            this.levelSpinEditor4.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.levelSpinEditor4.ThemeName = "ControlDefault";
            // 
            // modDropDownList4
            // 
            this.modDropDownList4.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.modDropDownList4.Items.Add("None");
            this.modDropDownList4.Items.Add("Light");
            this.modDropDownList4.Items.Add("Medium");
            this.modDropDownList4.Items.Add("Heavy");
            this.modDropDownList4.Location = new System.Drawing.Point(160, 160);
            this.modDropDownList4.Name = "modDropDownList4";
            this.modDropDownList4.Size = new System.Drawing.Size(90, 20);
            this.modDropDownList4.ThemeName = "ControlDefault";
            // 
            // compDropDownList4
            // 
            this.compDropDownList4.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.compDropDownList4.Items.Add("None");
            this.compDropDownList4.Items.Add("Light");
            this.compDropDownList4.Items.Add("Medium");
            this.compDropDownList4.Items.Add("Heavy");
            this.compDropDownList4.Location = new System.Drawing.Point(260, 160);
            this.compDropDownList4.Name = "compDropDownList4";
            this.compDropDownList4.Size = new System.Drawing.Size(90, 20);
            this.compDropDownList4.ThemeName = "ControlDefault";
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(12, 204);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(80, 18);
            this.radLabel5.Text = "Signal type:";
            // 
            // typeDropDownList
            // 
            this.typeDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.typeDropDownList.Items.Add("Periodic");
            this.typeDropDownList.Items.Add("Burst");
            this.typeDropDownList.Location = new System.Drawing.Point(100, 202);
            this.typeDropDownList.Name = "typeDropDownList";
            this.typeDropDownList.Size = new System.Drawing.Size(100, 20);
            this.typeDropDownList.ThemeName = "ControlDefault";
            // 
            // narrowCheckBox
            // 
            this.narrowCheckBox.Location = new System.Drawing.Point(220, 204);
            this.narrowCheckBox.Name = "narrowCheckBox";
            this.narrowCheckBox.Size = new System.Drawing.Size(130, 18);
            this.narrowCheckBox.Text = "Narrow pulses";
            this.narrowCheckBox.ThemeName = "ControlDefault";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(160, 240);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 24);
            this.okButton.Text = "OK";
            this.okButton.ThemeName = "ControlDefault";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(260, 240);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 24);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.ThemeName = "ControlDefault";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SimulationWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.chansSpinEditor);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.chanLabel1);
            this.Controls.Add(this.levelSpinEditor1);
            this.Controls.Add(this.modDropDownList1);
            this.Controls.Add(this.compDropDownList1);
            this.Controls.Add(this.chanLabel2);
            this.Controls.Add(this.levelSpinEditor2);
            this.Controls.Add(this.modDropDownList2);
            this.Controls.Add(this.compDropDownList2);
            this.Controls.Add(this.chanLabel3);
            this.Controls.Add(this.levelSpinEditor3);
            this.Controls.Add(this.modDropDownList3);
            this.Controls.Add(this.compDropDownList3);
            this.Controls.Add(this.chanLabel4);
            this.Controls.Add(this.levelSpinEditor4);
            this.Controls.Add(this.modDropDownList4);
            this.Controls.Add(this.compDropDownList4);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.typeDropDownList);
            this.Controls.Add(this.narrowCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.ClientSize = new System.Drawing.Size(362, 276);
            this.Name = "SimulationWizard";
            this.ShowIcon = false;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Simulation";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chansSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.narrowCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadSpinEditor chansSpinEditor;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel chanLabel1;
        private Telerik.WinControls.UI.RadSpinEditor levelSpinEditor1;
        private Telerik.WinControls.UI.RadDropDownList modDropDownList1;
        private Telerik.WinControls.UI.RadDropDownList compDropDownList1;
        private Telerik.WinControls.UI.RadLabel chanLabel2;
        private Telerik.WinControls.UI.RadSpinEditor levelSpinEditor2;
        private Telerik.WinControls.UI.RadDropDownList modDropDownList2;
        private Telerik.WinControls.UI.RadDropDownList compDropDownList2;
        private Telerik.WinControls.UI.RadLabel chanLabel3;
        private Telerik.WinControls.UI.RadSpinEditor levelSpinEditor3;
        private Telerik.WinControls.UI.RadDropDownList modDropDownList3;
        private Telerik.WinControls.UI.RadDropDownList compDropDownList3;
        private Telerik.WinControls.UI.RadLabel chanLabel4;
        private Telerik.WinControls.UI.RadSpinEditor levelSpinEditor4;
        private Telerik.WinControls.UI.RadDropDownList modDropDownList4;
        private Telerik.WinControls.UI.RadDropDownList compDropDownList4;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadDropDownList typeDropDownList;
        private Telerik.WinControls.UI.RadCheckBox narrowCheckBox;
        private Telerik.WinControls.UI.RadButton okButton;
        private Telerik.WinControls.UI.RadButton cancelButton;
    }
}
