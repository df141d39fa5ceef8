namespace OptionSetBatchManager
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkOnlyCustomAttribute = new System.Windows.Forms.CheckBox();
            this.chkIncludeGlobalOptionSet = new System.Windows.Forms.CheckBox();
            this.btnRetrieveAllOptionSets = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtGlobalOptionSetName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRetrieveGlobalOptionSet = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtAttributeName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEntityName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRetrieveSpecificOptionSet = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.tvOptionSets = new System.Windows.Forms.TreeView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.numBeginWith = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.btnResetValues = new System.Windows.Forms.Button();
            this.btnSortWithValue = new System.Windows.Forms.Button();
            this.btnSortWithName = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numGroupBeginWith = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.btnGroupResetValues = new System.Windows.Forms.Button();
            this.btnGroupSortWithValue = new System.Windows.Forms.Button();
            this.btnGroupSortWithName = new System.Windows.Forms.Button();
            this.lstOptionSetItems = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblLoading = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBarLoading = new System.Windows.Forms.ToolStripProgressBar();
            this.lblExecuting = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBarExecuting = new System.Windows.Forms.ToolStripProgressBar();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtOutput = new System.Windows.Forms.RichTextBox();
            this.btnCancel = new System.Windows.Forms.ToolStripSplitButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBeginWith)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupBeginWith)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox5);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.lstOptionSetItems);
            this.splitContainer1.Size = new System.Drawing.Size(815, 510);
            this.splitContainer1.SplitterDistance = 441;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.groupBox4);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox3);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.Controls.Add(this.tvOptionSets);
            this.splitContainer2.Size = new System.Drawing.Size(441, 510);
            this.splitContainer2.SplitterDistance = 141;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkOnlyCustomAttribute);
            this.groupBox4.Controls.Add(this.chkIncludeGlobalOptionSet);
            this.groupBox4.Controls.Add(this.btnRetrieveAllOptionSets);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 96);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(441, 48);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Retrieve all Option Sets";
            // 
            // chkOnlyCustomAttribute
            // 
            this.chkOnlyCustomAttribute.AutoSize = true;
            this.chkOnlyCustomAttribute.Checked = true;
            this.chkOnlyCustomAttribute.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnlyCustomAttribute.Location = new System.Drawing.Point(12, 23);
            this.chkOnlyCustomAttribute.Name = "chkOnlyCustomAttribute";
            this.chkOnlyCustomAttribute.Size = new System.Drawing.Size(127, 17);
            this.chkOnlyCustomAttribute.TabIndex = 2;
            this.chkOnlyCustomAttribute.Text = "Only Custom Attribute";
            this.chkOnlyCustomAttribute.UseVisualStyleBackColor = true;
            // 
            // chkIncludeGlobalOptionSet
            // 
            this.chkIncludeGlobalOptionSet.AutoSize = true;
            this.chkIncludeGlobalOptionSet.Checked = true;
            this.chkIncludeGlobalOptionSet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeGlobalOptionSet.Location = new System.Drawing.Point(165, 23);
            this.chkIncludeGlobalOptionSet.Name = "chkIncludeGlobalOptionSet";
            this.chkIncludeGlobalOptionSet.Size = new System.Drawing.Size(147, 17);
            this.chkIncludeGlobalOptionSet.TabIndex = 1;
            this.chkIncludeGlobalOptionSet.Text = "Include Global Option Set";
            this.chkIncludeGlobalOptionSet.UseVisualStyleBackColor = true;
            // 
            // btnRetrieveAllOptionSets
            // 
            this.btnRetrieveAllOptionSets.Location = new System.Drawing.Point(325, 19);
            this.btnRetrieveAllOptionSets.Name = "btnRetrieveAllOptionSets";
            this.btnRetrieveAllOptionSets.Size = new System.Drawing.Size(112, 23);
            this.btnRetrieveAllOptionSets.TabIndex = 0;
            this.btnRetrieveAllOptionSets.Text = "Retrieve";
            this.btnRetrieveAllOptionSets.UseVisualStyleBackColor = true;
            this.btnRetrieveAllOptionSets.Click += new System.EventHandler(this.btnRetrieveAllOptionSets_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtGlobalOptionSetName);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.btnRetrieveGlobalOptionSet);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 48);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(441, 48);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Retrieve a Global Option Set";
            // 
            // txtGlobalOptionSetName
            // 
            this.txtGlobalOptionSetName.Location = new System.Drawing.Point(140, 21);
            this.txtGlobalOptionSetName.Name = "txtGlobalOptionSetName";
            this.txtGlobalOptionSetName.Size = new System.Drawing.Size(172, 20);
            this.txtGlobalOptionSetName.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(121, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Global Option Set Name";
            // 
            // btnRetrieveGlobalOptionSet
            // 
            this.btnRetrieveGlobalOptionSet.Location = new System.Drawing.Point(325, 19);
            this.btnRetrieveGlobalOptionSet.Name = "btnRetrieveGlobalOptionSet";
            this.btnRetrieveGlobalOptionSet.Size = new System.Drawing.Size(112, 23);
            this.btnRetrieveGlobalOptionSet.TabIndex = 0;
            this.btnRetrieveGlobalOptionSet.Text = "Retrieve";
            this.btnRetrieveGlobalOptionSet.UseVisualStyleBackColor = true;
            this.btnRetrieveGlobalOptionSet.Click += new System.EventHandler(this.btnRetrieveGlobalOptionSet_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtAttributeName);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtEntityName);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btnRetrieveSpecificOptionSet);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(441, 48);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Retrieve an Option Set";
            // 
            // txtAttributeName
            // 
            this.txtAttributeName.Location = new System.Drawing.Point(212, 21);
            this.txtAttributeName.Name = "txtAttributeName";
            this.txtAttributeName.Size = new System.Drawing.Size(100, 20);
            this.txtAttributeName.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Attribute";
            // 
            // txtEntityName
            // 
            this.txtEntityName.Location = new System.Drawing.Point(54, 21);
            this.txtEntityName.Name = "txtEntityName";
            this.txtEntityName.Size = new System.Drawing.Size(100, 20);
            this.txtEntityName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Entity";
            // 
            // btnRetrieveSpecificOptionSet
            // 
            this.btnRetrieveSpecificOptionSet.Location = new System.Drawing.Point(325, 19);
            this.btnRetrieveSpecificOptionSet.Name = "btnRetrieveSpecificOptionSet";
            this.btnRetrieveSpecificOptionSet.Size = new System.Drawing.Size(112, 23);
            this.btnRetrieveSpecificOptionSet.TabIndex = 0;
            this.btnRetrieveSpecificOptionSet.Text = "Retrieve";
            this.btnRetrieveSpecificOptionSet.UseVisualStyleBackColor = true;
            this.btnRetrieveSpecificOptionSet.Click += new System.EventHandler(this.btnRetrieveSpecificOptionSet_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectAll);
            this.panel1.Controls.Add(this.btnDeselectAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 333);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(441, 32);
            this.panel1.TabIndex = 1;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(281, 6);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Location = new System.Drawing.Point(362, 6);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectAll.TabIndex = 0;
            this.btnDeselectAll.Text = "Deselect All";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // tvOptionSets
            // 
            this.tvOptionSets.CheckBoxes = true;
            this.tvOptionSets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvOptionSets.Location = new System.Drawing.Point(0, 0);
            this.tvOptionSets.Name = "tvOptionSets";
            this.tvOptionSets.Size = new System.Drawing.Size(441, 365);
            this.tvOptionSets.TabIndex = 0;
            this.tvOptionSets.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvOptionSets_AfterCheck);
            this.tvOptionSets.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvOptionSets_AfterSelect);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.numBeginWith);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.btnResetValues);
            this.groupBox5.Controls.Add(this.btnSortWithValue);
            this.groupBox5.Controls.Add(this.btnSortWithName);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox5.Location = new System.Drawing.Point(4, 263);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(183, 247);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Apply to selected option set only";
            // 
            // numBeginWith
            // 
            this.numBeginWith.Location = new System.Drawing.Point(26, 161);
            this.numBeginWith.Maximum = new decimal(new int[] {
            1215752191,
            23,
            0,
            0});
            this.numBeginWith.Name = "numBeginWith";
            this.numBeginWith.Size = new System.Drawing.Size(120, 20);
            this.numBeginWith.TabIndex = 7;
            this.numBeginWith.ThousandsSeparator = true;
            this.numBeginWith.Value = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 145);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Begin with";
            // 
            // btnResetValues
            // 
            this.btnResetValues.Enabled = false;
            this.btnResetValues.Location = new System.Drawing.Point(26, 187);
            this.btnResetValues.Name = "btnResetValues";
            this.btnResetValues.Size = new System.Drawing.Size(124, 23);
            this.btnResetValues.TabIndex = 4;
            this.btnResetValues.Text = "Reset Values";
            this.btnResetValues.UseVisualStyleBackColor = true;
            this.btnResetValues.Click += new System.EventHandler(this.btnResetValues_Click);
            // 
            // btnSortWithValue
            // 
            this.btnSortWithValue.Enabled = false;
            this.btnSortWithValue.Location = new System.Drawing.Point(26, 78);
            this.btnSortWithValue.Name = "btnSortWithValue";
            this.btnSortWithValue.Size = new System.Drawing.Size(124, 23);
            this.btnSortWithValue.TabIndex = 3;
            this.btnSortWithValue.Text = "Sort with Value";
            this.btnSortWithValue.UseVisualStyleBackColor = true;
            this.btnSortWithValue.Click += new System.EventHandler(this.btnSortWithValue_Click);
            // 
            // btnSortWithName
            // 
            this.btnSortWithName.Enabled = false;
            this.btnSortWithName.Location = new System.Drawing.Point(26, 49);
            this.btnSortWithName.Name = "btnSortWithName";
            this.btnSortWithName.Size = new System.Drawing.Size(124, 23);
            this.btnSortWithName.TabIndex = 2;
            this.btnSortWithName.Text = "Sort with Name";
            this.btnSortWithName.UseVisualStyleBackColor = true;
            this.btnSortWithName.Click += new System.EventHandler(this.btnSortWithName_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numGroupBeginWith);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnGroupResetValues);
            this.groupBox1.Controls.Add(this.btnGroupSortWithValue);
            this.groupBox1.Controls.Add(this.btnGroupSortWithName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox1.Location = new System.Drawing.Point(187, 263);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(183, 247);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Apply to all selected option sets in TreeView on the left";
            // 
            // numGroupBeginWith
            // 
            this.numGroupBeginWith.Location = new System.Drawing.Point(34, 161);
            this.numGroupBeginWith.Maximum = new decimal(new int[] {
            1215752191,
            23,
            0,
            0});
            this.numGroupBeginWith.Name = "numGroupBeginWith";
            this.numGroupBeginWith.Size = new System.Drawing.Size(120, 20);
            this.numGroupBeginWith.TabIndex = 10;
            this.numGroupBeginWith.ThousandsSeparator = true;
            this.numGroupBeginWith.Value = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Begin with";
            // 
            // btnGroupResetValues
            // 
            this.btnGroupResetValues.Enabled = false;
            this.btnGroupResetValues.Location = new System.Drawing.Point(34, 187);
            this.btnGroupResetValues.Name = "btnGroupResetValues";
            this.btnGroupResetValues.Size = new System.Drawing.Size(124, 23);
            this.btnGroupResetValues.TabIndex = 8;
            this.btnGroupResetValues.Text = "Reset Values";
            this.btnGroupResetValues.UseVisualStyleBackColor = true;
            this.btnGroupResetValues.Click += new System.EventHandler(this.btnGroupResetValues_Click);
            // 
            // btnGroupSortWithValue
            // 
            this.btnGroupSortWithValue.Enabled = false;
            this.btnGroupSortWithValue.Location = new System.Drawing.Point(34, 78);
            this.btnGroupSortWithValue.Name = "btnGroupSortWithValue";
            this.btnGroupSortWithValue.Size = new System.Drawing.Size(124, 23);
            this.btnGroupSortWithValue.TabIndex = 4;
            this.btnGroupSortWithValue.Text = "Sort with Value";
            this.btnGroupSortWithValue.UseVisualStyleBackColor = true;
            this.btnGroupSortWithValue.Click += new System.EventHandler(this.btnGroupSortWithValue_Click);
            // 
            // btnGroupSortWithName
            // 
            this.btnGroupSortWithName.Enabled = false;
            this.btnGroupSortWithName.Location = new System.Drawing.Point(34, 49);
            this.btnGroupSortWithName.Name = "btnGroupSortWithName";
            this.btnGroupSortWithName.Size = new System.Drawing.Size(124, 23);
            this.btnGroupSortWithName.TabIndex = 2;
            this.btnGroupSortWithName.Text = "Sort with Name";
            this.btnGroupSortWithName.UseVisualStyleBackColor = true;
            this.btnGroupSortWithName.Click += new System.EventHandler(this.btnGroupSortWithName_Click);
            // 
            // lstOptionSetItems
            // 
            this.lstOptionSetItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.columnValue});
            this.lstOptionSetItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstOptionSetItems.FullRowSelect = true;
            this.lstOptionSetItems.GridLines = true;
            this.lstOptionSetItems.Location = new System.Drawing.Point(0, 0);
            this.lstOptionSetItems.Name = "lstOptionSetItems";
            this.lstOptionSetItems.Size = new System.Drawing.Size(370, 263);
            this.lstOptionSetItems.TabIndex = 1;
            this.lstOptionSetItems.UseCompatibleStateImageBehavior = false;
            this.lstOptionSetItems.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 211;
            // 
            // columnValue
            // 
            this.columnValue.Text = "Value";
            this.columnValue.Width = 155;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblLoading,
            this.progressBarLoading,
            this.lblExecuting,
            this.progressBarExecuting,
            this.btnCancel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 610);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(815, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Margin = new System.Windows.Forms.Padding(0, 3, 60, 2);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // lblLoading
            // 
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(59, 17);
            this.lblLoading.Text = "Loading...";
            this.lblLoading.Visible = false;
            // 
            // progressBarLoading
            // 
            this.progressBarLoading.Name = "progressBarLoading";
            this.progressBarLoading.Size = new System.Drawing.Size(100, 16);
            this.progressBarLoading.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarLoading.Visible = false;
            // 
            // lblExecuting
            // 
            this.lblExecuting.Name = "lblExecuting";
            this.lblExecuting.Size = new System.Drawing.Size(67, 17);
            this.lblExecuting.Text = "Executing...";
            this.lblExecuting.Visible = false;
            // 
            // progressBarExecuting
            // 
            this.progressBarExecuting.Name = "progressBarExecuting";
            this.progressBarExecuting.Size = new System.Drawing.Size(100, 16);
            this.progressBarExecuting.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarExecuting.Visible = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtOutput);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox6.Location = new System.Drawing.Point(0, 510);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(815, 100);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Output";
            // 
            // txtOutput
            // 
            this.txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOutput.Location = new System.Drawing.Point(3, 16);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.Size = new System.Drawing.Size(809, 81);
            this.txtOutput.TabIndex = 0;
            this.txtOutput.Text = "";
            // 
            // btnCancel
            // 
            this.btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCancel.DropDownButtonWidth = 0;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 20);
            this.btnCancel.Text = "Cancel Operation";
            this.btnCancel.Visible = false;
            this.btnCancel.ButtonClick += new System.EventHandler(this.btnCancel_ButtonClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 632);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MainForm";
            this.Text = "CRM 2011 OptionSet Batch Manager";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBeginWith)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupBeginWith)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtGlobalOptionSetName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRetrieveGlobalOptionSet;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtAttributeName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtEntityName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRetrieveSpecificOptionSet;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkIncludeGlobalOptionSet;
        private System.Windows.Forms.Button btnRetrieveAllOptionSets;
        private System.Windows.Forms.TreeView tvOptionSets;
        private System.Windows.Forms.CheckBox chkOnlyCustomAttribute;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ListView lstOptionSetItems;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.NumericUpDown numBeginWith;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnResetValues;
        private System.Windows.Forms.Button btnSortWithValue;
        private System.Windows.Forms.Button btnSortWithName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numGroupBeginWith;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnGroupResetValues;
        private System.Windows.Forms.Button btnGroupSortWithValue;
        private System.Windows.Forms.Button btnGroupSortWithName;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RichTextBox txtOutput;
        private System.Windows.Forms.ToolStripProgressBar progressBarLoading;
        private System.Windows.Forms.ToolStripStatusLabel lblLoading;
        private System.Windows.Forms.ToolStripStatusLabel lblExecuting;
        private System.Windows.Forms.ToolStripProgressBar progressBarExecuting;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripSplitButton btnCancel;
    }
}
