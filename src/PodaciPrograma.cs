/*
 * Groups one program's descriptive strings and a set of ModulRMP values into a value type built by
 * one constructor.
 */
namespace RMPCSharpMySql
{
    internal struct PodaciPrograma
    {
        public string ImePrograma;
        public string NazivForme;
        public string DemoKljuc;
        public string OpisPrograma;
        public ModulRMP[] MoguciTipoviMagacina;

        public PodaciPrograma(string imePrograma, string nazivForme, string demoKljuc, string opisPrograma,
            params ModulRMP[] moguciTipoviMagacina)
        {
            ImePrograma = imePrograma;
            NazivForme = nazivForme;
            DemoKljuc = demoKljuc;
            OpisPrograma = opisPrograma;
            // When the caller passes an existing array, params keeps that same array, so later
            // changes to it show here.
            MoguciTipoviMagacina = moguciTipoviMagacina;
        }
    }


}
