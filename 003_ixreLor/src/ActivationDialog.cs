/*
 * A modal dialog for entering a license key against a SoftLicense. On load it shows the license's
 * SoftwareKey in a read-only box and its SupportPhoneNumber in a label. Each edit to the license
 * key box re-runs the validity check to enable or disable OK. OK checks the key again before
 * saving it through SoftLicense.SaveSoftwareLicense, then closes with DialogResult.OK.
 */
using System;
using System.Drawing;

public class ActivationDialog
    : System.Windows.Forms.Form
{
    public ixreLor.SoftLicense License;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox txtLicenseKey;
    private System.Windows.Forms.Label lbLicenseKey;
    private System.Windows.Forms.Label lbMessage;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.TextBox txtSoftwareKey;
    private System.Windows.Forms.Label lbSoftwareKey;
    private System.Windows.Forms.Label lbSupport;
    private System.Windows.Forms.Label label2;

    public ActivationDialog(ixreLor.SoftLicense license)
    {
        this.License = license;
        InitializeComponent();
    }

    private void txtLicenseKey_TextChanged(object sender, System.EventArgs e)
    {
        // OK is enabled only while the uppercased entry passes IsLicenseKeyValid, so a partly
        // typed or wrong key leaves it greyed out.
        btnOK.Enabled = this.License.IsLicenseKeyValid(txtLicenseKey.Text.ToUpper());
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
        if (this.License.IsLicenseKeyValid(txtLicenseKey.Text.ToUpper()))
        {
            // Only validation is case-insensitive: the key is saved exactly as typed.
            this.License.SaveSoftwareLicense(txtLicenseKey.Text);
            System.Windows.Forms.MessageBox.Show(Resources.ᙂ);
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Hide();
        }
    }

    private void ActivationDialog_Load(object sender, System.EventArgs e)
    {
        txtSoftwareKey.Text = this.License.SoftwareKey;
        lbSupport.Text = this.License.SupportPhoneNumber;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationDialog));
        this.txtLicenseKey = new System.Windows.Forms.TextBox();
        this.lbLicenseKey = new System.Windows.Forms.Label();
        this.lbMessage = new System.Windows.Forms.Label();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOK = new System.Windows.Forms.Button();
        this.txtSoftwareKey = new System.Windows.Forms.TextBox();
        this.lbSoftwareKey = new System.Windows.Forms.Label();
        this.lbSupport = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // txtLicenseKey
        // 
        this.txtLicenseKey.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.txtLicenseKey.Font = new System.Drawing.Font(Resources.ᙄ, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtLicenseKey.Location = new System.Drawing.Point(91, 123);
        this.txtLicenseKey.Name = Resources.ᙆ;
        this.txtLicenseKey.Size = new System.Drawing.Size(243, 21);
        this.txtLicenseKey.TabIndex = 5;
        this.txtLicenseKey.TextChanged += new System.EventHandler(this.txtLicenseKey_TextChanged);
        // 
        // lbLicenseKey
        // 
        this.lbLicenseKey.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.lbLicenseKey.AutoSize = true;
        this.lbLicenseKey.Font = new System.Drawing.Font(Resources.ᙈ, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbLicenseKey.ForeColor = System.Drawing.Color.Navy;
        this.lbLicenseKey.Location = new System.Drawing.Point(13, 126);
        this.lbLicenseKey.Name = Resources.ᙊ;
        this.lbLicenseKey.Size = new System.Drawing.Size(73, 13);
        this.lbLicenseKey.TabIndex = 4;
        this.lbLicenseKey.Text = Resources.ᙘ;
        // 
        // lbMessage
        // 
        this.lbMessage.Font = new System.Drawing.Font(Resources.ᙎ, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbMessage.Location = new System.Drawing.Point(12, 9);
        this.lbMessage.Name = Resources.ᙾ;
        this.lbMessage.Size = new System.Drawing.Size(322, 58);
        this.lbMessage.TabIndex = 3;
        this.lbMessage.Text = Resources.gz(resources.GetString("label1.Text"));
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Font = new System.Drawing.Font(Resources.ᙒ, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnCancel.Location = new System.Drawing.Point(254, 156);
        this.btnCancel.Name = Resources.ᙔ;
        this.btnCancel.Size = new System.Drawing.Size(80, 23);
        this.btnCancel.TabIndex = 18;
        this.btnCancel.Text = Resources.ᙖ;
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // btnOK
        // 
        this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.btnOK.Font = new System.Drawing.Font(Resources.ᙀ, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnOK.Location = new System.Drawing.Point(15, 156);
        this.btnOK.Name = Resources.ᙚ;
        this.btnOK.Size = new System.Drawing.Size(80, 23);
        this.btnOK.TabIndex = 17;
        this.btnOK.Text = Resources.ᙙ;
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // txtSoftwareKey
        // 
        this.txtSoftwareKey.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.txtSoftwareKey.Font = new System.Drawing.Font(Resources.ᙞ, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtSoftwareKey.Location = new System.Drawing.Point(91, 96);
        this.txtSoftwareKey.Name = Resources.ᙠ;
        this.txtSoftwareKey.ReadOnly = true;
        this.txtSoftwareKey.Size = new System.Drawing.Size(243, 21);
        this.txtSoftwareKey.TabIndex = 20;
        // 
        // lbSoftwareKey
        // 
        this.lbSoftwareKey.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.lbSoftwareKey.AutoSize = true;
        this.lbSoftwareKey.Font = new System.Drawing.Font(Resources.ᙢ, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbSoftwareKey.Location = new System.Drawing.Point(13, 99);
        this.lbSoftwareKey.Name = Resources.ᙤ;
        this.lbSoftwareKey.Size = new System.Drawing.Size(72, 13);
        this.lbSoftwareKey.TabIndex = 19;
        this.lbSoftwareKey.Text = Resources.ᙦ;
        // 
        // lbSupport
        // 
        this.lbSupport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.lbSupport.Font = new System.Drawing.Font(Resources.ᙨ, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbSupport.ForeColor = System.Drawing.Color.Navy;
        this.lbSupport.Location = new System.Drawing.Point(91, 73);
        this.lbSupport.Name = Resources.ᙪ;
        this.lbSupport.Size = new System.Drawing.Size(241, 17);
        this.lbSupport.TabIndex = 21;
        this.lbSupport.Text = Resources.ᙬ;
        // 
        // label2
        // 
        this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font(Resources.ae, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label2.Location = new System.Drawing.Point(13, 73);
        this.label2.Name = Resources.ᙰ;
        this.label2.Size = new System.Drawing.Size(78, 13);
        this.label2.TabIndex = 22;
        this.label2.Text = Resources.ᙲ;
        // 
        // ActivationDialog
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(344, 187);
        this.ControlBox = false;
        this.Controls.Add(this.label2);
        this.Controls.Add(this.lbSupport);
        this.Controls.Add(this.txtSoftwareKey);
        this.Controls.Add(this.lbSoftwareKey);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.txtLicenseKey);
        this.Controls.Add(this.lbLicenseKey);
        this.Controls.Add(this.lbMessage);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Name = Resources.ᝂ;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = Resources.ᝄ;
        this.Load += new System.EventHandler(this.ActivationDialog_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
