/*
 * Bundles everything needed to describe one RezimRada: the texts for an input label and four
 * buttons (Enter, Plus, Minus, Puta), whether each button is enabled, whether the
 * OmogucenaPromenaSifraBarkod switch applies, and the handlers for those buttons and the input
 * box. The constructor fills every field from its own argument, so one call yields a complete,
 * self-contained mode value.
 */
using System;
using System.Windows.Forms;

namespace RMPCSharpMySql.Kasa
{
    /// <summary>
    /// As a struct it is copied on assignment, so changing a field on a copy leaves the original
    /// unchanged, although both copies still point at the same handler delegates.
    /// </summary>
    internal struct RezimRada
    {
        public string NazivRezima;
        public string NatpisUnosa;
        public string NatpisButtonEnter;
        public string NatpisButtonPlus;
        public string NatpisButtonMinus;
        public string NatpisButtonPuta;
        public bool OmogucenButtonEnter;
        public bool OmogucenButtonPlus;
        public bool OmogucenButtonMinus;
        public bool OmogucenButtonPuta;
        public bool OmogucenaPromenaSifraBarkod;
        /// <summary>
        /// The handler fields may be null; in default(RezimRada) every string and handler is null
        /// and every flag is false.
        /// </summary>
        public EventHandler RadnjaButtonEnter;
        public EventHandler RadnjaButtonPlus;
        public EventHandler RadnjaButtonMinus;
        public EventHandler RadnjaButtonPuta;
        public EventHandler RadnjaTextBoxUnos_TextChanged;
        /// <summary>
        /// Unlike the EventHandler fields, this one receives KeyEventArgs, so it can read which key
        /// was pressed.
        /// </summary>
        public KeyEventHandler RadnjaTextBoxUnos_KeyDown;

        /// <summary>
        /// The seventeen parameters follow the field order exactly (six strings, five flags, five
        /// EventHandlers, one KeyEventHandler), so a positional call must keep that order.
        /// </summary>
        public RezimRada(string nazivRezima, string natpisUnosa, string natpisButtonEnter,
                         string natpisButtonPlus, string natpisButtonMinus, string natpisButtonPuta,
                         bool omogucenButtonEnter, bool omogucenButtonPlus, bool omogucenButtonMinus,
                         bool omogucenButtonPuta, bool omogucenaPromenaSifraBarkod, EventHandler radnjaButtonEnter,
                         EventHandler radnjaButtonPlus, EventHandler radnjaButtonMinus, EventHandler radnjaButtonPuta,
                         EventHandler radnjaTextBoxUnos_TextChanged, KeyEventHandler radnjaTextBoxUnos_KeyDown)
        {
            this.NazivRezima = nazivRezima;
            this.NatpisUnosa = natpisUnosa;
            this.NatpisButtonEnter = natpisButtonEnter;
            this.NatpisButtonPlus = natpisButtonPlus;
            this.NatpisButtonMinus = natpisButtonMinus;
            this.NatpisButtonPuta = natpisButtonPuta;
            this.OmogucenButtonEnter = omogucenButtonEnter;
            this.OmogucenButtonPlus = omogucenButtonPlus;
            this.OmogucenButtonMinus = omogucenButtonMinus;
            this.OmogucenButtonPuta = omogucenButtonPuta;
            this.OmogucenaPromenaSifraBarkod = omogucenaPromenaSifraBarkod;
            this.RadnjaButtonEnter = radnjaButtonEnter;
            this.RadnjaButtonPlus = radnjaButtonPlus;
            this.RadnjaButtonMinus = radnjaButtonMinus;
            this.RadnjaButtonPuta = radnjaButtonPuta;
            this.RadnjaTextBoxUnos_TextChanged = radnjaTextBoxUnos_TextChanged;
            this.RadnjaTextBoxUnos_KeyDown = radnjaTextBoxUnos_KeyDown;
        }
    }
}
