using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil.Komponente
{
    /// <summary>
    /// A grid through which the form's background picture shows: its empty area (Providna_pozadina)
    /// and the cells without a colour of their own (Providna_polja) are drawn with what lies behind
    /// the grid.
    /// </summary>
    public class Providan_grid : DataGridView
    {
        private bool providna_polja;

        public Providan_grid()
        {
            DoubleBuffered = true;
        }

        public bool Providna_pozadina { get; set; }

        public bool Providna_polja
        {
            get { return providna_polja; }
            set
            {
                providna_polja = value;
                if (value)
                    DefaultCellStyle.BackColor = Color.Transparent;
            }
        }

        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
        {
            if (!Providna_pozadina || Parent == null)
            {
                base.PaintBackground(graphics, clipBounds, gridBounds);
                return;
            }
            // The parent paints its background as if the grid were not there, shifted to the
            // grid's place.
            System.Drawing.Drawing2D.GraphicsState stanje = graphics.Save();
            graphics.TranslateTransform(-Left, -Top);
            InvokePaintBackground(Parent, new PaintEventArgs(graphics, new Rectangle(Left, Top, Width, Height)));
            graphics.Restore(stanje);
        }
    }
}
