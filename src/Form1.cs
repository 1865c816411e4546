/*
 * Builds the main window around a LogFile and version numbers that the caller passes in. Load and
 * the Settings button each log their own name, then rebind the grid to whatever
 * VehiclesDAL.GetVehiclesForGrid returns, so the grid is never edited in place.
 */
using System;
using System.Windows.Forms;
using G_EchoDownloader.App_Code;

namespace G_EchoDownloader
{
	/// <summary>
	/// Main window: the version in its title, the units of the local database in a grid, and the way
	/// to Settings. The grid is read again when Settings closes.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		
		#region Windows Form Designer generated code 
		
		public Form1(LogFile log, int vMajor, int vMinor, int vRevision):base()
		{
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			this.log = log;
			// Runs after InitializeComponent, so it replaces the designer's plain title; versions
			// 1, 2 and 3 give "G-Echo Downloader 1.2.3".
			this.Text = "G-Echo Downloader " + vMajor.ToString() + '.' + vMinor.ToString() + '.' + vRevision.ToString();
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
			this.btnSettings = new System.Windows.Forms.Button();
			this.dgvVehicles = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.dgvVehicles)).BeginInit();
			this.SuspendLayout();
			//
			//btnSettings
			//
			this.btnSettings.Location = new System.Drawing.Point(12, 12);
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Size = new System.Drawing.Size(75, 23);
			this.btnSettings.TabIndex = 0;
			this.btnSettings.Text = "Settings";
			this.btnSettings.UseVisualStyleBackColor = true;
			this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
			//
			//dgvVehicles
			//
			this.dgvVehicles.AllowUserToAddRows = false;
			this.dgvVehicles.AllowUserToDeleteRows = false;
			this.dgvVehicles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvVehicles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvVehicles.Location = new System.Drawing.Point(12, 41);
			this.dgvVehicles.Name = "dgvVehicles";
			this.dgvVehicles.ReadOnly = true;
			this.dgvVehicles.Size = new System.Drawing.Size(760, 400);
			this.dgvVehicles.TabIndex = 1;
			//
			//Form1
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 453);
			this.Controls.Add(this.dgvVehicles);
			this.Controls.Add(this.btnSettings);
			this.Name = "Form1";
			this.Text = "G-Echo Downloader";
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvVehicles)).EndInit();
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.Button btnSettings;
		private System.Windows.Forms.DataGridView dgvVehicles;
		#endregion 
		
		/// <summary>
		/// Every handler writes through this, so a null log from the constructor fails at Load.
		/// </summary>
		private LogFile log;

		private void Form1_Load(object sender, EventArgs e)
		{
			log.WriteToFile("Form1_Load");
			LoadVehicles();
		}

		private void btnSettings_Click(object sender, EventArgs e)
		{
			log.WriteToFile("btnSettings_Click");
			// ShowDialog blocks until Settings closes, and using disposes the dialog before the
			// grid is read again.
			using (FormSettings frmSettings = new FormSettings())
			{
				frmSettings.ShowDialog();
			}
			// Units restored from the web while Settings was open show now.
			LoadVehicles();
		}

		private void LoadVehicles()
		{
			dgvVehicles.DataSource = VehiclesDAL.GetVehiclesForGrid();
		}
	}

}
