/*
 * A tool button whose image shows the current focus type and which opens a FocusDropDown inside a
 * Popup on mouse down. The dropdown's FocusChanged event calls back into FocusChanged here, which
 * stores the value, refreshes the image, closes the popup and raises Changed. When the popup
 * closes, DropDownClosed clears both the dropdown and popup references.
 */
namespace ZennoRia.Controls.DropDown.Focus
{
    using System;
    using System.ComponentModel;
    using ICC.Plastic;
    using ICC.Popups;
    using System.Windows.Forms;

    [DefaultEvent("Changed")]
    public partial class FocusPicker : ToolButton
    {
        public FocusPicker()
        {
            InitializeComponent();
            UpdateToolButton();
        }
        public FocusTypes FocusType
        {
            get { return _FocusType; }
            set
            {
                _FocusType = value;
                UpdateToolButton();
            }
        }

        private void DropDownClosed(object sender, EventArgs e)
        {
            _FocusDropDown = null;
            _Popup = null;
        }
        
        private void FocusChanged(FocusTypes FocusType)
        {
            this.FocusType = FocusType;
            UpdateToolButton();
            if (_Popup != null)
            {
                _Popup.Close();

            };
            OnChanged();
        }
        /// <summary>
        /// Any value other than Depth, Projection or HalfPath, including None, falls through to the
        /// FocusN image.
        /// </summary>
        private void UpdateToolButton()
        {
            if (FocusType == FocusTypes.Depth)
            {
                this.Image = global::ZennoRia.Properties.Resources.FocusD;
            }
            else if (FocusType == FocusTypes.Projection)
            {
                this.Image = global::ZennoRia.Properties.Resources.FocusP;
            }
            else if (FocusType == FocusTypes.HalfPath)
            {
                this.Image = global::ZennoRia.Properties.Resources.FocusH;
            }
            else
            {
                this.Image = global::ZennoRia.Properties.Resources.FocusN;
            }
        }
        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, null);
            }
        }

        /// <summary>
        /// Each mouse down builds a new dropdown and popup. The popup reference is kept so
        /// FocusChanged can close it after a choice.
        /// </summary>
        private void FocusPicker_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Launch the dropdown

            _FocusDropDown = new FocusDropDown();
            _FocusDropDown.FocusChanged += FocusChanged;
            _Popup = new Popup(_FocusDropDown);
            _Popup.Closed += DropDownClosed;
            _Popup.Show(this);
        }
    }
}
