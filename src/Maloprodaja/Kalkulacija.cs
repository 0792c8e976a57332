namespace RMPCSharpMySql.Maloprodaja
{
    /// <summary>
    /// The retail costing. Only its document mark is here: the internal documents reserve the
    /// number of the receiving warehouse's costing under it.
    /// </summary>
    public partial class Kalkulacija
    {
        /// <summary>
        /// zaglavlje.Opis of a costing, as in wholesale.
        /// </summary>
        public static string OZNAKA_U_ZAGLAVLJU = "U";
    }
}
