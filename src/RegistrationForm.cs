/*
 * Activation dialog: on load it looks up the main application's source and shows a registration
 * code derived from it, or disables copying, key entry and activation when none is found. The user
 * copies that code and types in the key they receive. The entered key is normalized and compared
 * with the key generated from the same source. On a match, the hashed value is saved under the
 * KeyData setting and the dialog closes with OK.
 */
using System;
using System.Windows.Forms;

namespace EsirAnalizer
{
	public class RegistrationForm : Form
	{
		private TextBox txtRegistrationCode;
		private Button btnCopyCode;
		private TextBox txtProductKey;
		private Button btnRegister;
		private Label RegistrationTitle;
		private Label labelUserCode;
		private Label labelKey;
		private System.ComponentModel.IContainer components = null;

		public RegistrationForm()
		{
			InitializeComponent();
			// Captions are assigned after InitializeComponent so Translate's results replace the
			// designer text, and the title label mirrors the window caption.
			Text = "EsirAnalizer " + TextConversion.Translate("Registracija", "Registration");
			RegistrationTitle.Text = Text;
			labelUserCode.Text = TextConversion.Translate("Korisnički kod", "User code");
			labelKey.Text = TextConversion.Translate("Ključ dobijen od proizvođača", "Key received from the developer");
			btnCopyCode.Text = TextConversion.Translate("Kopiraj", "Copy");
			btnRegister.Text = TextConversion.Translate("Aktiviraj", "Activate");
		}

		private void RegistrationForm_Load(object sender, EventArgs e)
		{
			string mainApplicationSource = SecurityOperations.GetMainApplicationSource();
			if (string.IsNullOrWhiteSpace(mainApplicationSource))
			{
				txtRegistrationCode.Text = TextConversion.Translate("Glavna aplikacija nije licencirana ili pronađena!", "Main application is not licensed or found!");
				btnCopyCode.Enabled = false;
				btnRegister.Enabled = false;
				txtProductKey.Enabled = false;
			}
			else
			{
				txtRegistrationCode.Text = SecurityOperations.GetUserFriendlyRegistrationID(mainApplicationSource);
			}
		}

		private void btnCopyCode_Click(object sender, EventArgs e)
		{
			CopyToClipBoard();
		}

		private void txtRegistrationCode_DoubleClick(object sender, EventArgs e)
		{
			CopyToClipBoard();
		}

