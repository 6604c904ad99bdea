namespace CommonControls
{
    partial class GraphView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphView));
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.radPanel2 = new Telerik.WinControls.UI.RadPanel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.LeftLabel = new System.Windows.Forms.Label();
            this.RightLabel = new System.Windows.Forms.Label();
            this.Centerlabel = new System.Windows.Forms.Label();
            this.radPanel1 = new System.Windows.Forms.Panel();
            this.dxPanelContainer1 = new DXPanelContainer();
            this.radCommandBar1 = new Telerik.WinControls.UI.RadCommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.UndoButton = new Telerik.WinControls.UI.CommandBarButton();
            this.RedoButton = new Telerik.WinControls.UI.CommandBarButton();
            this.AutoSetButton = new Telerik.WinControls.UI.CommandBarButton();
            this.radDropDownList1 = new Telerik.WinControls.UI.CommandBarDropDownList();
            this.commandBarDropDownButton2 = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.radMenuItem3 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem4 = new Telerik.WinControls.UI.RadMenuItem();
            this.commandBarRowElement2 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.radOffice2007ScreenTipElement1 = new Telerik.WinControls.UI.RadOffice2007ScreenTipElement();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.commandBarButton1 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton3 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.commandBarDropDownList1 = new Telerik.WinControls.UI.CommandBarDropDownList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.commandBarButton2 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarDropDownButton1 = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.commandBarStripElement2 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.resizeTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).BeginInit();
            this.radPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 5;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // radPanel2
            // 
            this.radPanel2.BackColor = System.Drawing.Color.Black;
            this.radPanel2.Controls.Add(this.radLabel1);
            this.radPanel2.Controls.Add(this.label1);
            this.radPanel2.Controls.Add(this.pictureBox1);
            this.radPanel2.Controls.Add(this.LeftLabel);
            this.radPanel2.Controls.Add(this.RightLabel);
            this.radPanel2.Controls.Add(this.Centerlabel);
            this.radPanel2.Controls.Add(this.radPanel1);
            this.radPanel2.Controls.Add(this.dxPanelContainer1);
            resources.ApplyResources(this.radPanel2, "radPanel2");
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.ZoomGesture += new Telerik.WinControls.ZoomGestureEventHandler(this.radPanel1_ZoomGesture);
            this.radPanel2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radPanel1_Scroll);
            this.radPanel2.SizeChanged += new System.EventHandler(this.GraphView_Resize);
            // 
            // radLabel1
            // 
            resources.ApplyResources(this.radLabel1, "radLabel1");
            this.radLabel1.BackColor = System.Drawing.Color.White;
            this.radLabel1.ForeColor = System.Drawing.Color.Black;
            this.radLabel1.Name = "radLabel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // LeftLabel
            // 
            resources.ApplyResources(this.LeftLabel, "LeftLabel");
            this.LeftLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.LeftLabel.Name = "LeftLabel";
            // 
            // RightLabel
            // 
            resources.ApplyResources(this.RightLabel, "RightLabel");
            this.RightLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.RightLabel.Name = "RightLabel";
            this.RightLabel.SizeChanged += new System.EventHandler(this.RightLabel_SizeChanged);
            this.RightLabel.TextChanged += new System.EventHandler(this.RightLabel_TextChanged);
            // 
            // Centerlabel
            // 
            resources.ApplyResources(this.Centerlabel, "Centerlabel");
            this.Centerlabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.Centerlabel.Name = "Centerlabel";
            this.Centerlabel.SizeChanged += new System.EventHandler(this.Centerlabel_SizeChanged);
            this.Centerlabel.TextChanged += new System.EventHandler(this.Centerlabel_TextChanged);
            // 
            // radPanel1
            // 
            resources.ApplyResources(this.radPanel1, "radPanel1");
            this.radPanel1.BackColor = System.Drawing.Color.Black;
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.MouseCaptureChanged += new System.EventHandler(this.dxPanelContainer1_MouseCaptureChanged);
            this.radPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dxPanelContainer1_MouseDown);
            this.radPanel1.MouseLeave += new System.EventHandler(this.dxPanelContainer1_MouseLeave);
            this.radPanel1.MouseHover += new System.EventHandler(this.dxPanelContainer1_MouseHover);
            this.radPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dxPanelContainer1_MouseMove);
            this.radPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dxPanelContainer1_MouseUp);
            this.radPanel1.Resize += new System.EventHandler(this.radPanel1_Resize);
            // 
            // dxPanelContainer1
            // 
            resources.ApplyResources(this.dxPanelContainer1, "dxPanelContainer1");
            this.dxPanelContainer1.Name = "dxPanelContainer1";
            this.dxPanelContainer1.SizeChanged += new System.EventHandler(this.dxPanelContainer1_SizeChanged);
            this.dxPanelContainer1.MouseCaptureChanged += new System.EventHandler(this.dxPanelContainer1_MouseCaptureChanged);
            this.dxPanelContainer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dxPanelContainer1_MouseDown);
            this.dxPanelContainer1.MouseLeave += new System.EventHandler(this.dxPanelContainer1_MouseLeave);
            this.dxPanelContainer1.MouseHover += new System.EventHandler(this.dxPanelContainer1_MouseHover);
            this.dxPanelContainer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dxPanelContainer1_MouseMove);
            this.dxPanelContainer1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dxPanelContainer1_MouseUp);
            this.dxPanelContainer1.ParentChanged += new System.EventHandler(this.dxPanelContainer1_ParentChanged);
            // 
            // radCommandBar1
            // 
            resources.ApplyResources(this.radCommandBar1, "radCommandBar1");
            this.radCommandBar1.Name = "radCommandBar1";
            this.radCommandBar1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1,
            this.commandBarRowElement2});
            this.radCommandBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyDown);
            this.radCommandBar1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radDropDownList1_KeyPress);
            this.radCommandBar1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.radDropDownList1_KeyUp);
            // 
            // commandBarRowElement1
            // 
            resources.ApplyResources(this.commandBarRowElement1, "commandBarRowElement1");
            this.commandBarRowElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Name = "commandBarRowElement1";
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            this.commandBarRowElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarStripElement1
            // 
            resources.ApplyResources(this.commandBarStripElement1, "commandBarStripElement1");
            this.commandBarStripElement1.Grip.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment")));
            this.commandBarStripElement1.Grip.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform")));
            this.commandBarStripElement1.Grip.FlipText = ((bool)(resources.GetObject("resource.FlipText")));
            this.commandBarStripElement1.Grip.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin")));
            this.commandBarStripElement1.Grip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
            this.commandBarStripElement1.Grip.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft")));
            this.commandBarStripElement1.Grip.Text = resources.GetString("resource.Text");
            this.commandBarStripElement1.Grip.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation")));
            this.commandBarStripElement1.Grip.TextWrap = ((bool)(resources.GetObject("resource.TextWrap")));
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.UndoButton,
            this.RedoButton,
            this.AutoSetButton,
            this.radDropDownList1,
            this.commandBarDropDownButton2});
            this.commandBarStripElement1.Name = "commandBarStripElement1";
            this.commandBarStripElement1.OverflowButton.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment1")));
            this.commandBarStripElement1.OverflowButton.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform1")));
            this.commandBarStripElement1.OverflowButton.FlipText = ((bool)(resources.GetObject("resource.FlipText1")));
            this.commandBarStripElement1.OverflowButton.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin1")));
            this.commandBarStripElement1.OverflowButton.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding1")));
            this.commandBarStripElement1.OverflowButton.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft1")));
            this.commandBarStripElement1.OverflowButton.Text = resources.GetString("resource.Text1");
            this.commandBarStripElement1.OverflowButton.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation1")));
            this.commandBarStripElement1.OverflowButton.TextWrap = ((bool)(resources.GetObject("resource.TextWrap1")));
            this.commandBarStripElement1.StretchHorizontally = false;
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).FlipText = ((bool)(resources.GetObject("resource.FlipText")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).Text = resources.GetString("resource.Text");
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).FlipText = ((bool)(resources.GetObject("resource.FlipText1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).Text = resources.GetString("resource.Text1");
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft1")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform1")));
            // 
            // UndoButton
            // 
            resources.ApplyResources(this.UndoButton, "UndoButton");
            this.UndoButton.DrawText = true;
            this.UndoButton.Image = global::CommonControls.Properties.Resources.Undo;
            this.UndoButton.Name = "UndoButton";
            this.UndoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.UndoButton.Click += new System.EventHandler(this.UndoButton_Click_1);
            // 
            // RedoButton
            // 
            this.RedoButton.AccessibleDescription = "RedoButton";
            this.RedoButton.AccessibleName = "RedoButton";
            resources.ApplyResources(this.RedoButton, "RedoButton");
            this.RedoButton.DrawText = true;
            this.RedoButton.Image = global::CommonControls.Properties.Resources.Redo;
            this.RedoButton.Name = "RedoButton";
            this.RedoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RedoButton.Click += new System.EventHandler(this.RedoButton_Click_1);
            // 
            // AutoSetButton
            // 
            resources.ApplyResources(this.AutoSetButton, "AutoSetButton");
            this.AutoSetButton.DrawText = true;
            this.AutoSetButton.Image = global::CommonControls.Properties.Resources.Target;
            this.AutoSetButton.Name = "AutoSetButton";
            this.AutoSetButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.AutoSetButton.Click += new System.EventHandler(this.AutoSetButton_Click);
            // 
            // radDropDownList1
            // 
            this.radDropDownList1.AccessibleDescription = "Cursor Mode";
            this.radDropDownList1.AccessibleName = "Cursor Mode";
            resources.ApplyResources(this.radDropDownList1, "radDropDownList1");
            this.radDropDownList1.AutoSizeItems = true;
            this.radDropDownList1.DropDownAnimationEnabled = true;
            this.radDropDownList1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Image = global::CommonControls.Properties.Resources.HorizVertZoom;
            radListDataItem1.Text = "Horiz & Vert";
            radListDataItem2.Image = global::CommonControls.Properties.Resources.HorizZoom;
            radListDataItem2.Text = "Horizontal";
            radListDataItem3.Image = global::CommonControls.Properties.Resources.Pan;
            radListDataItem3.Text = "Pan";
            radListDataItem4.Image = global::CommonControls.Properties.Resources.None;
            radListDataItem4.Text = "None";
            this.radDropDownList1.Items.Add(radListDataItem1);
            this.radDropDownList1.Items.Add(radListDataItem2);
            this.radDropDownList1.Items.Add(radListDataItem3);
            this.radDropDownList1.Items.Add(radListDataItem4);
            this.radDropDownList1.MaxDropDownItems = 0;
            this.radDropDownList1.Name = "radDropDownList1";
            this.radDropDownList1.StretchVertically = true;
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.radDropDownList1.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // commandBarDropDownButton2
            // 
            resources.ApplyResources(this.commandBarDropDownButton2, "commandBarDropDownButton2");
            this.commandBarDropDownButton2.DrawText = true;
            this.commandBarDropDownButton2.Image = null;
            this.commandBarDropDownButton2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem3,
            this.radMenuItem4});
            this.commandBarDropDownButton2.Name = "commandBarDropDownButton2";
            this.commandBarDropDownButton2.Click += new System.EventHandler(this.commandBarDropDownButton2_Click);
            // 
            // radMenuItem3
            // 
            resources.ApplyResources(this.radMenuItem3, "radMenuItem3");
            this.radMenuItem3.Image = global::CommonControls.Properties.Resources.ExportToPic;
            this.radMenuItem3.Name = "radMenuItem3";
            // 
            // radMenuItem4
            // 
            resources.ApplyResources(this.radMenuItem4, "radMenuItem4");
            this.radMenuItem4.Image = global::CommonControls.Properties.Resources.System_Save_icon;
            this.radMenuItem4.Name = "radMenuItem4";
            // 
            // commandBarRowElement2
            // 
            resources.ApplyResources(this.commandBarRowElement2, "commandBarRowElement2");
            this.commandBarRowElement2.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement2.Name = "commandBarRowElement2";
            // 
            // timer2
            // 
            this.timer2.Interval = 2000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Interval = 500;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // radOffice2007ScreenTipElement1
            // 
            resources.ApplyResources(this.radOffice2007ScreenTipElement1, "radOffice2007ScreenTipElement1");
            this.radOffice2007ScreenTipElement1.Description = "Override this property and provide custom screentip template description in DesignTime.";
            this.radOffice2007ScreenTipElement1.Name = "radOffice2007ScreenTipElement1";
            this.radOffice2007ScreenTipElement1.TemplateType = null;
            this.radOffice2007ScreenTipElement1.TipSize = new System.Drawing.Size(0, 0);
            // 
            // timer4
            // 
            this.timer4.Enabled = true;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // commandBarButton1
            // 
            resources.ApplyResources(this.commandBarButton1, "commandBarButton1");
            this.commandBarButton1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton1.DrawText = true;
            this.commandBarButton1.Image = null;
            this.commandBarButton1.Name = "commandBarButton1";
            this.commandBarButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarButton3
            // 
            resources.ApplyResources(this.commandBarButton3, "commandBarButton3");
            this.commandBarButton3.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton3.DrawText = true;
            this.commandBarButton3.Image = null;
            this.commandBarButton3.Name = "commandBarButton3";
            this.commandBarButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton3.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarSeparator2
            // 
            resources.ApplyResources(this.commandBarSeparator2, "commandBarSeparator2");
            this.commandBarSeparator2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarSeparator2.Name = "commandBarSeparator2";
            this.commandBarSeparator2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarSeparator2.VisibleInOverflowMenu = false;
            // 
            // commandBarDropDownList1
            // 
            resources.ApplyResources(this.commandBarDropDownList1, "commandBarDropDownList1");
            this.commandBarDropDownList1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarDropDownList1.DropDownAnimationEasing = Telerik.WinControls.RadEasingType.Default;
            this.commandBarDropDownList1.DropDownAnimationEnabled = true;
            this.commandBarDropDownList1.MaxDropDownItems = 0;
            this.commandBarDropDownList1.Name = "commandBarDropDownList1";
            this.commandBarDropDownList1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.radCommandBar1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.radPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // commandBarButton2
            // 
            resources.ApplyResources(this.commandBarButton2, "commandBarButton2");
            this.commandBarButton2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton2.DrawText = true;
            this.commandBarButton2.Image = global::CommonControls.Properties.Resources.Redo;
            this.commandBarButton2.Name = "commandBarButton2";
            this.commandBarButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarDropDownButton1
            // 
            resources.ApplyResources(this.commandBarDropDownButton1, "commandBarDropDownButton1");
            this.commandBarDropDownButton1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarDropDownButton1.DrawText = true;
            this.commandBarDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("commandBarDropDownButton1.Image")));
            this.commandBarDropDownButton1.Name = "commandBarDropDownButton1";
            this.commandBarDropDownButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarDropDownButton1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarStripElement2
            // 
            resources.ApplyResources(this.commandBarStripElement2, "commandBarStripElement2");
            this.commandBarStripElement2.Grip.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment4")));
            this.commandBarStripElement2.Grip.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform4")));
            this.commandBarStripElement2.Grip.FlipText = ((bool)(resources.GetObject("resource.FlipText4")));
            this.commandBarStripElement2.Grip.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin4")));
            this.commandBarStripElement2.Grip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding4")));
            this.commandBarStripElement2.Grip.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft4")));
            this.commandBarStripElement2.Grip.Text = resources.GetString("resource.Text4");
            this.commandBarStripElement2.Grip.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation4")));
            this.commandBarStripElement2.Grip.TextWrap = ((bool)(resources.GetObject("resource.TextWrap4")));
            this.commandBarStripElement2.Name = "commandBarStripElement2";
            this.commandBarStripElement2.OverflowButton.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment5")));
            this.commandBarStripElement2.OverflowButton.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform5")));
            this.commandBarStripElement2.OverflowButton.FlipText = ((bool)(resources.GetObject("resource.FlipText5")));
            this.commandBarStripElement2.OverflowButton.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin5")));
            this.commandBarStripElement2.OverflowButton.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding5")));
            this.commandBarStripElement2.OverflowButton.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft5")));
            this.commandBarStripElement2.OverflowButton.Text = resources.GetString("resource.Text5");
            this.commandBarStripElement2.OverflowButton.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation5")));
            this.commandBarStripElement2.OverflowButton.TextWrap = ((bool)(resources.GetObject("resource.TextWrap5")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement2.GetChildAt(0))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement2.GetChildAt(0))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement2.GetChildAt(0))).FlipText = ((bool)(resources.GetObject("resource.FlipText2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement2.GetChildAt(0))).Text = resources.GetString("resource.Text2");
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement2.GetChildAt(0))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement2.GetChildAt(0))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement2.GetChildAt(0))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement2.GetChildAt(0))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement2.GetChildAt(0))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform2")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement2.GetChildAt(2))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement2.GetChildAt(2))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement2.GetChildAt(2))).FlipText = ((bool)(resources.GetObject("resource.FlipText3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement2.GetChildAt(2))).Text = resources.GetString("resource.Text3");
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement2.GetChildAt(2))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement2.GetChildAt(2))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement2.GetChildAt(2))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement2.GetChildAt(2))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement2.GetChildAt(2))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform3")));
            // 
            // resizeTimer
            // 
            this.resizeTimer.Interval = 500;
            this.resizeTimer.Tick += new System.EventHandler(this.resizeTimer_Tick);
            // 
            // GraphView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GraphView";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphView_FormClosing);
            this.Shown += new System.EventHandler(this.GraphView_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphView_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).EndInit();
            this.radPanel2.ResumeLayout(false);
            this.radPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private DXPanelContainer dxPanelContainer1;
        private System.Windows.Forms.Timer timer2;
        private Telerik.WinControls.UI.RadPanel radPanel2;
        private System.Windows.Forms.Label LeftLabel;
        private System.Windows.Forms.Label RightLabel;
        private System.Windows.Forms.Label Centerlabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadOffice2007ScreenTipElement radOffice2007ScreenTipElement1;
        private System.Windows.Forms.Panel radPanel1;
        private System.Windows.Forms.Timer timer4;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton1;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton2;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton3;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
        private Telerik.WinControls.UI.CommandBarDropDownList commandBarDropDownList1;
        private Telerik.WinControls.UI.CommandBarDropDownButton commandBarDropDownButton1;
        private Telerik.WinControls.UI.RadCommandBar radCommandBar1;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
        private Telerik.WinControls.UI.CommandBarButton RedoButton;
        private Telerik.WinControls.UI.CommandBarButton UndoButton;
        private Telerik.WinControls.UI.CommandBarButton AutoSetButton;
        private Telerik.WinControls.UI.CommandBarDropDownList radDropDownList1;
        private Telerik.WinControls.UI.CommandBarDropDownButton commandBarDropDownButton2;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem3;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem4;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement2;
        private System.Windows.Forms.Timer resizeTimer;
    }
}
