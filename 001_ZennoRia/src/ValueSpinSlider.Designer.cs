namespace ZennoRia
{
    partial class ValueSpinSlider
    {
        private System.ComponentModel.IContainer components = null;
        private ICC.Graphite.SpinLabel Spin;
        private ICC.Graphite.Slider Slider;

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
            this.Slider = new ICC.Graphite.Slider();
            this.Spin = new ICC.Graphite.SpinLabel();
            this.SuspendLayout();
            // 
            // Slider
            // 
            this.Slider.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Slider.Location = new System.Drawing.Point(105, 2);
            this.Slider.Max = 100F;
            this.Slider.MaximumSize = new System.Drawing.Size(10000, 12);
            this.Slider.Min = 0F;
            this.Slider.MinimumSize = new System.Drawing.Size(20, 12);
            this.Slider.Name = "Slider";
            this.Slider.Size = new System.Drawing.Size(191, 12);
            this.Slider.TabIndex = 3;
            this.Slider.Value = 0F;
            this.Slider.Change += new System.EventHandler(this.Slider_Change);
            this.Slider.Changed += new System.EventHandler(this.ValueEditComplete);
            // 
            // Spin
            // 
            this.Spin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Spin.EditBox = true;
            this.Spin.Format = "0.0";
            this.Spin.Increment = 1F;
            this.Spin.Location = new System.Drawing.Point(309, 0);
            this.Spin.Max = 100F;
            this.Spin.MaximumSize = new System.Drawing.Size(0, 15);
            this.Spin.Min = 0F;
            this.Spin.MinimumSize = new System.Drawing.Size(50, 15);
            this.Spin.Name = "Spin";
            this.Spin.OverrideMax = false;
            this.Spin.ShowButtons = true;
            this.Spin.ShowSlider = false;
            this.Spin.Size = new System.Drawing.Size(61, 15);
            this.Spin.SliderWidth = 150;
            this.Spin.TabIndex = 2;
            this.Spin.Value = 0F;
            this.Spin.Change += new System.EventHandler(this.Spin_Changed);
            this.Spin.MaxChanged += new System.EventHandler(this.Spin_MaxChanged);
            // 
            // ValueSpinSlider
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.Slider);
            this.Controls.Add(this.Spin);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(500, 15);
            this.MinimumSize = new System.Drawing.Size(30, 15);
            this.Name = "ValueSpinSlider";
            this.Size = new System.Drawing.Size(404, 15);
            this.Load += new System.EventHandler(this.ValueSpinSlider_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueSpinSlider_Paint);
            this.Resize += new System.EventHandler(this.ValueSpinSlider_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
