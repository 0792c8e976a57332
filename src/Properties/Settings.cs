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

        /// <summary>
        /// The connection of the typed table adapters: the session's.
        /// </summary>
        public string NorrevexRMPConnectionString
        {
            get { return RMPCSharpMySql.Program.ConnectionString; }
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

        /// <summary>
        /// The program file of the HCP register's helper, in its folder under Program Files.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Gateway.exe")]
        public string Kasa_Podrazumevani_HCP_pomocni_program
        {
            get { return (string)this["Kasa_Podrazumevani_HCP_pomocni_program"]; }
        }

        /// <summary>
        /// The waiter signed in at the waiter terminal (the user's id while nobody is).
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public uint KonobarIDKonobar
        {
            get { return (uint)this["KonobarIDKonobar"]; }
            set { this["KonobarIDKonobar"] = value; }
        }

        /// <summary>
        /// Waiter terminal: orders are kept by table.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool KonobarPoStolovima
        {
            get { return (bool)this["KonobarPoStolovima"]; }
        }

        /// <summary>
        /// Waiter terminal: the table is asked before the items of a new order (else after them).
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool KonobarStoPaPorudzbenica
        {
            get { return (bool)this["KonobarStoPaPorudzbenica"]; }
        }

        /// <summary>
        /// Waiter terminal: a bill is issued by a double click on its button.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool KonobarRacunNaDvoklik
        {
            get { return (bool)this["KonobarRacunNaDvoklik"]; }
        }

        /// <summary>
        /// Waiter terminal: only orders of the last KonobarVidljivePorudzbeniceNeStarijeOdMinuta minutes are shown.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool KonobarVidljivePorudzbeniceNeStarijeOd
        {
            get { return (bool)this["KonobarVidljivePorudzbeniceNeStarijeOd"]; }
            set { this["KonobarVidljivePorudzbeniceNeStarijeOd"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int KonobarVidljivePorudzbeniceNeStarijeOdMinuta
        {
            get { return (int)this["KonobarVidljivePorudzbeniceNeStarijeOdMinuta"]; }
        }

        /// <summary>
        /// Waiter terminal: billed orders are shown too.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool KonobarVidljivePorudzbeniceRacun
        {
            get { return (bool)this["KonobarVidljivePorudzbeniceRacun"]; }
            set { this["KonobarVidljivePorudzbeniceRacun"] = value; }
        }

        /// <summary>
        /// Waiter terminal: orders in preparation are shown and can be entered.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool KonobarVidljivePorudzbeniceUPripremi
        {
            get { return (bool)this["KonobarVidljivePorudzbeniceUPripremi"]; }
        }

        /// <summary>
        /// Waiter terminal: an order prints by itself Konobar_auto_stampa_porudzbenice_cekanje seconds after its table is set by a control code.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Konobar_auto_stampa_porudzbenice_posle_stola
        {
            get { return (bool)this["Konobar_auto_stampa_porudzbenice_posle_stola"]; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("5")]
        public int Konobar_auto_stampa_porudzbenice_cekanje
        {
            get { return (int)this["Konobar_auto_stampa_porudzbenice_cekanje"]; }
        }

        /// <summary>
        /// Waiter terminal: the command box offers "Postavi sto " when a table is needed.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Konobar_pitaj_za_broj_stola
        {
            get { return (bool)this["Konobar_pitaj_za_broj_stola"]; }
        }

        /// <summary>
        /// Waiter terminal: typed codes are looked up among the control codes.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Konobar_trazi_komandu
        {
            get { return (bool)this["Konobar_trazi_komandu"]; }
        }

        /// <summary>
        /// Waiter terminal: the tables list shows orders already moved to the caterer's ledger.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Konobar_zbirni_stolovi_vidljiv_razduzeni
        {
            get { return (bool)this["Konobar_zbirni_stolovi_vidljiv_razduzeni"]; }
        }

        /// <summary>
        /// Waiter terminal: the tables list shows billed orders.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Konobar_zbirni_stolovi_vidljiv_naplaceni
        {
            get { return (bool)this["Konobar_zbirni_stolovi_vidljiv_naplaceni"]; }
        }
    }
}
