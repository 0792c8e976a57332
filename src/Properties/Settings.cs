namespace RMPCSharpMySql.Properties
{
    /// <summary>
    /// The program's settings on this computer.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The day from which the higher VAT rate (20% instead of 18%) applies.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2012-10-01")]
        public global::System.DateTime PDV_Novi_procenat_1
        {
            get { return (global::System.DateTime)this["PDV_Novi_procenat_1"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Dozvoljena_nadogradnja
        {
            get { return (bool)this["Dozvoljena_nadogradnja"]; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string Serveri
        {
            get { return (string)this["Serveri"]; }
            set { this["Serveri"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool KreirajDemoBazu
        {
            get { return (bool)this["KreirajDemoBazu"]; }
        }
    }
}
