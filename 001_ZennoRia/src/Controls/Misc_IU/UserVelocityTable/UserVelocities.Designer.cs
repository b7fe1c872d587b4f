using System;
using System.Drawing;
using System.Windows.Forms;

using ESGraphics3;
using ICC.Plastic;
using iccLibrary;


namespace ZennoRia.Controls.Misc_IU.UserVelocityTable
{
	partial class UserVelocities
	{
		private System.ComponentModel.IContainer components = null;

		#region Control Generated Region

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent() 
        { 
            this.gridVelocities = new System.Windows.Forms.DataGridView();
            this.dock1 = new ICC.Plastic.Dock();
            this.cmdDelete = new ICC.Plastic.ToolButton();
            this.cmdAddVelovity = new ICC.Plastic.ToolButton();
            this.VelocityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Shear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Long = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridVelocities)).BeginInit();
            this.dock1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridVelocities
            // 
            this.gridVelocities.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridVelocities.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VelocityName,
            this.Shear,
            this.Long});
            this.gridVelocities.Location = new System.Drawing.Point(25, 50);
            this.gridVelocities.Name = "gridVelocities";
            this.gridVelocities.Size = new System.Drawing.Size(240, 150);
            this.gridVelocities.TabIndex = 0;
            // 
            // dock1
            // 
            this.dock1.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.dock1.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.dock1.Controls.Add(this.cmdDelete);
            this.dock1.Controls.Add(this.cmdAddVelovity);
            this.dock1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dock1.Location = new System.Drawing.Point(0, 0);
            this.dock1.Name = "dock1";
            this.dock1.Plastic = true;
            this.dock1.Size = new System.Drawing.Size(608, 28);
            this.dock1.TabIndex = 1;
            // 
            // cmdDelete
            // 
            this.cmdDelete.AutoSize = true;
            this.cmdDelete.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdDelete.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Pressed;
            this.cmdDelete.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Flat;
            this.cmdDelete.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.NormalButton;
            this.cmdDelete.Checked = false;
            this.cmdDelete.CustomDraw = null;
            this.cmdDelete.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.None;
            this.cmdDelete.DropDownControl = null;
            this.cmdDelete.DropDownMenu = null;
            this.cmdDelete.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdDelete.Image = global::ZennoRia.Properties.Resources.Edit_Redo;
            this.cmdDelete.Location = new System.Drawing.Point(99, 3);
            this.cmdDelete.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdDelete.MinimumSize = new System.Drawing.Size(111, 22);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.ShowArrow = false;
            this.cmdDelete.Size = new System.Drawing.Size(111, 22);
            this.cmdDelete.TabIndex = 3;
            this.cmdDelete.Text = "Remove Velocity";
            // 
            // cmdAddVelovity
            // 
            this.cmdAddVelovity.AutoSize = true;
            this.cmdAddVelovity.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdAddVelovity.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Pressed;
            this.cmdAddVelovity.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Flat;
            this.cmdAddVelovity.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.NormalButton;
            this.cmdAddVelovity.Checked = false;
            this.cmdAddVelovity.CustomDraw = null;
            this.cmdAddVelovity.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.None;
            this.cmdAddVelovity.DropDownControl = null;
            this.cmdAddVelovity.DropDownMenu = null;
            this.cmdAddVelovity.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdAddVelovity.Image = global::ZennoRia.Properties.Resources.ProbeOpen;
            this.cmdAddVelovity.Location = new System.Drawing.Point(3, 3);
            this.cmdAddVelovity.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdAddVelovity.MinimumSize = new System.Drawing.Size(90, 22);
            this.cmdAddVelovity.Name = "cmdAddVelovity";
            this.cmdAddVelovity.ShowArrow = false;
            this.cmdAddVelovity.Size = new System.Drawing.Size(90, 22);
            this.cmdAddVelovity.TabIndex = 2;
            this.cmdAddVelovity.Text = "Add Velocity";
            // 
            // VelocityName
            // 
            this.VelocityName.HeaderText = "_Name";
            this.VelocityName.Name = "VelocityName";
            // 
            // Shear
            // 
            this.Shear.HeaderText = "Shear";
            this.Shear.Name = "Shear";
            // 
            // Long
            // 
            this.Long.HeaderText = "Long";
            this.Long.Name = "Long";
            // 
            // UserVelocities
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gridVelocities);
            this.Controls.Add(this.dock1);
            this.Name = "UserVelocities";
            this.Size = new System.Drawing.Size(608, 227);
            this.Load += new System.EventHandler(this.UserVelocities_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridVelocities)).EndInit();
            this.dock1.ResumeLayout(false);
            this.dock1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.DataGridView gridVelocities;
        private ICC.Plastic.Dock dock1;
        private ToolButton cmdDelete;
        private ToolButton cmdAddVelovity;
        private System.Windows.Forms.DataGridViewTextBoxColumn VelocityName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Shear;
        private System.Windows.Forms.DataGridViewTextBoxColumn Long;


    }
}
