namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Values shared by the whole program.
    /// </summary>
    internal static class Promenljive
    {
        /// <summary>
        /// The predefined rows of TipRobe; goods types the user adds are numbered after them.
        /// </summary>
        public static int Broj_predefinisanih_tipova_robe = 8;
    }
}
