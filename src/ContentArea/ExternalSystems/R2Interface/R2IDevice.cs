/*
 * A WinForms user control for editing one device row of the R2iConfig dataset. The name textbox
 * and the Active checkbox are bound to that row, and Format and Parse handlers convert between the
 * row's "Y"/"N" text and the checkbox's bool. Each name edit is checked against the other live
 * devices of the same server. The result sets an error provider and flags on the grandparent
 * R2InterfaceConfig that control saving and whether its utR2IConfig is enabled. The control
 * handles RowChanged on the row's table to report changes and detaches that handler in Dispose.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Velneto.RISr2.DataWindow.FormDesigner;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface
{
	/// <summary>
	/// Provides editing functionality for an R2I Device Parameter.
	/// </summary>
	public class R2IDevice : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox gbR2IDeviceSettings;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		/// <summary>
		/// The row being edited; its table's RowChanged event is handled for as long as this
		/// control exists.
		/// </summary>
		private R2iConfig.R2I_DEVICERow mCurrentDevice;
		/// <summary>
		/// Dataset whose R2I_DEVICE rows are scanned for duplicate names.
		/// </summary>
		private R2iConfig dsR2IConfig;
		private System.Windows.Forms.ErrorProvider epName;
		private System.Windows.Forms.CheckBox cbActive;
		private Statistics statisticsControl;
		private System.ComponentModel.IContainer components = null;

		#region Constructor/Destructor/Load
		public R2IDevice(R2iConfig.R2I_DEVICERow aCurrentDevice, R2iConfig aR2iConfig)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			mCurrentDevice = aCurrentDevice;
			dsR2IConfig = aR2iConfig;

			// Bind the textbox control to R2Device.NAME.
			Binding vTxtNameBinding = new Binding("Text", mCurrentDevice, "NAME", true);
			txtName.DataBindings.Add(vTxtNameBinding);

			// Bind the CheckBox control to R2Device.ACTIVE.
			Binding vActiveBinding = new Binding("Checked", mCurrentDevice, dsR2IConfig.R2I_CNTR.ACTIVEColumn.ColumnName, true);
			vActiveBinding.Format -= new ConvertEventHandler(this.activeBinding_Format);
			vActiveBinding.Parse -= new ConvertEventHandler(this.activeBinding_Parse);
			vActiveBinding.Format += new ConvertEventHandler(this.activeBinding_Format);
			vActiveBinding.Parse += new ConvertEventHandler(this.activeBinding_Parse);
			cbActive.DataBindings.Add(vActiveBinding);

			// Setup so that the cut/copy/paste toolbar functions correctly.
			mCurrentDevice.Table.RowChanged += new System.Data.DataRowChangeEventHandler(this.Table_RowChanged);

			// The key is set before UpdateStatistics so the statistics show this device rather
			// than the zero key set by InitializeComponent.
			this.statisticsControl.Key = this.mCurrentDevice.R2I_DEVICE_KEY;
			this.statisticsControl.UpdateStatistics();
		}

		/// <summary>
		/// Checkbox to row: true becomes "Y" and false becomes "N", only when the target type is
		/// string; otherwise the value passes through unchanged.
		/// </summary>
		private void activeBinding_Parse(object sender, ConvertEventArgs e)
		{
			// desired type is the same as the datatype of the datarow item that being bound to the checkbox
			if (e.DesiredType == typeof(string))
			{
				if ((bool)e.Value == true)
				{
					e.Value = "Y";
				}
				else if ((bool)e.Value == false)
				{
					e.Value = "N";
				}
			}
		}

		/// <summary>
		/// Row to checkbox: "Y" becomes true and "N" becomes false; any other text is left as it
		/// is.
		/// </summary>
		private void activeBinding_Format(object sender, ConvertEventArgs e)
		{
			// desired type is the same as the datatype of the datarow item that being bound to the checkbox
			if (e.DesiredType == typeof(bool))
			{
				if (e.Value.ToString() == "Y")
				{
					e.Value = true;
				}
				else if (e.Value.ToString() == "N")
				{
					e.Value = false;
				}
			}
		}

		/// <summary>
		/// Handles the RowChanged event for the device properties datatable to 
		/// ensure that the tab control will set the save/cancel buttons appropriately.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Tell the parent control that the data has been changed.
			((R2InterfaceConfig)this.Parent.Parent).FireDataChange();
		}

		/// <summary>
		/// Validates the device name (required and unique for the server) and 
		///  tells the parent control whether the device may be saved.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ControlTextChanged(object sender, EventArgs e)
		{
			// An empty name is an error.
			if (txtName.Text == "")
			{
				epName.SetError(txtName, GUIIntercept.ApplyTranslation("A name must be supplied.", true));
			}
			else
			{
				// After each row that does not match, epName.Clear removes any earlier error; a
				// match breaks out before Clear, so its error stays. Deleted rows skip matching
				// but still reach Clear.
				foreach (R2iConfig.R2I_DEVICERow vR2Device in dsR2IConfig.R2I_DEVICE.Rows)
				{
					if (vR2Device.RowState != DataRowState.Deleted)
					{
						// A duplicate has the same name and the same server key but a different
						// device key, so the row compared against itself never matches. The
						// comparison is case-sensitive.
						if (vR2Device.NAME == txtName.Text &&
							vR2Device.R2I_SERVER_KEY == mCurrentDevice.R2I_SERVER_KEY &&
							vR2Device.R2I_DEVICE_KEY != mCurrentDevice.R2I_DEVICE_KEY)
						{
							// Found a match.
							epName.SetError(txtName, GUIIntercept.ApplyTranslation("A device for this server already has this name.", true));
							break;
						}
					}
					epName.Clear();
				}  // end foreach
			}  // end else(not "")

			// Any error text blocks saving through bAllowSaveDevice; the null check avoids a
			// failure before the control has a parent.
			if (epName.GetError(txtName) != "")
			{
				if (this.Parent != null)
					((R2InterfaceConfig)this.Parent.Parent).bAllowSaveDevice = false;
			}
			else
			{
				if (this.Parent != null)
					((R2InterfaceConfig)this.Parent.Parent).bAllowSaveDevice = true;
			}
			// End the current edit so that the ultraGrid displays updated data.
			this.BindingContext[mCurrentDevice].EndCurrentEdit();
		}  // end ControlTextChanged()

		/// <summary>
		/// While the name has an error, the grandparent's utR2IConfig is disabled. The event is
		/// never cancelled, so focus can still leave the textbox.
		/// </summary>
		private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (epName.GetError(txtName) != "")
				((Control)((R2InterfaceConfig)this.Parent.Parent).utR2IConfig).Enabled = false;
			else
				((Control)((R2InterfaceConfig)this.Parent.Parent).utR2IConfig).Enabled = true;
		}
		#endregion  // Constructor/Destructor/Load

		#region Methods
		private void R2IDevice_Load(object sender, EventArgs e)
		{
			txtName.Focus();
		}

		private void txtName_Leave(object sender, EventArgs e)
		{
			// Assigning the upper-cased text raises TextChanged again, which reruns validation on
			// the stored form of the name.
			txtName.Text = txtName.Text.ToUpper();
		}

		private void cbActive_CheckedChanged(object sender, EventArgs e)
		{
		}
		#endregion  // Methods

		#region Disposal
		protected override void Dispose(bool disposing)
		{
			// Detaching the handler stops the shared table from calling into this control after it
			// is disposed.
			mCurrentDevice.Table.RowChanged -= new System.Data.DataRowChangeEventHandler(this.Table_RowChanged);
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion  // Disposal

		#region Component Designer Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gbR2IDeviceSettings = new System.Windows.Forms.GroupBox();
			this.cbActive = new System.Windows.Forms.CheckBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.epName = new System.Windows.Forms.ErrorProvider(this.components);
			this.statisticsControl = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface.Statistics();
			this.gbR2IDeviceSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.epName)).BeginInit();
			this.SuspendLayout();
			// 
			// gbR2IDeviceSettings
			// 
			this.gbR2IDeviceSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbR2IDeviceSettings.Controls.Add(this.cbActive);
			this.gbR2IDeviceSettings.Controls.Add(this.txtName);
			this.gbR2IDeviceSettings.Controls.Add(this.lblName);
			this.gbR2IDeviceSettings.Location = new System.Drawing.Point(3, 3);
			this.gbR2IDeviceSettings.Name = "gbR2IDeviceSettings";
			this.gbR2IDeviceSettings.Size = new System.Drawing.Size(827, 55);
			this.gbR2IDeviceSettings.TabIndex = 1;
			this.gbR2IDeviceSettings.TabStop = false;
			this.gbR2IDeviceSettings.Text = "Device Settings";
			// 
			// cbActive
			// 
			this.cbActive.AutoSize = true;
			this.cbActive.Location = new System.Drawing.Point(245, 29);
			this.cbActive.Name = "cbActive";
			this.cbActive.Size = new System.Drawing.Size(56, 17);
			this.cbActive.TabIndex = 4;
			this.cbActive.Text = "Active";
			this.cbActive.UseVisualStyleBackColor = true;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(69, 27);
			this.txtName.MaxLength = 25;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(150, 20);
			this.txtName.TabIndex = 3;
			this.txtName.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
			this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(6, 30);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name:";
			// 
			// epName
			// 
			this.epName.ContainerControl = this;
			// 
			// statisticsControl
			// 
			this.statisticsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.statisticsControl.R2IEntityType = Velneto.RISr2.Datastore.WebReference.EntityType.R2IDevice;
			this.statisticsControl.Key = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.statisticsControl.Location = new System.Drawing.Point(3, 64);
			this.statisticsControl.Name = "statisticsControl";
			this.statisticsControl.Size = new System.Drawing.Size(827, 452);
			this.statisticsControl.TabIndex = 2;
			// 
			// R2IDevice
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.statisticsControl);
			this.Controls.Add(this.gbR2IDeviceSettings);
			this.Name = "R2IDevice";
			this.Size = new System.Drawing.Size(833, 519);
			this.Load += new System.EventHandler(this.R2IDevice_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.R2IDevice_Layout);
			this.gbR2IDeviceSettings.ResumeLayout(false);
			this.gbR2IDeviceSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.epName)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private void R2IDevice_Layout(object sender, LayoutEventArgs e)
		{
			// These captions are passed through translation on every layout pass.
			cbActive.Text = GUIIntercept.ApplyTranslation(cbActive.Text, true);
			gbR2IDeviceSettings.Text = GUIIntercept.ApplyTranslation(gbR2IDeviceSettings.Text, true);
			lblName.Text = GUIIntercept.ApplyTranslation(lblName.Text, true);
		}
	}
}
