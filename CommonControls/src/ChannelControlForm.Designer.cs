namespace CommonControls
{
	partial class ChannelControlForm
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem8 = new Telerik.WinControls.UI.RadListDataItem();
			this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
			this.OnOffToggleButton = new Telerik.WinControls.UI.RadToggleButton();
			this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
			this.radSpinEditor3 = new Telerik.WinControls.UI.RadSpinEditor();
			this.radSpinEditor1 = new Telerik.WinControls.UI.RadSpinEditor();
			this.radRadioButton1 = new Telerik.WinControls.UI.RadRadioButton();
			this.radRadioButton2 = new Telerik.WinControls.UI.RadRadioButton();
			this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
			this.radDropDownList1 = new Telerik.WinControls.UI.RadDropDownList();
			this.unitsLabel = new Telerik.WinControls.UI.RadLabel();
			this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
			this.radSpinEditor2 = new Telerik.WinControls.UI.RadSpinEditor();
			this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			this.ScaleDropdown = new Telerik.WinControls.UI.RadDropDownList();
			this.chanDropDownList = new Telerik.WinControls.UI.RadDropDownList();
			this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
			this.FirmwareLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ModelLabel = new System.Windows.Forms.Label();
			this.SerialLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
			this.radSpinEditor4 = new Telerik.WinControls.UI.RadSpinEditor();
			this.radButton2 = new Telerik.WinControls.UI.RadButton();
			this.radButton1 = new Telerik.WinControls.UI.RadButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radButton7 = new Telerik.WinControls.UI.RadButton();
			this.radCollapsiblePanel3 = new Telerik.WinControls.UI.RadCollapsiblePanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.radButton6 = new Telerik.WinControls.UI.RadButton();
			this.radButton5 = new Telerik.WinControls.UI.RadButton();
			this.radButton3 = new Telerik.WinControls.UI.RadButton();
			this.FpgaLabel = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.radCollapsiblePanel4 = new Telerik.WinControls.UI.RadCollapsiblePanel();
			this.radCollapsiblePanel2 = new Telerik.WinControls.UI.RadCollapsiblePanel();
			this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
			this.radDropDownList3 = new Telerik.WinControls.UI.RadDropDownList();
			this.radCollapsiblePanel5 = new Telerik.WinControls.UI.RadCollapsiblePanel();
			this.radButton4 = new Telerik.WinControls.UI.RadButton();
			this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
			this.radToggleButton1 = new Telerik.WinControls.UI.RadToggleButton();
			this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
			this.radSpinEditor5 = new Telerik.WinControls.UI.RadSpinEditor();
			this.InfiniteLabel = new Telerik.WinControls.UI.RadLabel();
			this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
			this.radDropDownList2 = new Telerik.WinControls.UI.RadDropDownList();
			this.radSpinEditor6 = new Telerik.WinControls.UI.RadSpinEditor();
			this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
			this.radCollapsiblePanel1 = new Telerik.WinControls.UI.RadCollapsiblePanel();
			this.radButton8 = new Telerik.WinControls.UI.RadButton();
			this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
			((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OnOffToggleButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radRadioButton1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radRadioButton2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radDropDownList1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.unitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ScaleDropdown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chanDropDownList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton1)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radButton7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel3)).BeginInit();
			this.radCollapsiblePanel3.PanelContainer.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radButton6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel4)).BeginInit();
			this.radCollapsiblePanel4.PanelContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel2)).BeginInit();
			this.radCollapsiblePanel2.PanelContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).BeginInit();
			this.radGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radDropDownList3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel5)).BeginInit();
			this.radCollapsiblePanel5.PanelContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radButton4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radToggleButton1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor5)).BeginInit();
			this.radSpinEditor5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.InfiniteLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
			this.radGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radDropDownList2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel1)).BeginInit();
			this.radCollapsiblePanel1.PanelContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radButton8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
			this.radScrollablePanel1.PanelContainer.SuspendLayout();
			this.radScrollablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// radLabel6
			// 
			this.radLabel6.Location = new System.Drawing.Point(5, 10);
			this.radLabel6.Name = "radLabel6";
			this.radLabel6.Size = new System.Drawing.Size(46, 18);
			this.radLabel6.TabIndex = 13;
			this.radLabel6.Text = "Enabled";
			this.radLabel6.ThemeName = "ControlDefault";
			this.radLabel6.Click += new System.EventHandler(this.radLabel6_Click);
			// 
			// OnOffToggleButton
			// 
			this.OnOffToggleButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.OnOffToggleButton.Location = new System.Drawing.Point(83, 10);
			this.OnOffToggleButton.Name = "OnOffToggleButton";
			this.OnOffToggleButton.Size = new System.Drawing.Size(51, 21);
			this.OnOffToggleButton.TabIndex = 12;
			this.OnOffToggleButton.Text = "On";
			this.OnOffToggleButton.ThemeName = "ControlDefault";
			this.OnOffToggleButton.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.OnOffToggleButton.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnOffToggleButton_ToggleStateChanged);
			// 
			// radLabel4
			// 
			this.radLabel4.Location = new System.Drawing.Point(160, 29);
			this.radLabel4.Name = "radLabel4";
			this.radLabel4.Size = new System.Drawing.Size(27, 18);
			this.radLabel4.TabIndex = 11;
			this.radLabel4.Text = "GHz";
			this.radLabel4.ThemeName = "ControlDefault";
			// 
			// radLabel5
			// 
			this.radLabel5.Location = new System.Drawing.Point(9, 27);
			this.radLabel5.Name = "radLabel5";
			this.radLabel5.Size = new System.Drawing.Size(58, 18);
			this.radLabel5.TabIndex = 10;
			this.radLabel5.Text = "Frequency";
			this.radLabel5.ThemeName = "ControlDefault";
			// 
			// radSpinEditor3
			// 
			this.radSpinEditor3.DecimalPlaces = 3;
			this.radSpinEditor3.Location = new System.Drawing.Point(73, 28);
			this.radSpinEditor3.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
			this.radSpinEditor3.Name = "radSpinEditor3";
			this.radSpinEditor3.NullableValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.radSpinEditor3.Size = new System.Drawing.Size(71, 20);
			this.radSpinEditor3.TabIndex = 9;
			this.radSpinEditor3.TabStop = false;
			this.radSpinEditor3.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor3.ThemeName = "ControlDefault";
			this.radSpinEditor3.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.radSpinEditor3.ValueChanged += new System.EventHandler(this.radSpinEditor3_ValueChanged);
			// 
			// radSpinEditor1
			// 
			this.radSpinEditor1.Location = new System.Drawing.Point(82, 37);
			this.radSpinEditor1.Maximum = new decimal(new int[] { 16384, 0, 0, 0 });
			this.radSpinEditor1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.radSpinEditor1.Name = "radSpinEditor1";
			this.radSpinEditor1.NullableValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.radSpinEditor1.RootElement.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.radSpinEditor1_RootElement_MouseWheel);
			this.radSpinEditor1.Size = new System.Drawing.Size(87, 20);
			this.radSpinEditor1.TabIndex = 3;
			this.radSpinEditor1.TabStop = false;
			this.radSpinEditor1.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor1.ThemeName = "ControlDefault";
			this.radSpinEditor1.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.radSpinEditor1.ValueChanged += new System.EventHandler(this.radSpinEditor1_ValueChanged_1);
			this.radSpinEditor1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radSpinEditor1_KeyPress);
			this.radSpinEditor1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.radSpinEditor1_PreviewKeyDown);
			// 
			// radRadioButton1
			// 
			this.radRadioButton1.Location = new System.Drawing.Point(147, 3);
			this.radRadioButton1.Name = "radRadioButton1";
			this.radRadioButton1.Size = new System.Drawing.Size(40, 18);
			this.radRadioButton1.TabIndex = 8;
			this.radRadioButton1.Text = "Low";
			this.radRadioButton1.ThemeName = "ControlDefault";
			// 
			// radRadioButton2
			// 
			this.radRadioButton2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.radRadioButton2.Location = new System.Drawing.Point(84, 3);
			this.radRadioButton2.Name = "radRadioButton2";
			this.radRadioButton2.Size = new System.Drawing.Size(44, 18);
			this.radRadioButton2.TabIndex = 7;
			this.radRadioButton2.Text = "High";
			this.radRadioButton2.ThemeName = "ControlDefault";
			this.radRadioButton2.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.radRadioButton2.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton2_ToggleStateChanged);
			// 
			// radLabel7
			// 
			this.radLabel7.Location = new System.Drawing.Point(9, 3);
			this.radLabel7.Name = "radLabel7";
			this.radLabel7.Size = new System.Drawing.Size(55, 18);
			this.radLabel7.TabIndex = 6;
			this.radLabel7.Text = "Video BW";
			this.radLabel7.ThemeName = "ControlDefault";
			// 
			// radLabel8
			// 
			this.radLabel8.Location = new System.Drawing.Point(6, 38);
			this.radLabel8.Name = "radLabel8";
			this.radLabel8.Size = new System.Drawing.Size(55, 18);
			this.radLabel8.TabIndex = 4;
			this.radLabel8.Text = "Trace Avg";
			this.radLabel8.ThemeName = "ControlDefault";
			// 
			// radDropDownList1
			// 
			this.radDropDownList1.AutoCompleteDisplayMember = null;
			this.radDropDownList1.AutoCompleteValueMember = null;
			radListDataItem1.Text = "dBm";
			radListDataItem2.Text = "Watts";
			radListDataItem3.Text = "Volts";
			this.radDropDownList1.Items.Add(radListDataItem1);
			this.radDropDownList1.Items.Add(radListDataItem2);
			this.radDropDownList1.Items.Add(radListDataItem3);
			this.radDropDownList1.Location = new System.Drawing.Point(51, 29);
			this.radDropDownList1.Name = "radDropDownList1";
			this.radDropDownList1.Size = new System.Drawing.Size(78, 20);
			this.radDropDownList1.TabIndex = 9;
			this.radDropDownList1.ThemeName = "ControlDefault";
			this.radDropDownList1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radDropDownList1_KeyPress);
			this.radDropDownList1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyUp);
			this.radDropDownList1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyDown);
			this.radDropDownList1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList1_SelectedIndexChanged);
			// 
			// unitsLabel
			// 
			this.unitsLabel.Location = new System.Drawing.Point(169, 57);
			this.unitsLabel.Name = "unitsLabel";
			this.unitsLabel.Size = new System.Drawing.Size(29, 18);
			this.unitsLabel.TabIndex = 8;
			this.unitsLabel.Text = "dBm";
			this.unitsLabel.ThemeName = "ControlDefault";
			// 
			// radLabel3
			// 
			this.radLabel3.Location = new System.Drawing.Point(1, 57);
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size(39, 18);
			this.radLabel3.TabIndex = 5;
			this.radLabel3.Text = "Center";
			this.radLabel3.ThemeName = "ControlDefault";
			// 
			// radSpinEditor2
			// 
			this.radSpinEditor2.DecimalPlaces = 1;
			this.radSpinEditor2.Location = new System.Drawing.Point(52, 55);
			this.radSpinEditor2.Maximum = new decimal(new int[] { -1486618624, 232830643, 0, 0 });
			this.radSpinEditor2.Minimum = new decimal(new int[] { -1486618624, 232830643, 0, -2147483648 });
			this.radSpinEditor2.Name = "radSpinEditor2";
			this.radSpinEditor2.Size = new System.Drawing.Size(111, 20);
			this.radSpinEditor2.TabIndex = 4;
			this.radSpinEditor2.TabStop = false;
			this.radSpinEditor2.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor2.ThemeName = "ControlDefault";
			this.radSpinEditor2.ValueChanged += new System.EventHandler(this.radSpinEditor2_ValueChanged);
			this.radSpinEditor2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radSpinEditor2_Scroll);
			// 
			// radLabel2
			// 
			this.radLabel2.Location = new System.Drawing.Point(2, 31);
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size(32, 18);
			this.radLabel2.TabIndex = 3;
			this.radLabel2.Text = "Units";
			this.radLabel2.ThemeName = "ControlDefault";
			// 
			// radLabel1
			// 
			this.radLabel1.Location = new System.Drawing.Point(1, 5);
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size(32, 18);
			this.radLabel1.TabIndex = 1;
			this.radLabel1.Text = "Scale";
			this.radLabel1.ThemeName = "ControlDefault";
			// 
			// ScaleDropdown
			// 
			this.ScaleDropdown.AutoCompleteDisplayMember = null;
			this.ScaleDropdown.AutoCompleteValueMember = null;
			this.ScaleDropdown.Location = new System.Drawing.Point(52, 3);
			this.ScaleDropdown.Name = "ScaleDropdown";
			this.ScaleDropdown.Size = new System.Drawing.Size(113, 20);
			this.ScaleDropdown.TabIndex = 0;
			this.ScaleDropdown.ThemeName = "ControlDefault";
			this.ScaleDropdown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radDropDownList1_KeyPress);
			this.ScaleDropdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyUp);
			this.ScaleDropdown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyDown);
			this.ScaleDropdown.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ScaleDropdown_SelectedIndexChanged);
			// 
			// chanDropDownList
			// 
			this.chanDropDownList.AutoCompleteDisplayMember = null;
			this.chanDropDownList.AutoCompleteValueMember = null;
			this.chanDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.chanDropDownList.Location = new System.Drawing.Point(59, 3);
			this.chanDropDownList.Name = "chanDropDownList";
			this.chanDropDownList.Size = new System.Drawing.Size(102, 20);
			this.chanDropDownList.TabIndex = 11;
			this.chanDropDownList.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.chanDropDownList, "Select channel to control.");
			this.chanDropDownList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radDropDownList1_KeyPress);
			this.chanDropDownList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyUp);
			this.chanDropDownList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyDown);
			this.chanDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.chanDropDownList_SelectedIndexChanged);
			this.chanDropDownList.VisualListItemFormatting += new Telerik.WinControls.UI.VisualListItemFormattingEventHandler(this.chanDropDownList_VisualListItemFormatting);
			this.chanDropDownList.ParentChanged += new System.EventHandler(this.chanDropDownList_ParentChanged);
			// 
			// radLabel9
			// 
			this.radLabel9.Location = new System.Drawing.Point(6, 3);
			this.radLabel9.Name = "radLabel9";
			this.radLabel9.Size = new System.Drawing.Size(47, 18);
			this.radLabel9.TabIndex = 10;
			this.radLabel9.Text = "Channel";
			this.radLabel9.ThemeName = "ControlDefault";
			this.radLabel9.DoubleClick += new System.EventHandler(this.radLabel9_DoubleClick);
			// 
			// FirmwareLabel
			// 
			this.FirmwareLabel.AutoSize = true;
			this.FirmwareLabel.Location = new System.Drawing.Point(98, 37);
			this.FirmwareLabel.Name = "FirmwareLabel";
			this.FirmwareLabel.Size = new System.Drawing.Size(10, 13);
			this.FirmwareLabel.TabIndex = 18;
			this.FirmwareLabel.Text = " ";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(3, 37);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 13);
			this.label3.TabIndex = 17;
			this.label3.Text = "Firmware:";
			// 
			// ModelLabel
			// 
			this.ModelLabel.AutoSize = true;
			this.ModelLabel.Location = new System.Drawing.Point(98, 19);
			this.ModelLabel.Name = "ModelLabel";
			this.ModelLabel.Size = new System.Drawing.Size(37, 13);
			this.ModelLabel.TabIndex = 16;
			this.ModelLabel.Text = "55006";
			// 
			// SerialLabel
			// 
			this.SerialLabel.AutoSize = true;
			this.SerialLabel.Location = new System.Drawing.Point(98, 0);
			this.SerialLabel.Name = "SerialLabel";
			this.SerialLabel.Size = new System.Drawing.Size(0, 13);
			this.SerialLabel.TabIndex = 15;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(3, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 13);
			this.label2.TabIndex = 14;
			this.label2.Text = "Model:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "Serial:";
			// 
			// radLabel10
			// 
			this.radLabel10.Location = new System.Drawing.Point(9, 5);
			this.radLabel10.Name = "radLabel10";
			this.radLabel10.Size = new System.Drawing.Size(36, 18);
			this.radLabel10.TabIndex = 17;
			this.radLabel10.Text = "Offset";
			this.radLabel10.ThemeName = "ControlDefault";
			// 
			// radSpinEditor4
			// 
			this.radSpinEditor4.DecimalPlaces = 3;
			this.radSpinEditor4.Location = new System.Drawing.Point(51, 4);
			this.radSpinEditor4.Maximum = new decimal(new int[] { 1410065408, 2, 0, 0 });
			this.radSpinEditor4.Minimum = new decimal(new int[] { 1410065408, 2, 0, -2147483648 });
			this.radSpinEditor4.Name = "radSpinEditor4";
			this.radSpinEditor4.Size = new System.Drawing.Size(85, 20);
			this.radSpinEditor4.TabIndex = 16;
			this.radSpinEditor4.TabStop = false;
			this.radSpinEditor4.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor4.ThemeName = "ControlDefault";
			this.radSpinEditor4.ValueChanged += new System.EventHandler(this.radSpinEditor4_ValueChanged);
			// 
			// radButton2
			// 
			this.radButton2.Location = new System.Drawing.Point(3, 60);
			this.radButton2.Name = "radButton2";
			this.radButton2.Size = new System.Drawing.Size(91, 24);
			this.radButton2.TabIndex = 15;
			this.radButton2.Text = "Fixed Cal";
			this.radButton2.ThemeName = "ControlDefault";
			this.radButton2.Click += new System.EventHandler(this.radButton2_Click);
			// 
			// radButton1
			// 
			this.radButton1.Location = new System.Drawing.Point(4, 30);
			this.radButton1.Name = "radButton1";
			this.radButton1.Size = new System.Drawing.Size(77, 24);
			this.radButton1.TabIndex = 14;
			this.radButton1.Text = "Zero";
			this.radButton1.ThemeName = "ControlDefault";
			this.radButton1.Click += new System.EventHandler(this.radButton1_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.radButton7);
			this.panel2.Controls.Add(this.radLabel9);
			this.panel2.Controls.Add(this.chanDropDownList);
			this.panel2.Location = new System.Drawing.Point(3, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(233, 33);
			this.panel2.TabIndex = 25;
			// 
			// radButton7
			// 
			this.radButton7.Image = global::CommonControls.Properties.Resources.add;
			this.radButton7.Location = new System.Drawing.Point(171, 3);
			this.radButton7.Name = "radButton7";
			this.radButton7.Size = new System.Drawing.Size(59, 24);
			this.radButton7.TabIndex = 21;
			this.radButton7.Text = "Mem";
			this.radButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.radButton7.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radButton7, "Save to memory channel.");
			this.radButton7.Click += new System.EventHandler(this.radButton7_Click);
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton7.GetChildAt(0))).Image = global::CommonControls.Properties.Resources.add;
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton7.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton7.GetChildAt(0))).Text = "Mem";
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton7.GetChildAt(0))).AutoSize = true;
			((Telerik.WinControls.Layouts.ImageAndTextLayoutPanel)(this.radButton7.GetChildAt(0).GetChildAt(1))).AutoSize = true;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton7.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton7.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageScaling = Telerik.WinControls.Enumerations.ImageScaling.SizeToFit;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton7.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSize = true;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton7.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
			((Telerik.WinControls.Primitives.BorderPrimitive)(this.radButton7.GetChildAt(0).GetChildAt(2))).Visibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// radCollapsiblePanel3
			// 
			this.radCollapsiblePanel3.HeaderText = "Info";
			this.radCollapsiblePanel3.Location = new System.Drawing.Point(3, 47);
			this.radCollapsiblePanel3.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
			this.radCollapsiblePanel3.Name = "radCollapsiblePanel3";
			this.radCollapsiblePanel3.OwnerBoundsCache = new System.Drawing.Rectangle(3, 47, 235, 200);
			this.radCollapsiblePanel3.PanelContainer.AutoScroll = false;
			this.radCollapsiblePanel3.PanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.tableLayoutPanel1);
			this.radCollapsiblePanel3.PanelContainer.Size = new System.Drawing.Size(233, 172);
			this.radCollapsiblePanel3.Size = new System.Drawing.Size(235, 200);
			this.radCollapsiblePanel3.TabIndex = 21;
			this.radCollapsiblePanel3.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radCollapsiblePanel3, "Sensor information");
			this.radCollapsiblePanel3.Expanding += new System.ComponentModel.CancelEventHandler(this.radCollapsiblePanel3_Expanding);
			((Telerik.WinControls.UI.RadCollapsiblePanelElement)(this.radCollapsiblePanel3.GetChildAt(0))).IsExpanded = true;
			((Telerik.WinControls.UI.RadCollapsiblePanelElement)(this.radCollapsiblePanel3.GetChildAt(0))).AnimationType = Telerik.WinControls.UI.CollapsiblePanelAnimationType.Reveal;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
			this.tableLayoutPanel1.Controls.Add(this.radButton6, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.SerialLabel, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.ModelLabel, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.radButton5, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.radButton3, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.FirmwareLabel, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.FpgaLabel, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.label5, 0, 3);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.44898F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.42857F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.64948F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34.02062F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(212, 166);
			this.tableLayoutPanel1.TabIndex = 20;
			// 
			// radButton6
			// 
			this.radButton6.Image = global::CommonControls.Properties.Resources.PulseDef;
			this.radButton6.Location = new System.Drawing.Point(3, 142);
			this.radButton6.Name = "radButton6";
			this.radButton6.Size = new System.Drawing.Size(89, 21);
			this.radButton6.TabIndex = 21;
			this.radButton6.Text = "Pulse Def...";
			this.radButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.radButton6.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radButton6, "Open Pulse Definitions form.");
			this.radButton6.Click += new System.EventHandler(this.radButton6_Click);
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton6.GetChildAt(0))).Image = global::CommonControls.Properties.Resources.PulseDef;
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton6.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton6.GetChildAt(0))).Text = "Pulse Def...";
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton6.GetChildAt(0))).AutoSize = true;
			((Telerik.WinControls.Layouts.ImageAndTextLayoutPanel)(this.radButton6.GetChildAt(0).GetChildAt(1))).AutoSize = true;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton6.GetChildAt(0).GetChildAt(1).GetChildAt(0))).StretchHorizontally = true;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton6.GetChildAt(0).GetChildAt(1).GetChildAt(0))).StretchVertically = true;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton6.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton6.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageScaling = Telerik.WinControls.Enumerations.ImageScaling.SizeToFit;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton6.GetChildAt(0).GetChildAt(1).GetChildAt(0))).DefaultSize = new System.Drawing.Size(18, 18);
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton6.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSize = true;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton6.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.Auto;
			((Telerik.WinControls.Primitives.BorderPrimitive)(this.radButton6.GetChildAt(0).GetChildAt(2))).Visibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// radButton5
			// 
			this.radButton5.Image = global::CommonControls.Properties.Resources.Markers;
			this.radButton5.Location = new System.Drawing.Point(3, 109);
			this.radButton5.Name = "radButton5";
			this.radButton5.Size = new System.Drawing.Size(87, 24);
			this.radButton5.TabIndex = 20;
			this.radButton5.Text = "Mark Cntrl...";
			this.radButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.radButton5.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radButton5, "Open Marker Control form.");
			this.radButton5.Click += new System.EventHandler(this.radButton5_Click);
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton5.GetChildAt(0))).Image = global::CommonControls.Properties.Resources.Markers;
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton5.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton5.GetChildAt(0))).Text = "Mark Cntrl...";
			((Telerik.WinControls.UI.RadButtonElement)(this.radButton5.GetChildAt(0))).AutoSize = true;
			((Telerik.WinControls.Layouts.ImageAndTextLayoutPanel)(this.radButton5.GetChildAt(0).GetChildAt(1))).AutoSize = true;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton5.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton5.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageScaling = Telerik.WinControls.Enumerations.ImageScaling.SizeToFit;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton5.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSize = true;
			((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton5.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
			((Telerik.WinControls.Primitives.BorderPrimitive)(this.radButton5.GetChildAt(0).GetChildAt(2))).Visibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// radButton3
			// 
			this.radButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radButton3.Location = new System.Drawing.Point(5, 79);
			this.radButton3.Name = "radButton3";
			this.radButton3.Size = new System.Drawing.Size(87, 24);
			this.radButton3.TabIndex = 19;
			this.radButton3.Text = "Advanced...";
			this.radButton3.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radButton3, "View hardware info, cal factors, etc.");
			this.radButton3.Click += new System.EventHandler(this.radButton3_Click);
			// 
			// FpgaLabel
			// 
			this.FpgaLabel.AutoSize = true;
			this.FpgaLabel.Location = new System.Drawing.Point(98, 57);
			this.FpgaLabel.Name = "FpgaLabel";
			this.FpgaLabel.Size = new System.Drawing.Size(10, 13);
			this.FpgaLabel.TabIndex = 22;
			this.FpgaLabel.Text = " ";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(3, 57);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(39, 13);
			this.label5.TabIndex = 23;
			this.label5.Text = "FPGA:";
			// 
			// radCollapsiblePanel4
			// 
			this.radCollapsiblePanel4.HeaderText = "Vertical";
			this.radCollapsiblePanel4.Location = new System.Drawing.Point(3, 263);
			this.radCollapsiblePanel4.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
			this.radCollapsiblePanel4.Name = "radCollapsiblePanel4";
			this.radCollapsiblePanel4.PanelContainer.AutoScroll = false;
			this.radCollapsiblePanel4.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.radCollapsiblePanel4.PanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.radCollapsiblePanel4.PanelContainer.Controls.Add(this.radDropDownList1);
			this.radCollapsiblePanel4.PanelContainer.Controls.Add(this.radLabel1);
			this.radCollapsiblePanel4.PanelContainer.Controls.Add(this.unitsLabel);
			this.radCollapsiblePanel4.PanelContainer.Controls.Add(this.ScaleDropdown);
			this.radCollapsiblePanel4.PanelContainer.Controls.Add(this.radLabel3);
			this.radCollapsiblePanel4.PanelContainer.Controls.Add(this.radLabel2);
			this.radCollapsiblePanel4.PanelContainer.Controls.Add(this.radSpinEditor2);
			this.radCollapsiblePanel4.PanelContainer.Size = new System.Drawing.Size(233, 95);
			this.radCollapsiblePanel4.RootElement.EnableFocusBorder = true;
			this.radCollapsiblePanel4.Size = new System.Drawing.Size(235, 123);
			this.radCollapsiblePanel4.TabIndex = 22;
			this.radCollapsiblePanel4.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radCollapsiblePanel4, "Vertical display settings.");
			((Telerik.WinControls.UI.RadCollapsiblePanelElement)(this.radCollapsiblePanel4.GetChildAt(0))).AnimationType = Telerik.WinControls.UI.CollapsiblePanelAnimationType.Reveal;
			// 
			// radCollapsiblePanel2
			// 
			this.radCollapsiblePanel2.HeaderText = "Sensor";
			this.radCollapsiblePanel2.Location = new System.Drawing.Point(3, 402);
			this.radCollapsiblePanel2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
			this.radCollapsiblePanel2.Name = "radCollapsiblePanel2";
			this.radCollapsiblePanel2.OwnerBoundsCache = new System.Drawing.Rectangle(3, 223, 235, 319);
			this.radCollapsiblePanel2.PanelContainer.AutoScroll = false;
			this.radCollapsiblePanel2.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.radCollapsiblePanel2.PanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.radCollapsiblePanel2.PanelContainer.Controls.Add(this.radGroupBox2);
			this.radCollapsiblePanel2.PanelContainer.Controls.Add(this.radCollapsiblePanel5);
			this.radCollapsiblePanel2.PanelContainer.Controls.Add(this.radGroupBox1);
			this.radCollapsiblePanel2.PanelContainer.Margin = new System.Windows.Forms.Padding(8);
			this.radCollapsiblePanel2.PanelContainer.Size = new System.Drawing.Size(233, 291);
			this.radCollapsiblePanel2.Size = new System.Drawing.Size(235, 319);
			this.radCollapsiblePanel2.TabIndex = 20;
			this.radCollapsiblePanel2.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radCollapsiblePanel2, "Sensor settings");
			this.radCollapsiblePanel2.Expanding += new System.ComponentModel.CancelEventHandler(this.radCollapsiblePanel2_Expanding);
			this.radCollapsiblePanel2.Collapsing += new System.ComponentModel.CancelEventHandler(this.radCollapsiblePanel2_Collapsing);
			((Telerik.WinControls.UI.RadCollapsiblePanelElement)(this.radCollapsiblePanel2.GetChildAt(0))).IsExpanded = true;
			((Telerik.WinControls.UI.RadCollapsiblePanelElement)(this.radCollapsiblePanel2.GetChildAt(0))).ContentSizingMode = Telerik.WinControls.UI.CollapsiblePanelContentSizingMode.None;
			((Telerik.WinControls.UI.RadCollapsiblePanelElement)(this.radCollapsiblePanel2.GetChildAt(0))).AnimationType = Telerik.WinControls.UI.CollapsiblePanelAnimationType.Reveal;
			// 
			// radGroupBox2
			// 
			this.radGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.radGroupBox2.Controls.Add(this.radDropDownList3);
			this.radGroupBox2.Controls.Add(this.radLabel4);
			this.radGroupBox2.Controls.Add(this.radLabel7);
			this.radGroupBox2.Controls.Add(this.radSpinEditor3);
			this.radGroupBox2.Controls.Add(this.radLabel5);
			this.radGroupBox2.Controls.Add(this.radRadioButton1);
			this.radGroupBox2.Controls.Add(this.radRadioButton2);
			this.radGroupBox2.HeaderText = "";
			this.radGroupBox2.Location = new System.Drawing.Point(5, 224);
			this.radGroupBox2.Name = "radGroupBox2";
			this.radGroupBox2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.radGroupBox2.Size = new System.Drawing.Size(201, 62);
			this.radGroupBox2.TabIndex = 2;
			this.radGroupBox2.ThemeName = "ControlDefault";
			this.radGroupBox2.LocationChanged += new System.EventHandler(this.radGroupBox2_LocationChanged);
			((Telerik.WinControls.UI.RadGroupBoxElement)(this.radGroupBox2.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
			((Telerik.WinControls.Primitives.BorderPrimitive)(this.radGroupBox2.GetChildAt(0).GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
			// 
			// radDropDownList3
			// 
			this.radDropDownList3.AutoCompleteDisplayMember = null;
			this.radDropDownList3.AutoCompleteValueMember = null;
			radListDataItem4.Selected = true;
			radListDataItem4.Text = "GHz";
			radListDataItem5.Text = "MHz";
			this.radDropDownList3.Items.Add(radListDataItem4);
			this.radDropDownList3.Items.Add(radListDataItem5);
			this.radDropDownList3.Location = new System.Drawing.Point(152, 29);
			this.radDropDownList3.Name = "radDropDownList3";
			this.radDropDownList3.Size = new System.Drawing.Size(49, 20);
			this.radDropDownList3.TabIndex = 16;
			this.radDropDownList3.Text = "GHz";
			this.radDropDownList3.ThemeName = "ControlDefault";
			this.radDropDownList3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radDropDownList3_KeyPress);
			this.radDropDownList3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.radDropDownList3_KeyUp);
			this.radDropDownList3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radDropDownList3_KeyDown);
			this.radDropDownList3.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList3_SelectedIndexChanged);
			((Telerik.WinControls.UI.RadDropDownListElement)(this.radDropDownList3.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(0);
			((Telerik.WinControls.UI.RadDropDownListElement)(this.radDropDownList3.GetChildAt(0))).Alignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// radCollapsiblePanel5
			// 
			this.radCollapsiblePanel5.HeaderText = "Peak Hold";
			this.radCollapsiblePanel5.Location = new System.Drawing.Point(4, 121);
			this.radCollapsiblePanel5.Name = "radCollapsiblePanel5";
			this.radCollapsiblePanel5.OwnerBoundsCache = new System.Drawing.Rectangle(4, 121, 202, 97);
			this.radCollapsiblePanel5.PanelContainer.AutoScroll = false;
			this.radCollapsiblePanel5.PanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.radCollapsiblePanel5.PanelContainer.Controls.Add(this.radButton4);
			this.radCollapsiblePanel5.PanelContainer.Controls.Add(this.radLabel13);
			this.radCollapsiblePanel5.PanelContainer.Controls.Add(this.radToggleButton1);
			this.radCollapsiblePanel5.PanelContainer.Controls.Add(this.radLabel12);
			this.radCollapsiblePanel5.PanelContainer.Controls.Add(this.radSpinEditor5);
			this.radCollapsiblePanel5.PanelContainer.Size = new System.Drawing.Size(200, 69);
			this.radCollapsiblePanel5.Size = new System.Drawing.Size(202, 97);
			this.radCollapsiblePanel5.TabIndex = 15;
			this.radCollapsiblePanel5.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radCollapsiblePanel5, "Adjust settings for peak hold.");
			this.radCollapsiblePanel5.Expanded += new System.EventHandler(this.radCollapsiblePanel5_Expanded);
			this.radCollapsiblePanel5.Collapsed += new System.EventHandler(this.radCollapsiblePanel5_Collapsed_1);
			// 
			// radButton4
			// 
			this.radButton4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radButton4.Image = global::CommonControls.Properties.Resources.Infinity;
			this.radButton4.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.radButton4.Location = new System.Drawing.Point(171, 33);
			this.radButton4.Name = "radButton4";
			this.radButton4.Size = new System.Drawing.Size(24, 24);
			this.radButton4.TabIndex = 15;
			this.radButton4.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radButton4, "Set decay count to infinite.");
			this.radButton4.Click += new System.EventHandler(this.radButton4_Click);
			// 
			// radLabel13
			// 
			this.radLabel13.Location = new System.Drawing.Point(4, 11);
			this.radLabel13.Name = "radLabel13";
			this.radLabel13.Size = new System.Drawing.Size(36, 18);
			this.radLabel13.TabIndex = 14;
			this.radLabel13.Text = "Mode";
			this.radLabel13.ThemeName = "ControlDefault";
			// 
			// radToggleButton1
			// 
			this.radToggleButton1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.radToggleButton1.Location = new System.Drawing.Point(80, 7);
			this.radToggleButton1.Name = "radToggleButton1";
			this.radToggleButton1.Size = new System.Drawing.Size(56, 22);
			this.radToggleButton1.TabIndex = 13;
			this.radToggleButton1.Text = "Tracking";
			this.radToggleButton1.ThemeName = "ControlDefault";
			this.radToggleButton1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.toolTip1.SetToolTip(this.radToggleButton1, "Select \'Tracking\' to track trace averaging or \'Manual\' to set manually.");
			this.radToggleButton1.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radToggleButton1_ToggleStateChanged);
			// 
			// radLabel12
			// 
			this.radLabel12.Location = new System.Drawing.Point(4, 35);
			this.radLabel12.Name = "radLabel12";
			this.radLabel12.Size = new System.Drawing.Size(70, 18);
			this.radLabel12.TabIndex = 6;
			this.radLabel12.Text = "Decay Count";
			this.radLabel12.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radLabel12, "When manual mode is enabled, set the number of averages used for displaying the envelope (min/max) trace.");
			// 
			// radSpinEditor5
			// 
			this.radSpinEditor5.Controls.Add(this.InfiniteLabel);
			this.radSpinEditor5.Location = new System.Drawing.Point(80, 35);
			this.radSpinEditor5.Maximum = new decimal(new int[] { 16384, 0, 0, 0 });
			this.radSpinEditor5.Name = "radSpinEditor5";
			this.radSpinEditor5.NullableValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.radSpinEditor5.Size = new System.Drawing.Size(87, 20);
			this.radSpinEditor5.TabIndex = 5;
			this.radSpinEditor5.TabStop = false;
			this.radSpinEditor5.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor5.ThemeName = "ControlDefault";
			this.radSpinEditor5.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.radSpinEditor5.ValueChanged += new System.EventHandler(this.radSpinEditor5_ValueChanged);
			this.radSpinEditor5.ValueChanging += new Telerik.WinControls.UI.ValueChangingEventHandler(this.radSpinEditor5_ValueChanging);
			this.radSpinEditor5.SizeChanged += new System.EventHandler(this.radSpinEditor5_SizeChanged);
			// 
			// InfiniteLabel
			// 
			this.InfiniteLabel.AutoSize = false;
			this.InfiniteLabel.Location = new System.Drawing.Point(0, 2);
			this.InfiniteLabel.Name = "InfiniteLabel";
			this.InfiniteLabel.Size = new System.Drawing.Size(69, 18);
			this.InfiniteLabel.TabIndex = 15;
			this.InfiniteLabel.Text = "Infinite";
			this.InfiniteLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.InfiniteLabel.ThemeName = "ControlDefault";
			this.InfiniteLabel.Visible = false;
			this.InfiniteLabel.Click += new System.EventHandler(this.InfiniteLabel_Click);
			// 
			// radGroupBox1
			// 
			this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.radGroupBox1.Controls.Add(this.radDropDownList2);
			this.radGroupBox1.Controls.Add(this.radSpinEditor6);
			this.radGroupBox1.Controls.Add(this.radLabel6);
			this.radGroupBox1.Controls.Add(this.radLabel16);
			this.radGroupBox1.Controls.Add(this.radLabel8);
			this.radGroupBox1.Controls.Add(this.OnOffToggleButton);
			this.radGroupBox1.Controls.Add(this.radLabel14);
			this.radGroupBox1.Controls.Add(this.radLabel15);
			this.radGroupBox1.Controls.Add(this.radSpinEditor1);
			this.radGroupBox1.HeaderText = "";
			this.radGroupBox1.Location = new System.Drawing.Point(4, 3);
			this.radGroupBox1.Name = "radGroupBox1";
			this.radGroupBox1.Padding = new System.Windows.Forms.Padding(0);
			this.radGroupBox1.Size = new System.Drawing.Size(202, 112);
			this.radGroupBox1.TabIndex = 0;
			this.radGroupBox1.ThemeName = "ControlDefault";
			((Telerik.WinControls.Primitives.BorderPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
			// 
			// radDropDownList2
			// 
			this.radDropDownList2.AutoCompleteDisplayMember = null;
			this.radDropDownList2.AutoCompleteValueMember = null;
			this.radDropDownList2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			radListDataItem6.Text = "On";
			radListDataItem7.Text = "None";
			radListDataItem8.Text = "Auto";
			this.radDropDownList2.Items.Add(radListDataItem6);
			this.radDropDownList2.Items.Add(radListDataItem7);
			this.radDropDownList2.Items.Add(radListDataItem8);
			this.radDropDownList2.Location = new System.Drawing.Point(82, 87);
			this.radDropDownList2.Name = "radDropDownList2";
			this.radDropDownList2.Size = new System.Drawing.Size(78, 20);
			this.radDropDownList2.TabIndex = 18;
			this.radDropDownList2.ThemeName = "ControlDefault";
			this.radDropDownList2.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList2_SelectedIndexChanged);
			// 
			// radSpinEditor6
			// 
			this.radSpinEditor6.DecimalPlaces = 3;
			this.radSpinEditor6.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.radSpinEditor6.Location = new System.Drawing.Point(82, 61);
			this.radSpinEditor6.Maximum = new decimal(new int[] { 160, 0, 0, 65536 });
			this.radSpinEditor6.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
			this.radSpinEditor6.Name = "radSpinEditor6";
			this.radSpinEditor6.NullableValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.radSpinEditor6.Size = new System.Drawing.Size(87, 20);
			this.radSpinEditor6.TabIndex = 14;
			this.radSpinEditor6.TabStop = false;
			this.radSpinEditor6.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.radSpinEditor6.ThemeName = "ControlDefault";
			this.radSpinEditor6.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.radSpinEditor6.ValueChanged += new System.EventHandler(this.radSpinEditor6_ValueChanged);
			// 
			// radLabel16
			// 
			this.radLabel16.Location = new System.Drawing.Point(7, 86);
			this.radLabel16.Name = "radLabel16";
			this.radLabel16.Size = new System.Drawing.Size(63, 18);
			this.radLabel16.TabIndex = 17;
			this.radLabel16.Text = "Filter Mode";
			this.radLabel16.ThemeName = "ControlDefault";
			// 
			// radLabel14
			// 
			this.radLabel14.Location = new System.Drawing.Point(6, 62);
			this.radLabel14.Name = "radLabel14";
			this.radLabel14.Size = new System.Drawing.Size(57, 18);
			this.radLabel14.TabIndex = 15;
			this.radLabel14.Text = "Mod Filter";
			this.radLabel14.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radLabel14, "Modulated/CW filter time.");
			// 
			// radLabel15
			// 
			this.radLabel15.Location = new System.Drawing.Point(172, 62);
			this.radLabel15.Name = "radLabel15";
			this.radLabel15.Size = new System.Drawing.Size(11, 18);
			this.radLabel15.TabIndex = 16;
			this.radLabel15.Text = "s";
			this.radLabel15.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radLabel15, "Modulated/CW filter time.");
			// 
			// radCollapsiblePanel1
			// 
			this.radCollapsiblePanel1.HeaderText = "Cal & Corrections";
			this.radCollapsiblePanel1.Location = new System.Drawing.Point(3, 737);
			this.radCollapsiblePanel1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
			this.radCollapsiblePanel1.Name = "radCollapsiblePanel1";
			this.radCollapsiblePanel1.OwnerBoundsCache = new System.Drawing.Rectangle(3, 172, 232, 159);
			this.radCollapsiblePanel1.PanelContainer.AutoScroll = false;
			this.radCollapsiblePanel1.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.radCollapsiblePanel1.PanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radButton8);
			this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radLabel11);
			this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radLabel10);
			this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radSpinEditor4);
			this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radButton1);
			this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radButton2);
			this.radCollapsiblePanel1.PanelContainer.Size = new System.Drawing.Size(232, 93);
			this.radCollapsiblePanel1.Size = new System.Drawing.Size(234, 121);
			this.radCollapsiblePanel1.TabIndex = 19;
			this.radCollapsiblePanel1.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radCollapsiblePanel1, "Calibration actions and corrections");
			((Telerik.WinControls.UI.RadCollapsiblePanelElement)(this.radCollapsiblePanel1.GetChildAt(0))).IsExpanded = true;
			((Telerik.WinControls.UI.RadCollapsiblePanelElement)(this.radCollapsiblePanel1.GetChildAt(0))).AnimationType = Telerik.WinControls.UI.CollapsiblePanelAnimationType.Reveal;
			// 
			// radButton8
			// 
			this.radButton8.Location = new System.Drawing.Point(125, 30);
			this.radButton8.Name = "radButton8";
			this.radButton8.Size = new System.Drawing.Size(91, 24);
			this.radButton8.TabIndex = 19;
			this.radButton8.Text = "Clear User Cal";
			this.radButton8.ThemeName = "ControlDefault";
			this.toolTip1.SetToolTip(this.radButton8, "Restores fixed cal, zero, and skew values to factory defaults.");
			this.radButton8.Click += new System.EventHandler(this.radButton8_Click);
			// 
			// radLabel11
			// 
			this.radLabel11.Location = new System.Drawing.Point(139, 5);
			this.radLabel11.Name = "radLabel11";
			this.radLabel11.Size = new System.Drawing.Size(19, 18);
			this.radLabel11.TabIndex = 18;
			this.radLabel11.Text = "dB";
			this.radLabel11.ThemeName = "ControlDefault";
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel1.Controls.Add(this.panel2);
			this.flowLayoutPanel1.Controls.Add(this.radCollapsiblePanel3);
			this.flowLayoutPanel1.Controls.Add(this.radCollapsiblePanel4);
			this.flowLayoutPanel1.Controls.Add(this.radCollapsiblePanel2);
			this.flowLayoutPanel1.Controls.Add(this.radCollapsiblePanel1);
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 7);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(241, 860);
			this.flowLayoutPanel1.TabIndex = 14;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// radScrollablePanel1
			// 
			this.radScrollablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radScrollablePanel1.Location = new System.Drawing.Point(0, 0);
			this.radScrollablePanel1.Name = "radScrollablePanel1";
			this.radScrollablePanel1.PanelContainer.Controls.Add(this.flowLayoutPanel1);
			this.radScrollablePanel1.PanelContainer.Size = new System.Drawing.Size(263, 877);
			this.radScrollablePanel1.Size = new System.Drawing.Size(265, 879);
			this.radScrollablePanel1.TabIndex = 15;
			this.radScrollablePanel1.ThemeName = "ControlDefault";
			this.radScrollablePanel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radScrollablePanel1_Scroll);
			// 
			// ChannelControlForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(265, 879);
			this.Controls.Add(this.radScrollablePanel1);
			this.DoubleBuffered = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChannelControlForm";
			this.RootElement.ApplyShapeToControl = true;
			this.RootElement.MaxSize = new System.Drawing.Size(0, 0);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ShowItemToolTips = false;
			this.Text = "Channel Control";
			this.ThemeName = "ControlDefault";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChannelControlForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChannelControlForm_FormClosed);
			this.Load += new System.EventHandler(this.ChannelControlForm_Load);
			this.Shown += new System.EventHandler(this.ChannelControlForm_Shown);
			this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ChannelControlForm_Scroll);
			this.VisibleChanged += new System.EventHandler(this.ChannelControlForm_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OnOffToggleButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radRadioButton1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radRadioButton2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radDropDownList1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.unitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ScaleDropdown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chanDropDownList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radButton7)).EndInit();
			this.radCollapsiblePanel3.PanelContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel3)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radButton6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton3)).EndInit();
			this.radCollapsiblePanel4.PanelContainer.ResumeLayout(false);
			this.radCollapsiblePanel4.PanelContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel4)).EndInit();
			this.radCollapsiblePanel2.PanelContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).EndInit();
			this.radGroupBox2.ResumeLayout(false);
			this.radGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radDropDownList3)).EndInit();
			this.radCollapsiblePanel5.PanelContainer.ResumeLayout(false);
			this.radCollapsiblePanel5.PanelContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radToggleButton1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor5)).EndInit();
			this.radSpinEditor5.ResumeLayout(false);
			this.radSpinEditor5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.InfiniteLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
			this.radGroupBox1.ResumeLayout(false);
			this.radGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radDropDownList2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radSpinEditor6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
			this.radCollapsiblePanel1.PanelContainer.ResumeLayout(false);
			this.radCollapsiblePanel1.PanelContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radButton8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
			this.radScrollablePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Timer mtimer;
		private Telerik.WinControls.UI.RadSpinEditor radSpinEditor1;
		private Telerik.WinControls.UI.RadLabel radLabel7;
		private Telerik.WinControls.UI.RadLabel radLabel8;
		private Telerik.WinControls.UI.RadLabel radLabel3;
		private Telerik.WinControls.UI.RadSpinEditor radSpinEditor2;
		private Telerik.WinControls.UI.RadLabel radLabel2;
		private Telerik.WinControls.UI.RadLabel radLabel1;
		private Telerik.WinControls.UI.RadDropDownList ScaleDropdown;
		private Telerik.WinControls.UI.RadDropDownList radDropDownList1;
		private Telerik.WinControls.UI.RadLabel unitsLabel;
		private Telerik.WinControls.UI.RadLabel radLabel4;
		private Telerik.WinControls.UI.RadLabel radLabel5;
		private Telerik.WinControls.UI.RadSpinEditor radSpinEditor3;
		private Telerik.WinControls.UI.RadToggleButton OnOffToggleButton;
		private Telerik.WinControls.UI.RadLabel radLabel6;
		private Telerik.WinControls.UI.RadRadioButton radRadioButton1;
		private Telerik.WinControls.UI.RadRadioButton radRadioButton2;
		private Telerik.WinControls.UI.RadDropDownList chanDropDownList;
		private Telerik.WinControls.UI.RadLabel radLabel9;
		private Telerik.WinControls.UI.RadButton radButton2;
		private Telerik.WinControls.UI.RadButton radButton1;
		private Telerik.WinControls.UI.RadLabel radLabel10;
		private Telerik.WinControls.UI.RadSpinEditor radSpinEditor4;
		private System.Windows.Forms.Label ModelLabel;
		private System.Windows.Forms.Label SerialLabel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label FirmwareLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel2;
		private Telerik.WinControls.UI.RadCollapsiblePanel radCollapsiblePanel3;
		private Telerik.WinControls.UI.RadButton radButton3;
		private System.Windows.Forms.ToolTip toolTip1;
		private Telerik.WinControls.UI.RadCollapsiblePanel radCollapsiblePanel4;
		private Telerik.WinControls.UI.RadCollapsiblePanel radCollapsiblePanel2;
		private Telerik.WinControls.UI.RadCollapsiblePanel radCollapsiblePanel1;
		private Telerik.WinControls.UI.RadLabel radLabel11;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private Telerik.WinControls.UI.RadCollapsiblePanel radCollapsiblePanel5;
		private Telerik.WinControls.UI.RadLabel radLabel13;
		private Telerik.WinControls.UI.RadToggleButton radToggleButton1;
		private Telerik.WinControls.UI.RadSpinEditor radSpinEditor5;
		private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
		private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
		private Telerik.WinControls.UI.RadLabel InfiniteLabel;
		private Telerik.WinControls.UI.RadLabel radLabel12;
		private Telerik.WinControls.UI.RadButton radButton4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Telerik.WinControls.UI.RadButton radButton5;
		private Telerik.WinControls.UI.RadButton radButton6;
		private System.Windows.Forms.Label FpgaLabel;
		private System.Windows.Forms.Label label5;
		private Telerik.WinControls.UI.RadButton radButton7;
		private Telerik.WinControls.UI.RadDropDownList radDropDownList2;
		private Telerik.WinControls.UI.RadLabel radLabel16;
		private Telerik.WinControls.UI.RadLabel radLabel15;
		private Telerik.WinControls.UI.RadLabel radLabel14;
		private Telerik.WinControls.UI.RadSpinEditor radSpinEditor6;
		private Telerik.WinControls.UI.RadButton radButton8;
		private Telerik.WinControls.UI.RadDropDownList radDropDownList3;
		private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;
	}
}
