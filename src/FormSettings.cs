/*
 * Shows stored settings in a window and writes changes back through SettingsDAL. On load the
 * controls are filled from SettingsDAL. Each checkbox writes its value as soon as it changes. Pin
 * codes and the upload interval are written only by Save, and only after the TMI dialog has
 * returned OK and unlocked those boxes. Each action reports by inserting a line at the top of
 * txtErrors, so the newest message comes first.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.Win32;

namespace G_EchoDownloader
{
	public class FormSettings : System.Windows.Forms.Form
	{
		
		#region Windows Form Designer generated code 
		
		public FormSettings():base()
		{
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose call, not when reached from the
			// finalizer.
			if (disposing)
			{
				if ( components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
			this.label2 = new System.Windows.Forms.Label();
			this.btnBranch = new System.Windows.Forms.Button();
			this.txtPinRF = new System.Windows.Forms.TextBox();
			this.chkDetailed = new System.Windows.Forms.CheckBox();
			this.chkBT = new System.Windows.Forms.CheckBox();
			this.chkRF = new System.Windows.Forms.CheckBox();
			this.txtErrors = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtUpload = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtPin = new System.Windows.Forms.TextBox();
			this.btnTMI = new System.Windows.Forms.Button();
			this.btnRestoreG5 = new System.Windows.Forms.Button();
			this.btnLogs = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(23, 195);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "G5 Pincode";
			//
			//btnBranch
			//
			this.btnBranch.Location = new System.Drawing.Point(24, 131);
			this.btnBranch.Name = "btnBranch";
			this.btnBranch.Size = new System.Drawing.Size(119, 23);
			this.btnBranch.TabIndex = 4;
			this.btnBranch.Text = "Choose Branch";
			this.btnBranch.UseVisualStyleBackColor = true;
			this.btnBranch.Click += new System.EventHandler(this.btnBranch_Click);
			//
			//txtPinRF
			//
			this.txtPinRF.Location = new System.Drawing.Point(111, 195);
			this.txtPinRF.Name = "txtPinRF";
			this.txtPinRF.ReadOnly = true;
			this.txtPinRF.Size = new System.Drawing.Size(100, 20);
			this.txtPinRF.TabIndex = 5;
			//
			//chkDetailed
			//
			this.chkDetailed.AutoSize = true;
			this.chkDetailed.Location = new System.Drawing.Point(24, 15);
			this.chkDetailed.Name = "chkDetailed";
			this.chkDetailed.Size = new System.Drawing.Size(106, 17);
			this.chkDetailed.TabIndex = 6;
			this.chkDetailed.Text = "Detailed Logging";
			this.chkDetailed.UseVisualStyleBackColor = true;
			this.chkDetailed.CheckedChanged += new System.EventHandler(this.chkDetailed_CheckedChanged);
			//
			//chkBT
			//
			this.chkBT.AutoSize = true;
			this.chkBT.Enabled = false;
			this.chkBT.Location = new System.Drawing.Point(24, 38);
			this.chkBT.Name = "chkBT";
			this.chkBT.Size = new System.Drawing.Size(130, 17);
			this.chkBT.TabIndex = 7;
			this.chkBT.Text = "Enable Bluetooth (G4)";
			this.chkBT.UseVisualStyleBackColor = true;
			this.chkBT.CheckedChanged += new System.EventHandler(this.chkBT_CheckedChanged);
			//
			//chkRF
			//
			this.chkRF.AutoSize = true;
			this.chkRF.Enabled = false;
			this.chkRF.Location = new System.Drawing.Point(24, 61);
			this.chkRF.Name = "chkRF";
			this.chkRF.Size = new System.Drawing.Size(99, 17);
			this.chkRF.TabIndex = 8;
			this.chkRF.Text = "Enable RF (G5)";
			this.chkRF.UseVisualStyleBackColor = true;
			this.chkRF.CheckedChanged += new System.EventHandler(this.chkRF_CheckedChanged);
			//
			//txtErrors
			//
			this.txtErrors.Location = new System.Drawing.Point(1, 221);
			this.txtErrors.Multiline = true;
			this.txtErrors.Name = "txtErrors";
			this.txtErrors.ReadOnly = true;
			this.txtErrors.Size = new System.Drawing.Size(426, 94);
			this.txtErrors.TabIndex = 9;
			//
			//label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(72, 87);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(119, 13);
			this.label3.TabIndex = 10;
			this.label3.Text = "Upload Interval Minutes";
			//
			//txtUpload
			//
			this.txtUpload.Location = new System.Drawing.Point(24, 84);
			this.txtUpload.Name = "txtUpload";
			this.txtUpload.ReadOnly = true;
			this.txtUpload.Size = new System.Drawing.Size(42, 20);
			this.txtUpload.TabIndex = 11;
			//
			//btnSave
			//
			this.btnSave.Location = new System.Drawing.Point(342, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 12;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			//
			//label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(23, 169);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(63, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "G4 Pincode";
			//
			//txtPin
			//
			this.txtPin.Location = new System.Drawing.Point(111, 169);
			this.txtPin.Name = "txtPin";
			this.txtPin.ReadOnly = true;
			this.txtPin.Size = new System.Drawing.Size(100, 20);
			this.txtPin.TabIndex = 5;
			//
			//btnTMI
			//
			this.btnTMI.Location = new System.Drawing.Point(342, 190);
			this.btnTMI.Name = "btnTMI";
			this.btnTMI.Size = new System.Drawing.Size(75, 23);
			this.btnTMI.TabIndex = 13;
			this.btnTMI.Text = "TMI";
			this.btnTMI.UseVisualStyleBackColor = true;
			this.btnTMI.Click += new System.EventHandler(this.btnTMI_Click);
			//
			//btnRestoreG5
			//
			this.btnRestoreG5.Location = new System.Drawing.Point(157, 61);
			this.btnRestoreG5.Name = "btnRestoreG5";
			this.btnRestoreG5.Size = new System.Drawing.Size(146, 23);
			this.btnRestoreG5.TabIndex = 14;
			this.btnRestoreG5.Text = "Restore G5s from Web";
			this.btnRestoreG5.UseVisualStyleBackColor = true;
			this.btnRestoreG5.Click += new System.EventHandler(this.btnRestoreG5_Click);
			//
			//btnLogs
			//
			this.btnLogs.Location = new System.Drawing.Point(342, 149);
			this.btnLogs.Name = "btnLogs";
			this.btnLogs.Size = new System.Drawing.Size(75, 23);
			this.btnLogs.TabIndex = 15;
			this.btnLogs.Text = "Open Logs";
			this.btnLogs.UseVisualStyleBackColor = true;
			this.btnLogs.Click += new System.EventHandler(this.btnLogs_Click);
			//
			//FormSettings
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(429, 323);
			this.Controls.Add(this.btnLogs);
			this.Controls.Add(this.btnRestoreG5);
			this.Controls.Add(this.btnTMI);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtUpload);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtErrors);
			this.Controls.Add(this.chkRF);
			this.Controls.Add(this.chkBT);
			this.Controls.Add(this.chkDetailed);
			this.Controls.Add(this.txtPin);
			this.Controls.Add(this.txtPinRF);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnBranch);
			this.Controls.Add(this.label2);
			this.Name = "FormSettings";
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.FormSettings_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnBranch;
		private System.Windows.Forms.TextBox txtPinRF;
		private System.Windows.Forms.CheckBox chkDetailed;
		private System.Windows.Forms.CheckBox chkBT;
		private System.Windows.Forms.CheckBox chkRF;
		private System.Windows.Forms.TextBox txtErrors;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtUpload;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtPin;
		private System.Windows.Forms.Button btnTMI;
		private System.Windows.Forms.Button btnRestoreG5;
		private System.Windows.Forms.Button btnLogs;
		#endregion 
		
		/// <summary>
		/// One FormBranch is kept for the life of this form and shown modally each time; a form
		/// closed after ShowDialog is hidden rather than disposed, so it can be shown again.
		/// </summary>
		FormBranch frmBranch;
		private void btnBranch_Click(object sender, EventArgs e)
		{
			if (frmBranch == null)
			{
				frmBranch = new FormBranch();
				frmBranch.ShowDialog();
			}
			else
			{
				frmBranch.ShowDialog();
			}
		}

		private void FormSettings_Load(object sender, EventArgs e)
		{
			txtPin.Text = G_EchoDownloader.App_Code.SettingsDAL.GetPinCode("BT");
			txtPinRF.Text = G_EchoDownloader.App_Code.SettingsDAL.GetPinCode("RF");
			chkDetailed.Checked = G_EchoDownloader.App_Code.SettingsDAL.EnableDetailedLog();
			chkBT.Checked = G_EchoDownloader.App_Code.SettingsDAL.EnableBT();
			chkRF.Checked = G_EchoDownloader.App_Code.SettingsDAL.EnableRF();
			// The restore button follows the RF setting only as read here; toggling chkRF later
			// does not change it.
			btnRestoreG5.Enabled = chkRF.Checked;
			// The interval is stored in seconds and shown in whole minutes, so integer division
			// drops any remainder, e.g. 90 seconds shows as 1.
			txtUpload.Text = Convert.ToString(G_EchoDownloader.App_Code.SettingsDAL.GetUploadIntervalSeconds() / 60);
			
			// Setting Checked above raises the CheckedChanged handlers wherever a stored value
			// differs from the default unchecked state. Those handlers write the setting back and
			// log a message, and clearing the box last removes those messages.
			txtErrors.Text = "";
		}

		/// <summary>
		/// Writes the setting at once; inserting at position 0 puts the newest line on top.
		/// </summary>
		private void chkDetailed_CheckedChanged(object sender, EventArgs e)
		{
			G_EchoDownloader.App_Code.SettingsDAL.UpdateEnableDetailedLog(chkDetailed.Checked);
			string msg = "";
			if (chkDetailed.Checked) msg = "Enabled"; else msg = "Disabled";
			txtErrors.Text = txtErrors.Text.Insert(0, msg + " Detailed Logging" + Environment.NewLine);
		}

		private void chkBT_CheckedChanged(object sender, EventArgs e)
		{
			G_EchoDownloader.App_Code.SettingsDAL.UpdateEnableBT(chkBT.Checked);
			string msg = "";
			if (chkBT.Checked) msg = "Enabled"; else msg = "Disabled";
			txtErrors.Text = txtErrors.Text.Insert(0, msg + " Bluetooth" + Environment.NewLine);
		}

		private void chkRF_CheckedChanged(object sender, EventArgs e)
		{
			G_EchoDownloader.App_Code.SettingsDAL.UpdateEnableRF(chkRF.Checked);
			string msg = "";
			if (chkRF.Checked) msg = "Enabled"; else msg = "Disabled";
			txtErrors.Text = txtErrors.Text.Insert(0, msg + " RF" + Environment.NewLine);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// ReadOnly is the lock set in InitializeComponent, and only an OK from the TMI dialog
			// clears it, so these writes are skipped until then.
			if (txtPin.ReadOnly == false)
			{
				if (G_EchoDownloader.App_Code.SettingsDAL.SetPinCode(txtPin.Text, "BT"))
				{
					txtErrors.Text = txtErrors.Text.Insert(0, "BT Pincode Saved" + Environment.NewLine);
				}
			}
			if (txtPinRF.ReadOnly == false)
			{
				if (G_EchoDownloader.App_Code.SettingsDAL.SetPinCode(txtPinRF.Text, "RF"))
				{
					txtErrors.Text = txtErrors.Text.Insert(0, "RF Pincode Saved" + Environment.NewLine);
				}
			}
			// The pin codes above are saved before the interval is checked, so a rejected interval
			// still leaves newly saved pins in place.
			if (txtUpload.ReadOnly == false)
			{
				// Minutes typed by the user are stored as seconds, e.g. 5 becomes 300. Text that
				// is not a whole number is not saved, and the box says so instead of "Saved".
				int minutes;
				if (!int.TryParse(txtUpload.Text, out minutes))
				{
					txtErrors.Text = txtErrors.Text.Insert(0, "Upload Interval not saved: enter whole minutes" + Environment.NewLine);
					return;
				}
				// The message appears only when SetUploadIntervalSeconds returns true; a false
				// result is not reported, and "Saved" below is still added.
				if (G_EchoDownloader.App_Code.SettingsDAL.SetUploadIntervalSeconds(minutes * 60))
				{
					txtErrors.Text = txtErrors.Text.Insert(0, "Upload Interval Saved" + Environment.NewLine);
				}
			}
			txtErrors.Text = txtErrors.Text.Insert(0, "Saved" + Environment.NewLine);
		}

		/// <summary>
		/// The dialog is disposed when the handler ends. An OK result unlocks the two transport
		/// checkboxes and the three text boxes for the rest of this form's life.
		/// </summary>
		private void btnTMI_Click(object sender, EventArgs e)
		{
			using FormTMI frmTMI = new FormTMI();
			if (System.Windows.Forms.DialogResult.OK == frmTMI.ShowDialog())
			{
				chkBT.Enabled = true;
				chkRF.Enabled = true;
				txtPin.ReadOnly = false;
				txtPinRF.ReadOnly = false;
				txtUpload.ReadOnly = false;
			}
		}

		private void btnRestoreG5_Click(object sender, EventArgs e)
		{
			using G_EchoDownloader.frmRestoreUnits frm = new G_EchoDownloader.frmRestoreUnits(8);
			frm.ShowDialog();
		}

		private void btnLogs_Click(object sender, EventArgs e)
		{
			App_Code.LogFile objLog = new App_Code.LogFile();
			System.Diagnostics.Process.Start(objLog.getPath());
		}
	}

}
