namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// A grid column as a screen's settings keep it: its name, its place and its width.
    /// </summary>
    public class Kolone
    {
        public string Kolona;
        public int Index;
        public int Sirina;

        public Kolone(string kolona, int index, int sirina)
        {
            Kolona = kolona;
            Index = index;
            Sirina = sirina;
        }
    }
}
