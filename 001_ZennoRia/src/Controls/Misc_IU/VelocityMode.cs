/*
 * A fixed 48x22 pair of toggle buttons that picks a PieceVelocityMode: the left button selects
 * Shear and the right selects Longitudinal. The _Mode field holds the choice. The Value setter and
 * both click handlers write it, then call UpdateToolbarState so the buttons match it. Only the
 * click handlers raise Changed, so setting Value in code raises no event.
 */
using System;
using ICC.Plastic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ZennoRia.Controls.Misc_IU
{
  public class VelocityMode : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components;

    public event System.EventHandler Changed;

    private PieceVelocityMode _Mode = PieceVelocityMode.Shear;

    public VelocityMode() : base()
    {

      this.InitializeComponent();
      // Syncs the button checks with the default Shear mode right after the designer has set them.
      this.UpdateToolbarState();
    }

    public PieceVelocityMode Value
    {
      get { return this._Mode; }
      set
      {
        this._Mode = value;
        this.UpdateToolbarState();
      }
    }

    private void UpdateToolbarState()
    {
      this.cmdModeShear.Checked = this._Mode == PieceVelocityMode.Shear;
      // Any mode other than Shear checks the compression button, so exactly one button is checked
      // at a time.
      this.cmdModeCompression.Checked = !this.cmdModeShear.Checked;
    }

    private void cmdModeShear_Click(object sender, System.EventArgs e)
    {
      this._Mode = PieceVelocityMode.Shear;
      this.UpdateToolbarState();
      if ((this.Changed != null))
        this.Changed(this, e);
    }

    private void cmdModeCompression_Click(object sender, System.EventArgs e)
    {
      this._Mode = PieceVelocityMode.Longitudinal;
      this.UpdateToolbarState();
      if ((this.Changed != null))
        this.Changed(this, e);
    }

    private void VelocityMode_Load(object sender, System.EventArgs e)
    {
      try
      {
        // Localization failures are swallowed, so the control still loads and keeps its designer
        // text.
        Program.srvLocal.LocalizeComponents(this.components);
      }
      catch
      {
      }
    }

    protected override void Dispose(bool disposing)
    {
      if ((disposing && this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region 'Windows Form Designer generated code '

    //Required by the Windows Form Designer
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.cmdModeShear = new ICC.Plastic.ToolButton();
      this.cmdModeCompression = new ICC.Plastic.ToolButton();
      this.toolTips = new ICC.Popups.SuperTooltip(this.components);
      this.SuspendLayout();
      // 
      // cmdModeShear
      // 
      this.cmdModeShear.BackColor = System.Drawing.Color.Transparent;
      this.cmdModeShear.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Transparent;
      this.cmdModeShear.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Left;
      this.cmdModeShear.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
      this.cmdModeShear.Checked = true;
      this.cmdModeShear.CustomDraw = ((System.Drawing.Bitmap)(null));
      this.cmdModeShear.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdModeShear.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Default;
      this.cmdModeShear.DropDownControl = null;
      this.cmdModeShear.DropDownMenu = null;
      this.cmdModeShear.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.cmdModeShear.Image = ZennoRia.Properties.Resources.VelocityShear;
      this.cmdModeShear.Location = new System.Drawing.Point(0, 0);
      this.cmdModeShear.MaximumSize = new System.Drawing.Size(200, 22);
      this.cmdModeShear.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdModeShear.Name = "cmdModeShear";
      this.cmdModeShear.ShowArrow = false;
      this.cmdModeShear.Size = new System.Drawing.Size(24, 22);
      this.cmdModeShear.TabIndex = 0;
      this.toolTips.SetToolTip(this.cmdModeShear, "$1199 Use piece shear velocity");
      this.toolTips.SetToolTipImage(this.cmdModeShear, ZennoRia.Properties.Resources.TipVelocitySheer);
      this.cmdModeShear.Click += new System.EventHandler(this.cmdModeShear_Click);
      // 
      // cmdModeCompression
      // 
      this.cmdModeCompression.BackColor = System.Drawing.Color.Transparent;
      this.cmdModeCompression.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Transparent;
      this.cmdModeCompression.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Right;
      this.cmdModeCompression.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
      this.cmdModeCompression.Checked = false;
      this.cmdModeCompression.CustomDraw = ((System.Drawing.Bitmap)(null));
      this.cmdModeCompression.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdModeCompression.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Default;
      this.cmdModeCompression.DropDownControl = null;
      this.cmdModeCompression.DropDownMenu = null;
      this.cmdModeCompression.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.cmdModeCompression.Image = ZennoRia.Properties.Resources.VelocityCompression;
      this.cmdModeCompression.Location = new System.Drawing.Point(24, 0);
      this.cmdModeCompression.MaximumSize = new System.Drawing.Size(200, 22);
      this.cmdModeCompression.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdModeCompression.Name = "cmdModeCompression";
      this.cmdModeCompression.ShowArrow = false;
      this.cmdModeCompression.Size = new System.Drawing.Size(24, 22);
      this.cmdModeCompression.TabIndex = 1;
      this.toolTips.SetToolTip(this.cmdModeCompression, "$1200 Use piece compression velocity");
      this.toolTips.SetToolTipImage(this.cmdModeCompression, ZennoRia.Properties.Resources.TipVelocityCompression);
      this.cmdModeCompression.Click += new System.EventHandler(this.cmdModeCompression_Click);
      // 
      // toolTips
      // 
      this.toolTips.InitialDelay = 1000;
      this.toolTips.ShowDelay = 10000;
      // 
      // VelocityMode
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.cmdModeCompression);
      this.Controls.Add(this.cmdModeShear);
      this.MaximumSize = new System.Drawing.Size(48, 22);
      this.MinimumSize = new System.Drawing.Size(48, 22);
      this.Name = "VelocityMode";
      this.Size = new System.Drawing.Size(48, 22);
      this.toolTips.SetToolTipImage(this, ((System.Drawing.Bitmap)(null)));
      this.Load += new System.EventHandler(this.VelocityMode_Load);
      this.ResumeLayout(false);

    }

    private ICC.Plastic.ToolButton cmdModeShear;
    private ICC.Plastic.ToolButton cmdModeCompression;
    private ICC.Popups.SuperTooltip toolTips;
    #endregion 

  }
}
