/*
 * Lets the user pick where a print job goes (LPT1, LPT2, a shared printer found through WMI, or a
 * file) and optionally a page range, and remembers the choice between runs. On Load the printer
 * list is filled first, and then the stored choice is applied to the controls. Each radio button's
 * handler writes its TabIndex into groupBoxDestinacija.Tag, and that value is saved as the
 * destination kind. Štampaj builds the LPTPort string and saves three settings; FormClosing may
 * then ask before an existing file is overwritten, and deletes it once the close goes ahead.
 * Odustani reloads the stored settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Management;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Generički dijalog za izbor opcije štampe 
    /// </summary>
    public class StampaMatricniDijalog : Form
    {
        private IContainer components;
        private GroupBox groupBoxDestinacija;
        private Button buttonDatoteka;
        private TextBox textBoxDatoteka;
        private RadioButton radioButtonDatoteka;
        private RadioButton radioButtonStampac;
        private RadioButton radioButtonLPT1;
        private Button buttonOK;
        private Button buttonCancel;
        private SaveFileDialog saveFileDialog1;
        private GroupBox groupBoxDatoteka;
        private GroupBox groupBoxStampac;
        private GroupBox groupBoxOpseg;
        private TextBox textBoxDo;
        private TextBox textBoxOd;
        private Label label2;
        private Label label1;
        private RadioButton radioButtonLPT2;
        private ComboBox comboBoxStampac;

        /// <summary>
        /// Common prefix of the three stored keys, which end in " - Vrsta", " - Stampac" and " -
        /// Datoteka".
        /// </summary>
        private string nazivPodesavanjaURegistry = "Stampa matricni dijalog";
        public string LPTPort
        {
            get { return lptport; }
            set { lptport = value; }
        }
        /// <summary>
        /// Destination chosen by Štampaj: "LPT1", "LPT2", the selected printer's share name, or the
        /// file path. It stays empty until OK is clicked.
        /// </summary>
        private string lptport = string.Empty;

        /// <summary>
        /// Postavlja/čita prvu zadatu stranu za štampu
        /// </summary>
        public int OdStrane
        {
            get
            {
                int vratiti = 0;
                // Empty or non-numeric text, or a number outside the int range, throws and is
                // swallowed, so "" or "2a" reads as 0.
                try
                {
                    vratiti = Convert.ToInt32(textBoxOd.Text);
                }
                catch { }
                return vratiti;
            }
            set
            {
                textBoxOd.Text = value.ToString();
            }
        }

        /// <summary>
        /// Postavlja/čita zadnju stranu za štampu
        /// </summary>
        public int DoStrane
        {
            get
            {
                int vratiti = 0;
                try
                {
                    vratiti = Convert.ToInt32(textBoxDo.Text); ;
                }
                catch { }
                return vratiti;
            }
            set
            {
                textBoxDo.Text = value.ToString();
            }
        }

        /// <summary>
        /// Static, so the value set by the last constructed dialog is what every instance's Load
        /// uses to show or hide the page range.
        /// </summary>
        private static bool menjaStrane = true;     // postavlja da li sme da se menja opseg strana
        /// <summary>
        /// Govori da li sme da se menja opseg strana (default.vrednost) ili ne
        /// </summary>
        public bool MenjaStrane
        {
            get { return menjaStrane; }
            set { menjaStrane = value; }
        }

        /// <summary>
        /// True means FormClosing asks before an existing file is overwritten. A pick from the save
        /// dialog clears it, and any key typed in the file box sets it again.
        /// </summary>
        private bool pitajDaLiPregazi = true;

        /// <summary>
        /// Konstruktor koji omogućava ili ne da se menja opseg strana
        /// </summary>
        /// <param name="menjaStrane">Da li sme da se menja opseg strana ili ne</param>
        public StampaMatricniDijalog(bool menjaStrane)
        {
            InitializeComponent();

            MenjaStrane = menjaStrane;

            // The designer checks LPT1 before attaching its CheckedChanged handler. Checking LPT2
            // and then LPT1 again makes that handler run and sets Tag to 0; otherwise Tag would
            // stay null until the user changes a button.
            radioButtonLPT2.Checked = true;
            radioButtonLPT1.Checked = true;

            textBoxDo.ReadOnly = !MenjaStrane;
            textBoxOd.ReadOnly = !MenjaStrane;
        }

        /// <summary>
        /// Osnovni konstruktor forme koji omogućava promenu opsega strana
        /// </summary>
        public StampaMatricniDijalog() : this(true) { }

        private void buttonDatoteka_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(saveFileDialog1.FileName))
            {
                textBoxDatoteka.Text = saveFileDialog1.FileName;
                pitajDaLiPregazi = false;    // ako je zadata datoteka, onda ne pitaj da li želimo pregaziti u CLosing-u tu datoteku
            }
        }

        private void radioButtonStampac_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck, so the printer list is enabled only while this
            // button is checked.
            groupBoxStampac.Enabled = ((RadioButton)sender).Checked;
            if (((RadioButton)sender).Checked)
            {
                // TabIndex is the stored code (LPT1 0, LPT2 1, printer 2, file 4) and matches the
                // switch in PostaviPodesavanje. Changing a TabIndex changes what is saved and read
                // back.
                groupBoxDestinacija.Tag = ((RadioButton)sender).TabIndex;
            }
        }

        private void radioButtonDatoteka_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxDatoteka.Enabled = ((RadioButton)sender).Checked;
            if (((RadioButton)sender).Checked)
            {
                groupBoxDestinacija.Tag = ((RadioButton)sender).TabIndex;
            }
        }

        // potvrđen izlaz iz forme, zapamti opcije štampe
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This runs before FormClosing, so the settings are saved even if the overwrite
            // question then keeps the dialog open. The next Štampaj does the same work again.
            if (radioButtonLPT1.Checked )
            {
                lptport = "LPT1";
            }
            if (radioButtonLPT2.Checked)
            {
                lptport = "LPT2";
            }
            if (radioButtonStampac.Checked)
            {
                // The items are strings; Convert keeps an empty list from throwing (Mono's
                // GetItemText(null) throws where .NET gives "").
                lptport = Convert.ToString(comboBoxStampac.SelectedItem);
            }
            if (radioButtonDatoteka.Checked)
            {
                lptport = textBoxDatoteka.Text;
            }

            ZapamtiPodesavanje();
        }

        private void NapuniListuStampaca()
        {
            comboBoxStampac.Items.Clear();

            // Without WMI (Mono throws NotImplementedException) the list stays empty instead of
            // aborting Load before the saved choice is shown.
            try
            {
            using (ManagementClass MgmtStampac = new ManagementClass("win32_printer"))
            {
                // Only shared printers are listed. A share on server "SRV" named "P1" becomes
                // "SRV\P1", and one without a ServerName becomes just "P1". Unshared printers
                // leave store empty and are skipped.
                foreach (ManagementObject baza in MgmtStampac.GetInstances())
                {
                    string store = "";  // naziv štampača

                    if ((bool)baza["Shared"])
                    {
                        store += !String.IsNullOrEmpty((string)baza["ServerName"]) ? baza["ServerName"] + @"\" : String.Empty;
                        store += baza["ShareName"];
                    }
                    if (!String.IsNullOrEmpty(store))
                    {
                        this.comboBoxStampac.Items.Add(store);
                    }
                }
            }
            }
            catch (Exception) { }

            if (comboBoxStampac.SelectedIndex < 0 && comboBoxStampac.Items.Count > 0)
            {
                comboBoxStampac.SelectedIndex = 0;
            }
        }

        private void StampaMatricniDijalog_Load(object sender, EventArgs e)
        {
            // The list must be filled before PostaviPodesavanje, which looks up the stored printer
            // name in it.
            NapuniListuStampaca();
            PostaviPodesavanje();

            groupBoxOpseg.Visible = menjaStrane;

        }

        private void StampaMatricniDijalog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No sets e.Cancel, which keeps the dialog open and also skips the delete
            // below.
            if (DialogResult == DialogResult.OK && radioButtonDatoteka.Checked && pitajDaLiPregazi)
            {
                if (File.Exists(textBoxDatoteka.Text))
                {
                    e.Cancel = !(MessageBox.Show("Izabrana datoteka postoji." + Environment.NewLine + Environment.NewLine + "Da li želite pregaziti postojeću datoteku?", "Upozorenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                }
            }

            // Only a confirmed print (OK) clears the old file; Odustani keeps it. A failed delete
            // is ignored.
            if (!e.Cancel && DialogResult == DialogResult.OK && radioButtonDatoteka.Checked)   // brisanje datoteke samo ako je zadato da se štampa u datoteku i ako nije prekinuto zatvaranje
            {
                if (File.Exists(textBoxDatoteka.Text))
                {
                    try
                    {
                        File.Delete(textBoxDatoteka.Text);
                    }
                    catch { }
                }
            }
        }

        private void ZapamtiPodesavanje()
        {
            // Tag holds the checked button's TabIndex as a boxed int; a null Tag would convert to
            // 0, which means LPT1.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("{0} - Vrsta", nazivPodesavanjaURegistry), Convert.ToInt32(groupBoxDestinacija.Tag));
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("{0} - Stampac", nazivPodesavanjaURegistry), Convert.ToString(comboBoxStampac.SelectedItem));
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("{0} - Datoteka", nazivPodesavanjaURegistry), textBoxDatoteka.Text);
        }

        private void PostaviPodesavanje()
        {
            textBoxDatoteka.Text = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("{0} - Datoteka", nazivPodesavanjaURegistry), string.Empty).ToString();

            // A missing value defaults to 0 (LPT1). A code without a case, such as 3, leaves the
            // currently checked button as it is.
            switch (Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("{0} - Vrsta", nazivPodesavanjaURegistry), 0)))
            {
                case 0:
                    radioButtonLPT1.Checked = true;
                    break;
                case 1:
                    radioButtonLPT2.Checked = true;
                    break;
                case 2:
                    radioButtonStampac.Checked = true;
                    break;
                case 4:
                    radioButtonDatoteka.Checked = true;
                    break;
            }
            
            // FindString matches the start of an item and ignores case. It gives -1 when nothing
            // matches, for example when the saved printer is no longer shared, and the check below
            // then falls back to the first entry.
            comboBoxStampac.SelectedIndex = comboBoxStampac.FindString(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("{0} - Stampac", nazivPodesavanjaURegistry), string.Empty).ToString());

            if (comboBoxStampac.SelectedIndex < 0 && comboBoxStampac.Items.Count > 0)
            {
                comboBoxStampac.SelectedIndex = 0;
            }
        }

        private void radioButtonLPT1_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                groupBoxDestinacija.Tag = ((RadioButton)sender).TabIndex;
            }
        }

        private void radioButtonLPT2_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                groupBoxDestinacija.Tag = ((RadioButton)sender).TabIndex;
            }
        }

        private void textBoxDatoteka_KeyUp(object sender, KeyEventArgs e)
        {
            // A typed key means the path may no longer be one confirmed by the save dialog, so the
            // overwrite question is asked again.
            pitajDaLiPregazi = true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Discards edits by reloading the stored settings. Nothing is saved, and because
            // DialogResult is Cancel, FormClosing deletes nothing.
            PostaviPodesavanje();
        }

        private void comboBoxStampac_KeyDown(object sender, KeyEventArgs e)
        {
            // Key codes for A–Z and 0–9 equal their character codes, so these keys are swallowed
            // and a printer name can't be typed, only chosen from the list.
            if (Char.IsLetterOrDigit((char)e.KeyCode))
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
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
        /// The printer and file groups start disabled and are enabled by their radio handlers.
        /// Štampaj and Odustani carry DialogResult OK and Cancel, so clicking either one closes the
        /// modal dialog; they are also the Enter and Esc buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StampaMatricniDijalog));
            this.groupBoxDestinacija = new GroupBox();
            this.radioButtonLPT2 = new RadioButton();
            this.groupBoxOpseg = new GroupBox();
            this.textBoxDo = new TextBox();
            this.textBoxOd = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.groupBoxDatoteka = new GroupBox();
            this.textBoxDatoteka = new TextBox();
            this.buttonDatoteka = new Button();
            this.groupBoxStampac = new GroupBox();
            this.comboBoxStampac = new ComboBox();
            this.radioButtonDatoteka = new RadioButton();
            this.radioButtonStampac = new RadioButton();
            this.radioButtonLPT1 = new RadioButton();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.groupBoxDestinacija.SuspendLayout();
            this.groupBoxOpseg.SuspendLayout();
            this.groupBoxDatoteka.SuspendLayout();
            this.groupBoxStampac.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDestinacija
            // 
            this.groupBoxDestinacija.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxDestinacija.Controls.Add(this.radioButtonLPT2);
            this.groupBoxDestinacija.Controls.Add(this.groupBoxOpseg);
            this.groupBoxDestinacija.Controls.Add(this.groupBoxDatoteka);
            this.groupBoxDestinacija.Controls.Add(this.groupBoxStampac);
            this.groupBoxDestinacija.Controls.Add(this.radioButtonDatoteka);
            this.groupBoxDestinacija.Controls.Add(this.radioButtonStampac);
            this.groupBoxDestinacija.Controls.Add(this.radioButtonLPT1);
            this.groupBoxDestinacija.Location = new Point(12, 12);
            this.groupBoxDestinacija.Name = "groupBoxDestinacija";
            this.groupBoxDestinacija.Size = new Size(418, 268);
            this.groupBoxDestinacija.TabIndex = 0;
            this.groupBoxDestinacija.TabStop = false;
            this.groupBoxDestinacija.Text = "Destinacija štampe";
            // 
            // radioButtonLPT2
            // 
            this.radioButtonLPT2.AutoSize = true;
            this.radioButtonLPT2.Location = new Point(110, 19);
            this.radioButtonLPT2.Name = "radioButtonLPT2";
            this.radioButtonLPT2.Size = new Size(51, 17);
            this.radioButtonLPT2.TabIndex = 1;
            this.radioButtonLPT2.Text = "LPT&2";
            this.radioButtonLPT2.UseVisualStyleBackColor = true;
            this.radioButtonLPT2.CheckedChanged += new EventHandler(this.radioButtonLPT2_CheckedChanged);
            // 
            // groupBoxOpseg
            // 
            this.groupBoxOpseg.Controls.Add(this.textBoxDo);
            this.groupBoxOpseg.Controls.Add(this.textBoxOd);
            this.groupBoxOpseg.Controls.Add(this.label2);
            this.groupBoxOpseg.Controls.Add(this.label1);
            this.groupBoxOpseg.Location = new Point(16, 204);
            this.groupBoxOpseg.Name = "groupBoxOpseg";
            this.groupBoxOpseg.Size = new Size(195, 52);
            this.groupBoxOpseg.TabIndex = 6;
            this.groupBoxOpseg.TabStop = false;
            this.groupBoxOpseg.Text = "Opseg strane za štampu";
            // 
            // textBoxDo
            // 
            this.textBoxDo.Location = new Point(130, 19);
            this.textBoxDo.Name = "textBoxDo";
            this.textBoxDo.Size = new Size(50, 20);
            this.textBoxDo.TabIndex = 3;
            // 
            // textBoxOd
            // 
            this.textBoxOd.Location = new Point(31, 19);
            this.textBoxOd.Name = "textBoxOd";
            this.textBoxOd.Size = new Size(50, 20);
            this.textBoxOd.TabIndex = 1;
            this.textBoxOd.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(105, 22);
            this.label2.Name = "label2";
            this.label2.Size = new Size(19, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "&do";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(19, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&od";
            // 
            // groupBoxDatoteka
            // 
            this.groupBoxDatoteka.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxDatoteka.Controls.Add(this.textBoxDatoteka);
            this.groupBoxDatoteka.Controls.Add(this.buttonDatoteka);
            this.groupBoxDatoteka.Enabled = false;
            this.groupBoxDatoteka.Location = new Point(16, 146);
            this.groupBoxDatoteka.Name = "groupBoxDatoteka";
            this.groupBoxDatoteka.Size = new Size(396, 52);
            this.groupBoxDatoteka.TabIndex = 5;
            this.groupBoxDatoteka.TabStop = false;
            // 
            // textBoxDatoteka
            // 
            this.textBoxDatoteka.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxDatoteka.Location = new Point(6, 19);
            this.textBoxDatoteka.Name = "textBoxDatoteka";
            this.textBoxDatoteka.Size = new Size(303, 20);
            this.textBoxDatoteka.TabIndex = 0;
            this.textBoxDatoteka.KeyUp += new KeyEventHandler(this.textBoxDatoteka_KeyUp);
            // 
            // buttonDatoteka
            // 
            this.buttonDatoteka.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonDatoteka.Location = new Point(315, 17);
            this.buttonDatoteka.Name = "buttonDatoteka";
            this.buttonDatoteka.Size = new Size(75, 23);
            this.buttonDatoteka.TabIndex = 1;
            this.buttonDatoteka.Text = "&Putanje";
            this.buttonDatoteka.UseVisualStyleBackColor = true;
            this.buttonDatoteka.Click += new EventHandler(this.buttonDatoteka_Click);
            // 
            // groupBoxStampac
            // 
            this.groupBoxStampac.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxStampac.Controls.Add(this.comboBoxStampac);
            this.groupBoxStampac.Enabled = false;
            this.groupBoxStampac.Location = new Point(16, 65);
            this.groupBoxStampac.Name = "groupBoxStampac";
            this.groupBoxStampac.Size = new Size(396, 52);
            this.groupBoxStampac.TabIndex = 3;
            this.groupBoxStampac.TabStop = false;
            // 
            // comboBoxStampac
            // 
            this.comboBoxStampac.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxStampac.FormattingEnabled = true;
            this.comboBoxStampac.Location = new Point(6, 19);
            this.comboBoxStampac.Name = "comboBoxStampac";
            this.comboBoxStampac.Size = new Size(384, 21);
            this.comboBoxStampac.TabIndex = 0;
            this.comboBoxStampac.KeyDown += new KeyEventHandler(this.comboBoxStampac_KeyDown);
            // 
            // radioButtonDatoteka
            // 
            this.radioButtonDatoteka.AutoSize = true;
            this.radioButtonDatoteka.Location = new Point(16, 123);
            this.radioButtonDatoteka.Name = "radioButtonDatoteka";
            this.radioButtonDatoteka.Size = new Size(69, 17);
            this.radioButtonDatoteka.TabIndex = 4;
            this.radioButtonDatoteka.Text = "D&atoteka";
            this.radioButtonDatoteka.UseVisualStyleBackColor = true;
            this.radioButtonDatoteka.CheckedChanged += new EventHandler(this.radioButtonDatoteka_CheckedChanged);
            // 
            // radioButtonStampac
            // 
            this.radioButtonStampac.AutoSize = true;
            this.radioButtonStampac.Location = new Point(16, 42);
            this.radioButtonStampac.Name = "radioButtonStampac";
            this.radioButtonStampac.Size = new Size(105, 17);
            this.radioButtonStampac.TabIndex = 2;
            this.radioButtonStampac.Text = "&Izabrani štampač";
            this.radioButtonStampac.UseVisualStyleBackColor = true;
            this.radioButtonStampac.CheckedChanged += new EventHandler(this.radioButtonStampac_CheckedChanged);
            // 
            // radioButtonLPT1
            // 
            this.radioButtonLPT1.AutoSize = true;
            this.radioButtonLPT1.Checked = true;
            this.radioButtonLPT1.Location = new Point(16, 19);
            this.radioButtonLPT1.Name = "radioButtonLPT1";
            this.radioButtonLPT1.Size = new Size(51, 17);
            this.radioButtonLPT1.TabIndex = 0;
            this.radioButtonLPT1.TabStop = true;
            this.radioButtonLPT1.Text = "LPT&1";
            this.radioButtonLPT1.UseVisualStyleBackColor = true;
            this.radioButtonLPT1.CheckedChanged += new EventHandler(this.radioButtonLPT1_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(274, 286);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "Š&tampaj";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(355, 286);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Odustani";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            this.saveFileDialog1.FileName = "stampa";
            this.saveFileDialog1.Filter = "Tekstualne datoteke|*.txt|Tekstualne stampe|*.prn|Sve datoteke|*.*";
            this.saveFileDialog1.Title = "Izaberite datoteku za stampu";
            // 
            // StampaMatricniDijalog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(442, 321);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxDestinacija);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "StampaMatricniDijalog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Izbor opcije štampe";
            this.Load += new EventHandler(this.StampaMatricniDijalog_Load);
            this.FormClosing += new FormClosingEventHandler(this.StampaMatricniDijalog_FormClosing);
            this.groupBoxDestinacija.ResumeLayout(false);
            this.groupBoxDestinacija.PerformLayout();
            this.groupBoxOpseg.ResumeLayout(false);
            this.groupBoxOpseg.PerformLayout();
            this.groupBoxDatoteka.ResumeLayout(false);
            this.groupBoxDatoteka.PerformLayout();
            this.groupBoxStampac.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
