/*
 * Builds and shows a modal message box with a chosen caption, message, icon and button labels, and
 * returns the dialog result. The three shorter Show overloads fill in defaults and forward to the
 * full one. That overload hides or places the No and Cancel buttons, picks a system icon, lays out
 * the message label beside it, shows the form over the active form and disposes it afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace talreRen
{
    public static class VerboseMessageBox
    {
        /// <summary>
        /// Margin in pixels: the gap between OK and the right edge, and the label's left edge when
        /// no icon is shown.
        /// </summary>
        const int PAD = 12;

        public static DialogResult Show(string Message, string Caption, MessageBoxIcon Icon, string OKText, string NoText)
        {
            return Show(Message, Caption, Icon, OKText, NoText, false);
        }

        public static DialogResult Show(string Message, string Caption, MessageBoxIcon Icon, string OKText, bool ShowCancel)
        {
            return Show(Message, Caption, Icon, OKText, null, ShowCancel);
        }

        public static DialogResult Show(string Message, string OKText, string NoText, bool ShowCancel)
        {
            return Show(Message, null, MessageBoxIcon.None, OKText, NoText, ShowCancel);
        }

        /// <summary>
        /// A null Caption falls back to the product name, a null OKText to "OK", and a null NoText
        /// hides the No button.
        /// </summary>
        public static DialogResult Show(string Message, string Caption, MessageBoxIcon Icon, string OKText, string NoText, bool ShowCancel)
        {
            DialogResult res;
            frmMessageBox frm = new frmMessageBox();
            if (Caption == null) {
                frm.Text = Application.ProductName;
            } else {
                frm.Text = Caption;
            }
            frm.lblMessage.Text = Message;

            if(OKText == null) {
                frm.cmdOK.Text = "OK";
            } else {
                frm.cmdOK.Text = OKText;
            }

            if(NoText == null) {
                frm.cmdNo.Visible = false;
                frm.cmdNo.Text = "";
            } else {
                frm.cmdNo.Text = NoText;
                frm.CancelButton = frm.cmdNo;
            }

            // A lone OK button is centred: with client width 400 and button width 80, Left = 200 -
            // 40 = 160. Otherwise it is right-aligned: 400 - 80 - 12 = 308.
            if( NoText == null && !ShowCancel) {
                frm.cmdOK.Left = frm.ClientSize.Width / 2 - frm.cmdOK.Width / 2;
            } else {
                frm.cmdOK.Left = frm.ClientSize.Width - frm.cmdOK.Width - PAD;
            }

            // Cancel sits 6 pixels left of OK and replaces No as CancelButton, so Escape then goes
            // to Cancel.
            if(ShowCancel) {
                frm.cmdCancel.Visible = true;
                frm.cmdCancel.Left = frm.cmdOK.Left - frm.cmdCancel.Width - 6;
                frm.CancelButton = frm.cmdCancel;
            }

            if(Icon == MessageBoxIcon.None) {
                frm.imgIcon.Visible = false;
                frm.lblMessage.Left = PAD;
            } else {
                frm.imgIcon.AutoSize = true;
                // Each icon value is mapped to a SystemIcons bitmap; AutoSize lets imgIcon.Right
                // reflect the image width before the label is placed.
                if(Icon == MessageBoxIcon.Question) {
                    frm.imgIcon.Image = SystemIcons.Question.ToBitmap();
                } else if(Icon == MessageBoxIcon.Asterisk) {
                    frm.imgIcon.Image = SystemIcons.Asterisk.ToBitmap();
                } else if(Icon == MessageBoxIcon.Hand) {
                    frm.imgIcon.Image = SystemIcons.Error.ToBitmap();
                } else if(Icon == MessageBoxIcon.Warning) {
                    frm.imgIcon.Image = SystemIcons.Exclamation.ToBitmap();
                } else if(Icon == MessageBoxIcon.Stop) {
                    frm.imgIcon.Image = SystemIcons.Hand.ToBitmap();
                } else if(Icon == MessageBoxIcon.Information) {
                    frm.imgIcon.Image = SystemIcons.Information.ToBitmap();
                } else if(Icon == MessageBoxIcon.Asterisk) {
                    frm.imgIcon.Image = SystemIcons.Information.ToBitmap();
                } else if(Icon == MessageBoxIcon.Exclamation) {
                    frm.imgIcon.Image = SystemIcons.Warning.ToBitmap();
                }

                frm.lblMessage.Left = frm.imgIcon.Right + PAD;
            }
            // Leaves a 24-pixel right margin for the label.
            frm.lblMessage.Width = frm.ClientSize.Width - frm.lblMessage.Left - 24;
            // The result is read before Dispose, so the form is released even though the caller
            // never sees it.
            res = frm.ShowDialog(Form.ActiveForm);
            frm.Dispose();
            return res;
        }




    }
}
