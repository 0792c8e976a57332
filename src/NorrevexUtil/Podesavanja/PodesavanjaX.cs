/*
 * Shows settings pages by title in a list and hosts the chosen one in a panel. Each page is built
 * from its factory only when first chosen, gets the current Parametri, loads its settings and is
 * kept. Switching back therefore shows the same page with its unsaved edits. Snimi saves every
 * page opened so far. PrenesiPodesavanjaRMP works apart from the pages: it reads program-level
 * settings from Program.podaciNovo into the caller's variables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil.Podesavanja
{
    /// <summary>
    /// The settings dialog: a list of settings pages; the chosen page is shown beside it, and
    /// "Snimi" saves every page that was opened.
    /// </summary>
    public class PodesavanjaX : Form
    {
        private readonly string ConnectionString;
        private readonly string Korisnik;
        private readonly string ImePrograma;
        private readonly ulong TipPrograma;
        /// <summary>
        /// Factories keyed by the title shown in the list; a page object is made only when its
        /// title is first chosen.
        /// </summary>
        private readonly Dictionary<string, Func<PodesavanjaOsnovnaKontrola>> stranice = new Dictionary<string, Func<PodesavanjaOsnovnaKontrola>>();
        /// <summary>
        /// Pages already made, by title; these are the ones Snimi saves.
        /// </summary>
        private readonly Dictionary<string, PodesavanjaOsnovnaKontrola> otvoreneStranice = new Dictionary<string, PodesavanjaOsnovnaKontrola>();
        /// <summary>
        /// Last value given to Parametri, handed to each page as it is created.
        /// </summary>
        private object[] parametri;

        private System.ComponentModel.IContainer components = null;
        private ListBox listBoxStranice;
        private Panel panelStranica;
        private Button buttonSnimi;
        private Button buttonZatvori;

        public PodesavanjaX(string ConnectionString, string Korisnik, string ImePrograma, ulong TipPrograma)
        {
            this.ConnectionString = ConnectionString;
            this.Korisnik = Korisnik;
            this.ImePrograma = ImePrograma;
            this.TipPrograma = TipPrograma;
            InitializeComponent();
            // Each page saves itself with its own buttons too; Plate and "Prodajne cene i
            // količine" close this dialog from theirs.
            stranice.Add("Operateri", () => new PodesavanjaOperateri(ConnectionString, Korisnik));
            stranice.Add("Prodajne cene i količine", () => new PodesavanjaProdajneCeneKolicine(this, ConnectionString, Korisnik));
            stranice.Add("Plate", () => new Plate(this));
            // The list is filled after the factories are registered, since its titles are the
            // dictionary's keys.
            listBoxStranice.Items.AddRange(new List<string>(stranice.Keys).ToArray());
        }

        /// <summary>
        /// Parameters handed to the page chosen with IzaberiPodesavanje.
        /// </summary>
        public object[] Parametri
        {
            set
            {
                parametri = value;
                // The panel holds at most one page, the one shown; other pages already opened keep
                // the parameters they had.
                if (panelStranica.Controls.Count > 0)
                    ((PodesavanjaOsnovnaKontrola)panelStranica.Controls[0]).Parametri = value;
            }
        }

        public void IzaberiPodesavanje(string podesavanje)
        {
            // Selecting the title raises SelectedIndexChanged, which opens or shows that page;
            // setting Parametri before this call lets a new page have them before
            // UcitajPodesavanja runs.
            listBoxStranice.SelectedItem = podesavanje;
        }

        private void listBoxStranice_SelectedIndexChanged(object sender, EventArgs e)
        {
            string naziv = listBoxStranice.SelectedItem as string;
            // With no selection SelectedItem is null, and the panel keeps whatever page it shows.
            if (naziv == null)
                return;
            PodesavanjaOsnovnaKontrola stranica;
            if (!otvoreneStranice.TryGetValue(naziv, out stranica))
            {
                stranica = stranice[naziv]();
                stranica.Dock = DockStyle.Fill;
                stranica.Parametri = parametri;
                stranica.UcitajPodesavanja();
                otvoreneStranice.Add(naziv, stranica);
            }
            // Clear only removes the previous page from the panel; it is not disposed and stays in
            // otvoreneStranice for Snimi.
            panelStranica.Controls.Clear();
            panelStranica.Controls.Add(stranica);
        }

        private void buttonSnimi_Click(object sender, EventArgs e)
        {
            // Pages never opened are not saved; if a page throws, the pages after it are not saved
            // and the dialog stays open.
            foreach (PodesavanjaOsnovnaKontrola stranica in otvoreneStranice.Values)
                stranica.SnimiPodesavanja();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Copies the stored program settings into the caller's variables.
        /// </summary>
        public void PrenesiPodesavanjaRMP(ref Color BojaOtkljucanihFaktura, ref Color BojaZakljucanihFaktura, ref Color BojaPredracuna, ref long TipSifriranja, ref NabavneCene TipNabavnihCena,
            ref Color BojaKontaSaKnjizenjem, ref bool StampatiDatumStampeFuter, ref ProdajneCeneKolicine ReagovanjaNaPromeneProdajneCene, ref ProdajneCeneKolicine ReagovanjaNaPromeneProdajneCeneUsluga,
            ref ProdajneCeneKolicine ReagovanjaNaPromeneKolicine, ref int DuzinaAnalitikePoslovnihPartnera)
        {
            // Colors are stored as ARGB integers, e.g. the White default is -1. Enum settings are
            // stored as member names and parsed back with Enum.Parse, which throws on a name the
            // enum lacks. Every ref argument is overwritten.
            Podesavanja_programa p = Program.podaciNovo;
            BojaOtkljucanihFaktura = Color.FromArgb(Convert.ToInt32(p.CitajZaSveKorisnikeNaNivouPrograma("Boja otkljucanih faktura", Color.White.ToArgb())));
            BojaZakljucanihFaktura = Color.FromArgb(Convert.ToInt32(p.CitajZaSveKorisnikeNaNivouPrograma("Boja zakljucanih faktura", Color.LightGray.ToArgb())));
            BojaPredracuna = Color.FromArgb(Convert.ToInt32(p.CitajZaSveKorisnikeNaNivouPrograma("Boja predracuna", Color.LightYellow.ToArgb())));
            BojaKontaSaKnjizenjem = Color.FromArgb(Convert.ToInt32(p.CitajZaSveKorisnikeNaNivouPrograma("Boja konta sa knjizenjem", Color.LightGreen.ToArgb())));
            TipSifriranja = Convert.ToInt64(p.CitajZaSveKorisnikeNaNivouPrograma("Tip sifriranja", 0));
            TipNabavnihCena = (NabavneCene)Enum.Parse(typeof(NabavneCene), p.CitajZaSveKorisnikeNaNivouPrograma("Tip nabavnih cena", NabavneCene.PoslednjaNabavnaCena).ToString());
            StampatiDatumStampeFuter = RMPCSharpMySql.Program.BezbedanBool(p.CitajZaSveKorisnikeNaNivouPrograma("Stampati datum stampe u futeru", false));
            ReagovanjaNaPromeneProdajneCene = (ProdajneCeneKolicine)Enum.Parse(typeof(ProdajneCeneKolicine), p.CitajZaSveKorisnikeNaNivouPrograma("Reagovanja na promene prodajne cene", "NeDozvoliti").ToString());
            ReagovanjaNaPromeneProdajneCeneUsluga = (ProdajneCeneKolicine)Enum.Parse(typeof(ProdajneCeneKolicine), p.CitajZaSveKorisnikeNaNivouPrograma("Reagovanja na promene prodajne cene usluga", "NeDozvoliti").ToString());
            ReagovanjaNaPromeneKolicine = (ProdajneCeneKolicine)Enum.Parse(typeof(ProdajneCeneKolicine), p.CitajZaSveKorisnikeNaNivouPrograma("Reagovanja na promene kolicine", "NeDozvoliti").ToString());
            DuzinaAnalitikePoslovnihPartnera = Convert.ToInt32(p.CitajZaSveKorisnikeNaNivouPrograma("Duzina analitike poslovnih partnera", 5));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Snimi has no DialogResult of its own and closes the dialog only through its handler;
        /// Zatvori is the Cancel button and saves nothing.
        /// </summary>
        private void InitializeComponent()
        {
            listBoxStranice = new ListBox();
            panelStranica = new Panel();
            buttonSnimi = new Button();
            buttonZatvori = new Button();
            SuspendLayout();
            //
            // listBoxStranice
            //
            listBoxStranice.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            listBoxStranice.Location = new Point(12, 12);
            listBoxStranice.Name = "listBoxStranice";
            listBoxStranice.Size = new Size(180, 420);
            listBoxStranice.SelectedIndexChanged += listBoxStranice_SelectedIndexChanged;
            //
            // panelStranica
            //
            panelStranica.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelStranica.Location = new Point(200, 12);
            panelStranica.Name = "panelStranica";
            panelStranica.Size = new Size(560, 420);
            //
            // buttonSnimi
            //
            buttonSnimi.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSnimi.Location = new Point(584, 440);
            buttonSnimi.Name = "buttonSnimi";
            buttonSnimi.Size = new Size(85, 25);
            buttonSnimi.Text = "Snimi";
            buttonSnimi.Click += buttonSnimi_Click;
            //
            // buttonZatvori
            //
            buttonZatvori.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonZatvori.DialogResult = DialogResult.Cancel;
            buttonZatvori.Location = new Point(675, 440);
            buttonZatvori.Name = "buttonZatvori";
            buttonZatvori.Size = new Size(85, 25);
            buttonZatvori.Text = "Zatvori";
            //
            // PodesavanjaX
            //
            CancelButton = buttonZatvori;
            ClientSize = new Size(772, 477);
            Controls.Add(listBoxStranice);
            Controls.Add(panelStranica);
            Controls.Add(buttonSnimi);
            Controls.Add(buttonZatvori);
            MinimumSize = new Size(600, 400);
            Name = "PodesavanjaX";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Podešavanja";
            ResumeLayout(false);
        }
    }
}
