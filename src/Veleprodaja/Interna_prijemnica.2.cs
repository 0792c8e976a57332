using System.Linq.Expressions;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Interna_prijemnica : Form
    {
        /// <summary>
        /// Header marker identifying internal receipt documents; public static, so reassignable.
        /// </summary>
        public static string OZNAKA_U_ZAGLAVLJU = "C";
    }
}
