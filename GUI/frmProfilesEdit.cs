/*
 * Dialog for entering or changing one profile's network addresses and optional proxy settings. The
 * parameterless constructor opens it empty for a new profile. The Profile constructor fills the
 * controls and locks the name box. That ReadOnly flag is the only thing that tells the two modes
 * apart, and Save passes it to SaveProfile. Save first runs local validation, then calls the
 * manager; either step can return a non-empty message, which is shown while the dialog stays open.
 * An empty string from both means success, and the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlLib;
using BusinessObjects;

namespace GUI
{
    public class frmProfilesEdit : Form
    {
        #region DesignerCode
        private Label lblProfileName;
        private Label lblIpAddress;
        private Label lblSubnetMask;
        private Label lblDefaultGateway;
        private Label lblPreferredDNSServer;
        private Label lblAlternateDnsServer;
        private TextBox txtProfileName;
        private IpTextBox itbIpAddress;
        private IpTextBox itbSubnetMask;
        private IpTextBox itbDefaultGateway;
        private IpTextBox itbPreferredDnsServer;
        private IpTextBox itbAlternateDnsServer;
        private Button btnSave;
        private CheckBox chkEnableProxy;
        /// <summary>
        /// Starts disabled in the designer and is enabled only while chkEnableProxy is checked.
        /// </summary>
        private GroupBox gbpProxy;
        private CheckBox chkByPassProxyForLocal;
        private Label lblProxyPort;
        private TextBox txtProxyPort;
        private TextBox txtProxyAddress;
        private Label lblProxyAddress;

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
            this.lblProfileName = new System.Windows.Forms.Label();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.lblSubnetMask = new System.Windows.Forms.Label();
            this.lblDefaultGateway = new System.Windows.Forms.Label();
            this.lblPreferredDNSServer = new System.Windows.Forms.Label();
            this.lblAlternateDnsServer = new System.Windows.Forms.Label();
            this.txtProfileName = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.itbAlternateDnsServer = new ControlLib.IpTextBox();
            this.itbPreferredDnsServer = new ControlLib.IpTextBox();
            this.itbDefaultGateway = new ControlLib.IpTextBox();
            this.itbSubnetMask = new ControlLib.IpTextBox();
            this.itbIpAddress = new ControlLib.IpTextBox();
            this.chkEnableProxy = new System.Windows.Forms.CheckBox();
            this.gbpProxy = new System.Windows.Forms.GroupBox();
            this.txtProxyAddress = new System.Windows.Forms.TextBox();
            this.lblProxyAddress = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.chkByPassProxyForLocal = new System.Windows.Forms.CheckBox();
            this.gbpProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProfileName
            // 
            this.lblProfileName.AutoSize = true;
            this.lblProfileName.Location = new System.Drawing.Point(54, 10);
            this.lblProfileName.Name = "lblProfileName";
            this.lblProfileName.Size = new System.Drawing.Size(73, 13);
            this.lblProfileName.TabIndex = 0;
            this.lblProfileName.Text = "Profile Name :";
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.AutoSize = true;
            this.lblIpAddress.Location = new System.Drawing.Point(64, 36);
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.Size = new System.Drawing.Size(63, 13);
            this.lblIpAddress.TabIndex = 1;
            this.lblIpAddress.Text = "Ip Address :";
            // 
            // lblSubnetMask
            // 
            this.lblSubnetMask.AutoSize = true;
            this.lblSubnetMask.Location = new System.Drawing.Point(51, 62);
            this.lblSubnetMask.Name = "lblSubnetMask";
            this.lblSubnetMask.Size = new System.Drawing.Size(76, 13);
            this.lblSubnetMask.TabIndex = 2;
            this.lblSubnetMask.Text = "Subnet Mask :";
            // 
            // lblDefaultGateway
            // 
            this.lblDefaultGateway.AutoSize = true;
            this.lblDefaultGateway.Location = new System.Drawing.Point(35, 88);
            this.lblDefaultGateway.Name = "lblDefaultGateway";
            this.lblDefaultGateway.Size = new System.Drawing.Size(92, 13);
            this.lblDefaultGateway.TabIndex = 3;
            this.lblDefaultGateway.Text = "Default Gateway :";
            // 
            // lblPreferredDNSServer
            // 
            this.lblPreferredDNSServer.AutoSize = true;
            this.lblPreferredDNSServer.Location = new System.Drawing.Point(11, 114);
            this.lblPreferredDNSServer.Name = "lblPreferredDNSServer";
            this.lblPreferredDNSServer.Size = new System.Drawing.Size(116, 13);
            this.lblPreferredDNSServer.TabIndex = 4;
            this.lblPreferredDNSServer.Text = "Preferred DNS Server :";
            // 
            // lblAlternateDnsServer
            // 
            this.lblAlternateDnsServer.AutoSize = true;
            this.lblAlternateDnsServer.Location = new System.Drawing.Point(12, 140);
            this.lblAlternateDnsServer.Name = "lblAlternateDnsServer";
            this.lblAlternateDnsServer.Size = new System.Drawing.Size(115, 13);
            this.lblAlternateDnsServer.TabIndex = 5;
            this.lblAlternateDnsServer.Text = "Alternate DNS Server :";
            // 
            // txtProfileName
            // 
            this.txtProfileName.Location = new System.Drawing.Point(127, 3);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.Size = new System.Drawing.Size(126, 20);
            this.txtProfileName.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(178, 283);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // itbAlternateDnsServer
            // 
            this.itbAlternateDnsServer.IsSubnetMask = false;
            this.itbAlternateDnsServer.Location = new System.Drawing.Point(127, 133);
            this.itbAlternateDnsServer.Name = "itbAlternateDnsServer";
            this.itbAlternateDnsServer.Size = new System.Drawing.Size(131, 20);
            this.itbAlternateDnsServer.TabIndex = 5;
            // 
            // itbPreferredDnsServer
            // 
            this.itbPreferredDnsServer.IsSubnetMask = false;
            this.itbPreferredDnsServer.Location = new System.Drawing.Point(127, 107);
            this.itbPreferredDnsServer.Name = "itbPreferredDnsServer";
            this.itbPreferredDnsServer.Size = new System.Drawing.Size(131, 20);
            this.itbPreferredDnsServer.TabIndex = 4;
            // 
            // itbDefaultGateway
            // 
            this.itbDefaultGateway.IsSubnetMask = false;
            this.itbDefaultGateway.Location = new System.Drawing.Point(127, 81);
            this.itbDefaultGateway.Name = "itbDefaultGateway";
            this.itbDefaultGateway.Size = new System.Drawing.Size(131, 20);
            this.itbDefaultGateway.TabIndex = 3;
            // 
            // itbSubnetMask
            // 
            this.itbSubnetMask.IsSubnetMask = true;
            this.itbSubnetMask.Location = new System.Drawing.Point(127, 55);
            this.itbSubnetMask.Name = "itbSubnetMask";
            this.itbSubnetMask.Size = new System.Drawing.Size(131, 20);
            this.itbSubnetMask.TabIndex = 2;
            // 
            // itbIpAddress
            // 
            this.itbIpAddress.IsSubnetMask = false;
            this.itbIpAddress.Location = new System.Drawing.Point(127, 29);
            this.itbIpAddress.Name = "itbIpAddress";
            this.itbIpAddress.Size = new System.Drawing.Size(131, 20);
            this.itbIpAddress.TabIndex = 1;
            // 
            // chkEnableProxy
            // 
            this.chkEnableProxy.AutoSize = true;
            this.chkEnableProxy.Location = new System.Drawing.Point(15, 156);
            this.chkEnableProxy.Name = "chkEnableProxy";
            this.chkEnableProxy.Size = new System.Drawing.Size(88, 17);
            this.chkEnableProxy.TabIndex = 7;
            this.chkEnableProxy.Text = "Enable Proxy";
            this.chkEnableProxy.UseVisualStyleBackColor = true;
            this.chkEnableProxy.CheckedChanged += new System.EventHandler(this.chkEnableProxy_CheckedChanged);
            // 
            // gbpProxy
            // 
            this.gbpProxy.Controls.Add(this.chkByPassProxyForLocal);
            this.gbpProxy.Controls.Add(this.lblProxyPort);
            this.gbpProxy.Controls.Add(this.txtProxyPort);
            this.gbpProxy.Controls.Add(this.txtProxyAddress);
            this.gbpProxy.Controls.Add(this.lblProxyAddress);
            this.gbpProxy.Enabled = false;
            this.gbpProxy.Location = new System.Drawing.Point(12, 179);
            this.gbpProxy.Name = "gbpProxy";
            this.gbpProxy.Size = new System.Drawing.Size(241, 98);
            this.gbpProxy.TabIndex = 8;
            this.gbpProxy.TabStop = false;
            this.gbpProxy.Text = "Proxy Settings";
            // 
            // txtProxyAddress
            // 
            this.txtProxyAddress.Location = new System.Drawing.Point(109, 23);
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.Size = new System.Drawing.Size(126, 20);
            this.txtProxyAddress.TabIndex = 2;
            // 
            // lblProxyAddress
            // 
            this.lblProxyAddress.AutoSize = true;
            this.lblProxyAddress.Location = new System.Drawing.Point(23, 26);
            this.lblProxyAddress.Name = "lblProxyAddress";
            this.lblProxyAddress.Size = new System.Drawing.Size(80, 13);
            this.lblProxyAddress.TabIndex = 1;
            this.lblProxyAddress.Text = "Proxy Address :";
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(109, 49);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(126, 20);
            this.txtProxyPort.TabIndex = 3;
            this.txtProxyPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProxyPort_KeyPress);
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Location = new System.Drawing.Point(42, 52);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(61, 13);
            this.lblProxyPort.TabIndex = 4;
            this.lblProxyPort.Text = "Proxy Port :";
            // 
            // chkByPassProxyForLocal
            // 
            this.chkByPassProxyForLocal.AutoSize = true;
            this.chkByPassProxyForLocal.Location = new System.Drawing.Point(46, 75);
            this.chkByPassProxyForLocal.Name = "chkByPassProxyForLocal";
            this.chkByPassProxyForLocal.Size = new System.Drawing.Size(189, 17);
            this.chkByPassProxyForLocal.TabIndex = 5;
            this.chkByPassProxyForLocal.Text = "ByPass Proxy For Local Addresses";
            this.chkByPassProxyForLocal.UseVisualStyleBackColor = true;
            // 
            // frmProfilesEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 308);
            this.Controls.Add(this.gbpProxy);
            this.Controls.Add(this.chkEnableProxy);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.itbAlternateDnsServer);
            this.Controls.Add(this.itbPreferredDnsServer);
            this.Controls.Add(this.itbDefaultGateway);
            this.Controls.Add(this.itbSubnetMask);
            this.Controls.Add(this.itbIpAddress);
            this.Controls.Add(this.txtProfileName);
            this.Controls.Add(this.lblAlternateDnsServer);
            this.Controls.Add(this.lblPreferredDNSServer);
            this.Controls.Add(this.lblDefaultGateway);
            this.Controls.Add(this.lblSubnetMask);
            this.Controls.Add(this.lblIpAddress);
            this.Controls.Add(this.lblProfileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmProfilesEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Profile Edit";
            this.gbpProxy.ResumeLayout(false);
            this.gbpProxy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        
        private System.ComponentModel.IContainer components = null;
        private ChameleonManager insChameleonManager = new ChameleonManager();

        public frmProfilesEdit()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The name box is locked because the profile name is the key the list form uses to fetch
        /// and delete profiles.
        /// </summary>
        public frmProfilesEdit(Profile parProfile)
        {
            InitializeComponent();
            txtProfileName.ReadOnly = true;
            SetControls(parProfile);
        }
        public void SetControls(Profile parProfile)
        {
            txtProfileName.Text = parProfile.ProfileName;
            itbIpAddress.Text = parProfile.IpAddress;
            itbSubnetMask.Text = parProfile.SubnetMask;
            itbDefaultGateway.Text = parProfile.DefaultGateway;
            itbPreferredDnsServer.Text = parProfile.PreferredDns;
            itbAlternateDnsServer.Text = parProfile.AlternateDns;
            // Setting Checked raises CheckedChanged when the value changes, so a profile with the
            // proxy on also enables gbpProxy here.
            chkEnableProxy.Checked = parProfile.ProxyEnabled;
            txtProxyAddress.Text = parProfile.ProxyAddress;
            txtProxyPort.Text = parProfile.ProxyPort;
            chkByPassProxyForLocal.Checked = parProfile.ByPassProxyForLocal;
        }
        /// <summary>
        /// Builds a new Profile from the controls' current values, untrimmed, including proxy
        /// fields even when the proxy is off.
        /// </summary>
        public Profile GetProfile()
        {
            Profile retVal = new Profile();
            retVal.ProfileName = txtProfileName.Text;
            retVal.IpAddress = itbIpAddress.Text;
            retVal.SubnetMask = itbSubnetMask.Text;
            retVal.DefaultGateway = itbDefaultGateway.Text;
            retVal.PreferredDns = itbPreferredDnsServer.Text;
            retVal.AlternateDns = itbAlternateDnsServer.Text;
            retVal.ByPassProxyForLocal = chkByPassProxyForLocal.Checked;
            retVal.ProxyAddress = txtProxyAddress.Text;
            retVal.ProxyEnabled = chkEnableProxy.Checked;
            retVal.ProxyPort = txtProxyPort.Text;

            return retVal;
        }
        /// <summary>
        /// Collects every problem rather than stopping at the first, one message per line ending in
        /// \r\n; an empty result means valid. For example, a blank name and a blank IP give two
        /// lines. Gateway and DNS fields may be empty, and proxy fields are checked only when the
        /// proxy is enabled.
        /// </summary>
        public string ValidateProfile()
        {
            string retVal = "";

            if (txtProfileName.Text.Trim() == "")
            {
                retVal += "Profile Name can not be left blank\r\n";
            }
            if (itbIpAddress.Text.Trim() == "")
            {
                retVal += "Ip Address can not be left blank\r\n";
            }
            if (itbSubnetMask.Text.Trim() == "")
            {
                retVal += "Subnet Mask can not be left blank\r\n";
            }
            if (chkEnableProxy.Checked)
            {
                if (txtProxyAddress.Text.Trim() == "")
                {
                    retVal += "Proxy Address can not be left blank\r\n";
                }
                if (txtProxyPort.Text.Trim() == "")
                {
                    retVal += "Proxy Port can not be left blank\r\n";
                }
            }

            return retVal;
        }
        public void Save()
        {
            string validationResult = ValidateProfile();
            if (validationResult != "")
            {
                MessageBox.Show(validationResult,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            else
            {
                // ReadOnly is true only when the dialog was opened with an existing profile; any
                // non-empty string the manager returns is treated as an error message.
                validationResult = insChameleonManager.SaveProfile(GetProfile(),txtProfileName.ReadOnly);
                if (validationResult != "")
                {
                    MessageBox.Show(validationResult, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Closing ends the caller's ShowDialog, after which the list form reloads its
                    // grid.
                    Close();
                }
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }
        private void chkEnableProxy_CheckedChanged(object sender, EventArgs e)
        {
            gbpProxy.Enabled = chkEnableProxy.Checked;
        }
        private void txtProxyPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control characters such as backspace get through; Handled = true
            // discards any other key.
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }

        }
    }
}
