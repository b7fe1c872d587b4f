/*
 * A fixed-size registration dialog that collects user name, firm and an "Exist" entry next to a
 * read-only serial number, and offers three ways to finish with DialogResult.OK: online activation
 * through ActivationService, an e-mail request opened by the shell, or a SupportDialog. The
 * SoftLicense given to the constructor supplies the product name and support address, and is
 * passed on to SupportDialog. Each route hides the form rather than closing it, so the OK result
 * stays readable afterwards.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

public partial class RegistrationForm : Form
{
      public ixreLor.SoftLicense License;

      public RegistrationForm(ixreLor.SoftLicense license)
      {
            this.License = license;
            InitializeComponent();
      }

      /// <summary>
      /// The serial box is ReadOnly and not a tab stop, so this setter is how code fills it.
      /// </summary>
      public string SerialNumber
      {
            get 
            {
                  return this.textBoxSerialNumber.Text;
            }
            set 
            {
                  textBoxSerialNumber.Text = value; 
            }
      }

      /// <summary>
      /// The dialog shows the serial number as its Message. OK there ends this form with OK too;
      /// any other result returns focus to the user name box.
      /// </summary>
      void buttonSupport_Click(object sender, EventArgs e)
      {
            SupportDialog supportDialog = new SupportDialog(this.License);
            supportDialog.Message = SerialNumber;
            supportDialog.ShowDialog(this);
            if (supportDialog.DialogResult == DialogResult.OK)
            {
                  this.DialogResult = DialogResult.OK;
                  this.Hide();
                  return;
            }

            Activate();
            textBoxUserName.Focus();
      }

      void Form_LicenseRequired_Load(object sender, EventArgs e)
      {
            // With a debugger attached, the three input fields are prefilled from resources so
            // activation can be tried without typing.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                  textBoxUserName.Text = Resources.DebugUserName;
                  textBoxFirm.Text = Resources.DebugFirm;
                  textBoxExist.Text = Resources.DebugExist;
            }
      }

      void buttonMailRequest_Click(object sender, EventArgs e)
      {
            string body;
            // Placeholders {0} to {3} receive serial, user name, firm and Exist, in that order.
            body = string.Format(Resources.MailBody, textBoxSerialNumber.Text, textBoxUserName.Text, textBoxFirm.Text, textBoxExist.Text);
            SendMail(
                  this.License.SupportEMail,
                  this.License.ProductName + Resources.MailSubject,
                  body
                  );
            // Only the mail handler is started, not waited on, so the form then ends with OK as if
            // registered.
            buttonOk_Click(sender, e);
      }

      private static void SendMail(string mailTo, string subject, string mail)
      {
            // Encoded line breaks are turned into real ones before both parts are percent-escaped
            // and inserted into MailToFormat. UseShellExecute lets the shell open that string with
            // its registered handler.
            var mailQuery = string.Format(Resources.MailToFormat, mailTo, Uri.EscapeDataString(subject), Uri.EscapeDataString(mail.Replace(Resources.EncodedLineBreak, Resources.LineBreak)));
            var start = new System.Diagnostics.Process();
            start.StartInfo.FileName = mailQuery;
            start.StartInfo.UseShellExecute = true;
            start.StartInfo.RedirectStandardOutput = false;
            start.Start();
      }

      void buttonActivate_Click(object sender, EventArgs e)
      {
            try
            {
                  this.UseWaitCursor = true;

                  ixreLor.WebReference.ActivationService Server = new ixreLor.WebReference.ActivationService();
                  // This call is synchronous, so the UI blocks under the wait cursor until the
                  // server answers.
                  string Text = Server.RegisterSerialNumber(
                        textBoxSerialNumber.Text,
                        this.License.ProductName,
                        textBoxUserName.Text,
                        textBoxFirm.Text,
                        textBoxExist.Text,
                        checkBoxDongleEmu.Checked
                  );
                  // A reply starting with "!" is a failure, and its remainder is shown with
                  // ActivationCodeIsInvalid appended. An empty reply becomes Resources.ERROR
                  // first. Any other reply is a success.
                  if (Text.Length == 0)
                        Text = Resources.ERROR;
                  if (Text.Substring(0, 1) == @"!")
                  {
                        MessageBox.Show(Text.Substring(1) + Resources.ActivationCodeIsInvalid, Resources.ActivationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  }
                  else
                  {
                        this.DialogResult = DialogResult.OK;
                        MessageBox.Show(Resources.ActivationIsSuccessful);
                        this.Hide();
                  }
            }
            catch (Exception E)
            {
                  // Any failure, including a network error, only shows its message, and the form
                  // stays open.
                  MessageBox.Show(E.Message);
            }
            finally
            {
                  this.UseWaitCursor = false;
            }
      }

      void buttonOk_Click(object sender, EventArgs e)
      {
            // The button's own Cancel result is applied before Click runs, so this handler
            // replaces it with OK.
            this.DialogResult = DialogResult.OK;
            this.Hide();
      }

      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
            if (disposing && (components != null))
            {
                  components.Dispose();
            }
            base.Dispose(disposing);
      }
       

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
            this.label_Intro = new System.Windows.Forms.Label();
            this.button_Ok = new System.Windows.Forms.Button();
            this.checkBoxDongleEmu = new System.Windows.Forms.CheckBox();
            this.button_EnterSupportNumber = new System.Windows.Forms.Button();
            this.button_MailRequest = new System.Windows.Forms.Button();
            this.button_Activate = new System.Windows.Forms.Button();
            this.textBoxExist = new System.Windows.Forms.TextBox();
            this.label_Exist = new System.Windows.Forms.Label();
            this.textBoxFirm = new System.Windows.Forms.TextBox();
            this.label_Firm = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.label_UserName = new System.Windows.Forms.Label();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.label_CustomerKey = new System.Windows.Forms.Label();
            this.label_Copyright = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // label_Intro
            this.label_Intro.Font = new System.Drawing.Font(Resources.Registration_Intro_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Intro.Location = new System.Drawing.Point(12, 9);
            this.label_Intro.Name = Resources.Registration_Intro_Name;
            this.label_Intro.Size = new System.Drawing.Size(481, 47);
            this.label_Intro.TabIndex = 20;
            this.label_Intro.Text = Resources.Localize(resources.GetString("label1.Text"));
            // button_Ok
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Ok.Font = new System.Drawing.Font(Resources.Registration_Ok_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Ok.Location = new System.Drawing.Point(365, 162);
            this.button_Ok.Name = Resources.Registration_Ok_Name;
            this.button_Ok.Size = new System.Drawing.Size(128, 23);
            this.button_Ok.TabIndex = 33;
            this.button_Ok.Text = Resources.Registration_Ok_Text;
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.buttonOk_Click);
            // checkBoxDongleEmu
            this.checkBoxDongleEmu.AutoSize = true;
            this.checkBoxDongleEmu.Checked = true;
            this.checkBoxDongleEmu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDongleEmu.Font = new System.Drawing.Font(Resources.Registration_DongleEmu_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxDongleEmu.Location = new System.Drawing.Point(104, 166);
            this.checkBoxDongleEmu.Name = Resources.Registration_DongleEmu_Name;
            this.checkBoxDongleEmu.Size = new System.Drawing.Size(165, 17);
            this.checkBoxDongleEmu.TabIndex = 3;
            this.checkBoxDongleEmu.Text = Resources.Registration_DongleEmu_Text;
            this.checkBoxDongleEmu.UseVisualStyleBackColor = true;
            // button_EnterSupportNumber
            this.button_EnterSupportNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_EnterSupportNumber.Font = new System.Drawing.Font(Resources.Registration_EnterSupportNumber_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_EnterSupportNumber.Location = new System.Drawing.Point(365, 111);
            this.button_EnterSupportNumber.Name = Resources.Registration_EnterSupportNumber_Name;
            this.button_EnterSupportNumber.Size = new System.Drawing.Size(128, 23);
            this.button_EnterSupportNumber.TabIndex = 37;
            this.button_EnterSupportNumber.Text = Resources.Registration_EnterSupportNumber_Text;
            this.button_EnterSupportNumber.UseVisualStyleBackColor = true;
            this.button_EnterSupportNumber.Click += new System.EventHandler(this.buttonSupport_Click);
            // button_MailRequest
            this.button_MailRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_MailRequest.Font = new System.Drawing.Font(Resources.Registration_MailRequest_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_MailRequest.Location = new System.Drawing.Point(365, 85);
            this.button_MailRequest.Name = Resources.Registration_MailRequest_Name;
            this.button_MailRequest.Size = new System.Drawing.Size(128, 23);
            this.button_MailRequest.TabIndex = 35;
            this.button_MailRequest.Text = Resources.Registration_MailRequest_Text;
            this.button_MailRequest.UseVisualStyleBackColor = true;
            this.button_MailRequest.Click += new System.EventHandler(this.buttonMailRequest_Click);
            // button_Activate
            this.button_Activate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Activate.Font = new System.Drawing.Font(Resources.Registration_Activate_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Activate.Location = new System.Drawing.Point(365, 59);
            this.button_Activate.Name = Resources.Registration_Activate_Name;
            this.button_Activate.Size = new System.Drawing.Size(128, 23);
            this.button_Activate.TabIndex = 31;
            this.button_Activate.Text = Resources.Registration_Activate_Text;
            this.button_Activate.UseVisualStyleBackColor = true;
            this.button_Activate.Click += new System.EventHandler(this.buttonActivate_Click);
            // textBoxExist
            this.textBoxExist.Font = new System.Drawing.Font(Resources.Registration_ExistBox_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxExist.Location = new System.Drawing.Point(104, 139);
            this.textBoxExist.Name = Resources.Registration_ExistBox_Name;
            this.textBoxExist.Size = new System.Drawing.Size(243, 21);
            this.textBoxExist.TabIndex = 2;
            // label_Exist
            this.label_Exist.AutoSize = true;
            this.label_Exist.Font = new System.Drawing.Font(Resources.Registration_Exist_Font, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Exist.ForeColor = System.Drawing.Color.Navy;
            this.label_Exist.Location = new System.Drawing.Point(12, 142);
            this.label_Exist.Name = Resources.Registration_Exist_Name;
            this.label_Exist.Size = new System.Drawing.Size(37, 13);
            this.label_Exist.TabIndex = 30;
            this.label_Exist.Text = Resources.Registration_Exist_Text;
            // textBoxFirm
            this.textBoxFirm.Font = new System.Drawing.Font(Resources.Registration_FirmBox_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFirm.Location = new System.Drawing.Point(104, 113);
            this.textBoxFirm.Name = Resources.Registration_FirmBox_Name;
            this.textBoxFirm.Size = new System.Drawing.Size(243, 21);
            this.textBoxFirm.TabIndex = 1;
            // label_Firm
            this.label_Firm.AutoSize = true;
            this.label_Firm.Font = new System.Drawing.Font(Resources.Registration_Firm_Font, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Firm.ForeColor = System.Drawing.Color.Navy;
            this.label_Firm.Location = new System.Drawing.Point(12, 116);
            this.label_Firm.Name = Resources.Registration_Firm_Name;
            this.label_Firm.Size = new System.Drawing.Size(60, 13);
            this.label_Firm.TabIndex = 29;
            this.label_Firm.Text = Resources.Registration_Firm_Text;
            // textBoxUserName
            this.textBoxUserName.Font = new System.Drawing.Font(Resources.Registration_UserNameBox_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUserName.Location = new System.Drawing.Point(104, 87);
            this.textBoxUserName.Name = Resources.Registration_UserNameBox_Name;
            this.textBoxUserName.Size = new System.Drawing.Size(243, 21);
            this.textBoxUserName.TabIndex = 0;
            // label_UserName
            this.label_UserName.AutoSize = true;
            this.label_UserName.Font = new System.Drawing.Font(Resources.Registration_UserName_Font, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_UserName.ForeColor = System.Drawing.Color.Navy;
            this.label_UserName.Location = new System.Drawing.Point(12, 90);
            this.label_UserName.Name = Resources.Registration_UserName_Name;
            this.label_UserName.Size = new System.Drawing.Size(39, 13);
            this.label_UserName.TabIndex = 28;
            this.label_UserName.Text = Resources.Registration_UserName_Text;
            // textBoxSerialNumber
            this.textBoxSerialNumber.Font = new System.Drawing.Font(Resources.Registration_SerialNumberBox_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSerialNumber.Location = new System.Drawing.Point(104, 61);
            this.textBoxSerialNumber.Name = Resources.Registration_SerialNumberBox_Name;
            this.textBoxSerialNumber.ReadOnly = true;
            this.textBoxSerialNumber.Size = new System.Drawing.Size(243, 21);
            this.textBoxSerialNumber.TabIndex = 22;
            this.textBoxSerialNumber.TabStop = false;
            // label_CustomerKey
            this.label_CustomerKey.AutoSize = true;
            this.label_CustomerKey.Font = new System.Drawing.Font(Resources.Registration_CustomerKey_Font, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CustomerKey.ForeColor = System.Drawing.Color.Navy;
            this.label_CustomerKey.Location = new System.Drawing.Point(12, 64);
            this.label_CustomerKey.Name = Resources.Registration_CustomerKey_Name;
            this.label_CustomerKey.Size = new System.Drawing.Size(86, 13);
            this.label_CustomerKey.TabIndex = 21;
            this.label_CustomerKey.Text = Resources.Registration_CustomerKey_Text;
            // label_Copyright
            this.label_Copyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Copyright.Font = new System.Drawing.Font(Resources.Registration_Copyright_Font, 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Copyright.ForeColor = System.Drawing.Color.Gray;
            this.label_Copyright.Location = new System.Drawing.Point(393, 166);
            this.label_Copyright.Name = Resources.Registration_Copyright_Name;
            this.label_Copyright.Size = new System.Drawing.Size(100, 23);
            this.label_Copyright.TabIndex = 36;
            this.label_Copyright.Text = Resources.Registration_Copyright_Text;
            this.label_Copyright.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label_Copyright.Visible = false;
            // RegistrationForm
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(505, 193);
            this.ControlBox = false;
            this.Controls.Add(this.button_EnterSupportNumber);
            this.Controls.Add(this.button_MailRequest);
            this.Controls.Add(this.checkBoxDongleEmu);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Activate);
            this.Controls.Add(this.textBoxExist);
            this.Controls.Add(this.label_Exist);
            this.Controls.Add(this.textBoxFirm);
            this.Controls.Add(this.label_Firm);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.label_UserName);
            this.Controls.Add(this.textBoxSerialNumber);
            this.Controls.Add(this.label_CustomerKey);
            this.Controls.Add(this.label_Intro);
            this.Controls.Add(this.label_Copyright);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = Resources.Registration_Form_Name;
            this.Text = Resources.Registration_Form_Text;
            this.Load += new System.EventHandler(this.Form_LicenseRequired_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

      }

      #endregion

      private Label label_Intro;
      private Label label_CustomerKey;
      private TextBox textBoxSerialNumber;
      private Button button_Ok;
      private Button button_EnterSupportNumber;
      private Button button_MailRequest;
      private Button button_Activate;
      private TextBox textBoxExist;
      private Label label_Exist;
      private TextBox textBoxFirm;
      private Label label_Firm;
      private TextBox textBoxUserName;
      private Label label_UserName;
      /// <summary>
      /// Starts checked; its state is the last argument sent to RegisterSerialNumber.
      /// </summary>
      private CheckBox checkBoxDongleEmu;
      private Label label_Copyright;
}
