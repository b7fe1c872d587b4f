namespace ZennoRia.UTObjects.Defect
{
    partial class frmDefectTable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefectTable));
            this.dock1 = new ICC.Plastic.Dock();
            this.cmdDefectAdd = new ICC.Plastic.ToolButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.defectProps3 = new ZennoRia.Controls.DefectProps();
            this.defectProps2 = new ZennoRia.Controls.DefectProps();
            this.defectProps1 = new ZennoRia.Controls.DefectProps();
            this.defectProps4 = new ZennoRia.Controls.DefectProps();
            this.dock1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dock1
            // 
            this.dock1.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.dock1.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.dock1.Controls.Add(this.cmdDefectAdd);
            this.dock1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dock1.Location = new System.Drawing.Point(0, 0);
            this.dock1.Name = "dock1";
            this.dock1.Plastic = true;
            this.dock1.Size = new System.Drawing.Size(412, 28);
            this.dock1.TabIndex = 0;
            // 
            // cmdDefectAdd
            // 
            this.cmdDefectAdd.AutoSize = true;
            this.cmdDefectAdd.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdDefectAdd.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Image;
            this.cmdDefectAdd.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.WithText;
            this.cmdDefectAdd.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Normal;
            this.cmdDefectAdd.Checked = false;
            this.cmdDefectAdd.CustomDraw = null;
            this.cmdDefectAdd.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Default;
            this.cmdDefectAdd.DropDownControl = null;
            this.cmdDefectAdd.DropDownMenu = null;
            this.cmdDefectAdd.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdDefectAdd.Image = global::ZennoRia.Properties.Resources.DefectAdd;
            this.cmdDefectAdd.Location = new System.Drawing.Point(3, 3);
            this.cmdDefectAdd.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdDefectAdd.MinimumSize = new System.Drawing.Size(83, 22);
            this.cmdDefectAdd.Name = "cmdDefectAdd";
            this.cmdDefectAdd.ShowArrow = false;
            this.cmdDefectAdd.Size = new System.Drawing.Size(83, 22);
            this.cmdDefectAdd.TabIndex = 0;
            this.cmdDefectAdd.Text = "Add Defect";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.defectProps3);
            this.panel1.Controls.Add(this.defectProps2);
            this.panel1.Controls.Add(this.defectProps1);
            this.panel1.Controls.Add(this.defectProps4);
            this.panel1.Location = new System.Drawing.Point(2, 30);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.panel1.Size = new System.Drawing.Size(410, 303);
            this.panel1.TabIndex = 106;
            // 
            // defectProps3
            // 
            this.defectProps3.AllowRename = false;
            this.defectProps3.CustomDraw = ((System.Drawing.Bitmap)(resources.GetObject("defectProps3.CustomDraw")));
            this.defectProps3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defectProps3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.defectProps3.Location = new System.Drawing.Point(0, 190);
            this.defectProps3.MaximumSize = new System.Drawing.Size(2333, 95);
            this.defectProps3.MinimumSize = new System.Drawing.Size(29, 85);
            this.defectProps3.Name = "defectProps3";
            this.defectProps3.ShowOptionButton = false;
            this.defectProps3.Size = new System.Drawing.Size(370, 85);
            this.defectProps3.TabIndex = 46;
            this.defectProps3.Text = "Defect 3";
            // 
            // defectProps2
            // 
            this.defectProps2.AllowRename = false;
            this.defectProps2.CustomDraw = ((System.Drawing.Bitmap)(resources.GetObject("defectProps2.CustomDraw")));
            this.defectProps2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defectProps2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.defectProps2.Location = new System.Drawing.Point(0, 98);
            this.defectProps2.MaximumSize = new System.Drawing.Size(2333, 95);
            this.defectProps2.MinimumSize = new System.Drawing.Size(29, 85);
            this.defectProps2.Name = "defectProps2";
            this.defectProps2.ShowOptionButton = false;
            this.defectProps2.Size = new System.Drawing.Size(370, 85);
            this.defectProps2.TabIndex = 1;
            this.defectProps2.Text = "Defect 2";
            // 
            // defectProps1
            // 
            this.defectProps1.AllowRename = false;
            this.defectProps1.CustomDraw = ((System.Drawing.Bitmap)(resources.GetObject("defectProps1.CustomDraw")));
            this.defectProps1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defectProps1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.defectProps1.Location = new System.Drawing.Point(0, 6);
            this.defectProps1.MaximumSize = new System.Drawing.Size(2333, 95);
            this.defectProps1.MinimumSize = new System.Drawing.Size(29, 85);
            this.defectProps1.Name = "defectProps1";
            this.defectProps1.ShowOptionButton = false;
            this.defectProps1.Size = new System.Drawing.Size(370, 85);
            this.defectProps1.TabIndex = 0;
            this.defectProps1.Text = "Defect 1";
            // 
            // defectProps4
            // 
            this.defectProps4.AllowRename = false;
            this.defectProps4.CustomDraw = ((System.Drawing.Bitmap)(resources.GetObject("defectProps4.CustomDraw")));
            this.defectProps4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defectProps4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.defectProps4.Location = new System.Drawing.Point(0, 282);
            this.defectProps4.MaximumSize = new System.Drawing.Size(2333, 95);
            this.defectProps4.MinimumSize = new System.Drawing.Size(29, 85);
            this.defectProps4.Name = "defectProps4";
            this.defectProps4.ShowOptionButton = false;
            this.defectProps4.Size = new System.Drawing.Size(370, 85);
            this.defectProps4.TabIndex = 46;
            this.defectProps4.Text = "Defect 4";
            // 
            // frmDefectTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(412, 335);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dock1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmDefectTable";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Defect Table";
            this.Load += new System.EventHandler(this.frmDefectTable_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDefectTable_FormClosing);
            this.dock1.ResumeLayout(false);
            this.dock1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ICC.Plastic.Dock dock1;
        private ICC.Plastic.ToolButton cmdDefectAdd;
        private System.Windows.Forms.Panel panel1;
        private ZennoRia.Controls.DefectProps defectProps3;
        private ZennoRia.Controls.DefectProps defectProps2;
        private ZennoRia.Controls.DefectProps defectProps1;
        private ZennoRia.Controls.DefectProps defectProps4;

    }
}
