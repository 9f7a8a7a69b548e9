/*
 * Modal dialog for choosing a print layout; the caller reads the internal Checked state of the two
 * radio buttons, Table by default, once ShowDialog returns OK or Cancel.
 */
using System;
using System.Windows.Forms;

namespace EsirAnalizer
{
	public class PrintFormatDialog : Form
	{
		private GroupBox PrintFormatGroupBox;

		private Label labelPickFormat;

		internal RadioButton ListFormatRadioButton;

		internal RadioButton TableFormatRadioButton;

		private Button OkButton;

		private Button CancelFormatButton;

		private System.ComponentModel.IContainer components = null;

		public PrintFormatDialog()
		{
			InitializeComponent();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Assigning DialogResult closes the modal form and becomes ShowDialog's return value.
			base.DialogResult = DialogResult.OK;
		}

		private void CancelFormatButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintFormatDialog));
			this.PrintFormatGroupBox = new System.Windows.Forms.GroupBox();
			this.ListFormatRadioButton = new System.Windows.Forms.RadioButton();
			this.TableFormatRadioButton = new System.Windows.Forms.RadioButton();
			this.labelPickFormat = new System.Windows.Forms.Label();
			this.OkButton = new System.Windows.Forms.Button();
			this.CancelFormatButton = new System.Windows.Forms.Button();
			this.PrintFormatGroupBox.SuspendLayout();
			base.SuspendLayout();
			this.PrintFormatGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.PrintFormatGroupBox.Controls.Add(this.ListFormatRadioButton);
			this.PrintFormatGroupBox.Controls.Add(this.TableFormatRadioButton);
			this.PrintFormatGroupBox.Location = new System.Drawing.Point(15, 75);
			this.PrintFormatGroupBox.Name = "PrintFormatGroupBox";
			this.PrintFormatGroupBox.Size = new System.Drawing.Size(430, 130);
			this.PrintFormatGroupBox.TabIndex = 0;
			this.PrintFormatGroupBox.TabStop = false;
			this.PrintFormatGroupBox.Text = "Formati štampanog materijala";
			this.ListFormatRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this.ListFormatRadioButton.AutoSize = true;
			this.ListFormatRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ListFormatRadioButton.Location = new System.Drawing.Point(176, 86);
			this.ListFormatRadioButton.Name = "ListFormatRadioButton";
			this.ListFormatRadioButton.Size = new System.Drawing.Size(55, 20);
			this.ListFormatRadioButton.TabIndex = 1;
			this.ListFormatRadioButton.TabStop = true;
			this.ListFormatRadioButton.Text = "Lista";
			this.ListFormatRadioButton.UseVisualStyleBackColor = true;
			this.TableFormatRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this.TableFormatRadioButton.AutoSize = true;
			this.TableFormatRadioButton.Checked = true;
			this.TableFormatRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.TableFormatRadioButton.Location = new System.Drawing.Point(176, 43);
			this.TableFormatRadioButton.Name = "TableFormatRadioButton";
			this.TableFormatRadioButton.Size = new System.Drawing.Size(65, 20);
			this.TableFormatRadioButton.TabIndex = 0;
			this.TableFormatRadioButton.TabStop = true;
			this.TableFormatRadioButton.Text = "Tabela";
			this.TableFormatRadioButton.UseVisualStyleBackColor = true;
			this.labelPickFormat.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelPickFormat.AutoSize = true;
			this.labelPickFormat.Font = new System.Drawing.Font("Liberation Serif", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelPickFormat.Location = new System.Drawing.Point(158, 27);
			this.labelPickFormat.Name = "labelPickFormat";
			this.labelPickFormat.Size = new System.Drawing.Size(161, 24);
			this.labelPickFormat.TabIndex = 0;
			this.labelPickFormat.Text = "Izbor formatiranja";
			this.OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.OkButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OkButton.Location = new System.Drawing.Point(93, 238);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 2;
			this.OkButton.Text = "Izaberi";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(OkButton_Click);
			this.CancelFormatButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.CancelFormatButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.CancelFormatButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelFormatButton.Location = new System.Drawing.Point(297, 238);
			this.CancelFormatButton.Name = "CancelFormatButton";
			this.CancelFormatButton.Size = new System.Drawing.Size(75, 23);
			this.CancelFormatButton.TabIndex = 3;
			this.CancelFormatButton.Text = "Odustani";
			this.CancelFormatButton.UseVisualStyleBackColor = true;
			this.CancelFormatButton.Click += new System.EventHandler(CancelFormatButton_Click);
			base.AcceptButton = this.OkButton;
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.AliceBlue;
			base.CancelButton = this.CancelFormatButton;
			base.ClientSize = new System.Drawing.Size(464, 281);
			base.Controls.Add(this.CancelFormatButton);
			base.Controls.Add(this.OkButton);
			base.Controls.Add(this.labelPickFormat);
			base.Controls.Add(this.PrintFormatGroupBox);
			base.Font = new System.Drawing.Font("Liberation Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MaximumSize = new System.Drawing.Size(560, 480);
			base.MinimumSize = new System.Drawing.Size(400, 240);
			base.Name = "PrintFormatDialog";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			base.Text = "Format štampanja";
			this.PrintFormatGroupBox.ResumeLayout(false);
			this.PrintFormatGroupBox.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
