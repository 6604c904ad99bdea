namespace CommonControls
{
    partial class TimeTrigForm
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
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.RadListDataItem radListDataItem11 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem12 = new Telerik.WinControls.UI.RadListDataItem();
            this.trackBarRange1 = new Telerik.WinControls.UI.TrackBarRange();
            this.TrigPosTrackBar = new Telerik.WinControls.UI.RadTrackBar();
            this.TrigSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.TimebaseDropdown = new Telerik.WinControls.UI.RadDropDownList();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radSpinEditor2 = new Telerik.WinControls.UI.RadSpinEditor();
            this.unitsLabel = new Telerik.WinControls.UI.RadLabel();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radDropDownList1 = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.radSpinEditor3 = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.sourceDropdown = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.ModeDropdown = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radSpinEditor1 = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radCollapsiblePanel1 = new Telerik.WinControls.UI.RadCollapsiblePanel();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            this.radCollapsiblePanel2 = new Telerik.WinControls.UI.RadCollapsiblePanel();
            this.radCollapsiblePanel3 = new Telerik.WinControls.UI.RadCollapsiblePanel();
            this.radRadioButton1 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton2 = new Telerik.WinControls.UI.RadRadioButton();
            this.radCollapsiblePanel4 = new Telerik.WinControls.UI.RadCollapsiblePanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.IntChanLabel = new Telerik.WinControls.UI.RadLabel();
            this.radButton7 = new Telerik.WinControls.UI.RadButton();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.radButton6 = new Telerik.WinControls.UI.RadButton();
            this.radButton5 = new Telerik.WinControls.UI.RadButton();
            this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
            this.radButton4 = new Telerik.WinControls.UI.RadButton();
            this.radSpinEditor5 = new Telerik.WinControls.UI.RadSpinEditor();
            this.radButton3 = new Telerik.WinControls.UI.RadButton();
            this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.radSpinEditor4 = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
            this.radButton2 = new Telerik.WinControls.UI.RadButton();
            this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
            this.extChanDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.slaveChanDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.radSpinEditor6 = new Telerik.WinControls.UI.RadSpinEditor();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.TrigPosTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrigSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimebaseDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModeDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel1)).BeginInit();
            this.radCollapsiblePanel1.PanelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel2)).BeginInit();
            this.radCollapsiblePanel2.PanelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel3)).BeginInit();
            this.radCollapsiblePanel3.PanelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel4)).BeginInit();
            this.radCollapsiblePanel4.PanelContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntChanLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            this.radLabel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
            this.radLabel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
            this.radLabel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extChanDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slaveChanDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor6)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
            this.radScrollablePanel1.PanelContainer.SuspendLayout();
            this.radScrollablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarRange1
            // 
            this.trackBarRange1.End = 10F;
            // 
            // TrigPosTrackBar
            // 
            this.TrigPosTrackBar.LabelStyle = Telerik.WinControls.UI.TrackBarLabelStyle.Both;
            this.TrigPosTrackBar.Location = new System.Drawing.Point(5, 66);
            this.TrigPosTrackBar.Maximum = 10F;
            this.TrigPosTrackBar.Name = "TrigPosTrackBar";
            this.TrigPosTrackBar.ShowButtons = true;
            this.TrigPosTrackBar.Size = new System.Drawing.Size(155, 70);
            this.TrigPosTrackBar.SnapMode = Telerik.WinControls.UI.TrackBarSnapModes.None;
            this.TrigPosTrackBar.TabIndex = 7;
            this.toolTip1.SetToolTip(this.TrigPosTrackBar, "Select a trigger position");
            this.TrigPosTrackBar.Value = 5F;
            this.TrigPosTrackBar.ValueChanged += new System.EventHandler(this.TrigPosTrackBar_ValueChanged);
            this.TrigPosTrackBar.LabelFormatting += new Telerik.WinControls.UI.LabelFormattingEventHandler(this.TrigPosTrackBar_LabelFormatting);
            this.TrigPosTrackBar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TrigPosTrackBar_MouseClick);
            this.TrigPosTrackBar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TrigPosTrackBar_MouseDoubleClick);
            this.TrigPosTrackBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TrigPosTrackBar_MouseMove);
            // 
            // TrigSpinEditor
            // 
            this.TrigSpinEditor.DecimalPlaces = 2;
            this.TrigSpinEditor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.TrigSpinEditor.Location = new System.Drawing.Point(17, 21);
            this.TrigSpinEditor.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.TrigSpinEditor.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.TrigSpinEditor.Name = "TrigSpinEditor";
            this.TrigSpinEditor.NullableValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.TrigSpinEditor.ShowUpDownButtons = false;
            this.TrigSpinEditor.Size = new System.Drawing.Size(57, 20);
            this.TrigSpinEditor.TabIndex = 3;
            this.TrigSpinEditor.TabStop = false;
            this.TrigSpinEditor.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.TrigSpinEditor.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.TrigSpinEditor.ValueChanged += new System.EventHandler(this.TrigSpinEditor_ValueChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(3, 40);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(56, 18);
            this.radLabel2.TabIndex = 3;
            this.radLabel2.Text = "Trig Delay";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(3, 12);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(54, 18);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "Timebase";
            // 
            // TimebaseDropdown
            // 
            // 
            // TimebaseDropdown.NestedRadGridView
            // 
            this.TimebaseDropdown.AutoCompleteDisplayMember = null;
            this.TimebaseDropdown.AutoCompleteValueMember = null;
            this.TimebaseDropdown.Location = new System.Drawing.Point(79, 12);
            this.TimebaseDropdown.Name = "TimebaseDropdown";
            this.TimebaseDropdown.Size = new System.Drawing.Size(101, 20);
            this.TimebaseDropdown.TabIndex = 0;
            this.toolTip1.SetToolTip(this.TimebaseDropdown, "Timebase selection");
            this.TimebaseDropdown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimebaseDropdown_KeyPress_1);
            this.TimebaseDropdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TimebaseDropdown_KeyUp_1);
            this.TimebaseDropdown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimebaseDropdown_KeyDown_1);
            this.TimebaseDropdown.PopupClosed += new Telerik.WinControls.UI.RadPopupClosedEventHandler(this.TimebaseDropdown_PopupClosed);
            this.TimebaseDropdown.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.TimebaseDropdown_SelectedIndexChanged);
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Controls.Add(this.radLabel3);
            this.radGroupBox1.Controls.Add(this.TrigSpinEditor);
            this.radGroupBox1.Controls.Add(this.TrigPosTrackBar);
            this.radGroupBox1.HeaderText = "";
            this.radGroupBox1.Location = new System.Drawing.Point(20, 3);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(165, 155);
            this.radGroupBox1.TabIndex = 3;
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(80, 21);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(50, 18);
            this.radLabel3.TabIndex = 8;
            this.radLabel3.Text = "Divisions";
            // 
            // radSpinEditor2
            // 
            this.radSpinEditor2.DecimalPlaces = 1;
            this.radSpinEditor2.Location = new System.Drawing.Point(79, 42);
            this.radSpinEditor2.Maximum = new decimal(new int[] {
            1410065408,
            2,
            0,
            0});
            this.radSpinEditor2.Minimum = new decimal(new int[] {
            1410065408,
            2,
            0,
            -2147483648});
            this.radSpinEditor2.Name = "radSpinEditor2";
            this.radSpinEditor2.Size = new System.Drawing.Size(84, 20);
            this.radSpinEditor2.TabIndex = 4;
            this.radSpinEditor2.TabStop = false;
            this.radSpinEditor2.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.radSpinEditor2, "Trigger delay");
            this.radSpinEditor2.ValueChanged += new System.EventHandler(this.radSpinEditor2_ValueChanged);
            // 
            // unitsLabel
            // 
            this.unitsLabel.Location = new System.Drawing.Point(168, 42);
            this.unitsLabel.Name = "unitsLabel";
            this.unitsLabel.Size = new System.Drawing.Size(18, 18);
            this.unitsLabel.TabIndex = 7;
            this.unitsLabel.Text = "μs";
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(4, 204);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(77, 18);
            this.radLabel9.TabIndex = 19;
            this.radLabel9.Text = "Holdoff Mode";
            // 
            // radDropDownList1
            // 
            this.radDropDownList1.AutoCompleteDisplayMember = null;
            this.radDropDownList1.AutoCompleteValueMember = null;
            radListDataItem11.Text = "Normal";
            radListDataItem12.Text = "Gap";
            this.radDropDownList1.Items.Add(radListDataItem11);
            this.radDropDownList1.Items.Add(radListDataItem12);
            this.radDropDownList1.Location = new System.Drawing.Point(96, 204);
            this.radDropDownList1.Name = "radDropDownList1";
            this.radDropDownList1.Size = new System.Drawing.Size(80, 20);
            this.radDropDownList1.TabIndex = 18;
            this.toolTip1.SetToolTip(this.radDropDownList1, "Trigger mode");
            this.radDropDownList1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radDropDownList1_KeyPress);
            this.radDropDownList1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyUp);
            this.radDropDownList1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyDown);
            this.radDropDownList1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList1_SelectedIndexChanged);
            // 
            // radLabel11
            // 
            this.radLabel11.Location = new System.Drawing.Point(160, 169);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(18, 18);
            this.radLabel11.TabIndex = 17;
            this.radLabel11.Text = "μs";
            // 
            // radSpinEditor3
            // 
            this.radSpinEditor3.DecimalPlaces = 2;
            this.radSpinEditor3.Location = new System.Drawing.Point(60, 169);
            this.radSpinEditor3.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.radSpinEditor3.Name = "radSpinEditor3";
            this.radSpinEditor3.Size = new System.Drawing.Size(103, 20);
            this.radSpinEditor3.TabIndex = 15;
            this.radSpinEditor3.TabStop = false;
            this.radSpinEditor3.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.radSpinEditor3, "Trigger level");
            this.radSpinEditor3.ValueChanged += new System.EventHandler(this.radSpinEditor3_ValueChanged);
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(4, 171);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(44, 18);
            this.radLabel10.TabIndex = 14;
            this.radLabel10.Text = "Holdoff";
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(4, 129);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(34, 18);
            this.radLabel8.TabIndex = 11;
            this.radLabel8.Text = "Slope";
            // 
            // sourceDropdown
            // 
            this.sourceDropdown.AutoCompleteDisplayMember = null;
            this.sourceDropdown.AutoCompleteValueMember = null;
            this.sourceDropdown.Location = new System.Drawing.Point(60, 12);
            this.sourceDropdown.Name = "sourceDropdown";
            this.sourceDropdown.Size = new System.Drawing.Size(116, 20);
            this.sourceDropdown.TabIndex = 10;
            this.toolTip1.SetToolTip(this.sourceDropdown, "Trigger source");
            this.sourceDropdown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimebaseDropdown_KeyPress_1);
            this.sourceDropdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TimebaseDropdown_KeyUp_1);
            this.sourceDropdown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimebaseDropdown_KeyDown_1);
            this.sourceDropdown.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.sourceDropdown_SelectedIndexChanged);
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(4, 42);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(36, 18);
            this.radLabel5.TabIndex = 9;
            this.radLabel5.Text = "Mode";
            // 
            // ModeDropdown
            // 
            this.ModeDropdown.AutoCompleteDisplayMember = null;
            this.ModeDropdown.AutoCompleteValueMember = null;
            this.ModeDropdown.Location = new System.Drawing.Point(80, 42);
            this.ModeDropdown.Name = "ModeDropdown";
            this.ModeDropdown.Size = new System.Drawing.Size(96, 20);
            this.ModeDropdown.TabIndex = 8;
            this.toolTip1.SetToolTip(this.ModeDropdown, "Trigger mode");
            this.ModeDropdown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimebaseDropdown_KeyPress_1);
            this.ModeDropdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TimebaseDropdown_KeyUp_1);
            this.ModeDropdown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimebaseDropdown_KeyDown_1);
            this.ModeDropdown.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList2_SelectedIndexChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(156, 84);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(29, 18);
            this.radLabel4.TabIndex = 7;
            this.radLabel4.Text = "dBm";
            // 
            // radSpinEditor1
            // 
            this.radSpinEditor1.DecimalPlaces = 1;
            this.radSpinEditor1.Location = new System.Drawing.Point(80, 84);
            this.radSpinEditor1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.radSpinEditor1.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.radSpinEditor1.Name = "radSpinEditor1";
            this.radSpinEditor1.Size = new System.Drawing.Size(70, 20);
            this.radSpinEditor1.TabIndex = 4;
            this.radSpinEditor1.TabStop = false;
            this.radSpinEditor1.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.radSpinEditor1, "Trigger level");
            this.radSpinEditor1.ValueChanged += new System.EventHandler(this.radSpinEditor1_ValueChanged);
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(4, 86);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(32, 18);
            this.radLabel6.TabIndex = 3;
            this.radLabel6.Text = "Level";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(4, 14);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(40, 18);
            this.radLabel7.TabIndex = 1;
            this.radLabel7.Text = "Source";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // radCollapsiblePanel1
            // 
            this.radCollapsiblePanel1.HeaderText = "Time";
            this.radCollapsiblePanel1.Location = new System.Drawing.Point(3, 3);
            this.radCollapsiblePanel1.Name = "radCollapsiblePanel1";
            // 
            // radCollapsiblePanel1.PanelContainer
            // 
            this.radCollapsiblePanel1.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.radCollapsiblePanel1.PanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radButton1);
            this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radSpinEditor2);
            this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radLabel1);
            this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.unitsLabel);
            this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.TimebaseDropdown);
            this.radCollapsiblePanel1.PanelContainer.Controls.Add(this.radLabel2);
            this.radCollapsiblePanel1.PanelContainer.Size = new System.Drawing.Size(225, 81);
            this.radCollapsiblePanel1.Size = new System.Drawing.Size(227, 109);
            this.radCollapsiblePanel1.TabIndex = 0;
            this.toolTip1.SetToolTip(this.radCollapsiblePanel1, "Adjust timebase and trigger delay.");
            // 
            // radButton1
            // 
            this.radButton1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton1.Image = global::CommonControls.Properties.Resources.Zero;
            this.radButton1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton1.Location = new System.Drawing.Point(192, 40);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(24, 24);
            this.radButton1.TabIndex = 8;
            this.toolTip1.SetToolTip(this.radButton1, "Set trigger delay to zero.");
            this.radButton1.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // radCollapsiblePanel2
            // 
            this.radCollapsiblePanel2.HeaderText = "Trigger Position";
            this.radCollapsiblePanel2.Location = new System.Drawing.Point(3, 118);
            this.radCollapsiblePanel2.Name = "radCollapsiblePanel2";
            // 
            // radCollapsiblePanel2.PanelContainer
            // 
            this.radCollapsiblePanel2.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.radCollapsiblePanel2.PanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.radCollapsiblePanel2.PanelContainer.Controls.Add(this.radGroupBox1);
            this.radCollapsiblePanel2.PanelContainer.Size = new System.Drawing.Size(214, 167);
            this.radCollapsiblePanel2.Size = new System.Drawing.Size(216, 195);
            this.radCollapsiblePanel2.TabIndex = 1;
            this.toolTip1.SetToolTip(this.radCollapsiblePanel2, "Adjust trigger position relative to the graph.");
            // 
            // radCollapsiblePanel3
            // 
            this.radCollapsiblePanel3.HeaderText = "Trigger Control";
            this.radCollapsiblePanel3.Location = new System.Drawing.Point(3, 319);
            this.radCollapsiblePanel3.Name = "radCollapsiblePanel3";
            // 
            // radCollapsiblePanel3.PanelContainer
            // 
            this.radCollapsiblePanel3.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.radCollapsiblePanel3.PanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radLabel9);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radLabel7);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radDropDownList1);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radLabel6);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radLabel11);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radSpinEditor1);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radSpinEditor3);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radLabel4);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radLabel10);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.ModeDropdown);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radRadioButton1);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radLabel5);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radRadioButton2);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.sourceDropdown);
            this.radCollapsiblePanel3.PanelContainer.Controls.Add(this.radLabel8);
            this.radCollapsiblePanel3.PanelContainer.Size = new System.Drawing.Size(214, 237);
            this.radCollapsiblePanel3.Size = new System.Drawing.Size(216, 265);
            this.radCollapsiblePanel3.TabIndex = 2;
            this.toolTip1.SetToolTip(this.radCollapsiblePanel3, "Control trigger source, mode, level, and holdoff");
            // 
            // radRadioButton1
            // 
            this.radRadioButton1.Image = global::CommonControls.Properties.Resources.negSlope;
            this.radRadioButton1.Location = new System.Drawing.Point(118, 129);
            this.radRadioButton1.Name = "radRadioButton1";
            this.radRadioButton1.Size = new System.Drawing.Size(57, 18);
            this.radRadioButton1.TabIndex = 13;
            this.radRadioButton1.Text = "Neg";
            this.radRadioButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.radRadioButton1, "Negative");
            // 
            // radRadioButton2
            // 
            this.radRadioButton2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radRadioButton2.Image = global::CommonControls.Properties.Resources.posSlope;
            this.radRadioButton2.Location = new System.Drawing.Point(52, 129);
            this.radRadioButton2.Name = "radRadioButton2";
            this.radRadioButton2.Size = new System.Drawing.Size(54, 18);
            this.radRadioButton2.TabIndex = 12;
            this.radRadioButton2.Text = "Pos";
            this.radRadioButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radRadioButton2.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.toolTip1.SetToolTip(this.radRadioButton2, "Positive");
            this.radRadioButton2.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton2_ToggleStateChanged);
            // 
            // radCollapsiblePanel4
            // 
            this.radCollapsiblePanel4.HeaderText = "Trigger Skew Adj";
            this.radCollapsiblePanel4.Location = new System.Drawing.Point(3, 590);
            this.radCollapsiblePanel4.Name = "radCollapsiblePanel4";
            // 
            // radCollapsiblePanel4.PanelContainer
            // 
            this.radCollapsiblePanel4.PanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.radCollapsiblePanel4.PanelContainer.Controls.Add(this.tableLayoutPanel1);
            this.radCollapsiblePanel4.PanelContainer.Size = new System.Drawing.Size(241, 103);
            this.radCollapsiblePanel4.Size = new System.Drawing.Size(243, 131);
            this.radCollapsiblePanel4.TabIndex = 3;
            this.toolTip1.SetToolTip(this.radCollapsiblePanel4, "Adjust the trigger skew. ");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.64435F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.63598F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.46025F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5523F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.6307F));
            this.tableLayoutPanel1.Controls.Add(this.IntChanLabel, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.radButton7, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.radLabel17, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.radButton5, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.radLabel16, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.radSpinEditor5, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.radButton3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel14, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.radLabel13, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radSpinEditor4, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel12, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel15, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.extChanDropDownList, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.slaveChanDropDownList, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.radSpinEditor6, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(239, 101);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // IntChanLabel
            // 
            this.IntChanLabel.Location = new System.Drawing.Point(171, 3);
            this.IntChanLabel.Name = "IntChanLabel";
            this.IntChanLabel.Size = new System.Drawing.Size(2, 2);
            this.IntChanLabel.TabIndex = 24;
            this.IntChanLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.IntChanLabel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // radButton7
            // 
            this.radButton7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton7.Image = global::CommonControls.Properties.Resources.deskew;
            this.radButton7.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton7.Location = new System.Drawing.Point(141, 69);
            this.radButton7.Name = "radButton7";
            this.radButton7.Size = new System.Drawing.Size(24, 24);
            this.radButton7.TabIndex = 20;
            this.toolTip1.SetToolTip(this.radButton7, "Automated Deskew.");
            this.radButton7.Click += new System.EventHandler(this.radButton7_Click);
            // 
            // radLabel17
            // 
            this.radLabel17.Controls.Add(this.radButton6);
            this.radLabel17.Location = new System.Drawing.Point(116, 69);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.Size = new System.Drawing.Size(17, 18);
            this.radLabel17.TabIndex = 19;
            this.radLabel17.Text = "ns";
            // 
            // radButton6
            // 
            this.radButton6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton6.Image = global::CommonControls.Properties.Resources.Zero;
            this.radButton6.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton6.Location = new System.Drawing.Point(20, 0);
            this.radButton6.Name = "radButton6";
            this.radButton6.Size = new System.Drawing.Size(24, 24);
            this.radButton6.TabIndex = 12;
            this.toolTip1.SetToolTip(this.radButton6, "Set trigger delay to zero.");
            // 
            // radButton5
            // 
            this.radButton5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton5.Image = global::CommonControls.Properties.Resources.deskew;
            this.radButton5.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton5.Location = new System.Drawing.Point(141, 36);
            this.radButton5.Name = "radButton5";
            this.radButton5.Size = new System.Drawing.Size(24, 24);
            this.radButton5.TabIndex = 17;
            this.toolTip1.SetToolTip(this.radButton5, "Automated Deskew.");
            this.radButton5.Click += new System.EventHandler(this.radButton5_Click);
            // 
            // radLabel16
            // 
            this.radLabel16.Controls.Add(this.radButton4);
            this.radLabel16.Location = new System.Drawing.Point(116, 36);
            this.radLabel16.Name = "radLabel16";
            this.radLabel16.Size = new System.Drawing.Size(17, 18);
            this.radLabel16.TabIndex = 16;
            this.radLabel16.Text = "ns";
            // 
            // radButton4
            // 
            this.radButton4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton4.Image = global::CommonControls.Properties.Resources.Zero;
            this.radButton4.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton4.Location = new System.Drawing.Point(20, 0);
            this.radButton4.Name = "radButton4";
            this.radButton4.Size = new System.Drawing.Size(24, 24);
            this.radButton4.TabIndex = 12;
            this.toolTip1.SetToolTip(this.radButton4, "Set trigger delay to zero.");
            // 
            // radSpinEditor5
            // 
            this.radSpinEditor5.DecimalPlaces = 1;
            this.radSpinEditor5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.radSpinEditor5.Location = new System.Drawing.Point(38, 36);
            this.radSpinEditor5.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.radSpinEditor5.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.radSpinEditor5.MinimumSize = new System.Drawing.Size(69, 20);
            this.radSpinEditor5.Name = "radSpinEditor5";
            // 
            // radSpinEditor5.RootElement
            // 
            this.radSpinEditor5.RootElement.MinSize = new System.Drawing.Size(69, 20);
            this.radSpinEditor5.Size = new System.Drawing.Size(69, 20);
            this.radSpinEditor5.TabIndex = 15;
            this.radSpinEditor5.TabStop = false;
            this.radSpinEditor5.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.radSpinEditor5, "External Trigger Skew Adjustment");
            this.radSpinEditor5.ValueChanged += new System.EventHandler(this.radSpinEditor5_ValueChanged);
            // 
            // radButton3
            // 
            this.radButton3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton3.Image = global::CommonControls.Properties.Resources.deskew;
            this.radButton3.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton3.Location = new System.Drawing.Point(141, 3);
            this.radButton3.Name = "radButton3";
            this.radButton3.Size = new System.Drawing.Size(24, 24);
            this.radButton3.TabIndex = 12;
            this.toolTip1.SetToolTip(this.radButton3, "Automated Deskew.");
            this.radButton3.Click += new System.EventHandler(this.radButton3_Click);
            // 
            // radLabel14
            // 
            this.radLabel14.Location = new System.Drawing.Point(3, 69);
            this.radLabel14.Name = "radLabel14";
            this.radLabel14.Size = new System.Drawing.Size(29, 18);
            this.radLabel14.TabIndex = 13;
            this.radLabel14.Text = "Slave";
            this.toolTip1.SetToolTip(this.radLabel14, "Skew adjustment");
            // 
            // radLabel13
            // 
            this.radLabel13.Location = new System.Drawing.Point(3, 3);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.Size = new System.Drawing.Size(19, 18);
            this.radLabel13.TabIndex = 9;
            this.radLabel13.Text = "Int";
            this.toolTip1.SetToolTip(this.radLabel13, "Skew adjustment for the internal and master trigger.");
            // 
            // radSpinEditor4
            // 
            this.radSpinEditor4.DecimalPlaces = 1;
            this.radSpinEditor4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.radSpinEditor4.Location = new System.Drawing.Point(38, 3);
            this.radSpinEditor4.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.radSpinEditor4.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.radSpinEditor4.MinimumSize = new System.Drawing.Size(69, 20);
            this.radSpinEditor4.Name = "radSpinEditor4";
            // 
            // radSpinEditor4.RootElement
            // 
            this.radSpinEditor4.RootElement.MinSize = new System.Drawing.Size(69, 20);
            this.radSpinEditor4.Size = new System.Drawing.Size(69, 20);
            this.radSpinEditor4.TabIndex = 10;
            this.radSpinEditor4.TabStop = false;
            this.radSpinEditor4.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.radSpinEditor4, "Internal/Master Trigger Skew Adjustment");
            this.radSpinEditor4.ValueChanged += new System.EventHandler(this.radSpinEditor4_ValueChanged);
            // 
            // radLabel12
            // 
            this.radLabel12.Controls.Add(this.radButton2);
            this.radLabel12.Location = new System.Drawing.Point(116, 3);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.Size = new System.Drawing.Size(17, 18);
            this.radLabel12.TabIndex = 11;
            this.radLabel12.Text = "ns";
            // 
            // radButton2
            // 
            this.radButton2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton2.Image = global::CommonControls.Properties.Resources.Zero;
            this.radButton2.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton2.Location = new System.Drawing.Point(20, 0);
            this.radButton2.Name = "radButton2";
            this.radButton2.Size = new System.Drawing.Size(24, 24);
            this.radButton2.TabIndex = 12;
            this.toolTip1.SetToolTip(this.radButton2, "Set trigger delay to zero.");
            // 
            // radLabel15
            // 
            this.radLabel15.Location = new System.Drawing.Point(3, 36);
            this.radLabel15.Name = "radLabel15";
            this.radLabel15.Size = new System.Drawing.Size(21, 18);
            this.radLabel15.TabIndex = 14;
            this.radLabel15.Text = "Ext";
            this.toolTip1.SetToolTip(this.radLabel15, "Skew adjustment for the external trigger.");
            // 
            // extChanDropDownList
            // 
            this.extChanDropDownList.AutoCompleteDisplayMember = null;
            this.extChanDropDownList.AutoCompleteValueMember = null;
            this.extChanDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.extChanDropDownList.Location = new System.Drawing.Point(171, 36);
            this.extChanDropDownList.MinimumSize = new System.Drawing.Size(65, 20);
            this.extChanDropDownList.Name = "extChanDropDownList";
            this.extChanDropDownList.Size = new System.Drawing.Size(65, 20);
            this.extChanDropDownList.TabIndex = 21;
            this.toolTip1.SetToolTip(this.extChanDropDownList, "Select channel to control.");
            this.extChanDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.extChanDropDownList_SelectedIndexChanged);
            // 
            // slaveChanDropDownList
            // 
            this.slaveChanDropDownList.AutoCompleteDisplayMember = null;
            this.slaveChanDropDownList.AutoCompleteValueMember = null;
            this.slaveChanDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.slaveChanDropDownList.Location = new System.Drawing.Point(171, 69);
            this.slaveChanDropDownList.MinimumSize = new System.Drawing.Size(65, 20);
            this.slaveChanDropDownList.Name = "slaveChanDropDownList";
            this.slaveChanDropDownList.Size = new System.Drawing.Size(65, 20);
            this.slaveChanDropDownList.TabIndex = 22;
            this.toolTip1.SetToolTip(this.slaveChanDropDownList, "Select channel to control.");
            this.slaveChanDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.slaveChanDropDownList_SelectedIndexChanged);
            // 
            // radSpinEditor6
            // 
            this.radSpinEditor6.DecimalPlaces = 1;
            this.radSpinEditor6.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.radSpinEditor6.Location = new System.Drawing.Point(38, 69);
            this.radSpinEditor6.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.radSpinEditor6.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.radSpinEditor6.MinimumSize = new System.Drawing.Size(69, 20);
            this.radSpinEditor6.Name = "radSpinEditor6";
            // 
            // radSpinEditor6.RootElement
            // 
            this.radSpinEditor6.RootElement.MinSize = new System.Drawing.Size(69, 20);
            this.radSpinEditor6.Size = new System.Drawing.Size(69, 20);
            this.radSpinEditor6.TabIndex = 23;
            this.radSpinEditor6.TabStop = false;
            this.radSpinEditor6.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.radSpinEditor6, "Slave Skew Adjustment");
            this.radSpinEditor6.ValueChanged += new System.EventHandler(this.radSpinEditor6_ValueChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.radCollapsiblePanel1);
            this.flowLayoutPanel1.Controls.Add(this.radCollapsiblePanel2);
            this.flowLayoutPanel1.Controls.Add(this.radCollapsiblePanel3);
            this.flowLayoutPanel1.Controls.Add(this.radCollapsiblePanel4);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(8, 20);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(249, 724);
            this.flowLayoutPanel1.TabIndex = 5;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // radScrollablePanel1
            // 
            this.radScrollablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radScrollablePanel1.Location = new System.Drawing.Point(0, 0);
            this.radScrollablePanel1.Name = "radScrollablePanel1";
            // 
            // radScrollablePanel1.PanelContainer
            // 
            this.radScrollablePanel1.PanelContainer.Controls.Add(this.flowLayoutPanel1);
            this.radScrollablePanel1.PanelContainer.Size = new System.Drawing.Size(280, 738);
            this.radScrollablePanel1.Size = new System.Drawing.Size(299, 740);
            this.radScrollablePanel1.TabIndex = 6;
            // 
            // TimeTrigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(299, 740);
            this.Controls.Add(this.radScrollablePanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeTrigForm";
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Time/Trigger";
            this.ThemeName = "ControlDefault";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TimeTrigForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.TrigPosTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrigSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimebaseDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModeDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            this.radCollapsiblePanel1.PanelContainer.ResumeLayout(false);
            this.radCollapsiblePanel1.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).EndInit();
            this.radCollapsiblePanel2.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel2)).EndInit();
            this.radCollapsiblePanel3.PanelContainer.ResumeLayout(false);
            this.radCollapsiblePanel3.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton2)).EndInit();
            this.radCollapsiblePanel4.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radCollapsiblePanel4)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntChanLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            this.radLabel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radButton6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
            this.radLabel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
            this.radLabel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extChanDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slaveChanDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor6)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
            this.radScrollablePanel1.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
            this.radScrollablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.TrackBarRange trackBarRange1;
        private Telerik.WinControls.UI.RadTrackBar TrigPosTrackBar;
        private Telerik.WinControls.UI.RadSpinEditor TrigSpinEditor;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadDropDownList TimebaseDropdown;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor2;
        private Telerik.WinControls.UI.RadLabel unitsLabel;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadDropDownList ModeDropdown;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor1;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadDropDownList sourceDropdown;
        private System.Windows.Forms.Timer timer1;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton1;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton2;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private System.Windows.Forms.ToolTip toolTip1;
        private Telerik.WinControls.UI.RadLabel radLabel11;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor3;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Telerik.WinControls.UI.RadCollapsiblePanel radCollapsiblePanel1;
        private Telerik.WinControls.UI.RadCollapsiblePanel radCollapsiblePanel2;
        private Telerik.WinControls.UI.RadCollapsiblePanel radCollapsiblePanel3;
        private Telerik.WinControls.UI.RadButton radButton1;
        private Telerik.WinControls.UI.RadCollapsiblePanel radCollapsiblePanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadButton radButton7;
        private Telerik.WinControls.UI.RadLabel radLabel17;
        private Telerik.WinControls.UI.RadButton radButton6;
        private Telerik.WinControls.UI.RadButton radButton5;
        private Telerik.WinControls.UI.RadLabel radLabel16;
        private Telerik.WinControls.UI.RadButton radButton4;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor5;
        private Telerik.WinControls.UI.RadButton radButton3;
        private Telerik.WinControls.UI.RadLabel radLabel14;
        private Telerik.WinControls.UI.RadLabel radLabel13;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor4;
        private Telerik.WinControls.UI.RadLabel radLabel12;
        private Telerik.WinControls.UI.RadButton radButton2;
        private Telerik.WinControls.UI.RadLabel radLabel15;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor6;
        private Telerik.WinControls.UI.RadDropDownList extChanDropDownList;
        private Telerik.WinControls.UI.RadDropDownList slaveChanDropDownList;
        private Telerik.WinControls.UI.RadLabel IntChanLabel;
        private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;

    }
}
