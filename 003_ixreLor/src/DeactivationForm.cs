/*
 * Confirmation dialog for giving up a software licence. The constructor shows the licence's key
 * read-only, and OK sends that key to the activation web service. On success the licence is stored
 * again from the key and the form hides with DialogResult OK; a refusal or an exception leaves the
 * licence and the form as they were.
 */
using System;
using System.Windows.Forms;
using ixreLor;

/// <summary>
/// Shows the software key; OK asks the licence server to deactivate it. A reply starting with
/// "!" is a refusal: it is shown and nothing changes. Any other reply removes the licence.
/// </summary>
public class DeactivationForm : Form
{
    public SoftLicense License;
    private Label lbMessage;
    private TextBox txtSoftwareKey;
    private Button btnOK;
    private Button btnCancel;

    public DeactivationForm(SoftLicense license)
    {
        License = license;
        InitializeComponent();
        txtSoftwareKey.Text = License.SoftwareKey;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            ixreLor.WebReference.ActivationService service = new ixreLor.WebReference.ActivationService();
            // Only the first character of the reply is checked, so any reply not starting with "!"
            // counts as success.
            string result = service.DeActivateSoftwareKey(License.SoftwareKey);
            // An empty reply throws here and is shown like a refusal
            if (result.Substring(0, 1) == "!")
            {
                MessageBox.Show(result.Substring(1), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            License.StoreSoftwareLicense(LicenseUtils.BuildSoftwareKey(License.SoftwareKey));
            DialogResult = DialogResult.OK;
            Hide();
        }
        catch (Exception ex)
        {
            // A failed service call or a failed store ends up here: the message is shown and the
            // form stays open with no DialogResult set.
            MessageBox.Show(ex.Message);
        }
    }

    private void InitializeComponent()
    {
        this.lbMessage = new Label();
        this.txtSoftwareKey = new TextBox();
        this.btnOK = new Button();
        this.btnCancel = new Button();
        this.SuspendLayout();
        this.lbMessage.Location = new System.Drawing.Point(12, 9);
        this.lbMessage.Size = new System.Drawing.Size(320, 30);
        this.lbMessage.Text = "Deactivate the licence of this software key on this machine?";
        this.txtSoftwareKey.Location = new System.Drawing.Point(12, 45);
        this.txtSoftwareKey.Name = "txtSoftwareKey";
        this.txtSoftwareKey.ReadOnly = true;
        this.txtSoftwareKey.Size = new System.Drawing.Size(320, 21);
        this.btnOK.Location = new System.Drawing.Point(12, 78);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(80, 23);
        this.btnOK.Text = "OK";
        this.btnOK.Click += new EventHandler(this.btnOK_Click);
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(252, 78);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 23);
        this.btnCancel.Text = "Cancel";
        this.AcceptButton = this.btnOK;
        this.CancelButton = this.btnCancel;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(344, 113);
        this.Controls.Add(this.lbMessage);
        this.Controls.Add(this.txtSoftwareKey);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DeactivationForm";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Deactivation";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
