namespace RMPCSharpMySql
{
    /// <summary>
    /// The program's modules. The values are the warehouse type codes stored in magacin.Tip.
    /// </summary>
    public enum ModulRMP
    {
        Veleprodaja = 1,
        Maloprodaja = 2,
        Ugostitelj = 3,
        Repromaterijal = 4,
        Magacin = 5,
        FIFO = 6,
        ProsecneNabavneCene = 7,
        Finansijsko = 8,
        Kasa = 9,
        Konobar = 10,
        Plate = 11,
        OsnovnaSredstva = 12,
        Likvidatura = 13,
        Pausal = 14
    }

    /// <summary>
    /// How the program reacts to a changed sale price or a quantity that goes below zero.
    /// </summary>
    public enum ProdajneCeneKolicine
    {
        NeDozvoliti,
        Upozoriti,
        Nista
    }

    /// <summary>
    /// How purchase prices are taken.
    /// </summary>
    public enum NabavneCene
    {
        PoslednjaNabavnaCena,
        ProsecnaNabavnaCena
    }

    /// <summary>
    /// Goods types, as the predefined rows of TipRobe (roba.idTipRobe).
    /// </summary>
    public enum TipRobe
    {
        Usluga = 4,
        Poluproizvod = 5,
        Proizvod = 6,
        Materijal = 8
    }
}
