/*
 * A small modal that shows the support phone number from the SoftLicense and a caller-supplied
 * line of text, set through Message, in the license label. Ok returns OK and the other button
 * returns Cancel. Both hide the dialog instead of closing it, and RegistrationForm reads the
 * result after ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

public partial class SupportDialog : Form
{
      public ixreLor.SoftLicense License;

      public SupportDialog(ixreLor.SoftLicense license)
      {
             this.License = license;
             InitializeComponent();
      }

      public string Message
      {
             get 
             {
                   return label_License.Text;
             }
             set 
             {
                   label_License.Text = value; 
             }
      }

      /// <summary>
      /// This handles button_LoadFromDisk. Cancel here sends the user back to RegistrationForm's
      /// input fields.
      /// </summary>
      void buttonInterele_Click(object sender, EventArgs e)
      {
             DialogResult = DialogResult.Cancel;
             Hide();
      }

      void Form_SupportNumberRequest___Load(object sender, EventArgs e)
      {
             // The phone number is read at Load, so License must already be set by the constructor
             // before the dialog is shown.
             label_SupportPhoneNumber.Text = this.License.SupportPhoneNumber;
      }

      void buttonOk_Click(object sender, EventArgs e)
      {
             // Enter and Escape both act on button_Ok through AcceptButton and CancelButton. Its
             // designer Cancel result is overwritten here, so both keys give OK.
             DialogResult = DialogResult.OK;
             Hide();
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
             this.label_Intro = new System.Windows.Forms.Label();
             this.label_Serial = new System.Windows.Forms.Label();
             this.label_SupportPhoneNumber = new System.Windows.Forms.Label();
             this.label_SupportTelephoneNo = new System.Windows.Forms.Label();
             this.button_Ok = new System.Windows.Forms.Button();
             this.label_License = new System.Windows.Forms.Label();
             this.button_LoadFromDisk = new System.Windows.Forms.Button();
             this.SuspendLayout();
             // label_Intro
             this.label_Intro.Font = new System.Drawing.Font(Resources.Support_Intro_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.label_Intro.Location = new System.Drawing.Point(12, 9);
             this.label_Intro.Name = Resources.Support_Intro_Name;
             this.label_Intro.Size = new System.Drawing.Size(322, 58);
             this.label_Intro.TabIndex = 24;
             this.label_Intro.Text = Resources.Support_Intro_Text;
             // label_Serial
             this.label_Serial.AutoSize = true;
             this.label_Serial.Font = new System.Drawing.Font(Resources.Support_Serial_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.label_Serial.Location = new System.Drawing.Point(13, 66);
             this.label_Serial.Name = Resources.Support_Serial_Name;
             this.label_Serial.Size = new System.Drawing.Size(78, 13);
             this.label_Serial.TabIndex = 28;
             this.label_Serial.Text = Resources.Support_Serial_Text;
             // label_SupportPhoneNumber
             this.label_SupportPhoneNumber.Font = new System.Drawing.Font(Resources.Support_PhoneNumber_Font, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.label_SupportPhoneNumber.ForeColor = System.Drawing.Color.Navy;
             this.label_SupportPhoneNumber.Location = new System.Drawing.Point(91, 66);
             this.label_SupportPhoneNumber.Name = Resources.Support_PhoneNumber_Name;
             this.label_SupportPhoneNumber.Size = new System.Drawing.Size(241, 17);
             this.label_SupportPhoneNumber.TabIndex = 27;
             this.label_SupportPhoneNumber.Text = Resources.Support_PhoneNumber_Text;
             // label_SupportTelephoneNo
             this.label_SupportTelephoneNo.AutoSize = true;
             this.label_SupportTelephoneNo.Font = new System.Drawing.Font(Resources.Support_TelephoneNo_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.label_SupportTelephoneNo.Location = new System.Drawing.Point(13, 92);
             this.label_SupportTelephoneNo.Name = Resources.Support_TelephoneNo_Name;
             this.label_SupportTelephoneNo.Size = new System.Drawing.Size(73, 13);
             this.label_SupportTelephoneNo.TabIndex = 26;
             this.label_SupportTelephoneNo.Text = Resources.Support_TelephoneNo_Text;
             // button_Ok
             this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
             this.button_Ok.Font = new System.Drawing.Font(Resources.Support_Ok_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.button_Ok.Location = new System.Drawing.Point(16, 126);
             this.button_Ok.Name = Resources.Support_Ok_Name;
             this.button_Ok.Size = new System.Drawing.Size(80, 23);
             this.button_Ok.TabIndex = 25;
             this.button_Ok.Text = Resources.Support_Ok_Text;
             this.button_Ok.UseVisualStyleBackColor = true;
             this.button_Ok.Click += new System.EventHandler(this.buttonOk_Click);
             // label_License
             this.label_License.Font = new System.Drawing.Font(Resources.Support_License_Font, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.label_License.ForeColor = System.Drawing.Color.Navy;
             this.label_License.Location = new System.Drawing.Point(91, 92);
             this.label_License.Name = Resources.Support_License_Name;
             this.label_License.Size = new System.Drawing.Size(241, 17);
             this.label_License.TabIndex = 29;
             this.label_License.Text = Resources.Support_License_Text;
             // button_LoadFromDisk
             this.button_LoadFromDisk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
             this.button_LoadFromDisk.Font = new System.Drawing.Font(Resources.Support_LoadFromDisk_Font, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.button_LoadFromDisk.Location = new System.Drawing.Point(242, 126);
             this.button_LoadFromDisk.Name = Resources.Support_LoadFromDisk_Name;
             this.button_LoadFromDisk.Size = new System.Drawing.Size(80, 23);
             this.button_LoadFromDisk.TabIndex = 30;
             this.button_LoadFromDisk.Text = Resources.Support_LoadFromDisk_Text;
             this.button_LoadFromDisk.UseVisualStyleBackColor = true;
             this.button_LoadFromDisk.Click += new System.EventHandler(this.buttonInterele_Click);
             // SupportDialog
             this.AcceptButton = this.button_Ok;
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
             this.BackColor = System.Drawing.Color.White;
             this.CancelButton = this.button_Ok;
             this.ClientSize = new System.Drawing.Size(334, 161);
             this.ControlBox = false;
             this.Controls.Add(this.button_LoadFromDisk);
             this.Controls.Add(this.label_License);
             this.Controls.Add(this.label_SupportPhoneNumber);
             this.Controls.Add(this.label_Serial);
             this.Controls.Add(this.label_SupportTelephoneNo);
             this.Controls.Add(this.button_Ok);
             this.Controls.Add(this.label_Intro);
             this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
             this.Name = Resources.Support_Form_Name;
             this.ShowInTaskbar = false;
             this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
             this.Text = Resources.Support_Form_Text;
             this.Load += new System.EventHandler(this.Form_SupportNumberRequest___Load);
             this.ResumeLayout(false);
             this.PerformLayout();

      }

      #endregion

      private Label label_Intro;
      private Label label_Serial;
      private Label label_SupportPhoneNumber;
      private Label label_SupportTelephoneNo;
      private Button button_Ok;
      private Label label_License;
      private Button button_LoadFromDisk;
}
