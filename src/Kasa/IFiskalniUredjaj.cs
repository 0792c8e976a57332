using System;
using System.Data;

namespace RMPCSharpMySql.Kasa
{
    /// <summary>
    /// What the program asks of a fiscal device.
    /// </summary>
    public enum MoguceKomande
    {
        /// <summary>
        /// Parameters: the lines (DataSetCRStampe.metalink_bonDataTable), cash, card and cheque
        /// amounts, the cashier's name and the bon number.
        /// </summary>
        FiskalniRacun,
        StampajSlobodanTekst,
        /// <summary>
        /// Two lines of text, separated by a line break, on the customer display.
        /// </summary>
        IspisNaDispleju,
        /// <summary>
        /// Parameters: from PLU, to PLU (text), the reader's BackgroundWorker and the estimated
        /// time. The result has the columns PLU, PG (tax group), JM (unit, from 0), barcode, naziv
        /// and cena.
        /// </summary>
        SifrarnikArtikalaIzKase,
        /// <summary>
        /// Parameter: the selected rows of the goods grid.
        /// </summary>
        SifrarnikArtikalaUKasu,
        PresekStanja,
        DnevniIzvestaj
    }

    /// <summary>
    /// A fiscal device the program prints through.
    /// </summary>
    public interface IFiskalniUredjaj
    {
        /// <summary>
        /// The most lines one receipt may have.
        /// </summary>
        int MOGUCI_BROJ_STAVKI_PO_RACUNU { get; }

        /// <summary>
        /// The highest PLU (article number) the device holds.
        /// </summary>
        uint MAKSIMALNI_BROJ_ARTIKALA { get; }

        /// <summary>
        /// Milliseconds to read or write one article.
        /// </summary>
        uint JEDINICNO_VREME_CITANJA_ARTIKLA { get; }

        /// <summary>
        /// Runs a command with its parameters; false when the device did not carry it out.
        /// </summary>
        bool OdstampajKomandu(Enum komanda, out DataTable rezultat, object[] parametri);

        /// <summary>
        /// Prints or shows a text, with a beep when asked.
        /// </summary>
        bool OdstampajKomandu(MoguceKomande komanda, string tekst, bool sa_zvucnim_signalom);

        /// <summary>
        /// Releases the device (its port or helper program).
        /// </summary>
        void Destroy();
    }
}
