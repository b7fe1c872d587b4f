namespace ZennoRia.Controls.DropDown.PieceType
{
    using System.ComponentModel;
    using ICC.Popups;
    using ZennoRia.Controls.DropDown.PieceType;

    public partial class PieceTypePicker
    {
        private IContainer components;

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
            this.SuspendLayout();
            // 
            // PieceTypePicker
            // 
            this.MinimumSize = new System.Drawing.Size(48, 22);
            this.Name = "PieceTypePicker";
            this.ShowArrow = true;
            this.Size = new System.Drawing.Size(48, 22);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(Picker_MouseDown);
            this.ResumeLayout(false);

        }
    }
}
