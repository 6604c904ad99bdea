namespace CommonControls
{
    partial class SimSignalForm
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
            this.chanDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.levelSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.modDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.compDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.typeDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.prfSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.dutySpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.closeButton = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prfSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dutySpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 14);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(90, 18);
            this.radLabel1.Text = "Channel:";
            // 
            // chanDropDownList
            // 
            this.chanDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.chanDropDownList.Location = new System.Drawing.Point(130, 12);
            this.chanDropDownList.Name = "chanDropDownList";
            this.chanDropDownList.Size = new System.Drawing.Size(110, 20);
            this.chanDropDownList.ThemeName = "ControlDefault";
            this.chanDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.chanDropDownList_SelectedIndexChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(12, 44);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(90, 18);
            this.radLabel2.Text = "Level (dBm):";
            // 
            // levelSpinEditor
            // 
            this.levelSpinEditor.DecimalPlaces = 1;
            this.levelSpinEditor.Increment = 1m;
            this.levelSpinEditor.Location = new System.Drawing.Point(130, 42);
            this.levelSpinEditor.Maximum = 20m;
            this.levelSpinEditor.Minimum = -60m;
            this.levelSpinEditor.Name = "levelSpinEditor";
            this.levelSpinEditor.Size = new System.Drawing.Size(110, 20);
            this.levelSpinEditor.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.levelSpinEditor.ThemeName = "ControlDefault";
            this.levelSpinEditor.ValueChanged += new System.EventHandler(this.levelSpinEditor_ValueChanged);
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(12, 74);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(90, 18);
            this.radLabel3.Text = "Modulation:";
            // 
            // modDropDownList
            // 
            this.modDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.modDropDownList.Items.Add("None");
            this.modDropDownList.Items.Add("Light");
            this.modDropDownList.Items.Add("Medium");
            this.modDropDownList.Items.Add("Heavy");
            this.modDropDownList.Location = new System.Drawing.Point(130, 72);
            this.modDropDownList.Name = "modDropDownList";
            this.modDropDownList.Size = new System.Drawing.Size(110, 20);
            this.modDropDownList.ThemeName = "ControlDefault";
            this.modDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.modDropDownList_SelectedIndexChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(12, 104);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(90, 18);
            this.radLabel4.Text = "Compression:";
            // 
            // compDropDownList
            // 
            this.compDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.compDropDownList.Items.Add("None");
            this.compDropDownList.Items.Add("Light");
            this.compDropDownList.Items.Add("Medium");
            this.compDropDownList.Items.Add("Heavy");
            this.compDropDownList.Location = new System.Drawing.Point(130, 102);
            this.compDropDownList.Name = "compDropDownList";
            this.compDropDownList.Size = new System.Drawing.Size(110, 20);
            this.compDropDownList.ThemeName = "ControlDefault";
            this.compDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.compDropDownList_SelectedIndexChanged);
            // 
            // radLabel5
            // 
            this.radLabel5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.radLabel5.Location = new System.Drawing.Point(12, 140);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(200, 18);
            this.radLabel5.Text = "All channels";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(12, 168);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(90, 18);
            this.radLabel6.Text = "Signal type:";
            // 
            // typeDropDownList
            // 
            this.typeDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.typeDropDownList.Items.Add("Periodic");
            this.typeDropDownList.Items.Add("Burst");
            this.typeDropDownList.Location = new System.Drawing.Point(130, 166);
            this.typeDropDownList.Name = "typeDropDownList";
            this.typeDropDownList.Size = new System.Drawing.Size(110, 20);
            this.typeDropDownList.ThemeName = "ControlDefault";
            this.typeDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.typeDropDownList_SelectedIndexChanged);
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(12, 198);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(90, 18);
            this.radLabel7.Text = "PRF (Hz):";
            // 
            // prfSpinEditor
            // 
            this.prfSpinEditor.DecimalPlaces = 0;
            this.prfSpinEditor.Increment = 1000m;
            this.prfSpinEditor.Location = new System.Drawing.Point(130, 196);
            this.prfSpinEditor.Maximum = 10000000m;
            this.prfSpinEditor.Minimum = 1m;
            this.prfSpinEditor.Name = "prfSpinEditor";
            this.prfSpinEditor.Size = new System.Drawing.Size(110, 20);
            this.prfSpinEditor.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.prfSpinEditor.ThemeName = "ControlDefault";
            this.prfSpinEditor.ValueChanged += new System.EventHandler(this.prfSpinEditor_ValueChanged);
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(12, 228);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(90, 18);
            this.radLabel8.Text = "Duty cycle (%):";
            // 
            // dutySpinEditor
            // 
            this.dutySpinEditor.DecimalPlaces = 2;
            this.dutySpinEditor.Increment = 1m;
            this.dutySpinEditor.Location = new System.Drawing.Point(130, 226);
            this.dutySpinEditor.Maximum = 100m;
            this.dutySpinEditor.Minimum = 0.01m;
            this.dutySpinEditor.Name = "dutySpinEditor";
            this.dutySpinEditor.Size = new System.Drawing.Size(110, 20);
            this.dutySpinEditor.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.dutySpinEditor.ThemeName = "ControlDefault";
            this.dutySpinEditor.ValueChanged += new System.EventHandler(this.dutySpinEditor_ValueChanged);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(150, 264);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(90, 24);
            this.closeButton.Text = "Close";
            this.closeButton.ThemeName = "ControlDefault";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // SimSignalForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.chanDropDownList);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.levelSpinEditor);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.modDropDownList);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.compDropDownList);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.typeDropDownList);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.prfSpinEditor);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.dutySpinEditor);
            this.Controls.Add(this.closeButton);
            this.ClientSize = new System.Drawing.Size(252, 300);
            this.Name = "SimSignalForm";
            this.ShowIcon = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Simulated Signal";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prfSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dutySpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadDropDownList chanDropDownList;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadSpinEditor levelSpinEditor;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadDropDownList modDropDownList;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadDropDownList compDropDownList;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadDropDownList typeDropDownList;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadSpinEditor prfSpinEditor;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadSpinEditor dutySpinEditor;
        private Telerik.WinControls.UI.RadButton closeButton;
    }
}
