namespace CommonControls
{
	partial class MarkerControlForm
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
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
			this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
			this.radSpinEditor4 = new Telerik.WinControls.UI.RadSpinEditor();
			this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
			this.OnOffToggleButton = new Telerik.WinControls.UI.RadToggleButton();
			this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
			this.ReflineModeDropdowm = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
			this.chanDropDownList = new Telerik.WinControls.UI.RadDropDownList();
			this.radSpinEditor3 = new Telerik.WinControls.UI.RadSpinEditor();
			this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
			this.MarkerGroupBox = new Telerik.WinControls.UI.RadGroupBox();
			this.Mk1UnitsLabel = new Telerik.WinControls.UI.RadLabel();
			this.DeltaValLable = new Telerik.WinControls.UI.RadLabel();
			this.radSpinEditor1 = new Telerik.WinControls.UI.RadSpinEditor();
			this.Mk2UnitsLabel = new Telerik.WinControls.UI.RadLabel();
			this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
			this.radSpinEditor2 = new Telerik.WinControls.UI.RadSpinEditor();
			this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			this.timer1 = new System.Windows.Forms.Timer( this.components );
			this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
			( (System.ComponentModel.ISupportInitialize)( this.radPanel1 ) ).BeginInit();
			this.radPanel1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.radGroupBox1 ) ).BeginInit();
			this.radGroupBox1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.radSpinEditor4 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel11 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel12 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel10 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.OnOffToggleButton ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel8 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel6 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel5 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.ReflineModeDropdowm ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel4 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.chanDropDownList ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radSpinEditor3 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel7 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel9 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.MarkerGroupBox ) ).BeginInit();
			this.MarkerGroupBox.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.Mk1UnitsLabel ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.DeltaValLable ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radSpinEditor1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.Mk2UnitsLabel ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel3 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radSpinEditor2 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel2 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.radScrollablePanel1 ) ).BeginInit();
			this.radScrollablePanel1.PanelContainer.SuspendLayout();
			this.radScrollablePanel1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this ) ).BeginInit();
			this.SuspendLayout();
			// 
			// radPanel1
			// 
			this.radPanel1.Controls.Add( this.radGroupBox1 );
			this.radPanel1.Controls.Add( this.MarkerGroupBox );
			this.radPanel1.Location = new System.Drawing.Point( 0, 0 );
			this.radPanel1.Name = "radPanel1";
			this.radPanel1.Size = new System.Drawing.Size( 237, 357 );
			this.radPanel1.TabIndex = 13;
			// 
			// radGroupBox1
			// 
			this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.radGroupBox1.Controls.Add( this.radSpinEditor4 );
			this.radGroupBox1.Controls.Add( this.radLabel11 );
			this.radGroupBox1.Controls.Add( this.radLabel12 );
			this.radGroupBox1.Controls.Add( this.radLabel10 );
			this.radGroupBox1.Controls.Add( this.OnOffToggleButton );
			this.radGroupBox1.Controls.Add( this.radLabel8 );
			this.radGroupBox1.Controls.Add( this.radLabel6 );
			this.radGroupBox1.Controls.Add( this.radLabel5 );
			this.radGroupBox1.Controls.Add( this.ReflineModeDropdowm );
			this.radGroupBox1.Controls.Add( this.radLabel4 );
			this.radGroupBox1.Controls.Add( this.chanDropDownList );
			this.radGroupBox1.Controls.Add( this.radSpinEditor3 );
			this.radGroupBox1.Controls.Add( this.radLabel7 );
			this.radGroupBox1.Controls.Add( this.radLabel9 );
			this.radGroupBox1.HeaderText = "Reference Lines";
			this.radGroupBox1.Location = new System.Drawing.Point( 10, 139 );
			this.radGroupBox1.Name = "radGroupBox1";
			this.radGroupBox1.Size = new System.Drawing.Size( 217, 192 );
			this.radGroupBox1.TabIndex = 7;
			this.radGroupBox1.Text = "Reference Lines";
			// 
			// radSpinEditor4
			// 
			this.radSpinEditor4.DecimalPlaces = 2;
			this.radSpinEditor4.Location = new System.Drawing.Point( 72, 137 );
			this.radSpinEditor4.Maximum = new decimal( new int[] {
            -1486618624,
            232830643,
            0,
            0} );
			this.radSpinEditor4.Minimum = new decimal( new int[] {
            -1486618624,
            232830643,
            0,
            -2147483648} );
			this.radSpinEditor4.Name = "radSpinEditor4";
			this.radSpinEditor4.Size = new System.Drawing.Size( 78, 20 );
			this.radSpinEditor4.TabIndex = 4;
			this.radSpinEditor4.TabStop = false;
			this.radSpinEditor4.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor4.ValueChanged += new System.EventHandler( this.radSpinEditor4_ValueChanged );
			// 
			// radLabel11
			// 
			this.radLabel11.Location = new System.Drawing.Point( 110, 115 );
			this.radLabel11.Name = "radLabel11";
			this.radLabel11.Size = new System.Drawing.Size( 33, 18 );
			this.radLabel11.TabIndex = 2;
			this.radLabel11.Text = "100.0";
			this.radLabel11.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.radLabel11.Visible = false;
			// 
			// radLabel12
			// 
			this.radLabel12.Location = new System.Drawing.Point( 110, 141 );
			this.radLabel12.Name = "radLabel12";
			this.radLabel12.Size = new System.Drawing.Size( 33, 18 );
			this.radLabel12.TabIndex = 2;
			this.radLabel12.Text = "100.0";
			this.radLabel12.Visible = false;
			// 
			// radLabel10
			// 
			this.radLabel10.Location = new System.Drawing.Point( 5, 62 );
			this.radLabel10.Name = "radLabel10";
			this.radLabel10.Size = new System.Drawing.Size( 46, 18 );
			this.radLabel10.TabIndex = 20;
			this.radLabel10.Text = "Enabled";
			// 
			// OnOffToggleButton
			// 
			this.OnOffToggleButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.OnOffToggleButton.Location = new System.Drawing.Point( 72, 60 );
			this.OnOffToggleButton.Name = "OnOffToggleButton";
			this.OnOffToggleButton.Size = new System.Drawing.Size( 51, 21 );
			this.OnOffToggleButton.TabIndex = 19;
			this.OnOffToggleButton.Text = "On";
			this.OnOffToggleButton.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.OnOffToggleButton.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler( this.OnOffToggleButton_ToggleStateChanged );
			// 
			// radLabel8
			// 
			this.radLabel8.Location = new System.Drawing.Point( 156, 139 );
			this.radLabel8.Name = "radLabel8";
			this.radLabel8.Size = new System.Drawing.Size( 11, 18 );
			this.radLabel8.TabIndex = 17;
			this.radLabel8.Text = "s";
			// 
			// radLabel6
			// 
			this.radLabel6.Location = new System.Drawing.Point( 156, 115 );
			this.radLabel6.Name = "radLabel6";
			this.radLabel6.Size = new System.Drawing.Size( 11, 18 );
			this.radLabel6.TabIndex = 16;
			this.radLabel6.Text = "s";
			// 
			// radLabel5
			// 
			this.radLabel5.Location = new System.Drawing.Point( 5, 87 );
			this.radLabel5.Name = "radLabel5";
			this.radLabel5.Size = new System.Drawing.Size( 48, 18 );
			this.radLabel5.TabIndex = 14;
			this.radLabel5.Text = "Tracking";
			// 
			// ReflineModeDropdowm
			// 
			this.ReflineModeDropdowm.AutoCompleteDisplayMember = null;
			this.ReflineModeDropdowm.AutoCompleteValueMember = null;
			this.ReflineModeDropdowm.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.ReflineModeDropdowm.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.ReflineModeDropdowm.Location = new System.Drawing.Point( 72, 87 );
			this.ReflineModeDropdowm.Name = "ReflineModeDropdowm";
			this.ReflineModeDropdowm.Size = new System.Drawing.Size( 102, 20 );
			this.ReflineModeDropdowm.TabIndex = 15;
			this.ReflineModeDropdowm.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler( this.ReflineModeDropdowm_SelectedIndexChanged );
			// 
			// radLabel4
			// 
			this.radLabel4.Location = new System.Drawing.Point( 5, 21 );
			this.radLabel4.Name = "radLabel4";
			this.radLabel4.Size = new System.Drawing.Size( 47, 18 );
			this.radLabel4.TabIndex = 12;
			this.radLabel4.Text = "Channel";
			// 
			// chanDropDownList
			// 
			this.chanDropDownList.AutoCompleteDisplayMember = null;
			this.chanDropDownList.AutoCompleteValueMember = null;
			this.chanDropDownList.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.chanDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.chanDropDownList.Location = new System.Drawing.Point( 72, 21 );
			this.chanDropDownList.Name = "chanDropDownList";
			this.chanDropDownList.Size = new System.Drawing.Size( 102, 20 );
			this.chanDropDownList.TabIndex = 13;
			this.chanDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler( this.chanDropDownList_SelectedIndexChanged );
			// 
			// radSpinEditor3
			// 
			this.radSpinEditor3.DecimalPlaces = 2;
			this.radSpinEditor3.Location = new System.Drawing.Point( 72, 114 );
			this.radSpinEditor3.Maximum = new decimal( new int[] {
            -1486618624,
            232830643,
            0,
            0} );
			this.radSpinEditor3.Minimum = new decimal( new int[] {
            -1486618624,
            232830643,
            0,
            -2147483648} );
			this.radSpinEditor3.Name = "radSpinEditor3";
			this.radSpinEditor3.Size = new System.Drawing.Size( 78, 20 );
			this.radSpinEditor3.TabIndex = 10;
			this.radSpinEditor3.TabStop = false;
			this.radSpinEditor3.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor3.ValueChanged += new System.EventHandler( this.radSpinEditor3_ValueChanged );
			// 
			// radLabel7
			// 
			this.radLabel7.Location = new System.Drawing.Point( 5, 139 );
			this.radLabel7.Name = "radLabel7";
			this.radLabel7.Size = new System.Drawing.Size( 49, 18 );
			this.radLabel7.TabIndex = 5;
			this.radLabel7.Text = "Refline 2";
			// 
			// radLabel9
			// 
			this.radLabel9.Location = new System.Drawing.Point( 5, 115 );
			this.radLabel9.Name = "radLabel9";
			this.radLabel9.Size = new System.Drawing.Size( 49, 18 );
			this.radLabel9.TabIndex = 1;
			this.radLabel9.Text = "Refline 1";
			// 
			// MarkerGroupBox
			// 
			this.MarkerGroupBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.MarkerGroupBox.Controls.Add( this.Mk1UnitsLabel );
			this.MarkerGroupBox.Controls.Add( this.DeltaValLable );
			this.MarkerGroupBox.Controls.Add( this.radSpinEditor1 );
			this.MarkerGroupBox.Controls.Add( this.Mk2UnitsLabel );
			this.MarkerGroupBox.Controls.Add( this.radLabel3 );
			this.MarkerGroupBox.Controls.Add( this.radSpinEditor2 );
			this.MarkerGroupBox.Controls.Add( this.radLabel2 );
			this.MarkerGroupBox.Controls.Add( this.radLabel1 );
			this.MarkerGroupBox.HeaderText = "Markers";
			this.MarkerGroupBox.Location = new System.Drawing.Point( 10, 20 );
			this.MarkerGroupBox.Name = "MarkerGroupBox";
			this.MarkerGroupBox.Size = new System.Drawing.Size( 217, 113 );
			this.MarkerGroupBox.TabIndex = 6;
			this.MarkerGroupBox.Text = "Markers";
			// 
			// Mk1UnitsLabel
			// 
			this.Mk1UnitsLabel.Location = new System.Drawing.Point( 156, 25 );
			this.Mk1UnitsLabel.Name = "Mk1UnitsLabel";
			this.Mk1UnitsLabel.Size = new System.Drawing.Size( 11, 18 );
			this.Mk1UnitsLabel.TabIndex = 12;
			this.Mk1UnitsLabel.Text = "s";
			// 
			// DeltaValLable
			// 
			this.DeltaValLable.Location = new System.Drawing.Point( 72, 49 );
			this.DeltaValLable.Name = "DeltaValLable";
			this.DeltaValLable.Size = new System.Drawing.Size( 38, 18 );
			this.DeltaValLable.TabIndex = 11;
			this.DeltaValLable.Text = "0.0    s";
			// 
			// radSpinEditor1
			// 
			this.radSpinEditor1.DecimalPlaces = 1;
			this.radSpinEditor1.Location = new System.Drawing.Point( 72, 23 );
			this.radSpinEditor1.Maximum = new decimal( new int[] {
            -1486618624,
            232830643,
            0,
            0} );
			this.radSpinEditor1.Minimum = new decimal( new int[] {
            -1486618624,
            232830643,
            0,
            -2147483648} );
			this.radSpinEditor1.Name = "radSpinEditor1";
			this.radSpinEditor1.Size = new System.Drawing.Size( 78, 20 );
			this.radSpinEditor1.TabIndex = 10;
			this.radSpinEditor1.TabStop = false;
			this.radSpinEditor1.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor1.ValueChanged += new System.EventHandler( this.radSpinEditor1_ValueChanged );
			// 
			// Mk2UnitsLabel
			// 
			this.Mk2UnitsLabel.Location = new System.Drawing.Point( 156, 75 );
			this.Mk2UnitsLabel.Name = "Mk2UnitsLabel";
			this.Mk2UnitsLabel.Size = new System.Drawing.Size( 11, 18 );
			this.Mk2UnitsLabel.TabIndex = 8;
			this.Mk2UnitsLabel.Text = "s";
			// 
			// radLabel3
			// 
			this.radLabel3.Location = new System.Drawing.Point( 5, 75 );
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size( 51, 18 );
			this.radLabel3.TabIndex = 5;
			this.radLabel3.Text = "Marker 2";
			// 
			// radSpinEditor2
			// 
			this.radSpinEditor2.DecimalPlaces = 1;
			this.radSpinEditor2.Location = new System.Drawing.Point( 72, 73 );
			this.radSpinEditor2.Maximum = new decimal( new int[] {
            -1486618624,
            232830643,
            0,
            0} );
			this.radSpinEditor2.Minimum = new decimal( new int[] {
            -1486618624,
            232830643,
            0,
            -2147483648} );
			this.radSpinEditor2.Name = "radSpinEditor2";
			this.radSpinEditor2.Size = new System.Drawing.Size( 78, 20 );
			this.radSpinEditor2.TabIndex = 4;
			this.radSpinEditor2.TabStop = false;
			this.radSpinEditor2.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor2.ValueChanged += new System.EventHandler( this.radSpinEditor2_ValueChanged );
			// 
			// radLabel2
			// 
			this.radLabel2.Location = new System.Drawing.Point( 5, 49 );
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size( 32, 18 );
			this.radLabel2.TabIndex = 3;
			this.radLabel2.Text = "Delta";
			// 
			// radLabel1
			// 
			this.radLabel1.Location = new System.Drawing.Point( 5, 23 );
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size( 51, 18 );
			this.radLabel1.TabIndex = 1;
			this.radLabel1.Text = "Marker 1";
			// 
			// timer1
			// 
			this.timer1.Interval = 250;
			this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
			// 
			// radScrollablePanel1
			// 
			this.radScrollablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// radScrollablePanel1.PanelContainer
			// 
			this.radScrollablePanel1.PanelContainer.Controls.Add( this.radPanel1 );
			this.radScrollablePanel1.PanelContainer.Size = new System.Drawing.Size( 237, 362 );
			this.radScrollablePanel1.Location = new System.Drawing.Point( 0, 0 );
			this.radScrollablePanel1.Name = "radScrollablePanel1";
			this.radScrollablePanel1.Size = new System.Drawing.Size( 239, 364 );
			this.radScrollablePanel1.TabIndex = 14;
			// 
			// MarkerControlForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 239, 364 );
			this.Controls.Add( this.radScrollablePanel1 );
			this.Name = "MarkerControlForm";
			this.RootElement.ApplyShapeToControl = true;
			this.RootElement.MaxSize = new System.Drawing.Size( 0, 0 );
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Marker Settings";
			this.ThemeName = "ControlDefault";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.MarkerControlForm_FormClosed );
			this.Shown += new System.EventHandler( this.MarkerControlForm_Shown );
			( (System.ComponentModel.ISupportInitialize)( this.radPanel1 ) ).EndInit();
			this.radPanel1.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.radGroupBox1 ) ).EndInit();
			this.radGroupBox1.ResumeLayout( false );
			this.radGroupBox1.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.radSpinEditor4 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel11 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel12 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel10 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.OnOffToggleButton ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel8 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel6 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel5 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.ReflineModeDropdowm ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel4 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.chanDropDownList ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radSpinEditor3 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel7 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel9 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.MarkerGroupBox ) ).EndInit();
			this.MarkerGroupBox.ResumeLayout( false );
			this.MarkerGroupBox.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.Mk1UnitsLabel ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.DeltaValLable ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radSpinEditor1 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.Mk2UnitsLabel ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel3 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radSpinEditor2 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel2 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.radLabel1 ) ).EndInit();
			this.radScrollablePanel1.PanelContainer.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.radScrollablePanel1 ) ).EndInit();
			this.radScrollablePanel1.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this ) ).EndInit();
			this.ResumeLayout( false );

		}

		#endregion

        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadGroupBox MarkerGroupBox;
        private Telerik.WinControls.UI.RadLabel Mk1UnitsLabel;
        private Telerik.WinControls.UI.RadLabel DeltaValLable;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor1;
        private Telerik.WinControls.UI.RadLabel Mk2UnitsLabel;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor2;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor3;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor4;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadDropDownList chanDropDownList;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadDropDownList ReflineModeDropdowm;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadToggleButton OnOffToggleButton;
        private Telerik.WinControls.UI.RadLabel radLabel11;
        private Telerik.WinControls.UI.RadLabel radLabel12;
        private System.Windows.Forms.Timer timer1;
		private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;
    }
}
