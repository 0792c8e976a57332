/*
 * Pairs a description with a boolean flag in a small value type, and the constructor copies both
 * arguments into its public fields.
 */
namespace RMPCSharpMySql
{
    /// <summary>
    /// Tip magacina koji se koristi
    /// </summary>
    internal struct PodaciTipaMagacina
    {
        public string Opis;        
        public bool MozeVise;
        public PodaciTipaMagacina(string opisTipaMagacina, bool mozeVise)
        {
            Opis = opisTipaMagacina;            
            MozeVise = mozeVise;
        }
    }
}
