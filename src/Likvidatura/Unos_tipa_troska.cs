/*
 * Edits one expense-type row handed in through Podaci as a modal dialog. Load fills the group, VAT
 * and chart-of-accounts tables and sets the title to entry or edit mode. Shown copies the row into
 * the controls, or sets defaults for a new row. Any change to the name, the checkbox or one of the
 * three lists rebuilds the read-only summary text. The Snimi button writes the controls back into
 * the same row before the dialog closes with OK, so the caller reads its result from Podaci.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace RMPCSharpMySql.Likvidatura
{
    public class Unos_tipa_troska : Form
    {
        private DataRowView _podaci;
        public DataRowView Podaci
        {
            get { return _podaci; }
            set { _podaci = value; }
        }

        /// <summary>
        /// A row counts as new only when it is present and its idGrupa is DBNull. Load also treats
        /// an empty idGrupa string as entry mode.
        /// </summary>
        private bool Unos_novog
        {
            get { return _podaci != null && _podaci["idGrupa"] is DBNull; }
        }

        private StringBuilder _tmp_sb = new StringBuilder();
        /// <summary>
        /// The {0} placeholder takes "Unos" or "Izmena", giving titles such as "Izmena tipa
        /// troška".
        /// </summary>
        private string _naslov_forme_inicijalno = "{0} tipa troška";

        public Unos_tipa_troska()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Podaci must be set before the form loads, because the mode check reads the row directly.
        /// </summary>
        private void Unos_tipa_troska_Load( object sender, EventArgs e )
        {
            grupa_tipa_troskaTableAdapter.Fill( dataSetCRStampe.grupa_tipa_troska );
            pDVTableAdapter.Fill( dataSetCRStampe.PDV );
            kontni_planTableAdapter.Fill( dataSetCRStampe.kontni_plan );
            if (_podaci["idGrupa"] is DBNull || string.IsNullOrEmpty( _podaci["idGrupa"].ToString() ))
            {
                Text = string.Format( _naslov_forme_inicijalno, "Unos" );
                return;
            }
            Text = string.Format( _naslov_forme_inicijalno, "Izmena" );
        }

        private void Popuni_podatke_u_polja()
        {
            if (Unos_novog)
            {
                // For a new record, this preselects the PDV row whose idPDV is 3 (unsigned, as the
                // column: Mono matches the value's type exactly).
                comboBox3.SelectedValue = 3u;
                checkBox1.Checked       = false;
                richTextBox1.Text       = string.Empty;
                Ponudi_naziv();
            }
            else
            {
                // In edit mode the lists are set before the name. Moving the account list fires
                // PositionChanged, and that offers the account's Opis as the name. Assigning Naziv
                // last keeps the stored name.
                comboBox1.SelectedValue = Convert.ToUInt32( _podaci["idGrupa"] );
                comboBox2.SelectedValue = _podaci["Konto"];
                comboBox3.SelectedValue = Convert.ToUInt32( _podaci["idPDV"] );
                checkBox1.Checked       = Convert.ToBoolean( _podaci["PDV_se_odbija"] );
                richTextBox1.Text       = _podaci["Opis"].ToString() ;
                textBox1.Text           = _podaci["Naziv"].ToString();
            }
        }

        private void Sakupi_podatke_iz_polja()
        {
            _podaci["idGrupa"]       = comboBox1.SelectedValue;
            _podaci["Konto"]         = comboBox2.SelectedValue;
            _podaci["idPDV"]         = comboBox3.SelectedValue;
            _podaci["PDV_se_odbija"] = checkBox1.Checked;
            _podaci["Opis"]          = richTextBox1.Text;
            _podaci["Naziv"]         = textBox1.Text;
        }

        /// <summary>
        /// Clearing the builder's Length lets the same builder be reused on every call. With name
        /// N, account K, rate P, the box unchecked and group G, the result is "N ; K ; P i ne
        /// odbija se ;G".
        /// </summary>
        private void Popuni_polje_opis()
        {
            _tmp_sb.Length = 0;
            _tmp_sb.AppendFormat("{0} ; "       , textBox1.Text );
            _tmp_sb.AppendFormat("{0} ; "       , comboBox2.Text);
            _tmp_sb.AppendFormat("{0} "         , comboBox3.Text);
            _tmp_sb.AppendFormat("i {0}odbija se ;",(checkBox1.Checked ?  string.Empty : "ne "));
            _tmp_sb.AppendFormat("{0}"          , comboBox1.Text);
            richTextBox1.Text = _tmp_sb.ToString();
        }

        private void Unos_tipa_troska_Shown( object sender, EventArgs e )
        { 
            Popuni_podatke_u_polja();
            if (Unos_novog)
            {
                Popuni_polje_opis();
            }
        }

        /// <summary>
        /// Button2's DialogResult is OK, so this click handler runs before the dialog closes and
        /// copies the controls into the row.
        /// </summary>
        private void button2_Click( object sender, EventArgs e )
        {
            Sakupi_podatke_iz_polja();
        }

        private void Ponudi_naziv()
        {
            if (kontniplanBindingSource.Current != null)
            {
                textBox1.Text = ((DataRowView)kontniplanBindingSource.Current)["Opis"].ToString();
            }
        }

        /// <summary>
        /// Ponudi_naziv rebuilds the summary only through TextChanged, and TextChanged fires only
        /// if the name text actually changes. The explicit call also refreshes the summary when the
        /// new account offers the same name.
        /// </summary>
        private void kontniplanBindingSource_PositionChanged( object sender, EventArgs e )
        {
            Ponudi_naziv();
            checkBox1_CheckedChanged( null, null );
        }

        private void checkBox1_CheckedChanged( object sender, EventArgs e )
        {
            Popuni_polje_opis();
        }

        private void textBox1_TextChanged( object sender, EventArgs e )
        {
            Popuni_polje_opis();
        }

        private IContainer components;
        private GroupBox groupBox1;
        private Button buttonOdustani;
        private Button button2;
        private ComboBox comboBox1;
        private Label label2;
        private Label label1;
        private CheckBox checkBox1;
        private ComboBox comboBox3;
        private ComboBox comboBox2;
        private Label label3;
        private RichTextBox richTextBox1;
        private BindingSource kontniplanBindingSource;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe dataSetCRStampe;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.kontni_planTableAdapter kontni_planTableAdapter;
        private BindingSource pDVBindingSource;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter pDVTableAdapter;
        private BindingSource grupatipatroskaBindingSource;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.grupa_tipa_troskaTableAdapter grupa_tipa_troskaTableAdapter;
        private Label label4;
        private TextBox textBox1;

        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The VAT and group binding sources route PositionChanged to the checkbox handler, so
        /// picking in any list rebuilds the summary. ClearBeforeFill makes each Fill replace the
        /// rows in the table rather than add to them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager( typeof( Unos_tipa_troska ) );
            groupBox1                     = new GroupBox();
            textBox1                      = new TextBox();
            label4                        = new Label();
            richTextBox1                  = new RichTextBox();
            checkBox1                     = new CheckBox();
            comboBox3                     = new ComboBox();
            pDVBindingSource              = new BindingSource( components );
            dataSetCRStampe               = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe();
            comboBox2                     = new ComboBox();
            kontniplanBindingSource       = new BindingSource( components );
            label3                        = new Label();
            label2                        = new Label();
            label1                        = new Label();
            comboBox1                     = new ComboBox();
            grupatipatroskaBindingSource  = new BindingSource( components );
            buttonOdustani                = new Button();
            button2                       = new Button();
            kontni_planTableAdapter       = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.kontni_planTableAdapter();
            pDVTableAdapter               = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter();
            grupa_tipa_troskaTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.grupa_tipa_troskaTableAdapter();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)pDVBindingSource).BeginInit();
            ((ISupportInitialize)dataSetCRStampe).BeginInit();
            ((ISupportInitialize)kontniplanBindingSource).BeginInit();
            ((ISupportInitialize)grupatipatroskaBindingSource).BeginInit();
            SuspendLayout();

            // groupBox1
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add( textBox1 );
            groupBox1.Controls.Add( label4 );
            groupBox1.Controls.Add( richTextBox1 );
            groupBox1.Controls.Add( checkBox1 );
            groupBox1.Controls.Add( comboBox3 );
            groupBox1.Controls.Add( comboBox2 );
            groupBox1.Controls.Add( label3 );
            groupBox1.Controls.Add( label2 );
            groupBox1.Controls.Add( label1 );
            groupBox1.Controls.Add( comboBox1 );
            groupBox1.Location = new Point( 12, 12 );
            groupBox1.Name     = "groupBox1";
            groupBox1.Size     = new Size( 279, 254 );
            groupBox1.TabIndex = 0;
            groupBox1.TabStop  = false;
            groupBox1.Text     = "Definišite način kontiranja i upisa u KPR";

            // textBox1
            textBox1.Location  = new Point( 95, 127 );
            textBox1.MaxLength = 255;
            textBox1.Name      = "textBox1";
            textBox1.Size      = new Size( 176, 20 );
            textBox1.TabIndex  = 9;
            textBox1.TextChanged += new EventHandler( textBox1_TextChanged );

            // label4
            label4.AutoSize = true;
            label4.Location = new Point( 49, 130 );
            label4.Name     = "label4";
            label4.Size     = new Size( 40, 13 );
            label4.TabIndex = 8;
            label4.Text     = "Naziv :";

            // richTextBox1
            richTextBox1.Location = new Point( 6, 153 );
            richTextBox1.Name     = "richTextBox1";
            richTextBox1.ReadOnly = true;
            richTextBox1.Size     = new Size( 265, 92 );
            richTextBox1.TabIndex = 7;
            richTextBox1.Text     = "";

            // checkBox1
            checkBox1.AutoSize    = true;
            checkBox1.Location    = new Point( 8, 104 );
            checkBox1.Name        = "checkBox1";
            checkBox1.RightToLeft = RightToLeft.Yes;
            checkBox1.Size        = new Size( 99, 17 );
            checkBox1.TabIndex    = 6;
            checkBox1.Text        = "PDV se odbija :";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new EventHandler( checkBox1_CheckedChanged );

            // comboBox3
            comboBox3.AutoCompleteMode   = AutoCompleteMode.SuggestAppend;
            comboBox3.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBox3.DataSource         = pDVBindingSource;
            comboBox3.DisplayMember      = "Naziv_Procenat";
            comboBox3.DropDownStyle      = ComboBoxStyle.DropDownList;
            comboBox3.FormattingEnabled  = true;
            comboBox3.Location           = new Point( 95, 77 );
            comboBox3.Name               = "comboBox3";
            comboBox3.Size               = new Size( 176, 21 );
            comboBox3.TabIndex           = 5;
            comboBox3.ValueMember        = "idPDV";

            // pDVBindingSource
            pDVBindingSource.AllowNew   = false;
            pDVBindingSource.DataMember = "PDV";
            pDVBindingSource.DataSource = dataSetCRStampe;
            pDVBindingSource.PositionChanged += new EventHandler( checkBox1_CheckedChanged );

            // dataSetCRStampe
            dataSetCRStampe.DataSetName             = "DataSetCRStampe";
            dataSetCRStampe.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            // comboBox2
            comboBox2.AutoCompleteMode   = AutoCompleteMode.SuggestAppend;
            comboBox2.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBox2.DataSource         = kontniplanBindingSource;
            comboBox2.DisplayMember      = "Konto_Opis";
            comboBox2.DropDownWidth      = 320;
            comboBox2.FormattingEnabled  = true;
            comboBox2.Location           = new Point( 95, 50 );
            comboBox2.Name               = "comboBox2";
            comboBox2.Size               = new Size( 176, 21 );
            comboBox2.TabIndex           = 4;
            comboBox2.ValueMember        = "Konto";

            // kontniplanBindingSource
            kontniplanBindingSource.AllowNew   = false;
            kontniplanBindingSource.DataMember = "kontni_plan";
            kontniplanBindingSource.DataSource = dataSetCRStampe;
            kontniplanBindingSource.PositionChanged += new EventHandler( kontniplanBindingSource_PositionChanged );

            // label3
            label3.AutoSize = true;
            label3.Location = new Point( 14, 80 );
            label3.Name     = "label3";
            label3.Size     = new Size( 75, 13 );
            label3.TabIndex = 3;
            label3.Text     = "Stopa PDV-a :";

            // label2
            label2.AutoSize = true;
            label2.Location = new Point( 48, 53 );
            label2.Name     = "label2";
            label2.Size     = new Size( 41, 13 );
            label2.TabIndex = 2;
            label2.Text     = "Konto :";

            // label1
            label1.AutoSize = true;
            label1.Location = new Point( 47, 26 );
            label1.Name     = "label1";
            label1.Size     = new Size( 42, 13 );
            label1.TabIndex = 1;
            label1.Text     = "Grupa :";

            // comboBox1
            comboBox1.AutoCompleteMode   = AutoCompleteMode.SuggestAppend;
            comboBox1.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBox1.DataSource         = grupatipatroskaBindingSource;
            comboBox1.DisplayMember      = "Opis";
            comboBox1.DropDownStyle      = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled  = true;
            comboBox1.Location           = new Point( 95, 23 );
            comboBox1.Name               = "comboBox1";
            comboBox1.Size               = new Size( 176, 21 );
            comboBox1.TabIndex           = 0;
            comboBox1.ValueMember        = "idGrupa_tipa_troska";

            // grupatipatroskaBindingSource
            grupatipatroskaBindingSource.AllowNew   = false;
            grupatipatroskaBindingSource.DataMember = "grupa_tipa_troska";
            grupatipatroskaBindingSource.DataSource = dataSetCRStampe;
            grupatipatroskaBindingSource.PositionChanged += new EventHandler( checkBox1_CheckedChanged );

            // buttonOdustani
            buttonOdustani.Anchor       = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOdustani.DialogResult = DialogResult.Cancel;
            buttonOdustani.Location     = new Point( 216, 272 );
            buttonOdustani.Name         = "buttonOdustani";
            buttonOdustani.Size         = new Size( 75, 23 );
            buttonOdustani.TabIndex     = 0;
            buttonOdustani.Text         = "Odustani";
            buttonOdustani.UseVisualStyleBackColor = true;

            // button2
            button2.Anchor       = AnchorStyles.Bottom | AnchorStyles.Right;
            button2.DialogResult = DialogResult.OK;
            button2.Location     = new Point( 135, 272 );
            button2.Name         = "button2";
            button2.Size         = new Size( 75, 23 );
            button2.TabIndex     = 1;
            button2.Text         = "Snimi";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler( button2_Click );

            // table adapters
            kontni_planTableAdapter.ClearBeforeFill       = true;
            pDVTableAdapter.ClearBeforeFill               = true;
            grupa_tipa_troskaTableAdapter.ClearBeforeFill = true;

            // Unos_tipa_troska
            AcceptButton        = button2;
            AutoScaleDimensions = new SizeF( 6F, 13F );
            AutoScaleMode       = AutoScaleMode.Font;
            CancelButton        = buttonOdustani;
            ClientSize          = new Size( 303, 307 );
            Controls.Add( button2 );
            Controls.Add( buttonOdustani );
            Controls.Add( groupBox1 );
            FormBorderStyle     = FormBorderStyle.FixedDialog;
            Icon                = (Icon)resources.GetObject( "$this.Icon" );
            MaximizeBox         = false;
            MinimizeBox         = false;
            Name                = "LikvidaturaUnosTipaTroska";
            StartPosition       = FormStartPosition.CenterScreen;
            Text                = "Unos tipa troška";
            Load  += new EventHandler( Unos_tipa_troska_Load );
            Shown += new EventHandler( Unos_tipa_troska_Shown );
            groupBox1.ResumeLayout( false );
            groupBox1.PerformLayout();
            ((ISupportInitialize)pDVBindingSource).EndInit();
            ((ISupportInitialize)dataSetCRStampe).EndInit();
            ((ISupportInitialize)kontniplanBindingSource).EndInit();
            ((ISupportInitialize)grupatipatroskaBindingSource).EndInit();
            ResumeLayout( false );
        }
    }
}
