// Stand-in for the Crystal Reports viewer (CrystalDecisions.Windows.Forms.CrystalReportViewer),
// which can't be had here. It renders no layout: it shows the report plainly, its parameter values
// and one grid per table of its data source, so that a print can be seen and checked.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly Label naslov = new Label();
        private readonly SplitContainer podela = new SplitContainer();
        private readonly TreeView stablo = new TreeView();
        private readonly TabControl kartice = new TabControl();
        private object reportSource;
        private int zoom = 100;

        public CrystalReportViewer()
        {
            naslov.Dock = DockStyle.Top;
            naslov.AutoSize = false;
            naslov.Height = 24;
            naslov.TextAlign = ContentAlignment.MiddleLeft;
            stablo.Dock = DockStyle.Fill;
            stablo.HideSelection = false;
            stablo.AfterSelect += (s, e) => { if (e.Node.Tag is TabPage) kartice.SelectedTab = (TabPage)e.Node.Tag; };
            kartice.Dock = DockStyle.Fill;
            podela.Dock = DockStyle.Fill;
            podela.Size = new Size(800, 576);
            podela.FixedPanel = FixedPanel.Panel1;
            podela.Panel1.Controls.Add(stablo);
            podela.Panel2.Controls.Add(kartice);
            podela.SplitterDistance = 180;
            Controls.Add(podela);
            Controls.Add(naslov);
            Size = new Size(800, 600);
        }

        /// <summary>
        /// The report shown (a ReportDocument).
        /// </summary>
        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                if (IsHandleCreated)
                    Prikazi();
            }
        }

        /// <summary>
        /// Shows the tree of what the report holds (parameters and tables) at the left.
        /// </summary>
        public bool DisplayGroupTree
        {
            get { return !podela.Panel1Collapsed; }
            set { podela.Panel1Collapsed = !value; }
        }

        /// <summary>
        /// 1 (page width) and 2 (whole page) fit the grids to the window; another value is a
        /// percentage of the font size.
        /// </summary>
        public void Zoom(int zoomLevel)
        {
            zoom = zoomLevel;
            if (IsHandleCreated)
                Prikazi();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Shown as it is when the window opens: the callers set parameters after handing the
            // report over.
            Prikazi();
        }

        private void Prikazi()
        {
            kartice.TabPages.Clear();
            stablo.Nodes.Clear();
            ReportDocument izvestaj = reportSource as ReportDocument;
            if (izvestaj == null)
            {
                naslov.Text = "Nema štampe.";
                return;
            }
            naslov.Text = izvestaj.FileName != null
                ? "Korisnički obrazac " + izvestaj.FileName + " (izgled se ne iscrtava; prikazani su podaci štampe)"
                : "Štampa " + izvestaj.GetType().FullName + " (izgled se ne iscrtava; prikazani su podaci štampe)";
            TreeNode koren = stablo.Nodes.Add(izvestaj.GetType().Name);

            DataTable parametri = new DataTable("Parametri");
            parametri.Columns.Add("Parametar");
            parametri.Columns.Add("Vrednost");
            foreach (ParameterFieldDefinition p in izvestaj.DataDefinition.ParameterFields)
                parametri.Rows.Add(p.Name, p.HasCurrentValue ? Convert.ToString(p.CurrentValue) : "(nije zadat)");
            DodajKarticu(koren, "Parametri", parametri);

            if (izvestaj.DataSource != null)
                foreach (DataTable tabela in izvestaj.DataSource.Tables)
                    if (tabela.Columns.Count > 0)
                        DodajKarticu(koren, string.Format("{0} ({1})", tabela.TableName, tabela.Rows.Count), tabela);
            koren.Expand();
        }

        private void DodajKarticu(TreeNode koren, string naziv, DataTable tabela)
        {
            DataGridView mreza = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = zoom == 1 || zoom == 2 ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.AllCells,
                DataSource = tabela
            };
            if (zoom > 2)
                mreza.Font = new Font(Font.FontFamily, Font.Size * zoom / 100f);
            // Bytes that are no picture (a logo column) show empty instead of raising an error.
            mreza.DataError += (s, e) => e.ThrowException = false;
            TabPage kartica = new TabPage(naziv);
            kartica.Controls.Add(mreza);
            kartice.TabPages.Add(kartica);
            koren.Nodes.Add(new TreeNode(naziv) { Tag = kartica });
        }
    }
}
