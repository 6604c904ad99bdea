namespace CommonControls
{
    partial class ResourcesForm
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
            // Only the designer container is disposed here. Child controls in Controls are
            // disposed by the base form's Dispose.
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
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourcesForm));
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
            this.NoResourceLabel = new Telerik.WinControls.UI.RadLabel();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.radButtonElement1 = new Telerik.WinControls.UI.RadButtonElement();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.radButtonElement2 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement7 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement3 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement4 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement5 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement6 = new Telerik.WinControls.UI.RadButtonElement();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).BeginInit();
            this.radGridView1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoResourceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radGridView1
            // 
            this.radGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radGridView1.AutoScroll = true;
            this.radGridView1.BackColor = System.Drawing.Color.FromArgb(233, 240, 249);
            this.radGridView1.Controls.Add(this.NoResourceLabel);
            this.radGridView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.radGridView1.EnableKineticScrolling = true;
            this.radGridView1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radGridView1.ForeColor = System.Drawing.Color.Black;
            this.radGridView1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radGridView1.Location = new System.Drawing.Point(0, 27);
            // 
            // 
            // 
            this.radGridView1.MasterTemplate.AllowAddNewRow = false;
            this.radGridView1.MasterTemplate.AllowCellContextMenu = false;
            this.radGridView1.MasterTemplate.AllowColumnChooser = false;
            this.radGridView1.MasterTemplate.AllowColumnReorder = false;
            this.radGridView1.MasterTemplate.AllowDeleteRow = false;
            gridViewCheckBoxColumn1.EnableExpressionEditor = false;
            gridViewCheckBoxColumn1.HeaderText = "Select";
            gridViewCheckBoxColumn1.MinWidth = 20;
            gridViewCheckBoxColumn1.Name = "SelectColumn";
            gridViewCheckBoxColumn1.Width = 75;
            gridViewImageColumn1.EnableExpressionEditor = false;
            gridViewImageColumn1.HeaderText = "Meter Type";
            gridViewImageColumn1.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn1.Name = "Model";
            gridViewImageColumn1.StretchVertically = false;
            gridViewImageColumn1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            gridViewImageColumn1.Width = 173;
            gridViewComboBoxColumn1.EnableExpressionEditor = false;
            gridViewComboBoxColumn1.HeaderText = "Channel";
            gridViewComboBoxColumn1.MinWidth = 20;
            gridViewComboBoxColumn1.Name = "Channel";
            gridViewComboBoxColumn1.Width = 86;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.HeaderText = "Resource";
            gridViewTextBoxColumn1.Name = "Resource";
            gridViewTextBoxColumn1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            gridViewTextBoxColumn1.Width = 204;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.HeaderText = "Virtual Power Analyzer";
            gridViewTextBoxColumn2.Name = "Scenario";
            gridViewTextBoxColumn2.Width = 200;
            this.radGridView1.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewImageColumn1,
            gridViewComboBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2});
            this.radGridView1.MasterTemplate.EnableAlternatingRowColor = true;
            this.radGridView1.MasterTemplate.EnableGrouping = false;
            this.radGridView1.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.radGridView1.MinimumSize = new System.Drawing.Size(300, 85);
            this.radGridView1.Name = "radGridView1";
            this.radGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // 
            // 
            this.radGridView1.RootElement.MinSize = new System.Drawing.Size(300, 85);
            this.radGridView1.ShowCellErrors = false;
            this.radGridView1.ShowGroupPanel = false;
            this.radGridView1.ShowRowErrors = false;
            this.radGridView1.Size = new System.Drawing.Size(894, 193);
            this.radGridView1.TabIndex = 4;
            this.radGridView1.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.radGridView1_CellFormatting);
            this.radGridView1.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.radGridView1_ToolTipTextNeeded);
            this.radGridView1.Click += new System.EventHandler(this.radGridView1_Click);
            this.radGridView1.DoubleClick += new System.EventHandler(this.radGridView1_DoubleClick);
            // 
            // NoResourceLabel
            // 
            this.NoResourceLabel.BackColor = System.Drawing.Color.Transparent;
            this.NoResourceLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoResourceLabel.Image = global::CommonControls.Properties.Resources.info;
            this.NoResourceLabel.Location = new System.Drawing.Point(12, 31);
            this.NoResourceLabel.Name = "NoResourceLabel";
            this.NoResourceLabel.Size = new System.Drawing.Size(176, 26);
            this.NoResourceLabel.TabIndex = 1;
            this.NoResourceLabel.Text = "No resources available.";
            this.NoResourceLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.NoResourceLabel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.NoResourceLabel.Visible = false;
            // 
            // radPanel1
            // 
            this.radPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel1.AutoScroll = true;
            this.radPanel1.Controls.Add(this.radLabel1);
            this.radPanel1.Controls.Add(this.radGridView1);
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.MinimumSize = new System.Drawing.Size(300, 80);
            this.radPanel1.Name = "radPanel1";
            // 
            // 
            // 
            this.radPanel1.RootElement.MinSize = new System.Drawing.Size(300, 80);
            this.radPanel1.Size = new System.Drawing.Size(894, 220);
            this.radPanel1.TabIndex = 5;
            // 
            // radLabel1
            // 
            this.radLabel1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel1.Location = new System.Drawing.Point(3, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(334, 21);
            this.radLabel1.TabIndex = 5;
            this.radLabel1.Text = "Select up to 8 resources per Virtual Power Analyzer:";
            // 
            // radStatusStrip1
            // 
            this.radStatusStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement1,
            this.commandBarSeparator1,
            this.radButtonElement2,
            this.radButtonElement7,
            this.radButtonElement3,
            this.radButtonElement4});
            this.radStatusStrip1.Location = new System.Drawing.Point(0, 226);
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.Size = new System.Drawing.Size(894, 38);
            this.radStatusStrip1.TabIndex = 6;
            // 
            // radButtonElement1
            // 
            this.radButtonElement1.Image = global::CommonControls.Properties.Resources.refresh;
            this.radButtonElement1.Name = "radButtonElement1";
            this.radStatusStrip1.SetSpring(this.radButtonElement1, false);
            this.radButtonElement1.Text = "Refresh List";
            this.radButtonElement1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButtonElement1.Click += new System.EventHandler(this.radButtonElement1_Click);
            // 
            // commandBarSeparator1
            // 
            this.commandBarSeparator1.AccessibleDescription = "commandBarSeparator1";
            this.commandBarSeparator1.AccessibleName = "commandBarSeparator1";
            this.commandBarSeparator1.Name = "commandBarSeparator1";
            this.radStatusStrip1.SetSpring(this.commandBarSeparator1, false);
            this.commandBarSeparator1.VisibleInOverflowMenu = false;
            // 
            // radButtonElement2
            // 
            this.radButtonElement2.AccessibleDescription = "radButtonElement2";
            this.radButtonElement2.AccessibleName = "radButtonElement2";
            this.radButtonElement2.Image = global::CommonControls.Properties.Resources.NewScenario;
            this.radButtonElement2.Name = "radButtonElement2";
            this.radStatusStrip1.SetSpring(this.radButtonElement2, false);
            this.radButtonElement2.Text = "New Virtual Pwr Analyzer";
            this.radButtonElement2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButtonElement2.ToolTipText = "Open new Virtual Power Analyzer";
            this.radButtonElement2.Click += new System.EventHandler(this.radButtonElement2_Click);
            // 
            // radButtonElement7
            // 
            this.radButtonElement7.Image = ((System.Drawing.Image)(resources.GetObject("radButtonElement7.Image")));
            this.radButtonElement7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.radButtonElement7.Name = "radButtonElement7";
            this.radStatusStrip1.SetSpring(this.radButtonElement7, false);
            this.radButtonElement7.Text = "Simulation";
            this.radButtonElement7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButtonElement7.ToolTipText = "Open a simulated virtual power analyzer";
            this.radButtonElement7.Click += new System.EventHandler(this.radButtonElement7_Click);
            // 
            // radButtonElement3
            // 
            this.radButtonElement3.AutoSize = false;
            this.radButtonElement3.Bounds = new System.Drawing.Rectangle(0, 0, 41, 29);
            this.radButtonElement3.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButtonElement3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.radButtonElement3.Name = "radButtonElement3";
            this.radStatusStrip1.SetSpring(this.radButtonElement3, false);
            this.radButtonElement3.Text = "OK";
            this.radButtonElement3.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            this.radButtonElement3.Click += new System.EventHandler(this.radButtonElement3_Click);
            // 
            // radButtonElement4
            // 
            this.radButtonElement4.AutoSize = false;
            this.radButtonElement4.Bounds = new System.Drawing.Rectangle(0, 0, 75, 29);
            this.radButtonElement4.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButtonElement4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.radButtonElement4.Name = "radButtonElement4";
            this.radButtonElement4.Padding = new System.Windows.Forms.Padding(0);
            this.radStatusStrip1.SetSpring(this.radButtonElement4, false);
            this.radButtonElement4.Text = "Cancel";
            this.radButtonElement4.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            this.radButtonElement4.Click += new System.EventHandler(this.radButtonElement4_Click);
            // 
            // radButtonElement5
            // 
            this.radButtonElement5.AccessibleDescription = "radButtonElement2";
            this.radButtonElement5.AccessibleName = "radButtonElement2";
            this.radButtonElement5.Image = global::CommonControls.Properties.Resources.NewScenario;
            this.radButtonElement5.Name = "radButtonElement5";
            this.radButtonElement5.Text = "New Virtual Pwr Analyzer";
            this.radButtonElement5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButtonElement5.ToolTipText = "Open new Virtual Power Analyzer";
            this.radButtonElement5.UseCompatibleTextRendering = false;
            // 
            // radButtonElement6
            // 
            this.radButtonElement6.AccessibleDescription = "radButtonElement2";
            this.radButtonElement6.AccessibleName = "radButtonElement2";
            this.radButtonElement6.Image = global::CommonControls.Properties.Resources.NewScenario;
            this.radButtonElement6.Name = "radButtonElement6";
            this.radButtonElement6.Text = "New Virtual Pwr Analyzer";
            this.radButtonElement6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButtonElement6.ToolTipText = "Open new Virtual Power Analyzer";
            this.radButtonElement6.UseCompatibleTextRendering = false;
            // 
            // ResourcesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 264);
            this.Controls.Add(this.radStatusStrip1);
            this.Controls.Add(this.radPanel1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResourcesForm";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Available Resources";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            this.radGridView1.ResumeLayout(false);
            this.radGridView1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoResourceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadGridView radGridView1;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip1;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement1;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        /// <summary>
        /// The OK and Cancel buttons start hidden. ResourcesForm_Load shows them only when the form
        /// is shown modally.
        /// </summary>
        private Telerik.WinControls.UI.RadButtonElement radButtonElement3;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement4;
        /// <summary>
        /// Hidden at design time. FillResourceGrid shows it whenever the grid ends up with no rows.
        /// </summary>
        private Telerik.WinControls.UI.RadLabel NoResourceLabel;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement7;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement5;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement6;
    }
}
