using System;

namespace RMPCSharpMySql
{
    /// <summary>
    /// The memory the program holds, for Program.Posmatraj_memoriju.
    /// </summary>
    public class Memorija
    {
        public long Zauzeto;

        public Memorija()
        {
            Inicijalizacija(false);
        }

        /// <summary>
        /// Reads the memory in use again; pokreniOsvezenje first lets the collector free what it can.
        /// </summary>
        public void Inicijalizacija(bool pokreniOsvezenje)
        {
            Zauzeto = GC.GetTotalMemory(pokreniOsvezenje);
        }
    }
}
