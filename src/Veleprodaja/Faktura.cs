/*
 * Holds the state and computed properties of a Windows Forms invoice window backed by MySQL:
 * adapters, flags, form controls, and getters that turn the current binding position and the grid
 * selection into ids, SQL fragments and VAT rates. Most getters read
 * PovezivanjeIzlaznihFaktura.Current. Others map selected dataGridView1 cells to the same
 * positions in that binding source, so they rely on grid rows lining up with it. The
 * advance-linking flag can be set through PovezivanjeSaAvansima, PozvanIzAvansa or
 * IdZaglavljeOdAvansaZaPovezivanje, and these differ in whether they also enable the advance menus
 * and refresh the view. Virtual properties such as OZNAKA_U_ZAGLAVLJU, Uslov_za_zaglavlje and
 * kalkulisani_naslov supply the header marker, WHERE clause and caption that subclasses can
 * override, and their setters ignore the assigned value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Faktura : Form
    {
        private MySqlDataAdapter AdapterTabeleVezaAvansa;

        protected MySqlDataAdapter AdapterTabeleStornoStavkiAvansa;

        private int Prava;

        private bool UpravoIzgubioFokus;

        protected bool TrebaPronaciOdredjenuKalkulaciju;
        protected uint IDKalkulacije = 0;
        protected uint IDRobe = 0;

        #region protected bool povezivanjeSaAvansima
        /// <summary>
        /// Backing field read by kalkulisani_naslov and returned by PovezivanjeSaAvansima.
        /// IdZaglavljeOdAvansaZaPovezivanje writes it directly, which skips the menu enabling and
        /// the refresh done by the public setter.
        /// </summary>
        protected bool povezivanjeSaAvansima = false;
        #endregion protected bool povezivanjeSaAvansima

        private bool pozvanIzAvansa = false;
        private uint idZaglavljeOdAvansaZaPovezivanje = 0;
        private bool povezivanjeJeDozvoljeno;

        private RMPCSharpMySql.NorrevexUtil.Sifrarnici.Roba SifrarnikRobe;


        private decimal IznosFakture = 0;

        private IContainer components;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStrip1;
        private BindingNavigator bindingNavigator1;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripButton toolStripButtonNovaSt;
        private ToolStripButton toolStripButtonSnimi;
        private ToolStripButton toolStripButtonBrisi;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonStampa;
        private ToolStripButton toolStripButtonOsvezi;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel uvecaj;
        private ToolStripStatusLabel smanji;
        private ToolStripStatusLabel statusBarDatum;
        private SplitContainer splitContainer1;
        private GroupBox groupBox1;
        private SplitContainer splitContainer2;
        private GroupBox groupBox3;
        private Label label4;
        private Label label3;
        private Label DatumFakture;
        private Label label1;
        private GroupBox groupBox2;
        private Label label7;
        private Label label6;
        private Label label5;
        private ComboBox KupacComboBox;
        private TextBox brojFaktureTextBox;
        private GroupBox groupBox5;
        private Label label8;
        private ToolStripButton toolStripButtonSakrij;
        private ToolStripButton toolStripButtonRasknjizi;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fakturaToolStripMenuItem;
        private ToolStripMenuItem stampaCtrlPToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem unosNoveFaktureInsertToolStripMenuItem;
        private ToolStripMenuItem unosNoveStavkeToolStripMenuItem;
        private ToolStripMenuItem snimiIzmeneCtrlSToolStripMenuItem;
        private ToolStripMenuItem brisanjeDeleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem zatvoriToolStripMenuItem;
        private ToolStripMenuItem prikazToolStripMenuItem;
        private ToolStripMenuItem osveziPrikazF5ToolStripMenuItem;
        private ToolStripMenuItem povecajVelicinuSlovaF2ToolStripMenuItem;
        private ToolStripMenuItem smanjiVelicinuSlovaF3ToolStripMenuItem;
        private ToolStripMenuItem sakrijprikaziIzlazneFaktureToolStripMenuItem;
        private ToolStripMenuItem prikaziGlavniToolbarToolStripMenuItem;
        private ToolStripMenuItem prikaziNavigacijuToolStripMenuItem;
        private ToolStripMenuItem servisToolStripMenuItem;
        private ToolStripMenuItem pomocToolStripMenuItem;
        private ToolStripMenuItem oAutoruwebToolStripMenuItem;
        private ToolStripMenuItem sakrijPrikaziStatusBarToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripButton toolStripButtonNovaF;
        private ToolStripMenuItem oProgramuToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem brziUnosRobe3SlovaToolStripMenuItem;
        private Label label2;
        private ToolStripMenuItem kontiranjeDokumenataToolStripMenuItem;
        protected ToolStripStatusLabel sumaSaRabatom;
        protected ToolStripStatusLabel sumaSaPDV;
        public DataGridView dataGridView2;
        protected ToolStripStatusLabel statusBarIznosFakture;
        protected ToolStripStatusLabel sumaPDV;
        protected TextBox NapomenaGoreTextBox;
        protected ToolStripButton toolStripButton8;
        protected ToolStripSeparator toolStripSeparator2;
        protected DataGridView dataGridView1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem koeficijentToolStripMenuItem;
        private BackgroundWorker backgroundWorker1;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem kreirajOtpremnicuToolStripMenuItem;
        private ToolStripMenuItem rasknjiziOtkljucajToolStripMenuItem;
        protected ToolStripMenuItem rabatToolStripMenuItem;
        private ToolStripMenuItem tipPrometaToolStripMenuItem;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripMenuItem prenosUFinansijskoToolStripMenuItem;
        private ToolStripSeparator prenosUFinansijskoLinijaToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem povezivanjeSaAvansnimRacunomToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem poveziSaAvansom;
        private ToolStripMenuItem brisiPovezanostSaAvansom;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem poveziSaAvansomToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem brisiPovezanostSaAvansomToolStripMenuItem;
        private GroupBox groupBox4;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        protected ToolStripSeparator toolStripSeparator4;
        protected ListView listView1;
        protected DateTimePicker dateTimeFakture;
        protected CheckBoxToolStripItem fakturaOtpremnicacheckBoxToolStripItem;
        protected TextBox OsnovZaFakturisanjeTextBox;
        protected DateTimePicker dateTimePrometa;
        protected DateTimePicker dateTimeValute;
        protected TextBox NapomenaOPoreskomOslobadjanjuTextBox;
        protected TextBox NapomenaDoleTextBox;
        private ToolStripLabel toolStripLabelKoeficijent;
        private ToolStripTextBox toolStripTextBoxKoeficijent;
        private ToolStripMenuItem automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem;
        private BindingSource pdv_bindingSource;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter pDVTableAdapter;
        protected RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe dataSetCRStampe;
        private ToolStripMenuItem napraviKopijuFaktureToolStripMenuItem;
        private ToolStripButton kopiraj_toolStripButton;
        private BindingSource robaBindingSource;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.RobaTableAdapter robaTableAdapter;
        private ToolStripMenuItem dodajDaneDatumuValuteToolStripMenuItem;
        private DataGridViewTextBoxColumn RedniBroj;
        private DataGridViewTextBoxColumn idRoba;
        private DataGridViewTextBoxColumn Naziv;
        private DataGridViewTextBoxColumn Kolicina;
        private DataGridViewTextBoxColumn JedinicaMere;
        private DataGridViewTextBoxColumn ProdajnaCena;
        private DataGridViewTextBoxColumn CenaSaRabatom;
        private DataGridViewTextBoxColumn IznosRabata;
        private DataGridViewTextBoxColumn UkupnoRabata;
        private DataGridViewTextBoxColumn ProdajnaVrednost;
        private DataGridViewTextBoxColumn PDV;
        private DataGridViewTextBoxColumn ProcenatPDV;
        private DataGridViewCheckBoxColumn Usluga;
        private DataGridViewTextBoxColumn BrojKalkulacijeFakture;
        private DataGridViewTextBoxColumn DatumDokumenta;
        private DataGridViewTextBoxColumn Kupac;
        private DataGridViewTextBoxColumn Status;
        private CheckBox privatnoCheckBox;
        private ToolStripMenuItem prenosIzKalkulacijeToolStripMenuItem;
        private ToolStripMenuItem prenosUKalkulacijeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;


        #region protected virtual string OZNAKA_U_ZAGLAVLJU
        /// <summary>
        /// Header marker used in Uslov_za_zaglavlje. The getter always returns "i" and the setter
        /// does nothing, so only an override can change the marker.
        /// </summary>
        protected virtual string OZNAKA_U_ZAGLAVLJU
        {
            get { return "i"; }
            set { ; }
        }
        #endregion protected virtual string OZNAKA_U_ZAGLAVLJU  
        
        /// <summary>
        /// Static copy of the same "i" for callers without an instance. It does not follow
        /// overrides of OZNAKA_U_ZAGLAVLJU.
        /// </summary>
        public static string OznakaUZaglavlju { get { return "i"; } }

        public string NatpisProzora
        {
            get { return Text; }
            // Replaces the word "Fakturisanje" inside the current caption with the value. If the
            // caption no longer contains that word, for example after an earlier set, the caption
            // stays as it is. The getter returns the whole caption, so setting "X" and reading it
            // back gives the full caption, not "X".
            set { Text = Text.Replace("Fakturisanje", value); }
        }

        public bool PovezivanjeSaAvansima
        {
            get { return povezivanjeSaAvansima; }
            set
            {
                povezivanjeSaAvansima = value;
                // Enabling follows the flag, so when linking is off the advance context menu
                // cannot be used.
                contextMenuStrip2.Enabled = value;
                // The main-menu entry mirrors the context menu's enabled state, so the two always
                // switch together.
                povezivanjeSaAvansnimRacunomToolStripMenuItem.Enabled = contextMenuStrip2.Enabled;
                // The view is refreshed only when the form is shown. Setting the flag before the
                // form opens just records it and sets the menus.
                if (Visible)
                {
                    OsvezavanjePrikaza();
                }
            }
        }

        public bool PozvanIzAvansa
        {
            get { return pozvanIzAvansa; }
            set
            {
                pozvanIzAvansa = value;
                // Assigns through the public setter, so opening from an advance also enables the
                // advance menus and refreshes a visible form.
                PovezivanjeSaAvansima = value;
            }
        }

        public uint IdZaglavljeOdAvansaZaPovezivanje
        {
            get { return idZaglavljeOdAvansaZaPovezivanje; }
            set
            {
                idZaglavljeOdAvansaZaPovezivanje = value;
                // Assigns the field, not PovezivanjeSaAvansima. Any nonzero header id turns
                // linking on and 0 turns it off, without touching the menus or refreshing.
                povezivanjeSaAvansima = value != 0;
            }
        }

        #region protected virtual string kalkulisani_naslov
        protected virtual string kalkulisani_naslov
        {
            get
            {
                // In linking mode the current caption is kept, followed by five spaces and the
                // warehouse display name. Otherwise the caption is rebuilt as "Fakture", five
                // spaces and the name.
                return (povezivanjeSaAvansima ? Text + "     " : "Fakture     ") + ImeMagacinaZaPrikaz;
            }
            set { ; }
        }
        #endregion private string kalkulisani_naslov

        private bool direktnaStampa = false;

        #region protected virtual string Uslov_za_zaglavlje
        protected virtual string Uslov_za_zaglavlje
        {
            get
            {
                // Filters headers under alias z by the marker, and the warehouse under alias m by
                // SifraMagacinaZaPrikaz, so the query using it must join tables under those
                // aliases. With marker "i" and warehouse 3 the text is WHERE z.opis='i' AND
                // m.idMagacin=3.
                return string.Format("WHERE z.opis='{0}' AND m.idMagacin={1}",
                                     OZNAKA_U_ZAGLAVLJU, SifraMagacinaZaPrikaz);
            }
            set { ; }
        }
        #endregion private string Uslov_za_zaglavlje

        #region protected virtual string Polje_naziva_posovnog_partnera
        protected virtual string Polje_naziva_posovnog_partnera
        {
            get
            {
                // Partner-name column under alias p, returned as SQL text for insertion into a
                // query.
                return "p.Naziv";
            }
            set { ; }
        }
        #endregion private string Polje_naziva_posovnog_partnera

        #region private int idTipPrometa
        private int idTipPrometa
        {
            get
            {
                int vrf;
                try
                {
                    // The selected value is used only when an item is selected and the value's
                    // runtime type name starts with "Int", such as Int32 or Int64. A value of any
                    // other type falls back to traffic type 1.
                    vrf = toolStripComboBox1.SelectedIndex >= 0 &&
                          toolStripComboBox1.ComboBox.SelectedValue.GetType().Name.StartsWith("Int")
                              ? Convert.ToInt32(toolStripComboBox1.ComboBox.SelectedValue)
                              : 1;
                }
                catch
                {
                    // Any exception while reading, for example from a null SelectedValue, also
                    // yields type 1, so the getter never throws.
                    vrf = 1;
                }
                return vrf;
            }
            set
            {
                try
                {
                    // A failing assignment is logged rather than thrown, so the caller does not
                    // see the failure.
                    toolStripComboBox1.ComboBox.SelectedValue = value;
                }
                catch (Exception x)
                {
                    ErrorLogger.WriteToLog(x, Program.ImeRadnogPrograma, "Faktura");
                }
            }
        }
        #endregion private int idTipPrometa

        #region protected bool Levo_podaci_korisnika_je_vlasnik
        protected bool Levo_podaci_korisnika_je_vlasnik
        {
            get { return _levo_podaci_korisnika_je_vlasnik; }
            set { _levo_podaci_korisnika_je_vlasnik = value; }
        }
        #endregion protected bool Levo_podaci_korisnika_je_vlasnik





        bool Privatno
        {
            get
            {
                // True only when there is a current row, its Privatno field is not DBNull and that
                // field converts to true. No current row, or a NULL value, reads as false.
                return PovezivanjeIzlaznihFaktura.Current != null
                       &&
                       !(((DataRowView)PovezivanjeIzlaznihFaktura.Current)["Privatno"] is DBNull)
                       &&
                       Convert.ToBoolean(((DataRowView)PovezivanjeIzlaznihFaktura.Current)["Privatno"]);
            }
            // Writes straight into the current row, so a current row must exist before this is
            // set.
            set
            {
                ((DataRowView)PovezivanjeIzlaznihFaktura.Current)["Privatno"] = value;
            }
        }

        /// <summary>
        /// Builds one six-slot entry for each distinct grid row that has a selected cell. Values
        /// are read from the row at the same index in PovezivanjeIzlaznihFaktura.
        /// </summary>
        public object[][] IzabraniDokumenti
        {
            get
            {
                object[][] lista = new object[0][];
                // Row indexes already handled, so several selected cells in one row produce a
                // single entry.
                List<int> vec = new List<int>();
                foreach (DataGridViewCell cel in dataGridView1.SelectedCells)
                {
                    if (vec.Contains(cel.RowIndex))
                    {
                        continue;
                    }

                    vec.Add(cel.RowIndex);

                    switch (DialogResult.Yes)
                    {
                        case DialogResult.OK:
                            continue;

                        case DialogResult.No:
                            continue;

                        case DialogResult.Yes:
                            // The array grows by one element per row, and entries follow the order
                            // in which SelectedCells enumerates the cells.
                            Array.Resize(ref lista, lista.GetLength(0) + 1);
                            // Slot layout: 0 idZaglavlje, 1 stays 0u, 2 Iznos, 3 SaRabatom, 4 the
                            // flag false, 5 BrojKalkulacijeFakture as text. For example, two cells
                            // in row 4 and one in row 7 give a two-element array.
                            lista[lista.GetLength(0) - 1] = new object[] { 0u, 0u, 0.0M, 0.0M, false, "" };
                            lista[lista.GetLength(0) - 1][0] =
                                Convert.ToUInt32(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["idZaglavlje"]);
                            lista[lista.GetLength(0) - 1][2] =
                                Convert.ToDecimal(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["Iznos"]);
                            lista[lista.GetLength(0) - 1][3] =
                                Convert.ToDecimal(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["SaRabatom"]);
                            lista[lista.GetLength(0) - 1][5] =
                                Convert.ToString(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["BrojKalkulacijeFakture"]);
                            continue;

                        case DialogResult.Cancel:
                            Array.Resize(ref lista, lista.GetLength(0) + 1);
                            lista[lista.GetLength(0) - 1] = new object[] { 0u, 0u, 0.0M, 0.0M, true, "" };
                            lista[lista.GetLength(0) - 1][0] =
                                Convert.ToUInt32(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["idZaglavlje"]);
                            lista[lista.GetLength(0) - 1][2] =
                                Convert.ToDecimal(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["Iznos"]);
                            lista[lista.GetLength(0) - 1][3] =
                                Convert.ToDecimal(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["SaRabatom"]);
                            lista[lista.GetLength(0) - 1][5] =
                                Convert.ToString(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["BrojKalkulacijeFakture"]);
                            continue;
                        default:
                            continue;
                    }
                }

                return lista;
            }
            set { ; }
        }

        /// <summary>
        /// Distinct header ids of the rows under the selected cells, mapped to the binding source
        /// by grid row index.
        /// </summary>
        public List<uint> IzabraniIDZaglavlje
        {
            get
            {
                List<uint> lista = new List<uint>();

                foreach (DataGridViewCell cel in dataGridView1.SelectedCells)
                {
                    // The Contains check drops repeats. Cells from rows holding ids 5, 5 and 9
                    // give the list {5, 9}.
                    if (!lista.Contains(Convert.ToUInt32(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["idZaglavlje"])))
                    {
                        lista.Add(Convert.ToUInt32(((DataRowView)PovezivanjeIzlaznihFaktura[cel.RowIndex]).Row["idZaglavlje"]));
                    }
                }

                return lista;
            }
            set { ; }
        }

        public string IzabraniIDZaglavljeString
        {
            get
            {
                string rezultat = string.Empty;

                foreach (uint id in IzabraniIDZaglavlje)
                {
                    rezultat = rezultat + ", " + id;
                }

                // Each id is prefixed with ", ", and Substring(2) strips the first prefix; with
                // ids 5 and 9 the text ", 5, 9" becomes "5, 9". With no selection the string is
                // empty and is returned as it is.
                return rezultat.Length > 2 ? rezultat.Substring(2) : rezultat;
            }
            set { ; }
        }

        public string KomplementarniIzabraniIDZaglavljeString
        {
            get
            {
                string rezultat = string.Empty;
                string nadjeno = string.Empty;

                // First pass: for every link row whose idZaglavlje1 is a selected header, collect
                // its partner from idZaglavlje2.
                foreach (DataRow row in TabelaVezaAvansa.Select(string.Format("idZaglavlje1 IN ({0})", IzabraniIDZaglavljeString)))
                {
                    nadjeno = nadjeno + ", " + row["idZaglavlje2"];
                }


                if (nadjeno.Length > 2)
                {
                    // Drops the leading ", " so this part starts with a bare id, for example "12".
                    rezultat += nadjeno.Substring(2);
                }

                nadjeno = string.Empty;

                // Second pass covers links stored the other way round, collecting idZaglavlje1
                // where idZaglavlje2 is selected.
                foreach (DataRow row in TabelaVezaAvansa.Select(string.Format("idZaglavlje2 IN ({0})", IzabraniIDZaglavljeString)))
                {
                    nadjeno = nadjeno + ", " + row["idZaglavlje1"];
                }

                if (nadjeno.Length > 2)
                {
                    // When the first pass found ids, the leading ", " of the second list is kept
                    // as the separator; otherwise it is cut. With "12" and ", 15" the result is
                    // "12, 15". With nothing from the first pass it is "15".
                    rezultat += nadjeno.Substring(rezultat.Length > 0 ? 0 : 2);
                }

                return rezultat;
            }
        }

        private decimal ZaUplatuBezPDV
        {
            get
            {
                // With groupBox4 hidden, this sums Vrednost over the item rows, giving 0 for an
                // empty table. With groupBox4 shown, it parses the second column of the sixth
                // listView1 item, so that list needs at least six items holding decimal text.
                return (!groupBox4.Visible ? TabelaStavkiIzlaznihFaktura.Rows.Count > 0 ? Convert.ToDecimal(TabelaStavkiIzlaznihFaktura.Compute("SUM(Vrednost)", "")) : Decimal.Zero : Convert.ToDecimal(listView1.Items[5].SubItems[1].Text));
            }
        }

        private bool DaLiJeZaPovezivanje
        {
            get
            {
                // True when the amount to pay is positive, reading the same source ZaUplatuBezPDV
                // uses for each visibility state. A zero or negative amount gives false.
                return (!groupBox4.Visible && ZaUplatuBezPDV > Decimal.Zero
                        ||
                        groupBox4.Visible && Convert.ToDecimal(listView1.Items[5].SubItems[1].Text) > Decimal.Zero);
            }
        }

        #region private bool Moze_povezivanje_sa_avansima
        private bool Moze_povezivanje_sa_avansima
        {
            get
            {
                // Depends only on the active module, not on the current invoice.
                return DaLijeModul.Veleprodaja() || DaLijeModul.Maloprodaja();
            }
            set { ; }
        }
        #endregion private bool Moze_povezivanje_sa_avansima

        private DataTable _stavke_za_kopiranje;
        /// <summary>
        /// Higher VAT rate, taken from the third row (index 2) of pdv_bindingSource. The column
        /// switches from Procenat to "Novi procenat 1" only when the business year equals the year
        /// of PDV_Novi_procenat_1 and the current invoice's DatumPrometaDobara is on or after that
        /// date. It needs a current invoice and at least three PDV rows.
        /// </summary>
        protected int Visa_stopa
        {
            get
            {
                string str = "Procenat";

                if (Program.GodinaPoslovanja.Equals(RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Year))
                {
                    if (Convert.ToDateTime(((DataRowView)PovezivanjeIzlaznihFaktura.Current)["DatumPrometaDobara"]).Date >= RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Date)
                    {
                        str = "Novi procenat 1";
                    }
                }

                return Convert.ToInt32(((DataRowView)pdv_bindingSource[2])[str]);
            }
        }

        /// <summary>
        /// Same column choice as Visa_stopa, applied to the second PDV row (index 1).
        /// </summary>
        protected int Niza_stopa
        {
            get
            {
                string str = "Procenat";

                if (Program.GodinaPoslovanja.Equals(RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Year))
                {
                    if (Convert.ToDateTime(((DataRowView)PovezivanjeIzlaznihFaktura.Current)["DatumPrometaDobara"]).Date >= RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Date)
                    {
                        str = "Novi procenat 1";
                    }
                }

                return Convert.ToInt32(((DataRowView)pdv_bindingSource[1])[str]);
            }
        }

        /// <summary>
        /// Text of the higher rate or rates. It is Procenat alone, or "old, new" when the business
        /// year matches the settings year and the two columns differ. With 18 and 20 the result is
        /// "18, 20"; with equal values it is "18". Unlike Visa_stopa, it ignores the invoice's
        /// dates.
        /// </summary>
        protected string Vise_stope
        {
            get
            {
                string str = string.Empty;
                str = ((DataRowView)pdv_bindingSource[2])["Procenat"].ToString();
                if (Program.GodinaPoslovanja.Equals(RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Year)
                    && !((DataRowView)pdv_bindingSource[2])["Novi procenat 1"].Equals(((DataRowView)pdv_bindingSource[2])["Procenat"]))
                {
                    str = string.Format("{0}, {1}", str, ((DataRowView)pdv_bindingSource[2])["Novi procenat 1"]);
                }

                return str;
            }
        }

        /// <summary>
        /// Same text rule as Vise_stope, applied to the PDV row at index 1.
        /// </summary>
        protected string Nize_stope
        {
            get
            {
                string str = string.Empty;
                str = ((DataRowView)pdv_bindingSource[1])["Procenat"].ToString();
                if (Program.GodinaPoslovanja.Equals(RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Year)
                    && !((DataRowView)pdv_bindingSource[1])["Novi procenat 1"].Equals(((DataRowView)pdv_bindingSource[1])["Procenat"]))
                {
                    str = string.Format("{0}, {1}", str, ((DataRowView)pdv_bindingSource[1])["Novi procenat 1"]);
                }

                return str;
            }
        }

        #region protected string ProcenatUZavisnostiPDVObveznistva
        /// <summary>
        /// Returns a column of the pdv table under alias p as SQL text, not a number. It reads the
        /// dateTimePrometa picker, not the stored row. It compares the picker's full value, time
        /// included, with midnight of the switch date, so any time on that day selects the new
        /// column.
        /// </summary>
        protected string ProcenatUZavisnostiPDVObveznistva
        {
            get
            {
                string str = "p.Procenat";

                if (Program.GodinaPoslovanja.Equals(RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Year))
                {
                    if (dateTimePrometa.Value >= RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Date)
                    {
                        str = "p.`Novi procenat 1`";
                    }
                }

                return str;
            }
            set { ; }
        }
        #endregion protected string ProcenatUZavisnostiPDVObveznistva

        /// <summary>
        /// 0 means no invoice is current; otherwise this is the current row's header id.
        /// </summary>
        private uint IDZaglavlje
        {
            get
            {
                if (PovezivanjeIzlaznihFaktura.Current == null)
                {
                    return 0;
                }
                return Convert.ToUInt32(((DataRowView)PovezivanjeIzlaznihFaktura.Current)["idZaglavlje"]);
            }
        }

        /// <summary>
        /// Each name gets a ";" prefix and the first character is then dropped. Names A and B give
        /// "A;B"; an empty list gives an empty string.
        /// </summary>
        private string lista_RM_magacina_nazivi
        {
            get
            {
                string rez = string.Empty;
                foreach (Struktura_lista_magacina x in lista_RM_magacina)
                {
                    rez += string.Format(";{0}", x.Naziv);
                }

                if (rez.Length > 0)
                {
                    rez = rez.Substring(1);
                }
                return rez;
            }
        }

        /// <summary>
        /// Same joining with an "IZ-" prefix: numbers 3 and 7 give "IZ-3;IZ-7".
        /// </summary>
        private string lista_RM_magacina_brojevi
        {
            get
            {
                string rez = string.Empty;
                foreach (Struktura_lista_magacina x in lista_RM_magacina)
                {
                    rez += string.Format(";IZ-{0}", x.Broj);
                }

                if (rez.Length > 0)
                {
                    rez = rez.Substring(1);
                }
                return rez;
            }
        }


        private bool _osvezavaj_robu;


        /// <summary>
        /// Item query for one invoice. The text ends with "WHERE idZaglavlje=", so the caller must
        /// append the header id. The percentage column is chosen by
        /// ProcenatUZavisnostiPDVObveznistva each time this is read, so changing the date picker
        /// changes the next query. Usluga is true only for idTipRobe 4, and a NULL type counts as
        /// 1. Because the text goes through string.Format, any literal brace added to it must be
        /// doubled.
        /// </summary>
        private string stavkeAdapterCommand
        {
            get
            {
                return string.Format(@"SELECT NazivRobe,
                                                       JedinicaMere,
                                                       s.Kolicina,
                                                       s.idStavke,
                                                       s.idZaglavlje,
                                                       s.NabavnaCena,
                                                       s.ProdajnaCena,
                                                       s.CenaSaRabatom,
                                                       s.idRoba,
                                                       r.StaraSifra,
                                                       {0} as Procenat,
                                                       coalesce(r.idTipRobe, 1) = 4 AS Usluga

                                                            ,ProdajnaVrednost as Vrednost
                                                            ,IznosPDV as VrednostPDV
                                                            ,ProdajnaVrednostBezPDV

                                                FROM stavke s
                                                JOIN roba r USING(idRoba)
                                                JOIN pdv p USING(idPDV)
                                                JOIN JedinicaMere j USING(idJedinicaMere)
                                                WHERE idZaglavlje=", ProcenatUZavisnostiPDVObveznistva);
            }
        }

        /// <summary>
        /// Maps directly onto the visibility of the "make a copy" menu item.
        /// </summary>
        protected bool Kopiranje_vidljivo
        {
            get { return napraviKopijuFaktureToolStripMenuItem.Visible; }
            set { napraviKopijuFaktureToolStripMenuItem.Visible = value; }
        }
    }
}
