namespace ZennoRia.Controls.DropDown.Focus
{
    using System;
    using System.ComponentModel;
    using ICC.Plastic;
    using ICC.Popups;

    public partial class FocusPicker : ToolButton
    {
        private IContainer components;
        private FocusDropDown _FocusDropDown;
        private FocusTypes _FocusType;
        private Popup _Popup;
        public event EventHandler Changed;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FocusPicker
            // 
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.Image = global::ZennoRia.Properties.Resources.FocusH;
            this.Name = "FocusPicker";
            this.Size = new System.Drawing.Size(42, 22);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(FocusPicker_MouseDown);
            this.ResumeLayout(false);

        }

    }
}
