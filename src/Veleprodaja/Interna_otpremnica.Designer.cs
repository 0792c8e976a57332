using PdfCreator;
using RMPCSharpMySql.Maloprodaja;
using RMPCSharpMySql.Main;
using RMPCSharpMySql.Other;
using System;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja {
    public partial class Interna_otpremnica : Form {

        public static String OZNAKA_U_ZAGLAVLJU = "v";

    }
}
