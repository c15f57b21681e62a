/*
 * Lists the saved profiles in a grid and lets the user add, edit or delete them. The grid is
 * filled from the DataTable that ChameleonManager returns. Its text columns bind to that table by
 * DataPropertyName. The first two image columns act as edit and delete buttons. Adding or editing
 * opens frmProfilesEdit as a modal dialog. After that dialog closes, or after a delete,
 * LoadGridData rebinds the grid so it shows the manager's current list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BusinessObjects;

namespace GUI
{
    public class frmProfiles : Form
    {
        #region DesignerCode
        private Panel pnlNew;
        private DataGridView dgvProfiles;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private Button btnNewProfile;
        private DataGridViewImageColumn clmEdit;
        private DataGridViewImageColumn clmnDelete;
        private DataGridViewTextBoxColumn clmnProfileName;
        private DataGridViewTextBoxColumn clmnIpAddress;
        private DataGridViewTextBoxColumn clmnSubnetMask;
        private DataGridViewTextBoxColumn clmnDefaultGateway;
        private DataGridViewTextBoxColumn clmnPreferredDns;
        private DataGridViewTextBoxColumn clmnAlternateDns;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.pnlNew = new System.Windows.Forms.Panel();
            this.dgvProfiles = new System.Windows.Forms.DataGridView();
            this.btnNewProfile = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.clmEdit = new System.Windows.Forms.DataGridViewImageColumn();
            this.clmnDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.clmnProfileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnIpAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnSubnetMask = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnDefaultGateway = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnPreferredDns = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnAlternateDns = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfiles)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlNew
            // 
            this.pnlNew.Controls.Add(this.btnNewProfile);
            this.pnlNew.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNew.Location = new System.Drawing.Point(0, 367);
            this.pnlNew.Name = "pnlNew";
            this.pnlNew.Size = new System.Drawing.Size(844, 35);
            this.pnlNew.TabIndex = 1;
            // 
            // dgvProfiles
            // 
            this.dgvProfiles.AllowUserToAddRows = false;
            this.dgvProfiles.AllowUserToDeleteRows = false;
            this.dgvProfiles.AllowUserToResizeRows = false;
            this.dgvProfiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProfiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmEdit,
            this.clmnDelete,
            this.clmnProfileName,
            this.clmnIpAddress,
            this.clmnSubnetMask,
            this.clmnDefaultGateway,
            this.clmnPreferredDns,
            this.clmnAlternateDns});
            this.dgvProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProfiles.Location = new System.Drawing.Point(0, 0);
            this.dgvProfiles.Name = "dgvProfiles";
            this.dgvProfiles.Size = new System.Drawing.Size(844, 367);
            this.dgvProfiles.TabIndex = 2;
            this.dgvProfiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProfiles_CellClick);
            // 
            // btnNewProfile
            // 
            this.btnNewProfile.Location = new System.Drawing.Point(12, 6);
            this.btnNewProfile.Name = "btnNewProfile";
            this.btnNewProfile.Size = new System.Drawing.Size(75, 23);
            this.btnNewProfile.TabIndex = 0;
            this.btnNewProfile.Text = "New Profile";
            this.btnNewProfile.UseVisualStyleBackColor = true;
            this.btnNewProfile.Click += new System.EventHandler(this.btnNewProfile_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.Frozen = true;
            this.dataGridViewImageColumn1.HeaderText = "Düzenle";
            this.dataGridViewImageColumn1.Image = global::GUI.Properties.Resources.edit;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Sil";
            this.dataGridViewImageColumn2.Image = global::GUI.Properties.Resources.delete;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            // 
            // clmEdit
            // 
            this.clmEdit.HeaderText = "Edit";
            this.clmEdit.Image = global::GUI.Properties.Resources.edit;
            this.clmEdit.Name = "clmEdit";
            this.clmEdit.ReadOnly = true;
            // 
            // clmnDelete
            // 
            this.clmnDelete.HeaderText = "Delete";
            this.clmnDelete.Image = global::GUI.Properties.Resources.delete;
            this.clmnDelete.Name = "clmnDelete";
            this.clmnDelete.ReadOnly = true;
            // 
            // clmnProfileName
            // 
            this.clmnProfileName.DataPropertyName = "ProfileName";
            this.clmnProfileName.HeaderText = "Profile Name";
            this.clmnProfileName.Name = "clmnProfileName";
            this.clmnProfileName.ReadOnly = true;
            // 
            // clmnIpAddress
            // 
            this.clmnIpAddress.DataPropertyName = "IpAddress";
            this.clmnIpAddress.HeaderText = "Ip Address";
            this.clmnIpAddress.Name = "clmnIpAddress";
            this.clmnIpAddress.ReadOnly = true;
            // 
            // clmnSubnetMask
            // 
            this.clmnSubnetMask.DataPropertyName = "SubnetMask";
            this.clmnSubnetMask.HeaderText = "Subnet Mask";
            this.clmnSubnetMask.Name = "clmnSubnetMask";
            this.clmnSubnetMask.ReadOnly = true;
            // 
            // clmnDefaultGateway
            // 
            this.clmnDefaultGateway.DataPropertyName = "DefaultGateway";
            this.clmnDefaultGateway.HeaderText = "Default Gateway";
            this.clmnDefaultGateway.Name = "clmnDefaultGateway";
            this.clmnDefaultGateway.ReadOnly = true;
            // 
            // clmnPreferredDns
            // 
            this.clmnPreferredDns.DataPropertyName = "PreferredDns";
            this.clmnPreferredDns.HeaderText = "Preferred Dns";
            this.clmnPreferredDns.Name = "clmnPreferredDns";
            this.clmnPreferredDns.ReadOnly = true;
            // 
            // clmnAlternateDns
            // 
            this.clmnAlternateDns.DataPropertyName = "AlternateDns";
            this.clmnAlternateDns.HeaderText = "Alternate Dns";
            this.clmnAlternateDns.Name = "clmnAlternateDns";
            this.clmnAlternateDns.ReadOnly = true;
            // 
            // frmProfiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 402);
            this.Controls.Add(this.dgvProfiles);
            this.Controls.Add(this.pnlNew);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmProfiles";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Profiles";
            this.Load += new System.EventHandler(this.frmProfiles_Load);
            this.pnlNew.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfiles)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each form creates its own manager, and every read and write of profiles on this form
        /// goes through it.
        /// </summary>
        private ChameleonManager insChameleonManager = new ChameleonManager();
        public frmProfiles()
        {
            InitializeComponent();
        }
        private void frmProfiles_Load(object sender, EventArgs e)
        {
            LoadGridData();
        }
        private void btnNewProfile_Click(object sender, EventArgs e)
        {
            frmProfilesEdit frm = new frmProfilesEdit();
            // ShowDialog blocks until the edit form closes, so the reload below runs after the
            // user saves or dismisses it.
            frm.ShowDialog();
            frm.Dispose();
            LoadGridData();
        }
        private void LoadGridData()
        {
            // Replaces the whole data source, so rows always reflect what the manager returns at
            // this moment.
            dgvProfiles.DataSource = insChameleonManager.GetProfilesDataTable();
        }

        private void dgvProfiles_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row, so clicks on headers are ignored.
            if (e.RowIndex != -1)
            {
                // Indices 0 and 1 match clmEdit and clmnDelete, which come first in the
                // Columns.AddRange call; reordering those columns changes which click edits or
                // deletes.
                if (e.ColumnIndex == 0)
                {
                    // The profile name in the clicked row serves as the key for fetching the full
                    // Profile to edit.
                    Profile selectedProfile = insChameleonManager.GetProfile(dgvProfiles.Rows[e.RowIndex].Cells["clmnProfileName"].Value.ToString());
                    frmProfilesEdit frm = new frmProfilesEdit(selectedProfile);
                    frm.ShowDialog();
                    frm.Dispose();
                    LoadGridData();
                }
                else if (e.ColumnIndex == 1)
                {
                    // Deletes by the row's profile name, then reloads the grid so the row
                    // disappears.
                    insChameleonManager.DeleteProfile(dgvProfiles.Rows[e.RowIndex].Cells["clmnProfileName"].Value.ToString());
                    LoadGridData();
                }
            }
        }
    }
}
