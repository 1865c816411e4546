using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using G_EchoDownloader.App_Code;

namespace G_EchoDownloader
{
	/// <summary>
	/// Restore units from the web: lists the client's units of one VehicleType that the web service
	/// holds, and Restore adds each one that the local Vehicles table lacks.
	/// </summary>
	public class frmRestoreUnits : System.Windows.Forms.Form
	{
		
		#region Windows Form Designer generated code 
		
		public frmRestoreUnits(int vehicleType):base()
		{
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			this.vehicleType = vehicleType;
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
			this.dgvUnits = new System.Windows.Forms.DataGridView();
			this.btnRestore = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dgvUnits)).BeginInit();
			this.SuspendLayout();
			//
			//dgvUnits
			//
			this.dgvUnits.AllowUserToAddRows = false;
			this.dgvUnits.AllowUserToDeleteRows = false;
			this.dgvUnits.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvUnits.Location = new System.Drawing.Point(12, 12);
			this.dgvUnits.Name = "dgvUnits";
			this.dgvUnits.ReadOnly = true;
			this.dgvUnits.Size = new System.Drawing.Size(400, 200);
			this.dgvUnits.TabIndex = 0;
			//
			//btnRestore
			//
			this.btnRestore.Location = new System.Drawing.Point(337, 218);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(75, 23);
			this.btnRestore.TabIndex = 1;
			this.btnRestore.Text = "Restore";
			this.btnRestore.UseVisualStyleBackColor = true;
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			//
			//lblStatus
			//
			this.lblStatus.Location = new System.Drawing.Point(12, 218);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(319, 40);
			this.lblStatus.TabIndex = 2;
			//
			//frmRestoreUnits
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(424, 264);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnRestore);
			this.Controls.Add(this.dgvUnits);
			this.Name = "frmRestoreUnits";
			this.Text = "Restore Units from Web";
			this.Load += new System.EventHandler(this.frmRestoreUnits_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvUnits)).EndInit();
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.DataGridView dgvUnits;
		private System.Windows.Forms.Button btnRestore;
		private System.Windows.Forms.Label lblStatus;
		#endregion 

		private int vehicleType;
		/// <summary>The web's units of this form's VehicleType: Serial, Name, VehicleType.</summary>
		private DataTable units;

		private void frmRestoreUnits_Load(object sender, EventArgs e)
		{
			try
			{
				WS.GetNameChanges rec = new WS.GetNameChanges();
				rec.ClientID = Convert.ToInt32(SettingsDAL.GetAllSettings().Rows[0]["ClientID"]);
				WS.ServiceSoapClient client = new WS.ServiceSoapClient();
				// Called off the UI thread: under Mono a second call made on it waits for ever on a
				// completion that is posted back to the UI thread.
				DataTable web = Task.Run(() => client.GetNameChanges(rec)).Result.Tables[0];
				client.Close();
				units = web.Clone();
				foreach (DataRow row in web.Rows)
				{
					if (Convert.ToInt32(row["VehicleType"]) == vehicleType) units.ImportRow(row);
				}
				dgvUnits.DataSource = units;
				lblStatus.Text = units.Rows.Count + " units on the web";
			}
			catch (Exception ex)
			{
				btnRestore.Enabled = false;
				lblStatus.Text = "The web service could not be reached: " + ex.GetBaseException().Message;
			}
		}

		private void btnRestore_Click(object sender, EventArgs e)
		{
			int added = 0;
			foreach (DataRow row in units.Rows)
			{
				string serial = row["Serial"].ToString();
				if (!VehiclesDAL.CheckVehicleExistsRFbyMAN(serial) && VehiclesDAL.AddVehicleRF(serial, row["Name"].ToString()))
				{
					added++;
				}
			}
			lblStatus.Text = "Restored " + added + " units";
		}
	}

}
