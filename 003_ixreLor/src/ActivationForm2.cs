/*
 * Shows a registration dialog that checks a typed serial number against the SoftLicense passed in.
 * It saves the serial when valid, or mails the owner's license details to support. Every text
 * change re-validates the key to enable OK, and OK validates again before saving and closing with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using ixreLor;

public class ActivationForm2 : Form
{
    public SoftLicense License;
    private System.ComponentModel.IContainer components;
    private TextBox txtLicense;
    private Label label1;
    private Label label2;
    private Button btnMessageCompany;
    private Button btnOK;
    private Button btnCancel;

    public ActivationForm2(SoftLicense license)
    {
        License = license;
        InitializeComponent();
    }

    private void txtSerial_TextChanged(object sender, EventArgs e)
    {
        btnOK.Enabled = License.IsLicenseKeyValid(txtLicense.Text.ToUpper());
    }

    private static void SendMessage(string emailto, string subject, string message) 
    {
        // Only line feeds become %0A; the address, subject and other body text go into the URI as
        // given, and shell execution opens it with the default mail handler.
        string mailto = String.Format("mailto:{0}?subject={1}&body={2}",
            emailto, subject, message.Replace("\n","%0A"));

        Process email = new Process();
        email.StartInfo.FileName = mailto;
        email.StartInfo.UseShellExecute = true;
        email.StartInfo.RedirectStandardOutput = false;
        email.Start();            
    }

    private void btnMessageCompany_Click(object sender, EventArgs e)
    {
        string message = Resources.SendMessage;
        
        // Resources.SendMessage is a format string whose placeholders {0} to {4} take serial
        // number, owner name, company, e-mail and software key in this order.
        string body = String.Format(message,
            License.SerialNumber,
            License.OwnerName,
            License.OwnerCompany,
            License.OwnerEMail,
            License.SoftwareKey);

        SendMessage(License.SupportEMail, License.ProductName + Resources.Registration, body);
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        if (License.IsLicenseKeyValid(txtLicense.Text.ToUpper()))
        {
            // Stores the text as typed, while validation used its upper-cased form.
            License.SaveSoftwareLicense(txtLicense.Text);
            MessageBox.Show(Resources.Thanks);
            DialogResult = DialogResult.OK;
            this.Hide();                    
        }        
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The control named btnMessageCompany is labelled Cancel, is the form's CancelButton and runs
    /// btnCancel_Click; btnCancel is labelled Send E-Mail and runs the mail handler.
    /// </summary>
    private void InitializeComponent()
    {
        this.txtLicense = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.btnMessageCompany = new System.Windows.Forms.Button();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // txtLicense
        // 
        this.txtLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtLicense.Location = new System.Drawing.Point(90, 58);
        this.txtLicense.Name = "txtLicense";
        this.txtLicense.Size = new System.Drawing.Size(243, 21);
        this.txtLicense.TabIndex = 5;
        this.txtLicense.TextChanged += new System.EventHandler(this.txtSerial_TextChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.ForeColor = System.Drawing.Color.Navy;
        this.label1.Location = new System.Drawing.Point(11, 61);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(73, 13);
        this.label1.TabIndex = 4;
        this.label1.Text = "Serial Number";
        // 
        // label2
        // 
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label2.Location = new System.Drawing.Point(12, 9);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(334, 46);
        this.label2.TabIndex = 3;
        this.label2.Text = "Your SOFTWARE is functional, but could be fully registered with a serial number. " +
            "Inform a Valid Serial Number:";
        // 
        // btnMessageCompany
        // 
        this.btnMessageCompany.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnMessageCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnMessageCompany.Location = new System.Drawing.Point(253, 87);
        this.btnMessageCompany.Name = "btnMessageCompany";
        this.btnMessageCompany.Size = new System.Drawing.Size(80, 23);
        this.btnMessageCompany.TabIndex = 18;
        this.btnMessageCompany.Text = "Cancel";
        this.btnMessageCompany.UseVisualStyleBackColor = true;
        this.btnMessageCompany.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // btnOK
        // 
        this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnOK.Location = new System.Drawing.Point(140, 87);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(80, 23);
        this.btnOK.TabIndex = 17;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnCancel.Location = new System.Drawing.Point(15, 87);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(119, 23);
        this.btnCancel.TabIndex = 16;
        this.btnCancel.Text = "Send E-Mail";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnMessageCompany_Click);
        // 
        // ActivationForm2
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.BackColor = System.Drawing.Color.White;
        this.CancelButton = this.btnMessageCompany;
        this.ClientSize = new System.Drawing.Size(344, 119);
        this.ControlBox = false;
        this.Controls.Add(this.btnMessageCompany);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.txtLicense);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.label2);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Name = "ActivationForm2";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Register";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
