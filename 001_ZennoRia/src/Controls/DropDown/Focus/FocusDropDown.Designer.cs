namespace ZennoRia.Controls.DropDown.Focus
{
    using System.ComponentModel;
    using ICC.Plastic;
    using ZennoRia.Controls.DropDown.Focus;

    public partial class FocusDropDown
    {
        private IContainer components;
        private DescriptionButton cmdHalfPath;
        private DescriptionButton cmdProjection;
        private DescriptionButton cmdTrueDepth;
        private DescriptionButton cmdNone;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.cmdHalfPath = new ICC.Plastic.DescriptionButton();
            this.cmdProjection = new ICC.Plastic.DescriptionButton();
            this.cmdTrueDepth = new ICC.Plastic.DescriptionButton();
            this.cmdNone = new ICC.Plastic.DescriptionButton();
            this.SuspendLayout();
            // 
            // cmdHalfPath
            // 
            this.cmdHalfPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdHalfPath.BackColor = System.Drawing.Color.Transparent;
            this.cmdHalfPath.Caption = "Half Path";
            this.cmdHalfPath.Description = "Half Path is the distance along each beam from the point where the beam inters th" +
    "e piece.";
            this.cmdHalfPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdHalfPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdHalfPath.HilightStyle = ICC.Plastic.DescriptionButton.DescriptionButtonHilightStyle.Light;
            this.cmdHalfPath.Image = global::ZennoRia.Properties.Resources.FocusHalfPath;
            this.cmdHalfPath.Location = new System.Drawing.Point(0, 160);
            this.cmdHalfPath.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdHalfPath.Name = "cmdHalfPath";
            this.cmdHalfPath.Size = new System.Drawing.Size(308, 80);
            this.cmdHalfPath.TabIndex = 5;
            this.cmdHalfPath.Click += new System.EventHandler(this.cmdHalfPath_Click);
            // 
            // cmdProjection
            // 
            this.cmdProjection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdProjection.BackColor = System.Drawing.Color.Transparent;
            this.cmdProjection.Caption = "Projection";
            this.cmdProjection.Description = "Projection is the specified distance in the piece parallel to the front of the w" +
    "edge.";
            this.cmdProjection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdProjection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdProjection.HilightStyle = ICC.Plastic.DescriptionButton.DescriptionButtonHilightStyle.Light;
            this.cmdProjection.Image = global::ZennoRia.Properties.Resources.FocusProjection;
            this.cmdProjection.Location = new System.Drawing.Point(0, 80);
            this.cmdProjection.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdProjection.Name = "cmdProjection";
            this.cmdProjection.Size = new System.Drawing.Size(308, 80);
            this.cmdProjection.TabIndex = 4;
            this.cmdProjection.Click += new System.EventHandler(this.cmdProjection_Click);
            // 
            // cmdTrueDepth
            // 
            this.cmdTrueDepth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTrueDepth.BackColor = System.Drawing.Color.Transparent;
            this.cmdTrueDepth.Caption = "True Depth";
            this.cmdTrueDepth.Description = "True depth is the specified distance into the piece parallel to the bottom of the wedge.";
            this.cmdTrueDepth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdTrueDepth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdTrueDepth.HilightStyle = ICC.Plastic.DescriptionButton.DescriptionButtonHilightStyle.Light;
            this.cmdTrueDepth.Image = global::ZennoRia.Properties.Resources.FocusDepth;
            this.cmdTrueDepth.Location = new System.Drawing.Point(0, 0);
            this.cmdTrueDepth.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdTrueDepth.Name = "cmdTrueDepth";
            this.cmdTrueDepth.Size = new System.Drawing.Size(308, 80);
            this.cmdTrueDepth.TabIndex = 3;
            this.cmdTrueDepth.Click += new System.EventHandler(this.cmdTrueDepth_Click);
            // 
            // cmdNone
            // 
            this.cmdNone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNone.BackColor = System.Drawing.Color.Transparent;
            this.cmdNone.Caption = "None";
            this.cmdNone.Description = "Do not perform focusing";
            this.cmdNone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdNone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdNone.HilightStyle = ICC.Plastic.DescriptionButton.DescriptionButtonHilightStyle.Light;
            this.cmdNone.Image = global::ZennoRia.Properties.Resources.FocusNone;
            this.cmdNone.Location = new System.Drawing.Point(0, 240);
            this.cmdNone.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdNone.Name = "cmdNone";
            this.cmdNone.Size = new System.Drawing.Size(308, 85);
            this.cmdNone.TabIndex = 6;
            this.cmdNone.Click += new System.EventHandler(this.cmdNone_Click);
            // 
            // FocusDropDown
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cmdNone);
            this.Controls.Add(this.cmdHalfPath);
            this.Controls.Add(this.cmdProjection);
            this.Controls.Add(this.cmdTrueDepth);
            this.Name = "FocusDropDown";
            this.Size = new System.Drawing.Size(309, 326);
            this.ResumeLayout(false);
        }
    }
}