		private void CopyToClipBoard()
		{
			// Shared by the copy button and a double-click on the read-only code box; it does
			// nothing when the box is blank, otherwise it moves focus to the key field for the
			// next step.
			if (!string.IsNullOrWhiteSpace(txtRegistrationCode.Text))
			{
				Clipboard.SetText(txtRegistrationCode.Text);
				MessageBox.Show(TextConversion.Translate("Registracioni kod je kopiran u privremenu memoriju (Clipboard).", "Registration code copied to clipboard."), 
					TextConversion.Translate("Kopirano", "Copied"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				txtProductKey.Focus();
			}
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			// Only an exactly empty box is rejected here; whitespace-only input passes, is trimmed
			// to empty, and goes on to the comparison.
			if (txtProductKey.Text == "")
			{
				MessageBox.Show(TextConversion.Translate("Unesite registracioni ključ koji ste dobili za EsirAnalizer.", "Please enter the product key you received for EsirAnalizer."), 
					TextConversion.Translate("Potreban unos ključa", "Product key entry required"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				txtProductKey.Focus();
				return;
			}
			// Trimming and uppercasing make the match tolerant of stray spaces and letter case,
			// e.g. " ab12 " becomes "AB12".
			string text = txtProductKey.Text.Trim().ToUpper();
			string mainApplicationSource = SecurityOperations.GetMainApplicationSource();
			string text2 = SecurityOperations.GenerateKeyFromSource(mainApplicationSource);
			if (text == text2)
			{
				string value = SecurityOperations.HashProductKeyForStorage(text);
				AppSettings.UpdateSetting("KeyData", value);
				MessageBox.Show(TextConversion.Translate("Uspešna registracija! Aplikacija je uspešno aktivirana.", "Successful registration! The application has been activated."), 
					TextConversion.Translate("Uspeh", "Success"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Setting OK before Close lets the caller of ShowDialog see that activation
				// succeeded.
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				MessageBox.Show(TextConversion.Translate("Uneseni registracijski ključ nije ispravan. Molimo pokušajte ponovo.", "The entered registration key is incorrect. Please try again."), 
					TextConversion.Translate("Neispravan ključ", "Invalid Key"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtProductKey.Text = "";
				txtProductKey.Focus();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
			this.txtRegistrationCode = new System.Windows.Forms.TextBox();
			this.btnCopyCode = new System.Windows.Forms.Button();
			this.txtProductKey = new System.Windows.Forms.TextBox();
			this.btnRegister = new System.Windows.Forms.Button();
			this.RegistrationTitle = new System.Windows.Forms.Label();
			this.labelUserCode = new System.Windows.Forms.Label();
			this.labelKey = new System.Windows.Forms.Label();
			base.SuspendLayout();
			this.txtRegistrationCode.Location = new System.Drawing.Point(15, 250);
			this.txtRegistrationCode.Margin = new System.Windows.Forms.Padding(4);
			this.txtRegistrationCode.Name = "txtRegistrationCode";
			this.txtRegistrationCode.ReadOnly = true;
			this.txtRegistrationCode.Size = new System.Drawing.Size(353, 22);
			this.txtRegistrationCode.TabIndex = 1;
			this.txtRegistrationCode.DoubleClick += new System.EventHandler(txtRegistrationCode_DoubleClick);
			this.btnCopyCode.Location = new System.Drawing.Point(265, 295);
			this.btnCopyCode.Margin = new System.Windows.Forms.Padding(4);
			this.btnCopyCode.Name = "btnCopyCode";
			this.btnCopyCode.Size = new System.Drawing.Size(100, 28);
			this.btnCopyCode.TabIndex = 3;
			this.btnCopyCode.Text = "Kopiraj";
			this.btnCopyCode.UseVisualStyleBackColor = true;
			this.btnCopyCode.Click += new System.EventHandler(btnCopyCode_Click);
			this.txtProductKey.Location = new System.Drawing.Point(15, 350);
			this.txtProductKey.Margin = new System.Windows.Forms.Padding(4);
			this.txtProductKey.Name = "txtProductKey";
			this.txtProductKey.Size = new System.Drawing.Size(353, 22);
			this.txtProductKey.TabIndex = 4;
			this.btnRegister.Location = new System.Drawing.Point(265, 395);
			this.btnRegister.Margin = new System.Windows.Forms.Padding(4);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(100, 28);
			this.btnRegister.TabIndex = 6;
			this.btnRegister.Text = "Aktiviraj";
			this.btnRegister.UseVisualStyleBackColor = true;
			this.btnRegister.Click += new System.EventHandler(btnRegister_Click);
			this.RegistrationTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.RegistrationTitle.AutoSize = true;
			this.RegistrationTitle.BackColor = System.Drawing.Color.Transparent;
			this.RegistrationTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.RegistrationTitle.ForeColor = System.Drawing.Color.MidnightBlue;
			this.RegistrationTitle.Location = new System.Drawing.Point(50, 190);
			this.RegistrationTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.RegistrationTitle.Name = "RegistrationTitle";
			this.RegistrationTitle.Size = new System.Drawing.Size(271, 25);
			this.RegistrationTitle.TabIndex = 0;
			this.RegistrationTitle.Text = "EsirAnalizer Registracija";
			this.labelUserCode.AutoSize = true;
			this.labelUserCode.BackColor = System.Drawing.Color.Transparent;
			this.labelUserCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.labelUserCode.ForeColor = System.Drawing.Color.Black;
			this.labelUserCode.Location = new System.Drawing.Point(127, 276);
			this.labelUserCode.Name = "labelUserCode";
			this.labelUserCode.Size = new System.Drawing.Size(116, 18);
			this.labelUserCode.TabIndex = 2;
			this.labelUserCode.Text = "Korisnički kod";
			this.labelKey.AutoSize = true;
			this.labelKey.BackColor = System.Drawing.Color.Transparent;
			this.labelKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.labelKey.ForeColor = System.Drawing.Color.Black;
			this.labelKey.Location = new System.Drawing.Point(75, 376);
			this.labelKey.Name = "labelKey";
			this.labelKey.Size = new System.Drawing.Size(225, 18);
			this.labelKey.TabIndex = 5;
			this.labelKey.Text = "Ključ dobijen od proizvođača";
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::EsirAnalizer.Properties.Resources.esir_cover_PLUS_by_melroto_400x600px;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			base.ClientSize = new System.Drawing.Size(384, 561);
			base.Controls.Add(this.labelKey);
			base.Controls.Add(this.labelUserCode);
			base.Controls.Add(this.RegistrationTitle);
			base.Controls.Add(this.btnRegister);
			base.Controls.Add(this.txtProductKey);
			base.Controls.Add(this.btnCopyCode);
			base.Controls.Add(this.txtRegistrationCode);
			base.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Margin = new System.Windows.Forms.Padding(4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "RegistrationForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			base.Text = "EsirAnalizer Registracija";
			base.TopMost = true;
			base.Load += new System.EventHandler(RegistrationForm_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
