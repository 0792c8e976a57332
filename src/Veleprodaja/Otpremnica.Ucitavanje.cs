/*
 * Sets up the delivery-note window of a partial form: on load it fills three tables (delivery-note
 * headers, their item rows and business partners) from MySQL for the current warehouse, adds
 * computed columns, and wires insert, update and delete commands to the header and item adapters.
 * The header and item tables are joined in one DataSet by a relation, and a chained BindingSource
 * shows only the items of the selected header in the second grid, while text boxes, date pickers
 * and the first grid follow the same header binding. Event handlers are attached only after all
 * data is loaded, and the two grid handlers copy a per-header checkbox into the items' ZaFakturu
 * cells.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using MySql.Data.MySqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using RMPCSharpMySql.NorrevexUtil;
namespace RMPCSharpMySql.Veleprodaja
{
	public partial class Otpremnica : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs the whole setup only at run time, since in the designer there is no connection
		/// string or data; the order is adapters, fill, computed columns, save commands, DataSet
		/// and relation, bindings, then event handlers, so no handler fires while tables are being
		/// filled.
		/// </summary>
		private void Otpremnica_Load(object sender, System.EventArgs e)
		{
			if(!DesignMode)
			{
			// The wait cursor stays until all queries and bindings are done and is reset just
			// before the background work starts.
			this.Cursor=Cursors.WaitCursor;
			this.Hide();
			// Create Data Adapters
           
            toolTip1.SetToolTip(pictureBox1,"Otvara sifrarnik poslovnih partnera");
			// One connection is shared by every adapter and command created below; Fill and Update
			// open a closed connection themselves and close it again afterwards.
			conn=new MySqlConnection(Program.ConnectionString);
            // Prepared on the same connection from the text in cmdPoslednjiBrojOtpremnice; it is
            // not executed during loading.
            PoslednjiBrojKalkulacije = new MySqlCommand(cmdPoslednjiBrojOtpremnice, conn);
				// Loads only headers marked with Opis 'o' for the current warehouse whose partner
				// has Prikazi=1. The converted column gives the document number as a signed
				// integer, so "10" sorts after "9" instead of before it as text would.
				AdapterTabeleOtpremnica = new MySqlDataAdapter("SELECT BrojKalkulacijeFakture,\r\n                                                                         DatumDokumenta,\r\n                                                                         idZaglavlje,\r\n                                                                         p.idPoslovniPartner,\r\n                                                                         p.Kupac,\r\n                                                                         DatumKnjizenja,\r\n                                                                         OsnovZaFakturisanje,\r\n                                                                         Iznos,\r\n                                                                         NapomenaPDV,\r\n                                                                         NapomenaGore,\r\n                                                                         NapomenaDole,\r\n                                                                         SaRabatom,\r\n                                                                         DatumPrometaDobara,\r\n                                                                         p.Naziv,\r\n                                                                         Status,\r\n                                                                         CONVERT(BrojKalkulacijeFakture,signed) AS BrojKalkulacijeFakturePoKojojSortiraGrid,\r\n                                                                         idMagacin,\r\n                                                                         DatumValute\r\n                                                                  FROM zaglavlje z\r\n                                                                  JOIN poslovnipartner p USING(idPoslovniPartner)\r\n                                                                  JOIN magacin m USING (idMagacin)\r\n                                                                  WHERE p.Prikazi=1 AND Opis='o' AND m.idMagacin=?SifraMagacina\r\n                                                                  ORDER BY idZaglavlje;\r\n                                                                  ",
							conn);
				// Only partners with Prikazi=1 are offered in the buyer combo box, matching the
				// filter used on headers.
				AdapterTabelePoslovnihPartnera=new MySqlDataAdapter(@"SELECT * 
                                                                    FROM poslovnipartner p
                                                                    WHERE p.Prikazi=1",
							conn);
				// The item query selects exactly the headers chosen by the header query (same
				// Prikazi, warehouse and Opis filters), so every loaded item has its parent row,
				// which the relation added later requires. The VAT percent is pasted into the SQL
				// as text from ProcenatUZavisnostiPDVObveznistva. ZaFakturu is 0 when
				// ZavisniTroskovi is NULL or 0.00 and 1 otherwise (3.00 gives 1), and Usluga is 1
				// only for goods of type 4, a missing type counting as 1.
				AdapterTabeleStavkiOtpremnica=new MySqlDataAdapter(string.Format(@"SELECT NazivRobe,
                                                                          JedinicaMere,
                                                                          s.Kolicina,
                                                                          s.idStavke,
                                                                          s.idZaglavlje,
                                                                          s.NabavnaCena,
                                                                          s.ProdajnaCena,
                                                                          s.CenaSaRabatom,
                                                                          s.idRoba,
                                                                          {0} as Procenat,
                                                                          r.StaraSifra,
                                                                          ZavisniTroskovi,
                                                                          IF(COALESCE(ZavisniTroskovi,0.00)=0.00,0,1) AS ZaFakturu,
                                                                          coalesce(r.idTipRobe, 1) = 4 AS Usluga
                                                                      FROM stavke s
                                                                      JOIN roba r USING(idRoba)
                                                                      JOIN pdv p USING(idPDV)
                                                                      JOIN JedinicaMere j USING(idJedinicaMere)
                                                                      WHERE idZaglavlje IN (SELECT idZaglavlje
                                                                                            FROM zaglavlje
                                                                                            JOIN magacin m USING(idMagacin)
                                                                                            JOIN poslovnipartner p USING(idPoslovniPartner)
                                                                                            WHERE p.Prikazi=1 AND m.idMagacin=?SifraMagacina AND Opis='o')", ProcenatUZavisnostiPDVObveznistva),
							conn);
				// Both select commands need the warehouse parameter before Fill runs, otherwise
				// the query has an unbound ?SifraMagacina.
				AdapterTabeleOtpremnica.SelectCommand.Parameters.AddWithValue("?SifraMagacina",Program.SifraMagacina);
				AdapterTabeleStavkiOtpremnica.SelectCommand.Parameters.AddWithValue("?SifraMagacina",Program.SifraMagacina);
				TabelaOtpremnica=new System.Data.DataTable("Otpremnice");
				TabelaStavkiOtpremnica=new System.Data.DataTable("Stavke");
				TabelaPoslovnihPartnera=new System.Data.DataTable("PoslovniPartneri");
				// Tables are filled before the computed columns are added, because those
				// expressions refer to columns that exist only after Fill has built the schema.
				AdapterTabeleOtpremnica.Fill(TabelaOtpremnica);
				AdapterTabelePoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
				AdapterTabeleStavkiOtpremnica.Fill(TabelaStavkiOtpremnica);
				// Must run after the item table is filled; it is virtual, so a derived form can
				// add other columns.
				DodajIzracunateKolone();
				deleteStavke=new MySqlCommand();
				// Deletes one item row by its server id, taken from the row's idStavke column.
				deleteStavke.CommandText="DELETE FROM stavke WHERE idStavke=?idStavke";
				deleteStavke.Parameters.Add(new MySqlParameter("?idStavke",MySqlDbType.UInt32,4,"idStavke"));
				deleteStavke.Connection=conn;


				updateStavke=new MySqlCommand();
				// Writes idRoba into both idRoba and idRoba2. ZavisniTroskovi is stored as the
				// grid's ZaFakturu value plus 2.0, so a ticked row (1) is saved as 3.0 and an
				// unticked one (0) as 2.0.
				updateStavke.CommandText="UPDATE stavke SET idRoba=?idRoba,\r\n                                                           idRoba2=?idRoba,\r\n                                                           Kolicina=?Kolicina,\r\n                                                           ProdajnaCena=?ProdajnaCena,\r\n                                                           CenaSaRabatom=?CenaSaRabatom,\r\n                                                           ZavisniTroskovi=CAST(?ZavisniTroskovi AS decimal)+2.0,\r\n                                                           NabavnaCena=?NabavnaCena\r\n                                                           WHERE idStavke=?idStavke";
				updateStavke.Parameters.Add(new MySqlParameter("?idRoba",MySqlDbType.UInt32,4,"idRoba"));
				updateStavke.Parameters.Add(new MySqlParameter("?Kolicina",MySqlDbType.Decimal,18,"Kolicina"));
				updateStavke.Parameters.Add(new MySqlParameter("?ProdajnaCena",MySqlDbType.Decimal,18,"ProdajnaCena"));
				updateStavke.Parameters.Add(new MySqlParameter("?NabavnaCena",MySqlDbType.Decimal,18,"NabavnaCena"));
				updateStavke.Parameters.Add(new MySqlParameter("?CenaSaRabatom",MySqlDbType.Decimal,18,"CenaSaRabatom"));
				// The source column is ZaFakturu, not ZavisniTroskovi; the checkbox value is what
				// gets saved.
				updateStavke.Parameters.Add(new MySqlParameter("?ZavisniTroskovi",MySqlDbType.Decimal,18,"ZaFakturu"));
				// Takes the id from the Original row version, so the WHERE still finds the stored
				// row even if idStavke was changed in memory.
				updateStavke.Parameters.Add(new MySqlParameter("?idStavke",MySqlDbType.UInt32,4,"idStavke")).SourceVersion=DataRowVersion.Original;
				updateStavke.Connection=conn;


				insertStavke=new MySqlCommand();
				// idStavke is sent as null so the server assigns it, and NabavnaCena is left null
				// on insert. The text in stavkeAdapterCommand, followed by a filter on the same
				// header id, is appended and runs in the same batch right after the insert. As on
				// update, ZavisniTroskovi becomes ZaFakturu plus 2.0.
				insertStavke.CommandText="INSERT INTO stavke (idStavke,\r\n                                                            idZaglavlje,\r\n                                                            idRoba,\r\n                                                            idRoba2,\r\n                                                            Kolicina,\r\n                                                            NabavnaCena,\r\n                                                            ProdajnaCena,\r\n                                                            ZavisniTroskovi,\r\n                                                            CenaSaRabatom)\r\n                                          VALUES(null,\r\n                                                 ?idZaglavlje,\r\n                                                 ?idRoba,\r\n                                                 ?idRoba,\r\n                                                 ?Kolicina,\r\n                                                 null,\r\n                                                 ?ProdajnaCena,\r\n                                                 CAST(?ZavisniTroskovi AS decimal)+2.0,\r\n                                                 ?CenaSaRabatom);"+stavkeAdapterCommand+" WHERE idZaglavlje=?idZaglavlje";
				// The new item's header id comes from its own row, so the parent header has to be
				// saved first and already carry its server id.
				insertStavke.Parameters.Add(new MySqlParameter("?idZaglavlje",MySqlDbType.UInt32,4,"idZaglavlje"));
				insertStavke.Parameters.Add(new MySqlParameter("?idRoba",MySqlDbType.UInt32,4,"idRoba"));
				insertStavke.Parameters.Add(new MySqlParameter("?Kolicina",MySqlDbType.Decimal,18,"Kolicina"));
				insertStavke.Parameters.Add(new MySqlParameter("?ProdajnaCena",MySqlDbType.Decimal,18,"ProdajnaCena"));
				insertStavke.Parameters.Add(new MySqlParameter("?ZavisniTroskovi",MySqlDbType.Decimal,18,"ZaFakturu"));
				insertStavke.Parameters.Add(new MySqlParameter("?CenaSaRabatom",MySqlDbType.Decimal,18,"CenaSaRabatom"));
				insertStavke.Connection=conn;


				// From here Update on the item adapter sends added, changed and deleted item rows
				// through these three commands.
				AdapterTabeleStavkiOtpremnica.UpdateCommand=updateStavke;
				AdapterTabeleStavkiOtpremnica.DeleteCommand=deleteStavke;
				AdapterTabeleStavkiOtpremnica.InsertCommand=insertStavke;


				deleteOtpremnica=new MySqlCommand();
				// Removes only the header row; the items under it are not deleted by this command.
				deleteOtpremnica.CommandText="DELETE FROM zaglavlje WHERE idZaglavlje=?idZaglavlje";
				deleteOtpremnica.Parameters.Add("?idZaglavlje",MySqlDbType.UInt32,4,"idZaglavlje");
				deleteOtpremnica.Connection=conn;


				updateOtpremnica=new MySqlCommand();
				// NapomenaDole is cut to its first 120 characters in SQL. Opis, SaRabatom and the
				// warehouse are not in the SET list, so they keep the values given at insert.
				updateOtpremnica.CommandText="UPDATE zaglavlje SET\r\n                                                DatumDokumenta=?MySqlDatumDokumenta,\r\n                                                Status=?Status,\r\n                                                NapomenaGore=?NapomenaGore,\r\n                                                NapomenaDole=SUBSTR(?NapomenaDole,1,120),\r\n                                                NapomenaPDV=?NapomenaPDV,\r\n                                                DatumPrometaDobara=?MySqlDatumPrometaDobara,\r\n                                                OsnovZaFakturisanje=?OsnovZaFakturisanje,\r\n                                                DatumKnjizenja=?MySqlDatumKnjizenja,\r\n                                                idPoslovniPartner=?idPoslovniPartner,\r\n                                                BrojKalkulacijeFakture=?BrojKalkulacijeFakture,\r\n                                                DatumValute=?MySqlDatumValute\r\n                                                WHERE idZaglavlje=?idZaglavlje;";
				updateOtpremnica.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta",MySqlDbType.DateTime,0,"DatumDokumenta"));
				updateOtpremnica.Parameters.Add(new MySqlParameter("?NapomenaGore",MySqlDbType.String,120,"NapomenaGore"));
				updateOtpremnica.Parameters.Add(new MySqlParameter("?NapomenaDole",MySqlDbType.String,120,"NapomenaDole"));
				updateOtpremnica.Parameters.Add(new MySqlParameter("?NapomenaPDV",MySqlDbType.String,120,"NapomenaPDV"));
				updateOtpremnica.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara",MySqlDbType.DateTime,0,"DatumPrometaDobara"));
				updateOtpremnica.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja",MySqlDbType.DateTime,0,"DatumKnjizenja"));
				updateOtpremnica.Parameters.Add(new MySqlParameter("?OsnovZaFakturisanje",MySqlDbType.String,120,"OsnovZaFakturisanje"));
                updateOtpremnica.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                updateOtpremnica.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.String, 30, "BrojKalkulacijeFakture"));
				// Status is sent as a one-bit value taken from the row's Status column.
				updateOtpremnica.Parameters.Add(new MySqlParameter("?Status",MySqlDbType.Bit,1,"Status"));
				updateOtpremnica.Parameters.Add(new MySqlParameter("?idZaglavlje",MySqlDbType.UInt32,4,"idZaglavlje"));
				updateOtpremnica.Parameters.Add(new MySqlParameter("?MySqlDatumValute",MySqlDbType.DateTime,0,"DatumValute"));
                updateOtpremnica.Connection = conn;

                insertOtpremnica=new MySqlCommand();
				// Each new header gets an empty BrojDokumenta, Opis 'o', SaRabatom 0.00, and the
				// same warehouse in idMagacin and idMagacin2. The SELECT that follows looks the
				// row up again by number, partner, warehouse and status; the adapter copies the
				// values of the first returned row back into the DataRow, which is how a new
				// header gets its server idZaglavlje.
				insertOtpremnica.CommandText="INSERT INTO zaglavlje (idPoslovniPartner,\r\n                                                                   DatumDokumenta,\r\n                                                                   DatumKnjizenja,\r\n                                                                   DatumPrometaDobara,\r\n                                                                   BrojDokumenta,\r\n                                                                   BrojKalkulacijeFakture,\r\n                                                                   Opis,\r\n                                                                   SaRabatom,\r\n                                                                   OsnovZaFakturisanje,\r\n                                                                   NapomenaDole,\r\n                                                                   NapomenaGore,\r\n                                                                   NapomenaPDV,\r\n                                                                   Status,\r\n                                                                   idMagacin,\r\n                                                                   DatumValute,\r\n                                                                   idMagacin2)"+@"
                                        VALUES(
                                            ?idPoslovniPartner,
                                            ?MySqlDatumDokumenta, 
                                            ?MySqlDatumKnjizenja,
                                            ?MySqlDatumPrometaDobara,
                                            '',
                                            ?BrojKalkulacijeFakture,
                                            'o',  
                                            0.00,
                                            ?OsnovZaFakturisanje,
                                            ?NapomenaDole,
                                            ?NapomenaGore,
                                            ?NapomenaPDV,
                                            ?Status,
                                            ?idMagacin,
                                            ?MySqlDatumValute,
                                            ?idMagacin);


                                        SELECT Status,
                                               BrojKalkulacijeFakture,
                                               DatumDokumenta,
                                               idZaglavlje,
                                               p.idPoslovniPartner,
                                               DatumKnjizenja,
                                               OsnovZaFakturisanje,
                                               Iznos,
                                               NapomenaPDV,
                                               NapomenaGore,
                                               NapomenaDole,
                                               SaRabatom,
                                               DatumPrometaDobara,
                                               p.Naziv
                                        FROM zaglavlje z
                                        JOIN poslovnipartner p USING(idPoslovniPartner)
                                        WHERE Opis='o' AND BrojKalkulacijeFakture=?BrojKalkulacijeFakture AND z.idPoslovniPartner=?idPoslovniPartner AND idMagacin=?idMagacin AND Status=?Status;
                                        ";
				insertOtpremnica.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta",MySqlDbType.DateTime,0,"DatumDokumenta"));
				insertOtpremnica.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara",MySqlDbType.DateTime,0,"DatumPrometaDobara"));
				insertOtpremnica.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja",MySqlDbType.DateTime,0,"DatumKnjizenja"));
				insertOtpremnica.Parameters.Add(new MySqlParameter("?MySqlDatumValute",MySqlDbType.DateTime,0,"DatumValute"));
                insertOtpremnica.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                // The number is declared here with size 12, while the update command uses 30 for
                // the same column.
                insertOtpremnica.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.String, 12, "BrojKalkulacijeFakture"));
				insertOtpremnica.Parameters.Add(new MySqlParameter("?OsnovZaFakturisanje",MySqlDbType.String,120,"OsnovZaFakturisanje"));
				insertOtpremnica.Parameters.Add(new MySqlParameter("?NapomenaDole",MySqlDbType.String,120,"NapomenaDole"));
				insertOtpremnica.Parameters.Add(new MySqlParameter("?NapomenaGore",MySqlDbType.String,120,"NapomenaGore"));
				insertOtpremnica.Parameters.Add(new MySqlParameter("?NapomenaPDV",MySqlDbType.String,120,"NapomenaPDV"));
				// The warehouse is read from the row's idMagacin column, so a new header row must
				// have it set before saving.
				insertOtpremnica.Parameters.Add(new MySqlParameter("?idMagacin",MySqlDbType.UInt32,4,"idMagacin"));
                insertOtpremnica.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.Bit, 1, "Status"));
                insertOtpremnica.Connection = conn;


                // Update on the header adapter uses these commands; headers must be saved before
                // their new items, since item inserts read idZaglavlje from the rows.
                AdapterTabeleOtpremnica.UpdateCommand=updateOtpremnica;
				AdapterTabeleOtpremnica.DeleteCommand=deleteOtpremnica;
				AdapterTabeleOtpremnica.InsertCommand=insertOtpremnica;


				// Only headers and items go into the DataSet; the partner table stays apart and is
				// reached only through its own binding.
				ds=new DataSet();
				ds.Tables.Add(TabelaOtpremnica);
				ds.Tables.Add(TabelaStavkiOtpremnica);

				// The relation creates a unique constraint on the header id and a foreign key from
				// items to it, so adding an item whose idZaglavlje matches no loaded header
				// throws.
				ds.Relations.Add(new DataRelation("FK_Zaglavlje",ds.Tables["Otpremnice"].Columns["idZaglavlje"],ds.Tables["Stavke"].Columns["idZaglavlje"]));
				PovezivanjeOtpremnica=new System.Windows.Forms.BindingSource();
				PovezivanjeOtpremnica.DataSource=ds;
				PovezivanjeOtpremnica.DataMember="Otpremnice";


				PovezivanjeStavkiOtpremnica=new System.Windows.Forms.BindingSource();
				// Binding through the parent source with the relation name as DataMember makes
				// this source list only the items of the header that is current.
				PovezivanjeStavkiOtpremnica.DataSource=PovezivanjeOtpremnica;
				PovezivanjeStavkiOtpremnica.DataMember="FK_Zaglavlje";
				// Sorting by idStavke keeps items in insertion order. Rows that are new and not
				// yet saved have no server id until they are saved. Mono can't sort a list bound
				// through a relation; there the items keep the order they are loaded and added in.
				try { PovezivanjeStavkiOtpremnica.Sort="idStavke"; } catch (ArgumentException) { }


				// Columns are defined in the designer and bound by name below, so columns in the
				// data without a grid column stay hidden.
				dataGridView1.AutoGenerateColumns=false;
				dataGridView1.DataSource=PovezivanjeOtpremnica;

                dataGridView1.Columns["BrojKalkulacijeFakture"].DataPropertyName = "BrojKalkulacijeFakture";
                dataGridView1.Columns["DatumDokumenta"].DataPropertyName="DatumDokumenta";
				dataGridView1.Columns["Status"].DataPropertyName="Status";
				// The Kupac grid column shows the partner's Naziv from the join, not the Kupac
				// field of the header query.
				dataGridView1.Columns["Kupac"].DataPropertyName="Naziv";


				dataGridView2.AutoGenerateColumns=false;
				dataGridView2.DataSource=PovezivanjeStavkiOtpremnica;
				
				// Called here before the item columns are bound, and once more after the
				// DesignMode block, so it also runs in the designer.
				PromeniKolonuIDRoba();
				dataGridView2.Columns["Naziv"].DataPropertyName="NazivRobe";
				dataGridView2.Columns["JedinicaMere"].DataPropertyName="JedinicaMere";

				// PDV, UkupnoRabata, ProdajnaVrednost and IznosRabata show the computed expression
				// columns added in DodajIzracunateKolone.
				dataGridView2.Columns["PDV"].DataPropertyName="VrednostPDV";
				dataGridView2.Columns["UkupnoRabata"].DataPropertyName="UkupnoRabata";
				dataGridView2.Columns["Kolicina"].DataPropertyName="Kolicina";
				dataGridView2.Columns["ProdajnaCena"].DataPropertyName="ProdajnaCena";
				dataGridView2.Columns["CenaSaRabatom"].DataPropertyName="CenaSaRabatom";
				dataGridView2.Columns["ProdajnaVrednost"].DataPropertyName="Vrednost";
				dataGridView2.Columns["IznosRabata"].DataPropertyName="IznosRabata";
				dataGridView2.Columns["ProcenatPDV"].DataPropertyName="Procenat";
				dataGridView2.Columns["ZaFakturu"].DataPropertyName="ZaFakturu";
				dataGridView2.Columns["ZavisniTroskovi"].DataPropertyName = "ZavisniTroskovi";
                dataGridView2.Columns["ColumnUsluga"].DataPropertyName = "Usluga";
                // The navigator's move, add and delete buttons act on headers, and the items
                // follow through the chained source.
                bindingNavigator1.BindingSource=PovezivanjeOtpremnica;



				PovezivanjeTabelePoslovnihPartnera=new System.Windows.Forms.BindingSource();
				PovezivanjeTabelePoslovnihPartnera.DataSource=TabelaPoslovnihPartnera;
				// The combo box has its own binding source and is not bound to the header's
				// partner id; the link is kept by the PositionChanged handler attached below.
				KupacComboBox.DataSource=PovezivanjeTabelePoslovnihPartnera;
				KupacComboBox.DisplayMember="Naziv";
                brojFaktureTextBox.DataBindings.Add("Text", PovezivanjeOtpremnica, "BrojKalkulacijeFakture");
                NapomenaOPoreskomOslobadjanjuTextBox.DataBindings.Add("Text",PovezivanjeOtpremnica,"NapomenaPDV");
				NapomenaGoreTextBox.DataBindings.Add("Text",PovezivanjeOtpremnica,"NapomenaGore");
				NapomenaDoleTextBox.DataBindings.Add("Text",PovezivanjeOtpremnica,"NapomenaDole");
				OsnovZaFakturisanjeTextBox.DataBindings.Add("Text",PovezivanjeOtpremnica,"OsnovZaFakturisanje");
				// With formatting enabled and OnPropertyChanged, the row is updated as soon as the
				// date changes; a DBNull date in the row is shown as the current time.
				dateTimePicker1.DataBindings.Add("Value",PovezivanjeOtpremnica,"DatumDokumenta",true,DataSourceUpdateMode.OnPropertyChanged,DateTime.Now,"");
				dateTimePicker2.DataBindings.Add("Value",PovezivanjeOtpremnica,"DatumPrometaDobara",true,DataSourceUpdateMode.OnPropertyChanged,DateTime.Now,"");
                dateTimePicker3.DataBindings.Add("Value", PovezivanjeOtpremnica, "DatumValute", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, "");
                Privilegije p=new Privilegije(Program.ConnectionString,Program.Korisnik);
				// The user's rights are read once at load and kept in Prava for the rest of the
				// form.
				Prava=p.IscitajPrava();
				pozicija=new PozicioniranjeProzora(Program.ImeRadnogPrograma,"Otpremnice");
				// Restores the saved size and position under the program name and "Otpremnice",
				// and keeps the resulting window state in PrethodnoStanje.
				pozicija.ProcitajStanjeProzora(this);
				PrethodnoStanje=WindowState;
				// Handlers are attached only after filling and binding, so loading fires none of
				// them.
				TabelaOtpremnica.ColumnChanged+=new DataColumnChangeEventHandler(TabelaOtpremnica_ColumnChanged);
				PovezivanjeOtpremnica.CurrentChanged+=new EventHandler(PovezivanjeOtpremnica_CurrentChanged);
				PovezivanjeTabelePoslovnihPartnera.PositionChanged+=new EventHandler(PovezivanjeTabelePoslovnihPartnera_PositionChanged);
				// Called by hand once, with null arguments, so the controls that depend on the
				// current header are set for the first row; the handler has to accept nulls.
				PovezivanjeOtpremnica_CurrentChanged(null,null);

				// The assignment inside the expression stores the owner check in
				// Levo_podaci_korisnika_je_vlasnik, and the title shows "vlasnika programa" when
				// it is true and "firme" when it is false.
				this.Text=$"Otpremnice {Program.ImeMagacina} - štampa u ime {((Levo_podaci_korisnika_je_vlasnik = Funkcije.Namesti_levo_podaci_korisnika_da_li_je_vlasnik()) ? "vlasnika programa" : "firme")}";

				this.Cursor=Cursors.Default;

                // The background work starts only after the cursor has been reset.
                backgroundWorker1.RunWorkerAsync();
            }
			// Runs both in the designer and at run time, outside the DesignMode check.
			PromeniKolonuIDRoba();
        }

        /// <summary>
        /// Adds read-only expression columns that the DataTable recalculates whenever price,
        /// discounted price, quantity or percent change. Example: ProdajnaCena 100, CenaSaRabatom
        /// 90, Kolicina 3, Procenat 20 gives IznosRabata 10, UkupnoRabata 30, Vrednost 270,
        /// VrednostPDV 54 and ProdajnaVrednostBezPDV 270.
        /// </summary>
        protected virtual void DodajIzracunateKolone()
        {
            TabelaStavkiOtpremnica.Columns.Add("IznosRabata", typeof(decimal));
            // The discount per unit is list price minus discounted price; a NULL in either operand
            // makes the result NULL.
            TabelaStavkiOtpremnica.Columns["IznosRabata"].Expression = "ProdajnaCena-CenaSaRabatom";

            TabelaStavkiOtpremnica.Columns.Add("UkupnoRabata", typeof(decimal));
            TabelaStavkiOtpremnica.Columns["UkupnoRabata"].Expression = "(ProdajnaCena-CenaSaRabatom)*Kolicina";

            TabelaStavkiOtpremnica.Columns.Add("Vrednost", typeof(decimal));
            TabelaStavkiOtpremnica.Columns["Vrednost"].Expression = "CenaSaRabatom*Kolicina";

            TabelaStavkiOtpremnica.Columns.Add("VrednostPDV", typeof(decimal));
            // Procenat is divided by 100.0, so a percent of 20 becomes a factor of 0.2.
            TabelaStavkiOtpremnica.Columns["VrednostPDV"].Expression = "Kolicina*CenaSaRabatom*(Procenat/100.0)";

            TabelaStavkiOtpremnica.Columns.Add("ProdajnaVrednostBezPDV", typeof(decimal));
            // Gives the same value as Vrednost, the line total at the discounted price without
            // VAT.
            TabelaStavkiOtpremnica.Columns["ProdajnaVrednostBezPDV"].Expression = "CenaSaRabatom*Kolicina";
        }

		/// <summary>
		/// When the Rasknjiziti checkbox of a header is edited, its new value is copied into the
		/// ZaFakturu cell of every item shown for that header. Nothing happens if the grid has no
		/// such column or the cell value is not a Boolean.
		/// </summary>
		private void dataGridView1_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (dataGridView1.Columns["Rasknjiziti"]!=null && e.ColumnIndex==dataGridView1.Columns["Rasknjiziti"].Index && dataGridView1.CurrentRow.Cells["Rasknjiziti"].Value is Boolean)
                foreach (DataGridViewRow dgvr in dataGridView2.Rows)
                {
                    // Read-only ZaFakturu cells keep their own value, and the empty new-row
                    // placeholder is skipped so that no new item is created.
                    if ((!dgvr.Cells["ZaFakturu"].ReadOnly) && (!dgvr.IsNewRow))
                    {
                        dgvr.Cells["ZaFakturu"].Value = (Boolean)dataGridView1.CurrentRow.Cells["Rasknjiziti"].Value;
                    }
                }
		}

		/// <summary>
		/// A checkbox cell commits its value only when editing ends, so clicking one calls EndEdit
		/// at once; that raises CellEndEdit and the items are updated right after the click instead
		/// of after leaving the cell.
		/// </summary>
		private void dataGridView1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if(dataGridView1.Columns["Rasknjiziti"]!=null && e.ColumnIndex==dataGridView1.Columns["Rasknjiziti"].Index)
			{
				dataGridView1.EndEdit();
			}
		}
	}
}
