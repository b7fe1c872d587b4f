/*
 * A white bordered panel holding three stacked description buttons, one each for the plate, pipe
 * and custom piece types. InitializeComponent builds the buttons through InitButton, which gives
 * them one shared look, position and click handler. Each click handler passes its own
 * PieceTypeEnum value to OnPieceTypeChanged, which raises PieceTypeChanged only when a handler is
 * attached.
 */
namespace ZennoRia.Controls.DropDown.PieceType
{
    using System;
    using System.Windows.Forms;
    using ICC.Plastic;

    /// <summary>
    /// Drop-down shown by PieceTypePicker: one button per piece type.
    /// </summary>
    public class PieceTypeDropDown : UserControl
    {
        private DescriptionButton cmdPlate;
        private DescriptionButton cmdIDOD;
        private DescriptionButton cmdCustom;

        public PieceTypeDropDown()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers get the chosen PieceTypeEnum value directly, not an EventArgs.
        /// </summary>
        public delegate void PieceTypeChangedArgs(PieceTypeEnum PieceType);

        public event PieceTypeChangedArgs PieceTypeChanged;

        private void OnPieceTypeChanged(PieceTypeEnum PieceType)
        {
            if (PieceTypeChanged != null)
            {
                PieceTypeChanged(PieceType);
            }
        }

        private void cmdPlate_Click(object sender, EventArgs e)
        {
            OnPieceTypeChanged(PieceTypeEnum.Plate);
        }

        private void cmdIDOD_Click(object sender, EventArgs e)
        {
            OnPieceTypeChanged(PieceTypeEnum.IDOD);
        }

        private void cmdCustom_Click(object sender, EventArgs e)
        {
            OnPieceTypeChanged(PieceTypeEnum.Custom);
        }

        private void InitButton(DescriptionButton Button, string Name, string Caption, string Description, System.Drawing.Image Image, int Top, EventHandler Click)
        {
            // Anchored left and right so each button stretches with the control's width while
            // keeping its top.
            Button.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Button.BackColor = System.Drawing.Color.Transparent;
            Button.Caption = Caption;
            Button.Description = Description;
            Button.Font = new System.Drawing.Font("Tahoma", 8.25F);
            Button.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            Button.HilightStyle = DescriptionButton.DescriptionButtonHilightStyle.Light;
            Button.Image = Image;
            // Top is the button's vertical offset; each button is 80 high, so tops of 0, 80 and
            // 160 stack Plate, Pipe and Custom without overlap and end at 240, inside the
            // control's height of 242.
            Button.Location = new System.Drawing.Point(0, Top);
            Button.MinimumSize = new System.Drawing.Size(24, 22);
            Button.Name = Name;
            Button.Size = new System.Drawing.Size(308, 80);
            Button.Click += Click;
        }

        /// <summary>
        /// The buttons are placed by Location rather than docked, so the reverse order of
        /// Controls.Add only sets their stacking order, not where they appear.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdPlate = new DescriptionButton();
            this.cmdIDOD = new DescriptionButton();
            this.cmdCustom = new DescriptionButton();
            this.SuspendLayout();
            InitButton(this.cmdPlate, "cmdPlate", "Plate", "A flat plate of constant thickness.",
                global::ZennoRia.Properties.Resources.PieceSimple, 0, this.cmdPlate_Click);
            InitButton(this.cmdIDOD, "cmdIDOD", "Pipe (ID/OD)", "A pipe wall given by its inside diameter and thickness.",
                global::ZennoRia.Properties.Resources.PieceIDOD, 80, this.cmdIDOD_Click);
            InitButton(this.cmdCustom, "cmdCustom", "Custom", "A piece whose probes may be rotated freely.",
                global::ZennoRia.Properties.Resources.PieceComplex, 160, this.cmdCustom_Click);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.cmdCustom);
            this.Controls.Add(this.cmdIDOD);
            this.Controls.Add(this.cmdPlate);
            this.Name = "PieceTypeDropDown";
            this.Size = new System.Drawing.Size(309, 242);
            this.ResumeLayout(false);
        }
    }
}
