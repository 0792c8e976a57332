using System;
using System.Collections.Generic;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Database and network helpers shared by the screens.
    /// </summary>
    internal static class FunkcijeBaze
    {
        /// <summary>
        /// Computers of the workgroup that may run the database server. Without a network
        /// browser to ask, that is this computer.
        /// </summary>
        public static List<string> PostojeciRacunariURadnojGrupi()
        {
            return new List<string>() { Environment.MachineName };
        }
    }
}
