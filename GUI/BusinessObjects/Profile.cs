namespace BusinessObjects
{
    /// <summary>
    /// One saved network profile: the addresses are "a.b.c.d" text as IpTextBox gives them, or ""
    /// when left blank.
    /// </summary>
    public class Profile
    {
        public string ProfileName { get; set; }
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public string PreferredDns { get; set; }
        public string AlternateDns { get; set; }
        public bool ProxyEnabled { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyPort { get; set; }
        public bool ByPassProxyForLocal { get; set; }
    }
}
