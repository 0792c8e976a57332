/*
 * A confirmation dialog that sends the grid rows the user selected to a fiscal device as its
 * article list. On load it gets the device from FunkcijeBaze.InicijalizacijaFiskalnogUredjaja and
 * fills the label templates with the device name, the row count and an estimated duration. The
 * confirm button and the parameters group stay enabled only for the "HCP Register" device with at
 * least one real row selected. On confirm it recomputes the estimate, passes the rows to the
 * device's OdstampajKomandu, shows a message if that returns false, and closes.
 */
using System.Windows.Forms;
using System.Data;
using System;
using System.ComponentModel;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Kasa
{
    public class PotvrdaUbacivanjaArtikalaUKasu : Form
    {
        #region Deklaracije
            /// <summary>
            /// Set only in the Load handler, while IzracunajProcenjenoVreme and UradiUbacivanje
            /// read its members, so both rely on Load having run first.
            /// </summary>
            private IFiskalniUredjaj FiskalniUredjaj;
            private DataGridViewSelectedRowCollection izabraniRedovi;

        #endregion

        #region Konstruktor

            private System.ComponentModel.IContainer components;
            private GroupBox groupBoxOpis;
            private GroupBox groupBoxParametri;
            private Label labelOpis;
            private Button buttonDA;
            private Button buttonNe;
            /// <summary>
            /// The initializer is replaced by the constructor argument, so the value passed in is
            /// the one kept.
            /// </summary>
            private string ConnectionString = Program.ConnectionString;
            private Label labelParametri;
            /// <summary>
            /// Written through the ref argument during initialization and then compared with "HCP
            /// Register" to decide whether insertion is allowed.
            /// </summary>
            private string IzabraniUredjaj = string.Empty;
            private Label labelBrojArtikala;
            private Label labelProcenjenoVreme;
            private ProgressBar progressBar1;
            private BackgroundWorker backgroundWorkerCitanjeIzKase = new BackgroundWorker();

            public PotvrdaUbacivanjaArtikalaUKasu(string ConnectionString, DataGridViewSelectedRowCollection izabraniRedovi)
            {
                this.izabraniRedovi = izabraniRedovi;
                InitializeComponent();
                this.ConnectionString = ConnectionString;
            }

        #endregion

        #region Load

            private void PotvrdaUbacivanjaArtikalaUKasu_Load(object sender, EventArgs e)
            {
                backgroundWorkerCitanjeIzKase.WorkerReportsProgress = true;
                backgroundWorkerCitanjeIzKase.WorkerSupportsCancellation = true;
                backgroundWorkerCitanjeIzKase.DoWork += new DoWorkEventHandler(backgroundWorkerCitanjeIzKase_DoWork);
                backgroundWorkerCitanjeIzKase.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerCitanjeIzKase_ProgressChanged);
                backgroundWorkerCitanjeIzKase.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerCitanjeIzKase_RunWorkerCompleted);

                FiskalniUredjaj = FunkcijeBaze.InicijalizacijaFiskalnogUredjaja(ref IzabraniUredjaj);

                string MaksimalniBrojArtikalaSrc = string.Empty;
                // The note is built only when the selection exceeds the device maximum; otherwise
                // it stays empty and adds nothing to the description.
                if(izabraniRedovi.Count > FiskalniUredjaj.MAKSIMALNI_BROJ_ARTIKALA)
                    MaksimalniBrojArtikalaSrc = string.Format("\r\n\r\nMaksimalni broj artikala u fiskalnom uređaju je {0}, stoga od obeleženih artikala biće uzet u obzi samo prvih {0} artikala.\r\n", FiskalniUredjaj.MAKSIMALNI_BROJ_ARTIKALA);
                // Fills the format placeholders of the resource text with the device name and the
                // optional note; this runs before the checks below, which may replace the whole
                // text.
                labelOpis.Text = string.Format(labelOpis.Text, IzabraniUredjaj, MaksimalniBrojArtikalaSrc);

                #region ako nije HCP
                // Any other device gets a fixed message in place of the formatted description, and
                // the confirm button is disabled.
                if (!IzabraniUredjaj.Equals("HCP Register"))
                {
                    buttonDA.Enabled = false;
                    labelOpis.Text = "Izabrana opcija trenutno je podržana samo uz fiskalni uređaj \"HCP\".";
                }
                #endregion

                labelBrojArtikala.Text = string.Format(labelBrojArtikala.Text, izabraniRedovi.Count);
                IzracunajProcenjenoVreme();

                #region ako je samo 1 selektovan a isRowNew
                // True when nothing is selected, or when the single selected row is the grid's
                // new-row placeholder. For example, Count 1 with IsNewRow true disables the
                // button. Checking Enabled first keeps the device message from being overwritten.
                if (buttonDA.Enabled && izabraniRedovi.Count<=1 && !(izabraniRedovi.Count.Equals(1) && !izabraniRedovi[0].IsNewRow))
                {
                    buttonDA.Enabled = false;
                    labelOpis.Text = "Niste izabrali (selektovali) artikle za ubacivanje.\r\n\r\nNakon zatvaranje ove forme izaberite redove artikala koje zelite ubaciti u kasu pokušajte ponovo.";
                }
                #endregion
                
                // The parameters group follows whatever the checks above decided for the confirm
                // button.
                groupBoxParametri.Enabled = buttonDA.Enabled;

            }

            private void backgroundWorkerCitanjeIzKase_DoWork(object sender, DoWorkEventArgs e)
            {

            }

            private void backgroundWorkerCitanjeIzKase_ProgressChanged(object sender, ProgressChangedEventArgs e)
            {
                // UserState must be an object array of two TimeSpan values, elapsed time first and
                // remaining time second; any other shape throws on the casts.
                object[] Paketi = (object[])e.UserState; //Object[] { (TimeSpan)Ostalo, (TimeSpan)SatiMinutiSekunde }
                TimeSpan Ostalo = ((TimeSpan)Paketi[0]);
                TimeSpan SatiMinutiSekunde = ((TimeSpan)Paketi[1]);
                labelProcenjenoVreme.Text = string.Format("Proteklo vreme: {0:00}h {1:00}m {2:00}s; Procenjeno preostalo vreme: {3:00}h {4:00}m {5:00}s", Ostalo.Hours, Ostalo.Minutes, Ostalo.Seconds, SatiMinutiSekunde.Hours, SatiMinutiSekunde.Minutes, SatiMinutiSekunde.Seconds);
                // The percentage must lie within the bar's Minimum and Maximum, or the assignment
                // throws.
                progressBar1.Value = e.ProgressPercentage;
            }

            /// <summary>
            /// Hides and resets the bar, restores the form and cursor, then closes the dialog.
            /// </summary>
            private void backgroundWorkerCitanjeIzKase_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                progressBar1.Visible = false;
                progressBar1.Value = 0;
                labelProcenjenoVreme.Text = "Završeno.";
                Enabled = true;
                Cursor = Cursors.Default;
                Refresh();
                Close();
            }

            /// <summary>
            /// Multiplies the row count by the device's per-article time in milliseconds. For
            /// example, 250 rows at 400 ms is 100000 ms, shown as "1 m 40 s". Once a larger unit
            /// appears, every smaller one is printed even when zero, so 3600000 ms gives "1 h 0 m 0
            /// s".
            /// </summary>
            private TimeSpan IzracunajProcenjenoVreme()
            {
                string ProbnaProcenaVremena = string.Empty;
                TimeSpan SatiMinutiSekunde = new TimeSpan(0);

                SatiMinutiSekunde = TimeSpan.FromMilliseconds(izabraniRedovi.Count * FiskalniUredjaj.JEDINICNO_VREME_CITANJA_ARTIKLA);

                if (!SatiMinutiSekunde.Days.Equals(0))
                    ProbnaProcenaVremena = ProbnaProcenaVremena + string.Format("{0} d ", SatiMinutiSekunde.Days.ToString());
                if (!string.IsNullOrEmpty(ProbnaProcenaVremena) || !SatiMinutiSekunde.Hours.Equals(0))
                    ProbnaProcenaVremena = ProbnaProcenaVremena + string.Format("{0} h ", SatiMinutiSekunde.Hours.ToString());
                if (!string.IsNullOrEmpty(ProbnaProcenaVremena) || !SatiMinutiSekunde.Minutes.Equals(0))
                    ProbnaProcenaVremena = ProbnaProcenaVremena + string.Format("{0} m ", SatiMinutiSekunde.Minutes.ToString());
                if (!string.IsNullOrEmpty(ProbnaProcenaVremena) || !SatiMinutiSekunde.Seconds.Equals(0))
                    ProbnaProcenaVremena = ProbnaProcenaVremena + string.Format("{0} s", SatiMinutiSekunde.Seconds.ToString());
                // A nonzero total under one second is rounded up to "1 s"; a zero total leaves
                // only the prefix.
                if (string.IsNullOrEmpty(ProbnaProcenaVremena))
                    if(!SatiMinutiSekunde.Milliseconds.Equals(0))
                        ProbnaProcenaVremena = ProbnaProcenaVremena + "1 s";
                labelProcenjenoVreme.Text = string.Format("Procenjeno vreme: {0}", ProbnaProcenaVremena);
                return SatiMinutiSekunde;
            }

        #endregion

        #region Klik

            /// <summary>
            /// The wait cursor is set and the form refreshed before the call, which runs on the UI
            /// thread and blocks the form until the device call returns.
            /// </summary>
            private void buttonDA_Click(object sender, EventArgs e)
            {
                Cursor = Cursors.WaitCursor;
                Refresh();
                UradiUbacivanje(IzracunajProcenjenoVreme());
                Cursor = Cursors.Default;
                Close();
            }

            private bool UradiUbacivanje(TimeSpan procenjenoVreme)
            {
                bool Rezultat = true;
                System.Data.DataTable FiskalniUredjaj_tabela;
                
                // The selected rows go to the device as the single element of the argument array;
                // the table returned through out is not read here.
                if (!this.FiskalniUredjaj.OdstampajKomandu(MoguceKomande.SifrarnikArtikalaUKasu, out FiskalniUredjaj_tabela, new object[]{ izabraniRedovi }))
                {
                    MessageBox.Show("Nije uspelo ubacivanje artikala.", "Obaveštenje...");
                }

                return Rezultat;
            }

        #endregion

        #region Dispose

            /// <summary>
            /// Releases the designer container's components before the base form cleans up.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                    components.Dispose();

                base.Dispose(disposing);
            }

        #endregion

        #region InitializeComponent

            /// <summary>
            /// The confirm button carries DialogResult.OK and the cancel button is the form's
            /// CancelButton, so Esc also dismisses the dialog. Label texts containing {0} are
            /// templates that the Load handler formats.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PotvrdaUbacivanjaArtikalaUKasu));
                this.groupBoxOpis = new GroupBox();
                this.labelOpis = new Label();
                this.groupBoxParametri = new GroupBox();
                this.labelBrojArtikala = new Label();
                this.labelParametri = new Label();
                this.buttonDA = new Button();
                this.buttonNe = new Button();
                this.labelProcenjenoVreme = new Label();
            this.progressBar1 = new ProgressBar();
                this.groupBoxOpis.SuspendLayout();
                this.groupBoxParametri.SuspendLayout();
                this.SuspendLayout();
                // 
                // groupBoxOpis
                // 
                this.groupBoxOpis.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
                this.groupBoxOpis.Controls.Add(this.labelOpis);
                this.groupBoxOpis.Location = new System.Drawing.Point(12, 12);
                this.groupBoxOpis.Name = "groupBoxOpis";
                this.groupBoxOpis.Size = new System.Drawing.Size(454, 131);
                this.groupBoxOpis.TabIndex = 0;
                this.groupBoxOpis.TabStop = false;
                this.groupBoxOpis.Text = "Opis";
                // 
                // labelOpis
                // 
                this.labelOpis.Dock=DockStyle.Fill;
                this.labelOpis.Location = new System.Drawing.Point(3, 16);
                this.labelOpis.Name = "labelOpis";
                this.labelOpis.Size = new System.Drawing.Size(448, 112);
                this.labelOpis.TabIndex = 0;
                this.labelOpis.Text = resources.GetString("labelOpis.Text");
                this.labelOpis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // groupBoxParametri
                // 
                this.groupBoxParametri.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
                this.groupBoxParametri.Controls.Add(this.labelProcenjenoVreme);
                this.groupBoxParametri.Controls.Add(this.labelBrojArtikala);
                this.groupBoxParametri.Controls.Add(this.labelParametri);
                this.groupBoxParametri.Location = new System.Drawing.Point(9, 149);
                this.groupBoxParametri.Name = "groupBoxParametri";
                this.groupBoxParametri.Size = new System.Drawing.Size(454, 165);
                this.groupBoxParametri.TabIndex = 1;
                this.groupBoxParametri.TabStop = false;
                this.groupBoxParametri.Text = "Parametri";
                // 
                // labelBrojArtikala
                // 
                this.labelBrojArtikala.AutoSize = true;
                this.labelBrojArtikala.Location = new System.Drawing.Point(6, 109);
                this.labelBrojArtikala.Name = "labelBrojArtikala";
                this.labelBrojArtikala.Size = new System.Drawing.Size(127, 13);
                this.labelBrojArtikala.TabIndex = 3;
                this.labelBrojArtikala.Text = "Broj izabranih artikala: {0}";
                // 
                // labelParametri
                // 
                this.labelParametri.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
                this.labelParametri.Location = new System.Drawing.Point(6, 16);
                this.labelParametri.Name = "labelParametri";
                this.labelParametri.Size = new System.Drawing.Size(442, 106);
                this.labelParametri.TabIndex = 0;
                this.labelParametri.Text = resources.GetString("labelParametri.Text");
                // 
                // buttonDA
                // 
                this.buttonDA.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                this.buttonDA.DialogResult = DialogResult.OK;
                this.buttonDA.Location = new System.Drawing.Point(310, 320);
                this.buttonDA.Name = "buttonDA";
                this.buttonDA.Size = new System.Drawing.Size(75, 23);
                this.buttonDA.TabIndex = 2;
                this.buttonDA.Text = "&U redu";
                this.buttonDA.UseVisualStyleBackColor = true;
                this.buttonDA.Click += new System.EventHandler(this.buttonDA_Click);
                // 
                // buttonNe
                // 
                this.buttonNe.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                this.buttonNe.DialogResult = DialogResult.Cancel;
                this.buttonNe.Location = new System.Drawing.Point(391, 320);
                this.buttonNe.Name = "buttonNe";
                this.buttonNe.Size = new System.Drawing.Size(75, 23);
                this.buttonNe.TabIndex = 3;
                this.buttonNe.Text = "&Odustani";
                this.buttonNe.UseVisualStyleBackColor = true;
                // 
                // labelProcenjenoVreme
                // 
                this.labelProcenjenoVreme.AutoSize = true;
                this.labelProcenjenoVreme.Location = new System.Drawing.Point(6, 143);
                this.labelProcenjenoVreme.Name = "labelProcenjenoVreme";
                this.labelProcenjenoVreme.Size = new System.Drawing.Size(130, 13);
                this.labelProcenjenoVreme.TabIndex = 5;
                this.labelProcenjenoVreme.Text = "Procenjeno vreme čitanja:";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
                this.progressBar1.Location = new System.Drawing.Point(12, 320);
                this.progressBar1.Name = "progressBar1";
                this.progressBar1.Size = new System.Drawing.Size(194, 23);
                this.progressBar1.TabIndex = 4;
                this.progressBar1.Visible = false;
                // 
                // PotvrdaUbacivanjaArtikalaUKasu
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = AutoScaleMode.Font;
                this.CancelButton = this.buttonNe;
                this.ClientSize = new System.Drawing.Size(478, 355);
                this.Controls.Add(this.progressBar1);
                this.Controls.Add(this.buttonNe);
                this.Controls.Add(this.buttonDA);
                this.Controls.Add(this.groupBoxParametri);
                this.Controls.Add(this.groupBoxOpis);
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Name = "PotvrdaUbacivanjaArtikalaUKasu";
                this.Text = "Potvrda ubacivanja artikala u kasu";
                this.Load += new System.EventHandler(this.PotvrdaUbacivanjaArtikalaUKasu_Load);
                this.groupBoxOpis.ResumeLayout(false);
                this.groupBoxParametri.ResumeLayout(false);
                this.groupBoxParametri.PerformLayout();
                this.ResumeLayout(false);
            }

        #endregion
    }
}
