/*
 * Lets the user write one email in a fixed dialog and send it over SMTP. The constructor takes the
 * subject and a ';'-separated attachment list. It keeps the paths in a private list for sending
 * and shows them in the list box. Posalji reads server, port and sender from program-wide
 * settings, then builds and sends the message synchronously. The click handler wraps that call,
 * reports the outcome and closes with OK only on success.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;

#endregion

namespace RMPCSharpMySql
{
    public class SlanjeMaila : Form
    {
        /// <summary>
        /// Message shown after a successful send. When it is null or empty, the handler falls back
        /// to "Poruka je poslata.", which is what the shorter constructor gets by passing
        /// string.Empty.
        /// </summary>
        private readonly string zahvalnica;
        private readonly string connectionString;
        private readonly string korisnik;
        private readonly string imePrograma;
        private readonly ulong tipPrograma;
        private readonly bool ugradjeniNalog;
        /// <summary>
        /// Trimmed attachment paths in the order given. Only the constructor fills it and Posalji
        /// reads it. It holds the same entries as listBoxPrilozi, duplicates included.
        /// </summary>
        private readonly List<string> prilozi = new List<string>();

        private System.ComponentModel.IContainer components;
        public TextBox ToTextBox;
        public TextBox BodyTextBox;
        private TextBox SubjectTextBox;
        private ListBox listBoxPrilozi;
        private Label labelZa;
        private Label labelNaslov;
        private Label labelPrilozi;
        private Label labelPoruka;
        private Button buttonPosalji;
        private Button buttonOdustani;

        public SlanjeMaila(string prilozi, string tip, string connectionString, string korisnik,
                           string imePrograma, ulong tipPrograma, bool ugradjeniNalog)
            : this(prilozi, tip, string.Empty, connectionString, korisnik, imePrograma, tipPrograma, ugradjeniNalog)
        {
        }

        /// <summary>
        /// InitializeComponent must run before SubjectTextBox and listBoxPrilozi are used below,
        /// because it is what creates those controls.
        /// </summary>
        public SlanjeMaila(string prilozi, string tip, string zahvalnica, string connectionString, string korisnik,
                           string imePrograma, ulong tipPrograma, bool ugradjeniNalog)
        {
            InitializeComponent();
            this.zahvalnica = zahvalnica;
            this.connectionString = connectionString;
            this.korisnik = korisnik;
            this.imePrograma = imePrograma;
            this.tipPrograma = tipPrograma;
            this.ugradjeniNalog = ugradjeniNalog;
            SubjectTextBox.Text = tip;
            // One path or several separated by ';'; null or empty means no attachments.
            if (!string.IsNullOrEmpty(prilozi))
            {
                // Example: "a.pdf; ;b.txt" splits into "a.pdf", " " and "b.txt".
                // RemoveEmptyEntries drops only zero-length pieces, so the blank one is caught by
                // the trim and length check, leaving a.pdf and b.txt.
                foreach (string p in prilozi.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string putanja = p.Trim();
                    if (putanja.Length > 0)
                    {
                        this.prilozi.Add(putanja);
                        listBoxPrilozi.Items.Add(putanja);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the message through the SMTP server of the program's settings.
        /// </summary>
        internal void Posalji()
        {
            // All three settings are read on every call rather than kept in the form. A port
            // setting that isn't numeric makes Convert.ToInt32 throw, and the click handler
            // reports that error.
            string server = Convert.ToString(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Slanje maila - SMTP server", "localhost"));
            int port = Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Slanje maila - SMTP port", 25));
            string posiljalac = Convert.ToString(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Slanje maila - posiljalac", "rmp@localhost"));

            using (MailMessage poruka = new MailMessage())
            {
                poruka.From = new MailAddress(posiljalac);
                foreach (string adresa in ToTextBox.Text.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (adresa.Trim().Length > 0)
                        poruka.To.Add(adresa.Trim());
                }
                poruka.Subject = SubjectTextBox.Text;
                poruka.Body = BodyTextBox.Text;
                foreach (string putanja in prilozi)
                {
                    // A path that no longer exists is skipped without error, so the message can go
                    // out with fewer attachments than the list box shows.
                    if (File.Exists(putanja))
                        poruka.Attachments.Add(new Attachment(putanja));
                }
                using (SmtpClient smtp = new SmtpClient(server, port))
                {
                    smtp.Send(poruka);
                }
            }
        }

        private void buttonPosalji_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Posalji();
                Cursor = Cursors.Default;

                MessageBox.Show(string.IsNullOrEmpty(zahvalnica) ? "Poruka je poslata." : zahvalnica, Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the form stays open with the user's input intact, so sending can be
                // retried. The exception is also logged under the running program's name.
                Cursor = Cursors.Default;
                MessageBox.Show("Poruka nije poslata:" + Environment.NewLine + Environment.NewLine + ex.Message, "Greška",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The attachment list box has SelectionMode None and no tab stop, so it only displays
        /// paths. Escape or Odustani closes with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelZa = new System.Windows.Forms.Label();
            this.ToTextBox = new System.Windows.Forms.TextBox();
            this.labelNaslov = new System.Windows.Forms.Label();
            this.SubjectTextBox = new System.Windows.Forms.TextBox();
            this.labelPrilozi = new System.Windows.Forms.Label();
            this.listBoxPrilozi = new System.Windows.Forms.ListBox();
            this.labelPoruka = new System.Windows.Forms.Label();
            this.BodyTextBox = new System.Windows.Forms.TextBox();
            this.buttonPosalji = new System.Windows.Forms.Button();
            this.buttonOdustani = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelZa
            // 
            this.labelZa.AutoSize = true;
            this.labelZa.Location = new System.Drawing.Point(12, 15);
            this.labelZa.Name = "labelZa";
            this.labelZa.Size = new System.Drawing.Size(23, 13);
            this.labelZa.TabIndex = 0;
            this.labelZa.Text = "Za:";
            // 
            // ToTextBox
            // 
            this.ToTextBox.Location = new System.Drawing.Point(80, 12);
            this.ToTextBox.Name = "ToTextBox";
            this.ToTextBox.Size = new System.Drawing.Size(392, 20);
            this.ToTextBox.TabIndex = 1;
            // 
            // labelNaslov
            // 
            this.labelNaslov.AutoSize = true;
            this.labelNaslov.Location = new System.Drawing.Point(12, 41);
            this.labelNaslov.Name = "labelNaslov";
            this.labelNaslov.Size = new System.Drawing.Size(44, 13);
            this.labelNaslov.TabIndex = 2;
            this.labelNaslov.Text = "Naslov:";
            // 
            // SubjectTextBox
            // 
            this.SubjectTextBox.Location = new System.Drawing.Point(80, 38);
            this.SubjectTextBox.Name = "SubjectTextBox";
            this.SubjectTextBox.Size = new System.Drawing.Size(392, 20);
            this.SubjectTextBox.TabIndex = 3;
            // 
            // labelPrilozi
            // 
            this.labelPrilozi.AutoSize = true;
            this.labelPrilozi.Location = new System.Drawing.Point(12, 67);
            this.labelPrilozi.Name = "labelPrilozi";
            this.labelPrilozi.Size = new System.Drawing.Size(38, 13);
            this.labelPrilozi.TabIndex = 4;
            this.labelPrilozi.Text = "Prilozi:";
            // 
            // listBoxPrilozi
            // 
            this.listBoxPrilozi.HorizontalScrollbar = true;
            this.listBoxPrilozi.Location = new System.Drawing.Point(80, 64);
            this.listBoxPrilozi.Name = "listBoxPrilozi";
            this.listBoxPrilozi.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxPrilozi.Size = new System.Drawing.Size(392, 56);
            this.listBoxPrilozi.TabIndex = 5;
            this.listBoxPrilozi.TabStop = false;
            // 
            // labelPoruka
            // 
            this.labelPoruka.AutoSize = true;
            this.labelPoruka.Location = new System.Drawing.Point(12, 129);
            this.labelPoruka.Name = "labelPoruka";
            this.labelPoruka.Size = new System.Drawing.Size(44, 13);
            this.labelPoruka.TabIndex = 6;
            this.labelPoruka.Text = "Poruka:";
            // 
            // BodyTextBox
            // 
            this.BodyTextBox.AcceptsReturn = true;
            this.BodyTextBox.Location = new System.Drawing.Point(80, 126);
            this.BodyTextBox.Multiline = true;
            this.BodyTextBox.Name = "BodyTextBox";
            this.BodyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.BodyTextBox.Size = new System.Drawing.Size(392, 150);
            this.BodyTextBox.TabIndex = 7;
            // 
            // buttonPosalji
            // 
            this.buttonPosalji.Location = new System.Drawing.Point(286, 286);
            this.buttonPosalji.Name = "buttonPosalji";
            this.buttonPosalji.Size = new System.Drawing.Size(90, 25);
            this.buttonPosalji.TabIndex = 8;
            this.buttonPosalji.Text = "Pošalji";
            this.buttonPosalji.UseVisualStyleBackColor = true;
            this.buttonPosalji.Click += new System.EventHandler(this.buttonPosalji_Click);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOdustani.Location = new System.Drawing.Point(382, 286);
            this.buttonOdustani.Name = "buttonOdustani";
            this.buttonOdustani.Size = new System.Drawing.Size(90, 25);
            this.buttonOdustani.TabIndex = 9;
            this.buttonOdustani.Text = "Odustani";
            this.buttonOdustani.UseVisualStyleBackColor = true;
            // 
            // SlanjeMaila
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOdustani;
            this.ClientSize = new System.Drawing.Size(484, 323);
            this.Controls.Add(this.buttonOdustani);
            this.Controls.Add(this.buttonPosalji);
            this.Controls.Add(this.BodyTextBox);
            this.Controls.Add(this.labelPoruka);
            this.Controls.Add(this.listBoxPrilozi);
            this.Controls.Add(this.labelPrilozi);
            this.Controls.Add(this.SubjectTextBox);
            this.Controls.Add(this.labelNaslov);
            this.Controls.Add(this.ToTextBox);
            this.Controls.Add(this.labelZa);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SlanjeMaila";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Slanje maila";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
