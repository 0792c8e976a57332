/*
 * Adapts the KEPU ledger form for retail. It fixes the VAT multiplier to "1", and once the form is
 * shown it forces the with-VAT option on, hides it and turns reconciliation off. Double-clicking a
 * ledger row reads the row's Tip code from the bound source. It then opens the matching document
 * form as a modal dialog, passing the row's header id and a partner id of zero.
 */
using RMPCSharpMySql.Maloplodaja;
using RMPCSharpMySql.Maloprodaja;
using RMPCSharpMySql.Repromaterijal.Ulaz;
using RMPCSharpMySql.Veleprodaja;
using RMPCSharpMySql.Veleprodaja.KEPU;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace RMPCSharpMySql.Maloprodaja
{
    public class KEPU : RMPCSharpMySql.Veleprodaja.KEPU.KEPU
    {
        public KEPU()
        {
            // Assigned before InitializeComponent and Inicijalizacija, so both run with the
            // multiplier already set.
            this.MnozenjeZaPDV = "1";
            this.InitializeComponent();
            this.Inicijalizacija();
        }

        protected override void KEPU_Shown(object sender, EventArgs e)
        {
            // The base handler runs first; the lines after it then override whatever it set for
            // the checkbox and the reconciliation flag.
            base.KEPU_Shown(sender, e);
            // Checked and then hidden, so the user cannot change this option on this form.
            this.checkBoxToolStripItemSaPDVom.Stikliran = true;
            this.checkBoxToolStripItemSaPDVom.Visible = false;
            this.Usaglasavanje_omoguceno = false;
        }

        protected override void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Every branch reads the currently bound row; with no current row nothing is opened.
            if (this.PovezivanjeTabeleKEPU.Current == null)
            {
                return;
            }
            uint idZaglavlja = (uint)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["idZaglavlje"];
            // Every form opened below receives partner id 0.
            uint idKomitenta = (uint)0;
            string tip = (string)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["Tip"];
            // Tip codes select the form; for example, a row with Tip "4IF" and idZaglavlje 12
            // opens Faktura(12, 0).
            switch (tip)
            {
                case "1NV":
                    new RMPCSharpMySql.Veleprodaja.Nivelacija(idZaglavlja, idKomitenta).ShowDialog();
                    return;

                case "2PS":
                    // This form and the 5ZR one receive no header id.
                    new PocetnoStanjeMaloprodaja(idKomitenta).ShowDialog();
                    return;

                case "3UF":
                    new RMPCSharpMySql.Veleprodaja.Kalkulacija(idZaglavlja, idKomitenta).ShowDialog();
                    return;

                case "4IF":
                    new Faktura(idZaglavlja, idKomitenta).ShowDialog();
                    return;

                case "5ZR":
                    try
                    {
                        new RMPCSharpMySql.Veleprodaja.PromeneZiroRacun().ShowDialog();
                    }
                    catch (Exception exception)
                    {
                        // Exceptions from opening this form are logged and swallowed, so the
                        // double-click returns normally.
                        ErrorLogger.WriteToLog(exception, Program.ImeRadnogPrograma, "Uvedeno je iz tehničkih razloga prilikom otvaranje forme Tekući računi, ali trebalo bi rešiti drugačije.");
                    }
                    return;

                case "6PK":
                    new Povracaj_od_kupaca(idZaglavlja, idKomitenta).ShowDialog();
                    return;

                case "7PD":
                    new Povracaj_dobavljacu(idZaglavlja, idKomitenta).ShowDialog();
                    return;

                case "9LO":
                    new RasturKaloLomMaloprodaja(idZaglavlja, idKomitenta).ShowDialog();
                    return;

                case "9MA":
                    new Manjak(idZaglavlja, idKomitenta).ShowDialog();
                    return;

                case "9VI":
                    new VisakMaloprodaja(idZaglavlja, idKomitenta).ShowDialog();
                    return;

                case "8IP":
                    // The warehouse id and name are read and discarded; either way the same
                    // Kalkulacija form as for 3UF is opened.
                    if (((string)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["Opis"]) != "C")
                    {
                        _ = (uint)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["idMagacin"];
                        _ = (string)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["Naziv"];
                    }
                    else
                    {
                        _ = (uint)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["idMagacin2"];
                        _ = (string)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["Naziv"];
                    }
                    new RMPCSharpMySql.Veleprodaja.Kalkulacija(idZaglavlja, idKomitenta).ShowDialog();
                    return;

                case "9IO":
                    uint idMagacin;
                    string nazivMagacina;
                    // When Opis is "C" the warehouse id comes from idMagacin2 instead of
                    // idMagacin; the name is read from Naziv in both branches.
                    if (((string)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["Opis"]) != "C")
                    {
                        idMagacin = (uint)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["idMagacin"];
                        nazivMagacina = (string)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["Naziv"];
                    }
                    else
                    {
                        idMagacin = (uint)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["idMagacin2"];
                        nazivMagacina = (string)((DataRowView)this.PovezivanjeTabeleKEPU.Current)["Naziv"];
                    }
                    new RMPCSharpMySql.Maloplodaja.Interna_otpremnica(idMagacin, nazivMagacina, idZaglavlja, idKomitenta).ShowDialog();
                    return;

                default:
                    // Any Tip not listed here raises an exception out of the event handler.
                    throw new Exception("Ovaj tip forme nije definisan");
            }
        }

        /// <summary>
        /// INICIJALIZACIJA
        /// </summary>

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Releases the container created in InitializeComponent before base disposal.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
