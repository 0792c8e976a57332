using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil.Komponente
{
    /// <summary>
    /// Progress bar (the "panel") with a caption drawn over its middle, by default the percentage
    /// such as "45%".
    /// </summary>
    public class ProgressBarSaProcentom : Control
    {
        private int procenat;
        private string natpis = "0%";
        private bool natpisJeVidljiv = true;
        private bool panelJeVidljiv = true;
        private Font slova;

        public ProgressBarSaProcentom()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            ForeColor = SystemColors.Highlight;
            BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Percentage shown by the bar, kept within 0-100; setting it also sets the caption to
        /// "N%".
        /// </summary>
        [DefaultValue(0)]
        public int ProcenatINatpis
        {
            get { return procenat; }
            set
            {
                procenat = Math.Max(0, Math.Min(100, value));
                natpis = procenat + "%";
                Invalidate();
            }
        }

        /// <summary>
        /// Caption over the bar; the next ProcenatINatpis replaces it.
        /// </summary>
        [DefaultValue("0%")]
        public string Natpis
        {
            get { return natpis; }
            set
            {
                natpis = value ?? string.Empty;
                Invalidate();
            }
        }

        [DefaultValue(true)]
        public bool NatpisJeVidljiv
        {
            get { return natpisJeVidljiv; }
            set
            {
                natpisJeVidljiv = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Whether the bar itself (frame and fill) is drawn; without it only the caption shows.
        /// </summary>
        [DefaultValue(true)]
        public bool PanelJeVidljiv
        {
            get { return panelJeVidljiv; }
            set
            {
                panelJeVidljiv = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Font of the caption; the control's Font until set.
        /// </summary>
        public Font Slova
        {
            get { return slova ?? Font; }
            set
            {
                slova = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Size in points of the caption's font.
        /// </summary>
        public float VelicinaSlova
        {
            get { return Slova.SizeInPoints; }
            set
            {
                if (value > 0 && value != Slova.SizeInPoints)
                {
                    Slova = new Font(Slova.FontFamily, value, Slova.Style, GraphicsUnit.Point, Slova.GdiCharSet);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle okvir = new Rectangle(0, 0, Width - 1, Height - 1);
            if (panelJeVidljiv)
            {
                int sirina = (Width - 2) * procenat / 100;
                using (Brush ispuna = new SolidBrush(ForeColor))
                {
                    e.Graphics.FillRectangle(ispuna, 1, 1, sirina, Height - 2);
                }
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
            if (natpisJeVidljiv && !string.IsNullOrEmpty(natpis))
            {
                TextRenderer.DrawText(e.Graphics, natpis, Slova, okvir, SystemColors.ControlText,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter |
                                      TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
