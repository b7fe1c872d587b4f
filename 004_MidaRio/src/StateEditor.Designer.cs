namespace MidaRio
{
    partial class StateEditor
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StateEditor));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeStates = new System.Windows.Forms.TreeView();
            this.imgTree = new System.Windows.Forms.ImageList(this.components);
            this.Toolbar = new System.Windows.Forms.ToolStrip();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdAddState = new System.Windows.Forms.ToolStripButton();
            this.cmdTransitionAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmdDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdXmlCopy = new System.Windows.Forms.ToolStripButton();
            this.cmdXmlPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdMoveUp = new System.Windows.Forms.ToolStripButton();
            this.cmdMoveDown = new System.Windows.Forms.ToolStripButton();
            this.panelTransition = new System.Windows.Forms.Panel();
            this.tbNewState = new System.Windows.Forms.ToolStrip();
            this.cmdStateTypeDemote = new System.Windows.Forms.ToolStripButton();
            this.cmdStateTypeNeutral = new System.Windows.Forms.ToolStripButton();
            this.cmdStateTypePromote = new System.Windows.Forms.ToolStripButton();
            this.label7 = new System.Windows.Forms.Label();
            this.cboState = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTransDescription = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTransVerb = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelState = new System.Windows.Forms.Panel();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtIStateDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIStateName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Header = new System.Windows.Forms.ToolStrip();
            this.menuTransition = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dsfsfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.Preview = new StateBar();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.Toolbar.SuspendLayout();
            this.panelTransition.SuspendLayout();
            this.tbNewState.SuspendLayout();
            this.panelState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.menuTransition.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeStates);
            this.splitContainer1.Panel1.Controls.Add(this.Toolbar);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelTransition);
            this.splitContainer1.Panel2.Controls.Add(this.panelState);
            this.splitContainer1.Panel2.Controls.Add(this.Header);
            this.splitContainer1.Size = new System.Drawing.Size(1022, 587);
            this.splitContainer1.SplitterDistance = 340;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeStates
            // 
            this.treeStates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeStates.ImageIndex = 0;
            this.treeStates.ImageList = this.imgTree;
            this.treeStates.Location = new System.Drawing.Point(0, 25);
            this.treeStates.Name = "treeStates";
            this.treeStates.SelectedImageIndex = 0;
            this.treeStates.ShowNodeToolTips = true;
            this.treeStates.ShowRootLines = false;
            this.treeStates.Size = new System.Drawing.Size(340, 562);
            this.treeStates.TabIndex = 1;
            this.treeStates.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeStates_AfterSelect);
            // 
            // imgTree
            // 
            this.imgTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTree.ImageStream")));
            this.imgTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTree.Images.SetKeyName(0, "StateItem.png");
            this.imgTree.Images.SetKeyName(1, "TransDemote.png");
            this.imgTree.Images.SetKeyName(2, "TransNeutral.png");
            this.imgTree.Images.SetKeyName(3, "TransPromote.png");
            // 
            // Toolbar
            // 
            this.Toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSave,
            this.toolStripSeparator1,
            this.cmdAddState,
            this.cmdTransitionAdd,
            this.cmdDelete,
            this.toolStripSeparator2,
            this.cmdXmlCopy,
            this.cmdXmlPaste,
            this.toolStripSeparator3,
            this.cmdMoveUp,
            this.cmdMoveDown});
            this.Toolbar.Location = new System.Drawing.Point(0, 0);
            this.Toolbar.Name = "Toolbar";
            this.Toolbar.Size = new System.Drawing.Size(340, 25);
            this.Toolbar.TabIndex = 0;
            this.Toolbar.Text = "toolStrip1";
            // 
            // cmdSave
            // 
            this.cmdSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(23, 22);
            this.cmdSave.Text = "toolStripButton1";
            this.cmdSave.Visible = false;
            this.cmdSave.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator1.Visible = false;
            // 
            // cmdAddState
            // 
            this.cmdAddState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAddState.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddState.Image")));
            this.cmdAddState.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddState.Name = "cmdAddState";
            this.cmdAddState.Size = new System.Drawing.Size(23, 22);
            this.cmdAddState.Text = "Add State";
            this.cmdAddState.Click += new System.EventHandler(this.cmdAddState_Click);
            // 
            // cmdTransitionAdd
            // 
            this.cmdTransitionAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdTransitionAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdTransitionAdd.Image")));
            this.cmdTransitionAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdTransitionAdd.Name = "cmdTransitionAdd";
            this.cmdTransitionAdd.ShowDropDownArrow = false;
            this.cmdTransitionAdd.Size = new System.Drawing.Size(20, 22);
            this.cmdTransitionAdd.Text = "Add Transition";
            this.cmdTransitionAdd.DropDownOpening += new System.EventHandler(this.cmdTransitionAdd_DropDownOpening);
            // 
            // cmdDelete
            // 
            this.cmdDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdDelete.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelete.Image")));
            this.cmdDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(23, 22);
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdXmlCopy
            // 
            this.cmdXmlCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdXmlCopy.Image = global::MidaRio.Properties.Resources.EditCopy;
            this.cmdXmlCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdXmlCopy.Name = "cmdXmlCopy";
            this.cmdXmlCopy.Size = new System.Drawing.Size(23, 22);
            this.cmdXmlCopy.Text = "toolStripButton1";
            this.cmdXmlCopy.ToolTipText = "Copy XML Configuration to Clipboard";
            this.cmdXmlCopy.Click += new System.EventHandler(this.cmdCopyXml_Click);
            // 
            // cmdXmlPaste
            // 
            this.cmdXmlPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdXmlPaste.Image = global::MidaRio.Properties.Resources.EditPaste;
            this.cmdXmlPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdXmlPaste.Name = "cmdXmlPaste";
            this.cmdXmlPaste.Size = new System.Drawing.Size(23, 22);
            this.cmdXmlPaste.Text = "toolStripButton1";
            this.cmdXmlPaste.ToolTipText = "Paste XML Configuration from Clipboard";
            this.cmdXmlPaste.Click += new System.EventHandler(this.cmdXmlPaste_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdMoveUp
            // 
            this.cmdMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdMoveUp.Image = global::MidaRio.Properties.Resources.ItemMoveUp;
            this.cmdMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdMoveUp.Name = "cmdMoveUp";
            this.cmdMoveUp.Size = new System.Drawing.Size(23, 22);
            this.cmdMoveUp.Text = "toolStripButton1";
            this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
            // 
            // cmdMoveDown
            // 
            this.cmdMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdMoveDown.Image = global::MidaRio.Properties.Resources.ItemMoveDown;
            this.cmdMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdMoveDown.Name = "cmdMoveDown";
            this.cmdMoveDown.Size = new System.Drawing.Size(23, 22);
            this.cmdMoveDown.Text = "toolStripButton3";
            this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
            // 
            // panelTransition
            // 
            this.panelTransition.Controls.Add(this.tbNewState);
            this.panelTransition.Controls.Add(this.label7);
            this.panelTransition.Controls.Add(this.cboState);
            this.panelTransition.Controls.Add(this.label1);
            this.panelTransition.Controls.Add(this.txtTransDescription);
            this.panelTransition.Controls.Add(this.label5);
            this.panelTransition.Controls.Add(this.txtTransVerb);
            this.panelTransition.Controls.Add(this.label6);
            this.panelTransition.Controls.Add(this.label8);
            this.panelTransition.Location = new System.Drawing.Point(39, 217);
            this.panelTransition.Name = "panelTransition";
            this.panelTransition.Size = new System.Drawing.Size(524, 273);
            this.panelTransition.TabIndex = 4;
            // 
            // tbNewState
            // 
            this.tbNewState.AutoSize = false;
            this.tbNewState.Dock = System.Windows.Forms.DockStyle.None;
            this.tbNewState.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbNewState.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdStateTypeDemote,
            this.cmdStateTypeNeutral,
            this.cmdStateTypePromote});
            this.tbNewState.Location = new System.Drawing.Point(69, 43);
            this.tbNewState.Name = "tbNewState";
            this.tbNewState.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tbNewState.Size = new System.Drawing.Size(275, 26);
            this.tbNewState.TabIndex = 5;
            this.tbNewState.Text = "toolStrip1";
            // 
            // cmdStateTypeDemote
            // 
            this.cmdStateTypeDemote.Image = global::MidaRio.Properties.Resources.TransDemote;
            this.cmdStateTypeDemote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdStateTypeDemote.Name = "cmdStateTypeDemote";
            this.cmdStateTypeDemote.Size = new System.Drawing.Size(69, 23);
            this.cmdStateTypeDemote.Text = "Demote";
            this.cmdStateTypeDemote.Click += new System.EventHandler(this.cmdStateTypeDemote_Click);
            // 
            // cmdStateTypeNeutral
            // 
            this.cmdStateTypeNeutral.Image = global::MidaRio.Properties.Resources.TransNeutral;
            this.cmdStateTypeNeutral.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdStateTypeNeutral.Name = "cmdStateTypeNeutral";
            this.cmdStateTypeNeutral.Size = new System.Drawing.Size(66, 23);
            this.cmdStateTypeNeutral.Text = "Neutral";
            this.cmdStateTypeNeutral.Click += new System.EventHandler(this.cmdStateTypeNeutral_Click);
            // 
            // cmdStateTypePromote
            // 
            this.cmdStateTypePromote.Image = global::MidaRio.Properties.Resources.TransPromote;
            this.cmdStateTypePromote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdStateTypePromote.Name = "cmdStateTypePromote";
            this.cmdStateTypePromote.Size = new System.Drawing.Size(73, 23);
            this.cmdStateTypePromote.Text = "Promote";
            this.cmdStateTypePromote.Click += new System.EventHandler(this.cmdStateTypePromote_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 75);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "New State";
            // 
            // cboState
            // 
            this.cboState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboState.FormattingEnabled = true;
            this.cboState.Location = new System.Drawing.Point(69, 72);
            this.cboState.Name = "cboState";
            this.cboState.Size = new System.Drawing.Size(452, 21);
            this.cboState.TabIndex = 10;
            this.cboState.SelectedIndexChanged += new System.EventHandler(this.cboState_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Description";
            // 
            // txtTransDescription
            // 
            this.txtTransDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTransDescription.Location = new System.Drawing.Point(69, 99);
            this.txtTransDescription.Multiline = true;
            this.txtTransDescription.Name = "txtTransDescription";
            this.txtTransDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTransDescription.Size = new System.Drawing.Size(452, 171);
            this.txtTransDescription.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(524, 16);
            this.label5.TabIndex = 7;
            this.label5.Text = "Transition";
            // 
            // txtTransVerb
            // 
            this.txtTransVerb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTransVerb.Location = new System.Drawing.Point(69, 19);
            this.txtTransVerb.Name = "txtTransVerb";
            this.txtTransVerb.Size = new System.Drawing.Size(452, 20);
            this.txtTransVerb.TabIndex = 1;
            this.txtTransVerb.TextChanged += new System.EventHandler(this.txtTransVerb_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 22);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Verb";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 48);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Type";
            // 
            // panelState
            // 
            this.panelState.Controls.Add(this.picPreview);
            this.panelState.Controls.Add(this.label4);
            this.panelState.Controls.Add(this.txtIStateDescription);
            this.panelState.Controls.Add(this.label2);
            this.panelState.Controls.Add(this.txtIStateName);
            this.panelState.Controls.Add(this.label3);
            this.panelState.Location = new System.Drawing.Point(39, 49);
            this.panelState.Name = "panelState";
            this.panelState.Size = new System.Drawing.Size(524, 138);
            this.panelState.TabIndex = 3;
            // 
            // picPreview
            // 
            this.picPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picPreview.BackColor = System.Drawing.Color.White;
            this.picPreview.Location = new System.Drawing.Point(6, 98);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(515, 37);
            this.picPreview.TabIndex = 10;
            this.picPreview.TabStop = false;
            this.picPreview.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Description";
            // 
            // txtIStateDescription
            // 
            this.txtIStateDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIStateDescription.Location = new System.Drawing.Point(69, 45);
            this.txtIStateDescription.Multiline = true;
            this.txtIStateDescription.Name = "txtIStateDescription";
            this.txtIStateDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtIStateDescription.Size = new System.Drawing.Size(452, 47);
            this.txtIStateDescription.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(524, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "State Item";
            // 
            // txtIStateName
            // 
            this.txtIStateName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIStateName.Location = new System.Drawing.Point(69, 19);
            this.txtIStateName.Name = "txtIStateName";
            this.txtIStateName.Size = new System.Drawing.Size(452, 20);
            this.txtIStateName.TabIndex = 1;
            this.txtIStateName.TextChanged += new System.EventHandler(this.txtIStateName_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 22);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Name";
            // 
            // Header
            // 
            this.Header.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Header.Location = new System.Drawing.Point(0, 0);
            this.Header.Name = "Header";
            this.Header.Size = new System.Drawing.Size(678, 25);
            this.Header.TabIndex = 0;
            this.Header.Text = "toolStrip2";
            // 
            // menuTransition
            // 
            this.menuTransition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dsfsfToolStripMenuItem});
            this.menuTransition.Name = "menuTransition";
            this.menuTransition.Size = new System.Drawing.Size(100, 26);
            // 
            // dsfsfToolStripMenuItem
            // 
            this.dsfsfToolStripMenuItem.Name = "dsfsfToolStripMenuItem";
            this.dsfsfToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.dsfsfToolStripMenuItem.Text = "dsfsf";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 23);
            // 
            // Preview
            // 
            this.Preview.CurrentState = "";
            this.Preview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Preview.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Preview.Location = new System.Drawing.Point(0, 587);
            this.Preview.Name = "Preview";
            this.Preview.ShowStateLabel = true;
            this.Preview.Size = new System.Drawing.Size(1022, 25);
            this.Preview.TabIndex = 1;
            this.Preview.Text = "stateBar1";
            this.Preview.XML = "<StateMachine />";
            // 
            // StateEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.Preview);
            this.Name = "StateEditor";
            this.Size = new System.Drawing.Size(1022, 612);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.Toolbar.ResumeLayout(false);
            this.Toolbar.PerformLayout();
            this.panelTransition.ResumeLayout(false);
            this.panelTransition.PerformLayout();
            this.tbNewState.ResumeLayout(false);
            this.tbNewState.PerformLayout();
            this.panelState.ResumeLayout(false);
            this.panelState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.menuTransition.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeStates;
        private System.Windows.Forms.ToolStrip Toolbar;
        private System.Windows.Forms.ToolStrip Header;
        private System.Windows.Forms.ToolStripButton cmdAddState;
        private System.Windows.Forms.ImageList imgTree;
        private System.Windows.Forms.Panel panelTransition;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboState;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTransDescription;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTransVerb;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelState;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtIStateDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtIStateName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ContextMenuStrip menuTransition;
        private System.Windows.Forms.ToolStripMenuItem dsfsfToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton cmdTransitionAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton cmdDelete;
        private StateBar Preview;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStrip tbNewState;
        private System.Windows.Forms.ToolStripButton cmdStateTypeDemote;
        private System.Windows.Forms.ToolStripButton cmdStateTypeNeutral;
        private System.Windows.Forms.ToolStripButton cmdStateTypePromote;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cmdXmlCopy;
        private System.Windows.Forms.ToolStripButton cmdXmlPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton cmdMoveUp;
        private System.Windows.Forms.ToolStripButton cmdMoveDown;
    }
}
