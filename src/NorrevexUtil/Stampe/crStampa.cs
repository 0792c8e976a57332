using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil.Stampe
{
    /// <summary>
    /// The print preview: a window with the report in a CrystalReportViewer. It fills the firm's
    /// header (levo*), the page-number format and the copyright year into the report where the
    /// layout has those parameters; the caller sets the document's own parameters and shows it.
    /// </summary>
    public class crStampa : Form
    {
        private System.ComponentModel.IContainer components = null;
        public CrystalReportViewer crystalReportViewer1;

        public crStampa(ReportDocument izvestaj, string connStr, bool stampatiDatum)
            : this(true, izvestaj, connStr, stampatiDatum, false)
        {
        }

        public crStampa(bool levoPodaciKorisnikaJeVlasnik, ReportDocument izvestaj, string connStr, bool stampatiDatum)
            : this(levoPodaciKorisnikaJeVlasnik, izvestaj, connStr, stampatiDatum, false)
        {
        }

        /// <summary>
        /// levoPodaciKorisnikaJeVlasnik: the header speaks for the program's user; it is taken from
        /// Program.levoPodaciKorisnika, the session firm's data, either way. stampatiDatum puts the
        /// time of printing into the page-number line. saRabatom is settled by the layout the caller
        /// chose.
        /// </summary>
        public crStampa(bool levoPodaciKorisnikaJeVlasnik, ReportDocument izvestaj, string connStr, bool stampatiDatum, bool saRabatom)
        {
            InitializeComponent();
            PodesiZaglavlje(izvestaj, stampatiDatum);
            crystalReportViewer1.ReportSource = izvestaj;
        }

        private static void PodesiZaglavlje(ReportDocument izvestaj, bool stampatiDatum)
        {
            object[] levo = Program.levoPodaciKorisnika;
            PostaviAkoPostoji(izvestaj, "levoObveznik", levo[0]);
            PostaviAkoPostoji(izvestaj, "levoAdresa", levo[1]);
            PostaviAkoPostoji(izvestaj, "levoPIB", levo[2]);
            PostaviAkoPostoji(izvestaj, "levoSifraPoreskogObveznika", levo[4]);
            PostaviAkoPostoji(izvestaj, "levoSediste", levo[7]);
            PostaviAkoPostoji(izvestaj, "levoSifraDelatnosti", levo[8]);
            PostaviAkoPostoji(izvestaj, "FormatBrojStrane", "Strana {0} od {1}" + (stampatiDatum ? "   Štampano " + DateTime.Now.ToString("dd.MM.yyyy. HH:mm") : string.Empty));
            PostaviAkoPostoji(izvestaj, "NorrevexCopyrightGodina", RMPCSharpMySql.Program.GodinaCopyrighta);
        }

        /// <summary>
        /// A layout without this parameter refuses it; the header then goes without that line.
        /// </summary>
        private static void PostaviAkoPostoji(ReportDocument izvestaj, string parametar, object vrednost)
        {
            try { izvestaj.SetParameterValue(parametar, vrednost); }
            catch { }
        }

        /// <summary>
        /// Hands the report the pictures of slike (the firm's logo on the left) for its table
        /// "slike", as they are now.
        /// </summary>
        public void PodesiLogoLevo(ReportDocument izvestaj, DataSetCRStampe.slikeDataTable slike)
        {
            izvestaj.Database.Tables["slike"].SetDataSource(slike);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.Size = new System.Drawing.Size(984, 661);
            this.crystalReportViewer1.TabIndex = 0;
            // 
            // crStampa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "crStampa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Štampa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
