namespace ZennoRia
{
    partial class ValueLabel
    {
        private System.ComponentModel.IContainer components = null;
        private ICC.Graphite.SpinLabel Spin;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "  Component Designer generated code  "

        private void InitializeComponent()
        {
            this.Spin = new ICC.Graphite.SpinLabel();
            this.SuspendLayout();
            // 
            // Spin
            // 
            this.Spin.EditBox = false;
            this.Spin.Format = "0.0";
            this.Spin.Increment = 1F;
            this.Spin.Location = new System.Drawing.Point(264, 0);
            this.Spin.Max = 1E+13F;
            this.Spin.MaximumSize = new System.Drawing.Size(0, 15);
            this.Spin.Min = -1E+09F;
            this.Spin.MinimumSize = new System.Drawing.Size(50, 15);
            this.Spin.Name = "Spin";
            this.Spin.OverrideMax = false;
            this.Spin.ShowButtons = false;
            this.Spin.ShowSlider = false;
            this.Spin.Size = new System.Drawing.Size(63, 15);
            this.Spin.SliderWidth = 150;
            this.Spin.TabIndex = 5;
            this.Spin.Value = 0F;
            this.Spin.Change += new System.EventHandler(this.Spin_Change);
            this.Spin.Validate += new ICC.Graphite.SpinLabel.ChangeVaidationHandler(this.Spin_Validate);
            // 
            // ValueLabel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.Spin);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(1000, 15);
            this.MinimumSize = new System.Drawing.Size(100, 15);
            this.Name = "ValueLabel";
            this.Size = new System.Drawing.Size(454, 15);
            this.Load += new System.EventHandler(this.ValueLabel_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabel_Paint);
            this.Resize += new System.EventHandler(this.ValueLabel_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
