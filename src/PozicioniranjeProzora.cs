using System.Windows.Forms;

namespace RMPCSharpMySql
{
    public class PozicioniranjeProzora
    {
        string naziv;
        int PozicijaX;
        int PozicijaY;
        int Visina;
        int Sirina;
        FormWindowState stanje;
        FormWindowState prethodnoStanje;

        public FormWindowState PrethodnoStanje
        {
            get { return prethodnoStanje; }
        }

        public PozicioniranjeProzora(string nazivprograma, string nazivforme)
        {
            naziv = nazivforme;
        }

        public PozicioniranjeProzora(string nazivprograma, Form forma) : this(nazivprograma, forma.Name)
        {
            this.ProcitajStanjeProzora(forma);
        }

        public PozicioniranjeProzora(string nazivforme)
        {
            naziv = nazivforme;
        }

        public void ProcitajStanjeProzora(Form forma)
        {
            // The stored FormState text must name a FormWindowState member; Enum.Parse throws on
            // anything else, and "Normal" is used when nothing is stored.
            this.stanje = (FormWindowState)System.Enum.Parse(typeof(FormWindowState), Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.FormState", naziv), "Normal").ToString());
            // The state is set before the position is read, because the coordinate checks validate
            // only a Normal window.
            forma.WindowState = this.stanje;       //prvo postavi state prozora (od tog zavisi da li je forma Normal ili Maximized-a ne utiče na Minimized - tu Maximized i Normal drže isto mesto)
            // Passing false loads the stored position whatever the previous state was, so the
            // first read always applies it.
            this.ProcitajStanjeProzoraPozicija(forma, false);    // sada učitaj samu poziciju, ali bez obzira na stanje prethodnog state-a
            // PrethodnoStanje now holds the state just applied, which decides whether later
            // position reads take effect.
            this.prethodnoStanje = forma.WindowState;   // uvek pamti šta je poslednje bilo
        }

        public void ProcitajStanjeProzoraPozicija(Form forma)
        {
            this.ProcitajStanjeProzoraPozicija(forma, true);
        }

        /// <summary>
        /// With tretirajPrethodnoStanje true, stored geometry is applied only when the previous
        /// state was Maximized, so a restored window gets its saved size rather than the full
        /// screen.
        /// </summary>
        private void ProcitajStanjeProzoraPozicija(Form forma, bool tretirajPrethodnoStanje)
        {
            // ukoliko nismo tretirali prethodno stanje, isključiva maximized-paramaksimized prozor ukoliko je
            // prethodno stanje prozora maximized
            // time obezbeđujemo da se PozicijaX i PozicijaY koordinate prozora update-uju i pri maximized prozoru
            // ali da pri povratku na manji prozor prozor dobije poslednji upamćen oblik a ne full ekran
            // Only on leaving maximized: under Mono setting Width and Height of a window still maximized
            // raises SizeChanged again, which would come back here without end.
            if (!tretirajPrethodnoStanje || (this.prethodnoStanje.Equals(FormWindowState.Maximized) && forma.WindowState != FormWindowState.Maximized))
            {
                // The default of -10 fails both coordinate checks, so a form with no stored
                // position keeps its current Left and Top.
                this.PozicijaX = System.Convert.ToInt32(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.PozicijaX", naziv), -10));
                this.PozicijaY = System.Convert.ToInt32(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.PozicijaY", naziv), -10));
                // With no stored size, the form falls back to its MinimumSize.
                this.Visina = System.Convert.ToInt32(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.Visina", naziv), forma.MinimumSize.Height));
                this.Sirina = System.Convert.ToInt32(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.Sirina", naziv), forma.MinimumSize.Width));
                if (this.ProveriXKoordinatuProzora(forma))
                {
                    forma.Left = this.PozicijaX;
                }
                if (this.ProveriYKoordinatuProzora(forma))
                {
                    forma.Top = this.PozicijaY;
                }
                // Width and Height are applied even when a coordinate is rejected.
                forma.Width = this.Sirina;
                forma.Height = this.Visina;
            }
            this.prethodnoStanje = forma.WindowState;
        }

        /// <summary>
        /// For a Normal window, X is accepted only from -1 up and only if the right edge fits the
        /// screen width; e.g. X 1500 with width 500 on a 1920 screen fails, since 2000 &gt; 1920.
        /// </summary>
        private bool ProveriXKoordinatuProzora(Form forma) //  Validacija u startu pri promeni rezolucije
        {
            if (forma.WindowState.Equals(FormWindowState.Normal))
            {
                if (this.PozicijaX >= -1)
                {
                    return ((this.PozicijaX + this.Sirina) <= Screen.GetBounds(forma).Width);
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// For a Normal window, Y below -1 is rejected, and so is any window whose bottom plus a 15
        /// pixel margin passes the screen height; other states always pass.
        /// </summary>
        private bool ProveriYKoordinatuProzora(Form forma) //  Validacija u startu pri promeni rezolucije
        {
            if (forma.WindowState.Equals(FormWindowState.Normal))
            {
                // 15 na visinu uramljena za audit forme, da nema pomeranja prozora naniže pri promeni rezolucije
                if ((PozicijaY < -1) || (this.PozicijaY + this.Visina + 15) > Screen.GetBounds(forma).Height)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Minimized forms save nothing, so the last useful state and position are kept.
        /// </summary>
        public void SnimiStanjeProzora(System.Windows.Forms.Form forma)
        {
            // kad ode u minmimized , ne čitati koordinate
            if (forma.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            Program.podaciNovo.UbaciZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.FormState", naziv), forma.WindowState);

            // snimaj stanje pozicije prozora  ukoliko nije maksimizovan na ceo ekran !!!! ----  - inače bi svaki put updateovali te parametre sa 0,0
            if (forma.WindowState != FormWindowState.Maximized)
            {
                Program.podaciNovo.UbaciZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.PozicijaX", naziv), forma.Left);
                Program.podaciNovo.UbaciZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.PozicijaY", naziv), forma.Top);
                Program.podaciNovo.UbaciZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.Visina", naziv), forma.Height);
                Program.podaciNovo.UbaciZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}.Sirina", naziv), forma.Width);
            }
        }

    }
}
