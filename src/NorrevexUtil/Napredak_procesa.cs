/*
 * Base progress dialog whose work runs on a BackgroundWorker. A derived form overrides the DoWork
 * handler and reports progress with an optional message; the form shows that message and a
 * percentage bar. The form refuses to close while the worker is busy. The button requests
 * cancellation during the work and closes the form afterwards, and completion can close the form
 * on its own.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace RMPCSharpMySql.NorrevexUtil
{
    public class Napredak_procesa : Form
    {
        #region podesavanja

        /// <summary>
        /// When true, completion closes the form; when false, the result stays visible until the
        /// user closes it.
        /// </summary>
        private bool zatvoriZaSobom = true;
        /// <summary>
        /// Emphasis is read back from the label's color, so this value decides both how emphasis
        /// looks and how it is detected.
        /// </summary>
        private System.Drawing.Color bojaNaglasenosti = System.Drawing.Color.Red;

        #endregion

        private System.ComponentModel.IContainer components;
        private GroupBox napredakGroupBox;
        private Label napredakNatpisLabel;
        protected System.ComponentModel.BackgroundWorker napredakBackgroundWorker;
        private Button buttonNe;
        private Komponente.ProgressBarSaProcentom progressBarSaProcentom1;

        public Napredak_procesa()
        {
            InitializeComponent();
        }

        public bool PoZavrsetkuZatvoriFormu
        {
            get { return zatvoriZaSobom; }
            set { zatvoriZaSobom = value; }
        }

        public string NaslovProzora
        {
            get { return Text; }
            set { Text = value; }
        }

        public string NatpisOkvira
        {
            get { return napredakGroupBox.Text; }
            set { napredakGroupBox.Text = value; }
        }

        public string NatpisNapretka
        {
            get { return napredakNatpisLabel.Text; }
            set
            {
                NatpisJeNaglasen = false;
                napredakNatpisLabel.Text = value;
            }
        }

        public string NaglasenNatpisNapretka
        {
            get { return napredakNatpisLabel.Text; }
            set
            {
                NatpisJeNaglasen = true;
                napredakNatpisLabel.Text = value;
            }
        }

        public decimal ProcenatNapretka
        {
            get { return progressBarSaProcentom1.ProcenatINatpis; }
            // Convert.ToInt32 rounds half to even, so 42.5 shows as 42 and 43.5 as 44.
            set { progressBarSaProcentom1.ProcenatINatpis = Convert.ToInt32(value); }
        }

        public void NaglasiNatpisNapretka()
        {
            NatpisJeNaglasen = true;
        }

        public bool NatpisJeNaglasen
        {
            // True only while the label's color equals bojaNaglasenosti.
            get { return napredakNatpisLabel.ForeColor.Equals(bojaNaglasenosti); }
            set
            {
                if (value)
                {
                    napredakNatpisLabel.ForeColor = bojaNaglasenosti;
                    // The new Font keeps the family and size of the current one and changes only
                    // the style.
                    napredakNatpisLabel.Font = new System.Drawing.Font(napredakNatpisLabel.Font,
                                                                       System.Drawing.FontStyle.Bold);
                }
                else
                {
                    napredakNatpisLabel.ForeColor = System.Drawing.SystemColors.ControlText;
                    napredakNatpisLabel.Font = new System.Drawing.Font(napredakNatpisLabel.Font,
                                                                       System.Drawing.FontStyle.Regular);
                }
            }
        }

        public void NeNaglasenNatpisNapretka()
        {
            NatpisJeNaglasen = false;
        }

        /// <summary>
        /// Empty here; a derived form overrides it with the actual work. CancelAsync only sets
        /// CancellationPending, so the work stops only if it checks that flag.
        /// </summary>
        protected virtual void napredakBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }

        protected virtual void napredakBackgroundWorker_ProgressChanged(object sender,
                                                                        System.ComponentModel.ProgressChangedEventArgs
                                                                            e)
        {
            // A null or empty message leaves the previous text, so progress can be reported
            // without changing the caption.
            if (e.UserState != null && !string.IsNullOrEmpty(e.UserState.ToString()))
            {
                NatpisNapretka = e.UserState.ToString();
            }
            ProcenatNapretka = e.ProgressPercentage;
        }

        protected virtual void napredakBackgroundWorker_RunWorkerCompleted(object sender,
                                                                           System.ComponentModel.
                                                                               RunWorkerCompletedEventArgs e)
        {
            procesJeZavrsen();
        }

        protected virtual void procesJeZavrsen()
        {
            buttonNe.Text = "&Zatvori";
            FlashWindow.Flash(this);
            // When RunWorkerCompleted runs, IsBusy is already false, so FormClosing does not block
            // this Close.
            if (zatvoriZaSobom)
            {
                Close();
            }
        }

        protected virtual void procesJeZapocet()
        {
            buttonNe.Text = "&Prekini";
        }

        private void Napredak_procesa_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Any close, including the window's close box, is cancelled while the worker runs. The
            // user has to stop it with the button and wait for completion.
            e.Cancel = napredakBackgroundWorker.IsBusy;
        }

        private void buttonNe_Click(object sender, EventArgs e)
        {
            // During the work the button only requests cancellation. The form then closes when
            // completion calls procesJeZavrsen, or on a second click when PoZavrsetkuZatvoriFormu
            // is false.
            if (napredakBackgroundWorker.IsBusy)
            {
                napredakBackgroundWorker.CancelAsync();
                return;
            }
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Napredak_procesa));
            napredakGroupBox = new GroupBox();
            napredakNatpisLabel = new Label();
            napredakBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            buttonNe = new Button();
            progressBarSaProcentom1 = new Komponente.ProgressBarSaProcentom();
            napredakGroupBox.SuspendLayout();
            SuspendLayout();
            //
            // napredakGroupBox
            //
            napredakGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            napredakGroupBox.Controls.Add(progressBarSaProcentom1);
            napredakGroupBox.Controls.Add(napredakNatpisLabel);
            napredakGroupBox.Location = new System.Drawing.Point(12, 12);
            napredakGroupBox.Name = "napredakGroupBox";
            napredakGroupBox.Size = new System.Drawing.Size(610, 67);
            napredakGroupBox.TabIndex = 0;
            napredakGroupBox.TabStop = false;
            napredakGroupBox.Text = "Napredak procesa...";
            //
            // napredakNatpisLabel
            //
            napredakNatpisLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            napredakNatpisLabel.AutoEllipsis = true;
            napredakNatpisLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                               System.Drawing.FontStyle.Regular,
                                                               System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            napredakNatpisLabel.Location = new System.Drawing.Point(6, 16);
            napredakNatpisLabel.Name = "napredakNatpisLabel";
            napredakNatpisLabel.Size = new System.Drawing.Size(598, 18);
            napredakNatpisLabel.TabIndex = 0;
            napredakNatpisLabel.Text = "U toku je priprema podataka...";
            napredakNatpisLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // napredakBackgroundWorker
            //
            napredakBackgroundWorker.WorkerReportsProgress = true;
            napredakBackgroundWorker.WorkerSupportsCancellation = true;
            napredakBackgroundWorker.DoWork += napredakBackgroundWorker_DoWork;
            napredakBackgroundWorker.RunWorkerCompleted += napredakBackgroundWorker_RunWorkerCompleted;
            napredakBackgroundWorker.ProgressChanged += napredakBackgroundWorker_ProgressChanged;
            //
            // buttonNe
            //
            buttonNe.Anchor = AnchorStyles.Bottom;
            buttonNe.Location = new System.Drawing.Point(280, 85);
            buttonNe.Name = "buttonNe";
            buttonNe.Size = new System.Drawing.Size(75, 23);
            buttonNe.TabIndex = 1;
            buttonNe.Text = "&Prekini";
            buttonNe.UseVisualStyleBackColor = true;
            buttonNe.Click += buttonNe_Click;
            //
            // progressBarSaProcentom1
            //
            progressBarSaProcentom1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            progressBarSaProcentom1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                   System.Drawing.FontStyle.Regular,
                                                                   System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            progressBarSaProcentom1.Location = new System.Drawing.Point(6, 38);
            progressBarSaProcentom1.MinimumSize = new System.Drawing.Size(50, 14);
            progressBarSaProcentom1.Name = "progressBarSaProcentom1";
            progressBarSaProcentom1.Natpis = "0%";
            progressBarSaProcentom1.NatpisJeVidljiv = true;
            progressBarSaProcentom1.PanelJeVidljiv = true;
            progressBarSaProcentom1.ProcenatINatpis = 0;
            progressBarSaProcentom1.Size = new System.Drawing.Size(598, 23);
            progressBarSaProcentom1.Slova = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                    System.Drawing.FontStyle.Regular,
                                                                    System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            progressBarSaProcentom1.TabIndex = 3;
            progressBarSaProcentom1.VelicinaSlova = 8.25F;
            //
            // Napredak_procesa
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(634, 120);
            Controls.Add(buttonNe);
            Controls.Add(napredakGroupBox);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Napredak_procesa";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Napredak procesa";
            FormClosing += Napredak_procesa_FormClosing;
            napredakGroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
