/*
 * Runs the dialog where a user enters a serial number and owner details and activates the license
 * online. Each text change reruns UpdateState, which rechecks required fields, decodes the serial
 * into the read-only activation key box and turns the purchase, trial and activate buttons on or
 * off. Activation sends the decoded key and owner details to the web service and saves the
 * returned license text only when the reply does not start with "!". The form writes owner details
 * back into the SoftLicense it was given, so the caller and the trial and purchase dialogs see
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ixreLor;

public class ActivationForm : Form {
	/// <summary>
	/// Shared with the caller: StoreOwnerInfo writes the edited fields into this object rather than
	/// a copy held by the form.
	/// </summary>
	public SoftLicense License;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label introLabel;
	private System.Windows.Forms.Label serialNumberLabel;
	private System.Windows.Forms.TextBox serialNumberTextBox;
	private System.Windows.Forms.TextBox ownerNameTextBox;
	private System.Windows.Forms.Label ownerNameLabel;
	private System.Windows.Forms.TextBox ownerEMailTextBox;
	private System.Windows.Forms.Label ownerEMailLabel;
	private System.Windows.Forms.TextBox ownerCompanyTextBox;
	private System.Windows.Forms.Label ownerCompanyLabel;
	private System.Windows.Forms.Button activateButton;
	private System.Windows.Forms.Button purchaseButton;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.CheckBox optionCheckBox;
	private System.Windows.Forms.Button trialButton;
	private System.Windows.Forms.Label activationKeyLabel;
	private System.Windows.Forms.TextBox activationKeyTextBox;
	private System.Windows.Forms.Label footerLabel;
	public System.Windows.Forms.Button retryButton;

	public ActivationForm(SoftLicense license) {
		this.License = license;
		InitializeComponent();
	}

	public string SerialNumber {
		get { return serialNumberTextBox.Text; }
		set { serialNumberTextBox.Text = value; }
	}
	/// <summary>
	/// Form이 로딩할 때
	/// </summary>
	private void ActivationForm_Load(object sender, EventArgs e) {
		// 제품명 + " 정품인증"
		this.Text = System.Windows.Forms.Application.ProductName + Resources.ActivationTitleSuffix;
		ownerNameTextBox.Text = this.License.OwnerName;
		ownerCompanyTextBox.Text = this.License.OwnerCompany;
		ownerEMailTextBox.Text = this.License.OwnerEMail;
	}
	void StoreOwnerInfo() {
		License.OwnerName = ownerNameTextBox.Text;
		License.OwnerCompany = ownerCompanyTextBox.Text;
		License.OwnerEMail = ownerEMailTextBox.Text;

		License.SerialNumber = serialNumberTextBox.Text;	// 정품일련번호 (제품키)
	}
	/// <summary>
	/// Called on every input change and after activation. Because CheckRequiredFields runs first,
	/// it checks whatever the activation key box held before this pass.
	/// </summary>
	void UpdateState() {
		CheckRequiredFields();
		try {
			// Dashes are removed before the length test, so "abcde-fghij-klmno-pqrst" becomes 20
			// uppercase characters and is decoded.
			string serial = serialNumberTextBox.Text.Replace("-", "").ToUpper();
			if (serial.Length == 20) {
				activationKeyTextBox.Text = LicenseUtils.DecodeSerialNumber(serial);
			} else
				activationKeyTextBox.Text = Resources.InvalidSerialLength;
		} catch {
			activationKeyTextBox.Text = Resources.SerialDecodeError;
		}
		// An empty decode result is replaced by a gray placeholder, which then counts as filled in
		// on later required-field checks.
		if (activationKeyTextBox.Text.Length == 0) {
			activationKeyTextBox.Text = Resources.ActivationKeyMissing;
			activationKeyTextBox.ForeColor = System.Drawing.Color.DarkGray;
		} else {
			activationKeyTextBox.ForeColor = System.Drawing.Color.Black;
		}
		// The buttons depend only on serial validity, not on the owner fields. Here the dashes are
		// kept and only the case is changed.
		if (!License.IsSerialValid(serialNumberTextBox.Text.ToUpper())) {
			serialNumberTextBox.BackColor = System.Drawing.Color.Yellow;	// 노랑색
			activateButton.Enabled = false;	// 확인버튼 불능
			purchaseButton.Enabled = false;
			trialButton.Enabled = false;
		} else {
			serialNumberTextBox.BackColor = System.Drawing.Color.White;
			purchaseButton.Enabled = true;
			trialButton.Enabled = true;
			activateButton.Enabled = true;
		}
	}
	private void Input_TextChanged(object sender, EventArgs e) {
		UpdateState();
	}
	bool CheckRequired(TextBox textBox) {
		if (textBox.Text.Length > 0) {
			textBox.BackColor = System.Drawing.Color.White;
			return true;
		} else {
			textBox.BackColor = System.Drawing.Color.Yellow;
			return false;
		}
	}

	bool CheckRequiredFields() {	// 필수값이 입력되어 있는지를 검사한다
		// && short-circuits, so an empty activation key leaves the name and e-mail boxes uncolored
		// on this pass.
		bool valid = CheckRequired(activationKeyTextBox) && CheckRequired(ownerNameTextBox) && CheckRequired(ownerEMailTextBox);
		// This only checks that both characters are present. "a@b" fails, and "a.b@c" passes.
		if (!ownerEMailTextBox.Text.Contains(".") || !ownerEMailTextBox.Text.Contains("@")) {
			ownerEMailTextBox.BackColor = System.Drawing.Color.Yellow;	// 노랑색
			valid = false;
		} else
			ownerEMailTextBox.BackColor = System.Drawing.Color.White;	// 흰색
		return valid;
	}

	private void activateButton_Click(object sender, EventArgs e) {
		if (!CheckRequiredFields()) {	// 필수값이 입력되어 있는지를 검사한다
			System.Windows.Forms.MessageBox.Show(this, Resources.RequiredFieldsMessage, Resources.RequiredFieldsCaption,
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			return;
		}
		try {
			this.UseWaitCursor = true;
			// 1. 제품 인증서버에서 정품인증
			ixreLor.WebReference.ActivationService service = new ixreLor.WebReference.ActivationService();
			string result = service.ActivateSoftwareKey(activationKeyTextBox.Text, this.License.ProductName, ownerNameTextBox.Text, ownerCompanyTextBox.Text, ownerEMailTextBox.Text, optionCheckBox.Checked);
			// An empty reply is replaced so that Substring(0, 1) below cannot throw.
			if (result.Length == 0)
				result = Resources.EmptyActivationResponse;
			// A leading "!" marks a rejection, and the rest of the reply is the reason shown to
			// the user.
			if (result.Substring(0, 1) == "!") {	// 정품일련번호가 아님
				System.Windows.Forms.MessageBox.Show(result.Substring(1) + Resources.ActivationFailedSuffix,
							Resources.ActivationFailedCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			} else {
				// Owner fields are copied into the license before it is saved, so the saved
				// license includes them.
				StoreOwnerInfo();
				this.License.SaveSoftwareLicense(result);

				this.DialogResult = DialogResult.OK;
				System.Windows.Forms.MessageBox.Show(Resources.ActivationSucceeded);
				LicenseStore store = new LicenseStore();
				store.SetOwner(ownerNameTextBox.Text, ownerCompanyTextBox.Text, ownerEMailTextBox.Text);
				this.Hide();
			}
		} catch (Exception ex) {
			System.Windows.Forms.MessageBox.Show(ex.Message);
		} finally {
			this.UseWaitCursor = false;
		}
	}
	private void cancelButton_Click(object sender, EventArgs e) {
		this.DialogResult = DialogResult.Cancel;
		this.Hide();
	}

	/// <summary>
	/// Owner info is stored first so the trial dialog, which gets the same license, sees the
	/// current entries.
	/// </summary>
	private void trialButton_Click(object sender, EventArgs e) {
		StoreOwnerInfo();
		ActivationForm2 trialForm = new ActivationForm2(this.License);
		if (trialForm.ShowDialog() == DialogResult.OK) {	// 체험판 선택 후 확인버튼 Click 시에는 이 폼을 닫는다
			this.DialogResult = DialogResult.OK;
			this.Hide();
		}
	}

	private void purchaseButton_Click(object sender, EventArgs e) {
		StoreOwnerInfo();
		ActivationDialog purchaseDialog = new ActivationDialog(this.License);
		if (purchaseDialog.ShowDialog() == DialogResult.OK) {	// 정품구매 선택 후 확인버튼 Click 시에는 이 폼을 닫는다
			this.DialogResult = DialogResult.OK;
			this.Hide();
		}
	}

	private void retryButton_Click(object sender, EventArgs e) {
		// On a modally shown form, setting DialogResult alone closes it and returns Retry.
		this.DialogResult = DialogResult.Retry;
	}

	/// <summary>
	/// Activated fires each time the form regains focus, so this whole sequence reruns. DoEvents
	/// lets the wait cursor and placeholder text paint before EnsureMachineId, whose errors are
	/// ignored. Clearing the box and calling UpdateState then recomputes the decoded key.
	/// </summary>
	private void ActivationForm_Activated(object sender, EventArgs e) {
		this.UseWaitCursor = true;
		System.Windows.Forms.Application.DoEvents();
		// 하드웨어 정보를 읽는다
		activationKeyTextBox.Text = Resources.ReadingHardwareInfo;
		System.Windows.Forms.Application.DoEvents();
		try {
			LicenseUtils.EnsureMachineId();
		} catch {
		}
		activationKeyTextBox.Text = "";
		this.UseWaitCursor = false;
		UpdateState();
	}

	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		this.introLabel = new System.Windows.Forms.Label();
		this.serialNumberLabel = new System.Windows.Forms.Label();
		this.serialNumberTextBox = new System.Windows.Forms.TextBox();
		this.ownerNameTextBox = new System.Windows.Forms.TextBox();
		this.ownerNameLabel = new System.Windows.Forms.Label();
		this.ownerEMailTextBox = new System.Windows.Forms.TextBox();
		this.ownerEMailLabel = new System.Windows.Forms.Label();
		this.ownerCompanyTextBox = new System.Windows.Forms.TextBox();
		this.ownerCompanyLabel = new System.Windows.Forms.Label();
		this.activateButton = new System.Windows.Forms.Button();
		this.purchaseButton = new System.Windows.Forms.Button();
		this.cancelButton = new System.Windows.Forms.Button();
		this.optionCheckBox = new System.Windows.Forms.CheckBox();
		this.trialButton = new System.Windows.Forms.Button();
		this.activationKeyLabel = new System.Windows.Forms.Label();
		this.activationKeyTextBox = new System.Windows.Forms.TextBox();
		this.footerLabel = new System.Windows.Forms.Label();
		this.retryButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// introLabel
		this.introLabel.Font = new System.Drawing.Font(Resources.IntroLabelFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.introLabel.Location = new System.Drawing.Point(12, 9);
		this.introLabel.Name = Resources.IntroLabelName;
		this.introLabel.Size = new System.Drawing.Size(460, 30);
		this.introLabel.TabIndex = 0;
		this.introLabel.Text = Resources.IntroLabelText;
		// serialNumberLabel
		this.serialNumberLabel.AutoSize = true;
		this.serialNumberLabel.Font = new System.Drawing.Font(Resources.SerialNumberLabelFont, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.serialNumberLabel.ForeColor = System.Drawing.Color.Navy;
		this.serialNumberLabel.Location = new System.Drawing.Point(12, 48);
		this.serialNumberLabel.Name = Resources.SerialNumberLabelName;
		this.serialNumberLabel.Size = new System.Drawing.Size(86, 13);
		this.serialNumberLabel.TabIndex = 1;
		this.serialNumberLabel.Text = Resources.SerialNumberLabelText;
		// serialNumberTextBox
		this.serialNumberTextBox.Font = new System.Drawing.Font(Resources.SerialNumberTextBoxFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.serialNumberTextBox.Location = new System.Drawing.Point(104, 45);
		this.serialNumberTextBox.Name = Resources.SerialNumberTextBoxName;
		this.serialNumberTextBox.Size = new System.Drawing.Size(243, 21);
		this.serialNumberTextBox.TabIndex = 1;
		this.serialNumberTextBox.TextChanged += new System.EventHandler(this.Input_TextChanged);
		// ownerNameTextBox
		this.ownerNameTextBox.Font = new System.Drawing.Font(Resources.OwnerNameTextBoxFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ownerNameTextBox.Location = new System.Drawing.Point(104, 71);
		this.ownerNameTextBox.Name = Resources.OwnerNameTextBoxName;
		this.ownerNameTextBox.Size = new System.Drawing.Size(243, 21);
		this.ownerNameTextBox.TabIndex = 2;
		this.ownerNameTextBox.TextChanged += new System.EventHandler(this.Input_TextChanged);
		// ownerNameLabel
		this.ownerNameLabel.AutoSize = true;
		this.ownerNameLabel.Font = new System.Drawing.Font(Resources.OwnerNameLabelFont, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ownerNameLabel.ForeColor = System.Drawing.Color.Navy;
		this.ownerNameLabel.Location = new System.Drawing.Point(12, 74);
		this.ownerNameLabel.Name = Resources.OwnerNameLabelName;
		this.ownerNameLabel.Size = new System.Drawing.Size(39, 13);
		this.ownerNameLabel.TabIndex = 7;
		this.ownerNameLabel.Text = Resources.OwnerNameLabelText;
		// ownerEMailTextBox
		this.ownerEMailTextBox.Font = new System.Drawing.Font(Resources.OwnerEMailTextBoxFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ownerEMailTextBox.Location = new System.Drawing.Point(104, 123);
		this.ownerEMailTextBox.Name = Resources.OwnerEMailTextBoxName;
		this.ownerEMailTextBox.Size = new System.Drawing.Size(243, 21);
		this.ownerEMailTextBox.TabIndex = 4;
		this.ownerEMailTextBox.TextChanged += new System.EventHandler(this.Input_TextChanged);
		// ownerEMailLabel
		this.ownerEMailLabel.AutoSize = true;
		this.ownerEMailLabel.Font = new System.Drawing.Font(Resources.OwnerEMailLabelFont, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ownerEMailLabel.ForeColor = System.Drawing.Color.Navy;
		this.ownerEMailLabel.Location = new System.Drawing.Point(12, 126);
		this.ownerEMailLabel.Name = Resources.OwnerEMailLabelName;
		this.ownerEMailLabel.Size = new System.Drawing.Size(37, 13);
		this.ownerEMailLabel.TabIndex = 11;
		this.ownerEMailLabel.Text = Resources.OwnerEMailLabelText;
		// ownerCompanyTextBox
		this.ownerCompanyTextBox.Font = new System.Drawing.Font(Resources.OwnerCompanyTextBoxFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ownerCompanyTextBox.Location = new System.Drawing.Point(104, 97);
		this.ownerCompanyTextBox.Name = Resources.OwnerCompanyTextBoxName;
		this.ownerCompanyTextBox.Size = new System.Drawing.Size(243, 21);
		this.ownerCompanyTextBox.TabIndex = 3;
		this.ownerCompanyTextBox.TextChanged += new System.EventHandler(this.Input_TextChanged);
		// ownerCompanyLabel
		this.ownerCompanyLabel.AutoSize = true;
		this.ownerCompanyLabel.Font = new System.Drawing.Font(Resources.OwnerCompanyLabelFont, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ownerCompanyLabel.ForeColor = System.Drawing.Color.Navy;
		this.ownerCompanyLabel.Location = new System.Drawing.Point(12, 100);
		this.ownerCompanyLabel.Name = Resources.OwnerCompanyLabelName;
		this.ownerCompanyLabel.Size = new System.Drawing.Size(60, 13);
		this.ownerCompanyLabel.TabIndex = 9;
		this.ownerCompanyLabel.Text = Resources.OwnerCompanyLabelText;
		// activateButton
		this.activateButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.activateButton.Font = new System.Drawing.Font(Resources.ActivateButtonFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.activateButton.Location = new System.Drawing.Point(366, 45);
		this.activateButton.Name = Resources.ActivateButtonName;
		this.activateButton.Size = new System.Drawing.Size(128, 23);
		this.activateButton.TabIndex = 13;
		this.activateButton.Text = Resources.ActivateButtonText;
		this.activateButton.UseVisualStyleBackColor = true;
		this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
		// purchaseButton
		this.purchaseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.purchaseButton.Font = new System.Drawing.Font(Resources.PurchaseButtonFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.purchaseButton.Location = new System.Drawing.Point(366, 74);
		this.purchaseButton.Name = Resources.PurchaseButtonName;
		this.purchaseButton.Size = new System.Drawing.Size(128, 23);
		this.purchaseButton.TabIndex = 14;
		this.purchaseButton.Text = Resources.PurchaseButtonText;
		this.purchaseButton.UseVisualStyleBackColor = true;
		this.purchaseButton.Click += new System.EventHandler(this.purchaseButton_Click);
		// cancelButton
		this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Font = new System.Drawing.Font(Resources.CancelButtonFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.cancelButton.Location = new System.Drawing.Point(366, 161);
		this.cancelButton.Name = Resources.CancelButtonName;
		this.cancelButton.Size = new System.Drawing.Size(128, 23);
		this.cancelButton.TabIndex = 15;
		this.cancelButton.Text = Resources.CancelButtonText;
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
		// optionCheckBox
		this.optionCheckBox.AutoSize = true;
		this.optionCheckBox.Checked = true;
		this.optionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.optionCheckBox.Font = new System.Drawing.Font(Resources.OptionCheckBoxFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.optionCheckBox.Location = new System.Drawing.Point(104, 177);
		this.optionCheckBox.Name = Resources.OptionCheckBoxName;
		this.optionCheckBox.Size = new System.Drawing.Size(165, 17);
		this.optionCheckBox.TabIndex = 16;
		this.optionCheckBox.Text = Resources.OptionCheckBoxText;
		this.optionCheckBox.UseVisualStyleBackColor = true;
		// trialButton
		this.trialButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.trialButton.Font = new System.Drawing.Font(Resources.TrialButtonFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.trialButton.Location = new System.Drawing.Point(366, 103);
		this.trialButton.Name = Resources.TrialButtonName;
		this.trialButton.Size = new System.Drawing.Size(128, 23);
		this.trialButton.TabIndex = 18;
		this.trialButton.Text = Resources.TrialButtonText;
		this.trialButton.UseVisualStyleBackColor = true;
		this.trialButton.Click += new System.EventHandler(this.trialButton_Click);
		// activationKeyLabel
		this.activationKeyLabel.AutoSize = true;
		this.activationKeyLabel.Font = new System.Drawing.Font(Resources.ActivationKeyLabelFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.activationKeyLabel.Location = new System.Drawing.Point(12, 154);
		this.activationKeyLabel.Name = Resources.ActivationKeyLabelName;
		this.activationKeyLabel.Size = new System.Drawing.Size(72, 13);
		this.activationKeyLabel.TabIndex = 5;
		this.activationKeyLabel.Text = Resources.ActivationKeyLabelText;
		// activationKeyTextBox
		this.activationKeyTextBox.Font = new System.Drawing.Font(Resources.ActivationKeyTextBoxFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.activationKeyTextBox.Location = new System.Drawing.Point(104, 151);
		this.activationKeyTextBox.Name = Resources.ActivationKeyTextBoxName;
		this.activationKeyTextBox.ReadOnly = true;
		this.activationKeyTextBox.Size = new System.Drawing.Size(243, 21);
		this.activationKeyTextBox.TabIndex = 6;
		// footerLabel
		this.footerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.footerLabel.Font = new System.Drawing.Font(Resources.FooterLabelFont, 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.footerLabel.ForeColor = System.Drawing.Color.Gray;
		this.footerLabel.Location = new System.Drawing.Point(404, 178);
		this.footerLabel.Name = Resources.FooterLabelName;
		this.footerLabel.Size = new System.Drawing.Size(100, 23);
		this.footerLabel.TabIndex = 19;
		this.footerLabel.Text = Resources.FooterLabelText;
		this.footerLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
		this.footerLabel.Visible = false;
		// retryButton
		this.retryButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.retryButton.Font = new System.Drawing.Font(Resources.RetryButtonFont, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.retryButton.Location = new System.Drawing.Point(366, 132);
		this.retryButton.Name = Resources.RetryButtonName;
		this.retryButton.Size = new System.Drawing.Size(128, 23);
		this.retryButton.TabIndex = 20;
		this.retryButton.Text = Resources.RetryButtonText;
		this.retryButton.UseVisualStyleBackColor = true;
		this.retryButton.Click += new System.EventHandler(this.retryButton_Click);
		// ActivationForm
		this.AcceptButton = this.activateButton;
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.BackColor = System.Drawing.Color.White;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(506, 203);
		this.Controls.Add(this.retryButton);
		this.Controls.Add(this.trialButton);
		this.Controls.Add(this.optionCheckBox);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.purchaseButton);
		this.Controls.Add(this.activateButton);
		this.Controls.Add(this.ownerEMailTextBox);
		this.Controls.Add(this.ownerEMailLabel);
		this.Controls.Add(this.ownerCompanyTextBox);
		this.Controls.Add(this.ownerCompanyLabel);
		this.Controls.Add(this.ownerNameTextBox);
		this.Controls.Add(this.ownerNameLabel);
		this.Controls.Add(this.serialNumberTextBox);
		this.Controls.Add(this.serialNumberLabel);
		this.Controls.Add(this.introLabel);
		this.Controls.Add(this.activationKeyTextBox);
		this.Controls.Add(this.activationKeyLabel);
		this.Controls.Add(this.footerLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = Resources.ActivationFormName;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = Resources.ActivationFormText;
		this.Load += new System.EventHandler(this.ActivationForm_Load);
		this.Activated += new System.EventHandler(this.ActivationForm_Activated);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
