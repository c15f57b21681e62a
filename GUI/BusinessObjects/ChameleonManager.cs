using System;
using System.Data;
using System.IO;

namespace BusinessObjects
{
    /// <summary>
    /// Keeps the saved profiles in Profiles.xml in the program's folder, one row a profile and one
    /// column a Profile field. Every call reads the file anew, so the managers that the two forms
    /// hold each see what the other saved.
    /// </summary>
    public class ChameleonManager
    {
        private static readonly string ProfilesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profiles.xml");

        /// <summary>
        /// The columns that the grid's text columns bind to through DataPropertyName.
        /// </summary>
        private static readonly string[] GridColumns = { "ProfileName", "IpAddress", "SubnetMask", "DefaultGateway", "PreferredDns", "AlternateDns" };

        /// <summary>
        /// No file yet means no profiles. Text columns default to "", so a field missing from the
        /// file never comes back as null.
        /// </summary>
        private DataTable LoadProfiles()
        {
            DataTable retVal = new DataTable("Profile");
            foreach (string columnName in GridColumns)
            {
                retVal.Columns.Add(columnName, typeof(string)).DefaultValue = "";
            }
            retVal.Columns.Add("ProxyEnabled", typeof(bool)).DefaultValue = false;
            retVal.Columns.Add("ProxyAddress", typeof(string)).DefaultValue = "";
            retVal.Columns.Add("ProxyPort", typeof(string)).DefaultValue = "";
            retVal.Columns.Add("ByPassProxyForLocal", typeof(bool)).DefaultValue = false;
            retVal.PrimaryKey = new DataColumn[] { retVal.Columns["ProfileName"] };

            if (File.Exists(ProfilesFile))
            {
                retVal.ReadXml(ProfilesFile);
            }
            return retVal;
        }

        public DataTable GetProfilesDataTable()
        {
            return LoadProfiles().DefaultView.ToTable(false, GridColumns);
        }

        public Profile GetProfile(string profileName)
        {
            DataRow row = LoadProfiles().Rows.Find(profileName);
            Profile retVal = new Profile();
            retVal.ProfileName = (string)row["ProfileName"];
            retVal.IpAddress = (string)row["IpAddress"];
            retVal.SubnetMask = (string)row["SubnetMask"];
            retVal.DefaultGateway = (string)row["DefaultGateway"];
            retVal.PreferredDns = (string)row["PreferredDns"];
            retVal.AlternateDns = (string)row["AlternateDns"];
            retVal.ProxyEnabled = (bool)row["ProxyEnabled"];
            retVal.ProxyAddress = (string)row["ProxyAddress"];
            retVal.ProxyPort = (string)row["ProxyPort"];
            retVal.ByPassProxyForLocal = (bool)row["ByPassProxyForLocal"];

            return retVal;
        }

        public void DeleteProfile(string profileName)
        {
            DataTable profiles = LoadProfiles();
            DataRow row = profiles.Rows.Find(profileName);
            if (row != null)
            {
                row.Delete();
                profiles.WriteXml(ProfilesFile);
            }
        }

        /// <summary>
        /// Returns "" when saved, otherwise the message to show. isEdit false adds a new profile and
        /// refuses a name that is already saved; true replaces the saved profile of that name.
        /// </summary>
        public string SaveProfile(Profile profile, bool isEdit)
        {
            DataTable profiles = LoadProfiles();
            DataRow row = profiles.Rows.Find(profile.ProfileName);
            if (row == null)
            {
                row = profiles.Rows.Add(profile.ProfileName);
            }
            else if (!isEdit)
            {
                return "A profile named \"" + profile.ProfileName + "\" is already saved";
            }
            row["IpAddress"] = profile.IpAddress;
            row["SubnetMask"] = profile.SubnetMask;
            row["DefaultGateway"] = profile.DefaultGateway;
            row["PreferredDns"] = profile.PreferredDns;
            row["AlternateDns"] = profile.AlternateDns;
            row["ProxyEnabled"] = profile.ProxyEnabled;
            row["ProxyAddress"] = profile.ProxyAddress;
            row["ProxyPort"] = profile.ProxyPort;
            row["ByPassProxyForLocal"] = profile.ByPassProxyForLocal;
            profiles.WriteXml(ProfilesFile);

            return "";
        }
    }
}
