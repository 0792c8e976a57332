namespace RMPCSharpMySql
{
    /// <summary>
    /// Tip dokumenta koji se koristi
    /// </summary>
    internal struct PodaciTipaDokumenta
    {
        public uint IdDokumenta;
        public string Naziv;

        public PodaciTipaDokumenta(uint IdDokumenta, string Naziv)
        {
            // this. is required because the parameters share the field names; without it the
            // parameters assign to themselves.
            this.IdDokumenta = IdDokumenta;
            this.Naziv = Naziv;
        }
    }
}
