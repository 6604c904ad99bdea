namespace CommonControls
{
    partial class PulseDefinitionsForm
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
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.chanDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.unitsDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.distalSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.mesialSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.proximalSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distalSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mesialSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proximalSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 14);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(90, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Channel:";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(12, 44);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(90, 18);
            this.radLabel2.TabIndex = 1;
            this.radLabel2.Text = "Pulse units:";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(12, 74);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(90, 18);
            this.radLabel3.TabIndex = 2;
            this.radLabel3.Text = "Distal (%):";
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(12, 104);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(90, 18);
            this.radLabel4.TabIndex = 3;
            this.radLabel4.Text = "Mesial (%):";
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(12, 134);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(90, 18);
            this.radLabel5.TabIndex = 4;
            this.radLabel5.Text = "Proximal (%):";
            // 
            // chanDropDownList
            // 
            this.chanDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.chanDropDownList.Location = new System.Drawing.Point(110, 12);
            this.chanDropDownList.Name = "chanDropDownList";
            this.chanDropDownList.Size = new System.Drawing.Size(110, 20);
            this.chanDropDownList.TabIndex = 5;
            this.chanDropDownList.ThemeName = "ControlDefault";
            this.chanDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.chanDropDownList_SelectedIndexChanged);
            // 
            // unitsDropDownList
            // 
            this.unitsDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.unitsDropDownList.Items.Add("Watts");
            this.unitsDropDownList.Items.Add("Volts");
            this.unitsDropDownList.Location = new System.Drawing.Point(110, 42);
            this.unitsDropDownList.Name = "unitsDropDownList";
            this.unitsDropDownList.Size = new System.Drawing.Size(110, 20);
            this.unitsDropDownList.TabIndex = 6;
            this.unitsDropDownList.ThemeName = "ControlDefault";
            this.unitsDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.unitsDropDownList_SelectedIndexChanged);
            // 
            // distalSpinEditor
            // 
            this.distalSpinEditor.DecimalPlaces = 1;
            this.distalSpinEditor.Location = new System.Drawing.Point(110, 72);
            this.distalSpinEditor.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.distalSpinEditor.Name = "distalSpinEditor";
            this.distalSpinEditor.Size = new System.Drawing.Size(110, 20);
            this.distalSpinEditor.TabIndex = 7;
            this.distalSpinEditor.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.distalSpinEditor.ThemeName = "ControlDefault";
            this.distalSpinEditor.ValueChanged += new System.EventHandler(this.distalSpinEditor_ValueChanged);
            // 
            // mesialSpinEditor
            // 
            this.mesialSpinEditor.DecimalPlaces = 1;
            this.mesialSpinEditor.Location = new System.Drawing.Point(110, 102);
            this.mesialSpinEditor.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.mesialSpinEditor.Name = "mesialSpinEditor";
            this.mesialSpinEditor.Size = new System.Drawing.Size(110, 20);
            this.mesialSpinEditor.TabIndex = 8;
            this.mesialSpinEditor.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.mesialSpinEditor.ThemeName = "ControlDefault";
            this.mesialSpinEditor.ValueChanged += new System.EventHandler(this.mesialSpinEditor_ValueChanged);
            // 
            // proximalSpinEditor
            // 
            this.proximalSpinEditor.DecimalPlaces = 1;
            this.proximalSpinEditor.Location = new System.Drawing.Point(110, 132);
            this.proximalSpinEditor.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.proximalSpinEditor.Name = "proximalSpinEditor";
            this.proximalSpinEditor.Size = new System.Drawing.Size(110, 20);
            this.proximalSpinEditor.TabIndex = 9;
            this.proximalSpinEditor.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.proximalSpinEditor.ThemeName = "ControlDefault";
            this.proximalSpinEditor.ValueChanged += new System.EventHandler(this.proximalSpinEditor_ValueChanged);
            // 
            // PulseDefinitionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(239, 170);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.chanDropDownList);
            this.Controls.Add(this.unitsDropDownList);
            this.Controls.Add(this.distalSpinEditor);
            this.Controls.Add(this.mesialSpinEditor);
            this.Controls.Add(this.proximalSpinEditor);
            this.Name = "PulseDefinitionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Pulse Definitions";
            this.ThemeName = "ControlDefault";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PulseDefinitionsForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chanDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distalSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mesialSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proximalSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadDropDownList chanDropDownList;
        private Telerik.WinControls.UI.RadDropDownList unitsDropDownList;
        private Telerik.WinControls.UI.RadSpinEditor distalSpinEditor;
        private Telerik.WinControls.UI.RadSpinEditor mesialSpinEditor;
        private Telerik.WinControls.UI.RadSpinEditor proximalSpinEditor;
    }
}
