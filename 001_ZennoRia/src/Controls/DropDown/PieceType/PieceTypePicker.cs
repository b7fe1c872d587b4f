/*
 * A tool button with an arrow that shows the selected piece type as an image. On mouse down it
 * shows a PieceTypeDropDown in a Popup so the user can pick another type. The dropdown's
 * PieceTypeChanged event calls back into PieceTypeChanged, which stores the value, refreshes the
 * image, closes the popup and raises Changed. DropDownClosed drops both references when the popup
 * closes.
 */
namespace ZennoRia.Controls.DropDown.PieceType
{
    using ICC.Plastic;
    using ICC.Popups;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ZennoRia.Controls.DropDown.PieceType;

    [DefaultEvent("Changed")]
    public partial class PieceTypePicker : ToolButton
    {
        /// <summary>
        /// Holds the dropdown while its popup is open. It is null before the first mouse down and
        /// after a close.
        /// </summary>
        private PieceTypeDropDown _FocusDropDown;
        private PieceTypeEnum _PieceType;
        private Popup _Popup;
        public event EventHandler Changed;
        public PieceTypePicker()
        {
            InitializeComponent();
            // Applies the image for the field's starting value, which is the enum's default.
            UpdateToolButton();
        }

        public PieceTypeEnum PieceType
        {
            get { return _PieceType; }
            set
            {
                _PieceType = value;
                UpdateToolButton();
            }
        }

        private void DropDownClosed(object sender, EventArgs e)
        {
            _FocusDropDown = null;
            _Popup = null;
        }
        private void UpdateToolButton()
        {
            // A value other than Plate, IDOD or Custom leaves the current image as it was.
            if (_PieceType == PieceTypeEnum.Plate)
            {
                this.Image = global::ZennoRia.Properties.Resources.PieceSimple;
            }
            else if (_PieceType == PieceTypeEnum.IDOD)
            {
                this.Image = global::ZennoRia.Properties.Resources.PieceIDOD;
            }
            else if (_PieceType == PieceTypeEnum.Custom)
            {
                this.Image = global::ZennoRia.Properties.Resources.PieceComplex;
            }
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                // Handlers receive null as the event arguments, not EventArgs.Empty.
                Changed(this, null);
            }
        }

        private void Picker_MouseDown(object sender, MouseEventArgs e)
        {
            // Launch the dropdown

            _FocusDropDown = new PieceTypeDropDown();
            _FocusDropDown.PieceTypeChanged += PieceTypeChanged;
            _Popup = new Popup(_FocusDropDown);
            _Popup.Closed += DropDownClosed;
            _Popup.Show(this);
        }

        private void PieceTypeChanged(PieceTypeEnum PieceType)
        {
            this.PieceType = PieceType;
            UpdateToolButton();
            if (_Popup != null)
            {
                _Popup.Close();

            };
            // Changed is raised only after the new value is stored and the popup is closed, so
            // handlers read the updated PieceType.
            OnChanged();
        }
    }
}
