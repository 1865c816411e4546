using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using G_EchoDownloader.App_Code;

namespace G_EchoDownloader
{
	/// <summary>
	/// Choose Branch: lists the branches that the web service holds for the settings' ClientID and
	/// stores the chosen one as the settings' GroupName.
	/// </summary>
	public class FormBranch : System.Windows.Forms.Form
	{
		
		#region Windows Form Designer generated code 
		
		public FormBranch():base()
		{
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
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
			this.lstBranches = new System.Windows.Forms.ListBox();
			this.btnSelect = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//lstBranches
			//
			this.lstBranches.Location = new System.Drawing.Point(12, 12);
			this.lstBranches.Name = "lstBranches";
			this.lstBranches.Size = new System.Drawing.Size(260, 160);
			this.lstBranches.TabIndex = 0;
			//
			//btnSelect
			//
			this.btnSelect.Location = new System.Drawing.Point(197, 180);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(75, 23);
			this.btnSelect.TabIndex = 1;
			this.btnSelect.Text = "Select";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			//
			//lblStatus
			//
			this.lblStatus.Location = new System.Drawing.Point(12, 210);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(260, 40);
			this.lblStatus.TabIndex = 2;
			//
			//FormBranch
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 256);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.lstBranches);
			this.Name = "FormBranch";
			this.Text = "Choose Branch";
			this.Load += new System.EventHandler(this.FormBranch_Load);
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.ListBox lstBranches;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Label lblStatus;
		#endregion 

		private void FormBranch_Load(object sender, EventArgs e)
		{
			try
			{
				WS.GetVehicleGroups rec = new WS.GetVehicleGroups();
				rec.ClientID = Convert.ToInt32(SettingsDAL.GetAllSettings().Rows[0]["ClientID"]);
				WS.ServiceSoapClient client = new WS.ServiceSoapClient();
				// Called off the UI thread: under Mono a second call made on it waits for ever on a
				// completion that is posted back to the UI thread.
				DataTable branches = Task.Run(() => client.GetVehicleGroups(rec)).Result;
				client.Close();
				lstBranches.DisplayMember = "GroupName";
				lstBranches.DataSource = branches;
				lblStatus.Text = branches.Rows.Count + " branches";
			}
			catch (Exception ex)
			{
				lblStatus.Text = "The web service could not be reached: " + ex.GetBaseException().Message;
			}
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			DataRowView branch = lstBranches.SelectedItem as DataRowView;
			if (branch != null && SettingsDAL.SetGroupName(branch["GroupName"].ToString()))
			{
				lblStatus.Text = "Branch saved: " + branch["GroupName"];
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}
	}

}
