/*
 * Holds one row of a staffing plan tied to a model node: a planned staffing amount, an optional
 * actual amount, the row's Poziom level, a leaf flag and an optional LpPrez number. Callers set
 * all values. The text properties only read from the attached WezelModelu.
 */
using System;
using Infra.XInfra;

namespace Infra.KP.StrukturyOrganizacyjne.KlasyUlotne
{
    class PlanEtatow
    {
        private decimal iloscEtatowPlan;

        public decimal IloscEtatowPlan
        {
            get { return iloscEtatowPlan; }
            set { iloscEtatowPlan = value; }
        }

        /// <summary>
        /// Nullable, so a row can have no actual amount while the planned amount always holds a
        /// value.
        /// </summary>
        private Decimal? iloscEtatowRzeczywista;

        public Decimal? IloscEtatowRzeczywista
        {
            get { return iloscEtatowRzeczywista; }
            set { iloscEtatowRzeczywista = value; }
        }

        private int poziom;

        public int Poziom
        {
            get { return poziom; }
            set { poziom = value; }
        }

        private bool czyJestLisciem;

        public bool CzyJestLisciem
        {
            get { return czyJestLisciem; }
            set { czyJestLisciem = value; }
        }

        private int? lpPrez;

        public int? LpPrez
        {
            get { return lpPrez; }
            set { lpPrez = value; }
        }

        private WezelModelu wezelModelu;

        public WezelModelu WezelModelu
        {
            get { return wezelModelu; }
            set { wezelModelu = value; }
        }

        /// <summary>
        /// WezelModelu must be set before this or NazwaWezla is read, since neither checks for
        /// null.
        /// </summary>
        public String KodWezla
        {
            get { return WezelModelu.Kod; }
        }

        public String NazwaWezla
        {
            get { return WezelModelu.Nazwa; }
        }

        public String KodINazwaWezla
        {
            get {
                // Without a node, gives fixed placeholder text instead of asking
                // UcXSOTree.DajOpisWezla for the description.
                if (wezelModelu == null)
                {
                    return "(brak wezla)";
                }
                return UcXSOTree.DajOpisWezla(wezelModelu);
            }
        }
    } // class PlanEtatow
} // namespace Infra.KP.StrukturyOrganizacyjne.KlasyUlotne
