namespace RMPCSharpMySql
{
    /// <summary>
    /// The program's settings on this computer (Properties.Settings), read and written whole.
    /// </summary>
    static class Podesavanja
    {
        /// <summary>
        /// With ponovo the values are read again from the stored file, dropping unsaved changes.
        /// </summary>
        public static void UcitajPodesavanja(bool ponovo)
        {
            if (ponovo)
                Properties.Settings.Default.Reload();
        }

        public static void SacuvajPodesavanja()
        {
            Properties.Settings.Default.Save();
        }
    }
}
