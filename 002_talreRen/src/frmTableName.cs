/*
 * Small fixed-size modal dialog that asks for one table name, with a label, a text box and OK and
 * Cancel buttons. The caller sets TableName before showing it and reads it back after OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace talreRen
{
    /// <summary>
    /// Modal prompt for a table name, opened by the Metadata Manager's Sync Table and Add to
    /// PCache buttons with the selected table filled in.
    /// </summary>
    public class frmTableName : Form
    {
        TextBox txtTableName = new TextBox();
        Button cmdOK = new Button();
        Button cmdCancel = new Button();

        public frmTableName()
        {
            Text = "Table Name";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 76);
            Label lbl = new Label() { Text = "Table name:", Location = new Point(12, 15), AutoSize = true };
            txtTableName.SetBounds(90, 12, 198, 20);
            cmdOK.Text = "OK";
            cmdOK.DialogResult = DialogResult.OK;
            cmdOK.SetBounds(132, 42, 75, 23);
            cmdCancel.Text = "Cancel";
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.SetBounds(213, 42, 75, 23);
            Controls.AddRange(new Control[] { lbl, txtTableName, cmdOK, cmdCancel });
            // Enter presses OK and Esc presses Cancel; each button's DialogResult closes the modal
            // dialog with that result.
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
        }

        public string TableName
        {
            // Surrounding spaces are dropped on read, so " Customer " comes back as "Customer";
            // the setter stores the text exactly as given.
            get { return txtTableName.Text.Trim(); }
            set { txtTableName.Text = value; }
        }
    }
}
