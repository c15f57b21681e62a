/*
 * Saves profiles through ChameleonManager, frmProfiles and frmProfilesEdit, then checks them
 * through the grid, the edit form's controls and the manager. Every manager call rereads
 * Profiles.xml, so a fresh read shows what a form wrote.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BusinessObjects;
using ControlLib;
using GUI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The store is Profiles.xml in the program's folder, so every test that touches it stays in
    /// this one class: xunit runs a class's tests one after another, each on a new instance that
    /// starts from an empty store.
    /// </summary>
    public class ProfileStoreTests
    {
        private ChameleonManager manager = new ChameleonManager();

        public ProfileStoreTests()
        {
            // This path must match the one ChameleonManager builds. File.Delete does not throw
            // when the file is absent.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profiles.xml"));
        }

        /// <summary>
        /// The proxy fields are filled only when proxyEnabled is true, and AlternateDns is always
        /// "", so blank fields are stored and read back too.
        /// </summary>
        private static Profile NewProfile(string name, string ipAddress, bool proxyEnabled)
        {
            Profile retVal = new Profile();
            retVal.ProfileName = name;
            retVal.IpAddress = ipAddress;
            retVal.SubnetMask = "255.255.255.0";
            retVal.DefaultGateway = "192.168.1.1";
            retVal.PreferredDns = "8.8.8.8";
            retVal.AlternateDns = "";
            retVal.ProxyEnabled = proxyEnabled;
            retVal.ProxyAddress = proxyEnabled ? "proxy.local" : "";
            retVal.ProxyPort = proxyEnabled ? "8080" : "";
            retVal.ByPassProxyForLocal = proxyEnabled;
            return retVal;
        }

        /// <summary>
        /// Searches nested children, so controls inside group boxes are found. An unknown name
        /// throws on [0].
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static string[] GridProfileNames(frmProfiles form)
        {
            DataGridView grid = Find<DataGridView>(form, "dgvProfiles");
            string[] retVal = new string[grid.Rows.Count];
            for (int i = 0; i < retVal.Length; i++)
            {
                retVal[i] = grid.Rows[i].Cells["clmnProfileName"].Value.ToString();
            }
            return retVal;
        }

        [Fact]
        public void SavedProfilesAreListedInTheDesignedColumnsWhenTheWindowLoads()
        {
            manager.SaveProfile(NewProfile("Home", "192.168.1.10", false), false);
            manager.SaveProfile(NewProfile("Office", "10.0.0.5", true), false);

            using (frmProfiles form = new frmProfiles())
            {
                // Showing the form runs its Load handler, which fills the grid from the store.
                form.Show();
                DataGridView grid = Find<DataGridView>(form, "dgvProfiles");
                Assert.Equal(new[] { "Home", "Office" }, GridProfileNames(form));
                Assert.Equal("10.0.0.5", grid.Rows[1].Cells["clmnIpAddress"].Value);
                // Eight columns are the six text columns bound to GridColumns plus the Edit and
                // Delete image columns.
                Assert.Equal(8, grid.Columns.Count);
            }
        }

        [Fact]
        public void NewProfileSavedFromTheEditFormIsStoredAndListed()
        {
            // The constructor without a profile opens the form for a new profile.
            frmProfilesEdit form = new frmProfilesEdit();
            form.SetControls(NewProfile("Office", "10.0.0.5", true));
            form.Save();

            Profile saved = manager.GetProfile("Office");
            Assert.Equal("10.0.0.5", saved.IpAddress);
            Assert.Equal("", saved.AlternateDns);
            Assert.True(saved.ProxyEnabled);
            Assert.Equal("8080", saved.ProxyPort);
            Assert.Equal("Office", manager.GetProfilesDataTable().Rows[0]["ProfileName"]);
        }

        [Fact]
        public void EditFormShowsTheSavedProfileAndReplacesIt()
        {
            manager.SaveProfile(NewProfile("Home", "192.168.1.10", false), false);
            manager.SaveProfile(NewProfile("Office", "10.0.0.5", true), false);

            // Home was saved with ProxyEnabled false, so its proxy group is disabled.
            Assert.False(Find<GroupBox>(new frmProfilesEdit(manager.GetProfile("Home")), "gbpProxy").Enabled);
            frmProfilesEdit form = new frmProfilesEdit(manager.GetProfile("Office"));
            // The name is read-only when editing, so Save replaces the row with that key instead
            // of adding one.
            Assert.True(Find<TextBox>(form, "txtProfileName").ReadOnly);
            Assert.True(Find<GroupBox>(form, "gbpProxy").Enabled);
            Assert.Equal("proxy.local", Find<TextBox>(form, "txtProxyAddress").Text);
            IpTextBox ipAddress = Find<IpTextBox>(form, "itbIpAddress");
            Assert.Equal("10.0.0.5", ipAddress.Text);

            ipAddress.Text = "10.0.0.6";
            form.Save();

            Assert.Equal("10.0.0.6", manager.GetProfile("Office").IpAddress);
            // Still two rows, so the edit replaced Office rather than adding a copy.
            Assert.Equal(2, manager.GetProfilesDataTable().Rows.Count);
        }

        [Fact]
        public void DeleteColumnClickRemovesTheProfileFromStoreAndGrid()
        {
            manager.SaveProfile(NewProfile("Home", "192.168.1.10", false), false);
            manager.SaveProfile(NewProfile("Office", "10.0.0.5", true), false);

            using (frmProfiles form = new frmProfiles())
            {
                form.Show();
                // The handler is private, so it is invoked through reflection.
                MethodInfo cellClick = typeof(frmProfiles).GetMethod("dgvProfiles_CellClick", BindingFlags.Instance | BindingFlags.NonPublic);
                // Column index 1 and row index 0 point at the Delete cell of the Home row.
                cellClick.Invoke(form, new object[] { Find<DataGridView>(form, "dgvProfiles"), new DataGridViewCellEventArgs(1, 0) });

                Assert.Equal(new[] { "Office" }, GridProfileNames(form));
            }
            Assert.Equal(1, manager.GetProfilesDataTable().Rows.Count);
        }

        [Fact]
        public void NewProfileWithASavedNameIsRefusedAndTheSavedOneKept()
        {
            frmProfilesEdit first = new frmProfilesEdit();
            first.SetControls(NewProfile("Home", "192.168.1.10", false));
            first.Save();

            frmProfilesEdit second = new frmProfilesEdit();
            second.SetControls(NewProfile("Home", "10.0.0.5", true));
            // The name box of a new form is not read-only, so isEdit is false and SaveProfile
            // refuses the name already saved.
            string message = manager.SaveProfile(second.GetProfile(), Find<TextBox>(second, "txtProfileName").ReadOnly);

            Assert.Contains("Home", message);
            // The refused save leaves the first Home profile untouched in the file.
            Assert.Equal("192.168.1.10", manager.GetProfile("Home").IpAddress);
            Assert.Equal(1, manager.GetProfilesDataTable().Rows.Count);
        }

        [Fact]
        public void ValidateProfileListsBlankRequiredFieldsAndProxyFieldsOnlyWhenEnabled()
        {
            frmProfilesEdit form = new frmProfilesEdit();
            // Only Profile Name, Ip Address and Subnet Mask are required on a blank form, each
            // message ending in "\r\n".
            Assert.Equal("Profile Name can not be left blank\r\nIp Address can not be left blank\r\nSubnet Mask can not be left blank\r\n", form.ValidateProfile());

            form.SetControls(NewProfile("Home", "192.168.1.10", false));
            Assert.Equal("", form.ValidateProfile());

            // NewProfile left the proxy fields blank, so enabling the proxy makes both of them
            // required.
            Find<CheckBox>(form, "chkEnableProxy").Checked = true;
            Assert.Equal("Proxy Address can not be left blank\r\nProxy Port can not be left blank\r\n", form.ValidateProfile());
        }
    }
}
