namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Price changes (Opis 'N') as the KEPU book opens them: the documents with their lines
    /// (the old price as the purchase price), on the given one.
    /// </summary>
    public class Nivelacija : DokumentRobe
    {
        public Nivelacija(uint IDKalkulacije, uint IDRobe)
            : base("N", "Nivelacije")
        {
            TrebaPronaciOdredjenuKalkulaciju = true;
            this.IDKalkulacije = IDKalkulacije;
            this.IDRobe = IDRobe;
        }
    }

    /// <summary>
    /// Shortages (Opis 'm') as the KEPU book opens them: the documents with their lines, on the
    /// given one.
    /// </summary>
    public class Manjak : DokumentRobe
    {
        public Manjak(uint IDKalkulacije, uint IDRobe)
            : base("m", "Manjak")
        {
            TrebaPronaciOdredjenuKalkulaciju = true;
            this.IDKalkulacije = IDKalkulacije;
            this.IDRobe = IDRobe;
        }
    }

    /// <summary>
    /// The payments on the bank account (Opis 'Z') as the KEPU book opens them: the documents
    /// with the amount paid.
    /// </summary>
    public class PromeneZiroRacun : DokumentRobe
    {
        public PromeneZiroRacun()
            : base("Z", "Promene na žiro računu")
        {
            dataGridView1.Columns["Iznos"].DataPropertyName = "UplataNaRacun";
        }
    }
}

namespace RMPCSharpMySql
{
    /// <summary>
    /// The retail warehouse's opening balance (Opis 'P') as the KEPU book opens it: the document
    /// with its lines, on the given one (else the last).
    /// </summary>
    public class PocetnoStanjeMaloprodaja : Veleprodaja.DokumentRobe
    {
        public PocetnoStanjeMaloprodaja(uint IDKalkulacije)
            : base("P", "Početno stanje")
        {
            TrebaPronaciOdredjenuKalkulaciju = IDKalkulacije > 0;
            this.IDKalkulacije = IDKalkulacije;
        }
    }
}
