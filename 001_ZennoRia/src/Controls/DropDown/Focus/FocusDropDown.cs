/*
 * Shows four buttons (True Depth, Projection, Half Path, None) and reports the one clicked through
 * the FocusChanged event. Each button's Click handler is wired in InitializeComponent, maps to one
 * FocusTypes value and raises the event through OnFocusChanged.
 */
namespace ZennoRia.Controls.DropDown.Focus
{
    using System;
    using System.Windows.Forms;

    public partial class FocusDropDown : UserControl
    {
        public FocusDropDown()
        {
            InitializeComponent();
        }
        public delegate void FocusChangedArgs(FocusTypes FocusType);

        public event FocusChangedArgs FocusChanged;

        private void OnFocusChanged(FocusTypes FocusType)
        {
            // If nothing has subscribed, the click is ignored.
            if ((FocusChanged != null))
            {
                FocusChanged(FocusType);
            }
        }

        private void cmdTrueDepth_Click(object sender, EventArgs e)
        {
            OnFocusChanged(FocusTypes.Depth);
        }

        private void cmdProjection_Click(object sender, EventArgs e)
        {
            OnFocusChanged(FocusTypes.Projection);
        }

        private void cmdHalfPath_Click(object sender, EventArgs e)
        {
            OnFocusChanged(FocusTypes.HalfPath);
        }

        private void cmdNone_Click(object sender, EventArgs e)
        {
            OnFocusChanged(FocusTypes.None);
        }
    }
}
