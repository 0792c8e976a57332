namespace RMPCSharpMySql.Kasa
{
    /// <summary>
    /// A fiscal device the program prints through.
    /// </summary>
    public interface IFiskalniUredjaj
    {
        /// <summary>
        /// Releases the device (its port or helper program).
        /// </summary>
        void Destroy();
    }
}
