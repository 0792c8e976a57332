/*
 * Answers which module the program runs as by comparing the global Program.TipMagacina with
 * ModulRMP values, and supplies fixed lists of module and goods types used for repromaterijal.
 * Every predicate reads Program.TipMagacina at call time and keeps no copy of it, so results
 * change as soon as that value is set elsewhere. NalikMaloprodaje groups four modules into one
 * test. The two list properties are built on first read, and after that the same instance is
 * returned to every caller.
 */
using RMPCSharpMySql;
using System;
using System.Collections.Generic;

namespace RMPCSharpMySql
{
    /// <summary>
    /// Keeps no state apart from the two lazily filled list caches at the end of the class.
    /// </summary>
    static class DaLijeModul
    {
        /// <summary>
        /// True only when Program.TipMagacina equals ModulRMP.Veleprodaja. The local starts as
        /// false and both branches overwrite it, so the result is just the equality test. The next
        /// eleven methods repeat this pattern, each for its own module value.
        /// </summary>
        public static bool Veleprodaja()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.Veleprodaja))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool Maloprodaja()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.Maloprodaja))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool Ugostitelj()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.Ugostitelj))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool Repromaterijal()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.Repromaterijal))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool Magacin()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.Magacin))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool FIFO()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.FIFO))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool ProsecneNabavneCene()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.ProsecneNabavneCene))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool Finansijsko()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.Finansijsko))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool Kasa()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.Kasa))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool Konobar()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.Konobar))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool Plate()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.Plate))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        public static bool OsnovnaSredstva()
        {
            bool vraca = false;
            if (Program.TipMagacina.Equals(ModulRMP.OsnovnaSredstva))
            {
                vraca = true;
            }
            else
            {
                vraca = false;
            }
            return vraca;
        }
        /// <summary>
        /// The same equality test as the methods above, written as a single expression.
        /// </summary>
        public static bool Likvidatura()
        {
            return Program.TipMagacina.Equals(ModulRMP.Likvidatura);
        }

        /// <summary>
        /// Property form of NalikMaloprodaje(). It is evaluated again on every read, so it follows
        /// later changes to Program.TipMagacina.
        /// </summary>
        public static bool Nalik_maloprodaje { get { return NalikMaloprodaje(); } }

        public static bool NalikMaloprodaje()
        {
            return NalikMaloprodaje(Program.TipMagacina);
        }

        /// <summary>
        /// Builds a new four-item list on each call and checks membership. For example, Ugostitelj
        /// or Kasa gives true, while Veleprodaja or Repromaterijal gives false.
        /// </summary>
        public static bool NalikMaloprodaje(ModulRMP tip)
        {
            return new List<ModulRMP>
            {
                ModulRMP.Maloprodaja,
                ModulRMP.Ugostitelj,
                ModulRMP.Kasa,
                ModulRMP.Konobar
            }
            .Contains(tip);
        }

        /// <summary>
        /// Cache for the property below; it stays null until the first read fills it.
        /// </summary>
        static List<ModulRMP> _Tipovi_magacina_za_repromaterijal;

        /// <summary>
        /// Seven module types. Of the values tested above, it leaves out Finansijsko, Kasa,
        /// Konobar, Plate, OsnovnaSredstva and Likvidatura.
        /// </summary>
        public static List<ModulRMP> Tipovi_magacina_za_repromaterijal
        {
            get
            {
                // Filled only once; later reads return the same list. An Add or Remove by one
                // caller is therefore seen by every later reader.
                if (_Tipovi_magacina_za_repromaterijal == null)
                {
                    var ret = new List<ModulRMP>();

                    ret.Add(ModulRMP.Veleprodaja);
                    ret.Add(ModulRMP.Maloprodaja);
                    ret.Add(ModulRMP.Ugostitelj);
                    ret.Add(ModulRMP.Repromaterijal);
                    ret.Add(ModulRMP.Magacin);
                    ret.Add(ModulRMP.FIFO);
                    ret.Add(ModulRMP.ProsecneNabavneCene);
                    
                    _Tipovi_magacina_za_repromaterijal = ret;
                }

                return _Tipovi_magacina_za_repromaterijal;
            }
        }

        /// <summary>
        /// Cache for the goods-type list below; it stays null until the first read.
        /// </summary>
        static List<TipRobe> _Tipovi_robe_za_repromaterijal;

        /// <summary>
        /// Four goods types, built on first read and then shared in the same way as the module list
        /// above.
        /// </summary>
        public static List<TipRobe> Tipovi_robe_za_repromaterijal
        {
            get
            {
                if (_Tipovi_robe_za_repromaterijal == null)
                {
                    var ret = new List<TipRobe>();

                    ret.Add(TipRobe.Materijal);
                    ret.Add(TipRobe.Poluproizvod);
                    ret.Add(TipRobe.Proizvod);
                    ret.Add(TipRobe.Usluga);

                    _Tipovi_robe_za_repromaterijal = ret;
                }

                return _Tipovi_robe_za_repromaterijal;
            }
        }

    }
}
