/*
 * Builds a tool group panel for one defect: visibility and delete buttons, plus two sliders
 * ranging 0 to 100, one in mm and one in µs, each beside an icon. It wires no event handlers.
 */
using ICC.Plastic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.Controls
{
	public class DefectProps : ToolGroup
	{
		private System.ComponentModel.IContainer components;

		private ValueSpinSlider valueSpinSlider1;

		private ToolButton cmdVisible;

		private ToolButton cmdDelete;

		private ValueSpinSlider valueSpinSlider2;

		protected PictureBox pictureBox2;

		protected PictureBox pictureBox1;

		public DefectProps()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Each child is moved to z-order index 0 in turn, so pictureBox2, moved last, ends up in
		/// front.
		/// </summary>
		private void InitializeComponent()
		{
			this.valueSpinSlider1 = new ValueSpinSlider();
			this.cmdVisible = new ToolButton();
			this.cmdDelete = new ToolButton();
			this.valueSpinSlider2 = new ValueSpinSlider();
			this.pictureBox2 = new PictureBox();
			this.pictureBox1 = new PictureBox();
			((System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.valueSpinSlider1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.valueSpinSlider1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.valueSpinSlider1.BackColor = Color.Transparent;
			this.valueSpinSlider1.CaptionWidth = 100;
			this.valueSpinSlider1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.valueSpinSlider1.Format = "0.0";
			this.valueSpinSlider1.Increment = 1f;
			this.valueSpinSlider1.Location = new Point(25, 31);
			this.valueSpinSlider1.Max = 100f;
			this.valueSpinSlider1.MaximumSize = new Size(500, 15);
			this.valueSpinSlider1.Min = 0f;
			this.valueSpinSlider1.MinimumSize = new Size(30, 15);
			this.valueSpinSlider1.Name = "valueSpinSlider1";
			this.valueSpinSlider1.OverrideMax = false;
			this.valueSpinSlider1.Size = new Size(338, 15);
			this.valueSpinSlider1.TabIndex = 2;
			this.valueSpinSlider1.UnitLabel = "mm";
			this.valueSpinSlider1.Value = 0f;
			this.cmdVisible.BackColor = Color.Gainsboro;
			this.cmdVisible.BackgroundStyle = ToolButton.ToolButtonBackground.Team;
			this.cmdVisible.ButtonStyle = ToolButton.ToolButtonStyle.Default;
			this.cmdVisible.ButtonType = ToolButton.ToolButtonType.Normal;
			this.cmdVisible.Checked = false;
			this.cmdVisible.CustomDraw = null;
			this.cmdVisible.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdVisible.DropDownControl = null;
			this.cmdVisible.DropDownMenu = null;
			this.cmdVisible.Font = new Font("Tahoma", 8.25f);
			this.cmdVisible.Image = global::ZennoRia.Properties.Resources.DefectVisible;
			this.cmdVisible.Location = new Point(3, 3);
			this.cmdVisible.MaximumSize = new Size(200, 22);
			this.cmdVisible.MinimumSize = new Size(24, 22);
			this.cmdVisible.Name = "cmdVisible";
			this.cmdVisible.ShowArrow = false;
			this.cmdVisible.Size = new Size(24, 22);
			this.cmdVisible.TabIndex = 3;
			this.cmdDelete.BackColor = Color.Gainsboro;
			this.cmdDelete.BackgroundStyle = ToolButton.ToolButtonBackground.Team;
			this.cmdDelete.ButtonStyle = ToolButton.ToolButtonStyle.DropDownButton;
			this.cmdDelete.ButtonType = ToolButton.ToolButtonType.Normal;
			this.cmdDelete.Checked = false;
			this.cmdDelete.CustomDraw = null;
			this.cmdDelete.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdDelete.DropDownControl = null;
			this.cmdDelete.DropDownMenu = null;
			this.cmdDelete.Font = new Font("Tahoma", 8.25f);
			this.cmdDelete.Image = global::ZennoRia.Properties.Resources.DefectDelete;
			this.cmdDelete.Location = new Point(27, 3);
			this.cmdDelete.MaximumSize = new Size(200, 22);
			this.cmdDelete.MinimumSize = new Size(24, 22);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.ShowArrow = false;
			this.cmdDelete.Size = new Size(24, 22);
			this.cmdDelete.TabIndex = 4;
			this.valueSpinSlider2.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.valueSpinSlider2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.valueSpinSlider2.BackColor = Color.Transparent;
			this.valueSpinSlider2.CaptionWidth = 100;
			this.valueSpinSlider2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.valueSpinSlider2.Format = "0.0";
			this.valueSpinSlider2.Increment = 1f;
			this.valueSpinSlider2.Location = new Point(25, 49);
			this.valueSpinSlider2.Max = 100f;
			this.valueSpinSlider2.MaximumSize = new Size(500, 15);
			this.valueSpinSlider2.Min = 0f;
			this.valueSpinSlider2.MinimumSize = new Size(30, 15);
			this.valueSpinSlider2.Name = "valueSpinSlider2";
			this.valueSpinSlider2.OverrideMax = false;
			this.valueSpinSlider2.Size = new Size(338, 15);
			this.valueSpinSlider2.TabIndex = 5;
			this.valueSpinSlider2.UnitLabel = "µs";
			this.valueSpinSlider2.Value = 0f;
			this.pictureBox2.BackColor = Color.Transparent;
			this.pictureBox2.Image = global::ZennoRia.Properties.Resources.DefectTime;
			this.pictureBox2.Location = new Point(3, 48);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new Size(16, 16);
			this.pictureBox2.TabIndex = 45;
			this.pictureBox2.TabStop = false;
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Image = global::ZennoRia.Properties.Resources.DefectDistance;
			this.pictureBox1.Location = new Point(3, 30);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(16, 16);
			this.pictureBox1.TabIndex = 44;
			this.pictureBox1.TabStop = false;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.None;
			base.Controls.Add(this.pictureBox2);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.valueSpinSlider2);
			base.Controls.Add(this.cmdDelete);
			base.Controls.Add(this.valueSpinSlider1);
			base.Controls.Add(this.cmdVisible);
			this.MaximumSize = new System.Drawing.Size(2333, 95);
			base.Name = "DefectProps";
			base.Size = new Size(348, 86);
			this.Text = "Defect 1";
			base.Controls.SetChildIndex(this.cmdVisible, 0);
			base.Controls.SetChildIndex(this.valueSpinSlider1, 0);
			base.Controls.SetChildIndex(this.cmdDelete, 0);
			base.Controls.SetChildIndex(this.valueSpinSlider2, 0);
			base.Controls.SetChildIndex(this.pictureBox1, 0);
			base.Controls.SetChildIndex(this.pictureBox2, 0);
			((System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
