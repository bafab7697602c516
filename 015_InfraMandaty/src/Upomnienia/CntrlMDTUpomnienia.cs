using System;
using Infra.Bezpieczenstwo;
using Infra.Mandaty.Odsetki;
using Infra.XInfra;

namespace Infra.Mandaty
{
    /// <summary>
    /// Upomnienia do decyzji (MDTUpomnienia): należności i odsetki do upomnienia, liczone jak dla upomnień ważenia
    /// (CntrlMDTUpomnieniaW.DajUpomnieniaOdsetki).
    /// </summary>
    public class CntrlMDTUpomnienia
    {
        private Uprawnienia upr;
        private XOkresy okres;

        public CntrlMDTUpomnienia(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Dopisuje upomnienie do decyzji (okno upomnienia).
        /// </summary>
        /// <param name="decyzja">Decyzja, na którą nalicza się upomnienie.</param>
        /// <param name="parent">Formularz macierzysty.</param>
        public void DodajUpomnienie(MDTDecyzje decyzja, System.Windows.Forms.Form parent)
        {
            using (FrmMDTUpomnieniaDM frm = new FrmMDTUpomnieniaDM(this, upr, okres))
            {
                frm.Dopisz(decyzja, parent);
            }
        }

        /// <summary>
        /// Liczy odsetki do upomnienia.
        /// </summary>
        /// <param name="upom">Upomnienie.</param>
        /// <param name="decyzja">Decyzja.</param>
        /// <returns>Odsetki do upomnienia.</returns>
        public DSUpomnienia DajUpomnieniaOdsetki(MDTUpomnienia upom, MDTDecyzje decyzja)
        {
            DSUpomnienia dsUpomnienia = new DSUpomnienia();

            MDTUpomnienia.DajWszystko(decyzja, dsUpomnienia);

            CntrlOdsetki cntrlOdsetki = new CntrlOdsetki(upr, okres);
            int i = 0;
            decimal naleznosc = decyzja.KwotaDecyzjiPoZmianach();
            decimal wplaty = 0;

            // Wyliczenie odsetek
            string opisOdsetkiRaty = MDTParGlob.DajObiekt("100Odsetki").tekstParam;
            // Nothing is added when the amount after changes is zero or negative, so the returned
            // set then holds only what DajWszystko loaded.
            if (naleznosc > 0)
            {
                if (decyzja.wskRaty.Value)
                {
                    // For instalment decisions both "R" and "G" payment kinds count towards the
                    // instalments.
                    wplaty = MDTWplatySzczegoly.DajSumeWplat(decyzja, new string[] { "R", "G" });
                    MDTRaty.DajWszystkoDlaDecyzji(dsUpomnienia, decyzja.nrDec);
                    decimal odsetkiNaliczone = cntrlOdsetki.DajNaliczoneOdsetki(decyzja, false, true, upom.dataWyst.Value);

                    // Payments are consumed in row order: each fully covered instalment subtracts
                    // its amount from the pool, and the first one it cannot cover takes the rest
                    // of the pool and empties it. Example: instalments 100, 100, 100 with payments
                    // 150 give 100 paid, 50 owed on the second, 100 owed on the third.
                    foreach (DSUpomnienia.MDTRatyRow rata in dsUpomnienia.MDTRaty.Rows)
                    {
                        if (rata.KwotaRaty <= wplaty)
                        {
                            // Rata jest spłacona.
                            wplaty -= rata.KwotaRaty;
                        }
                        else
                        {
                            // Rata wymaga dopłaty
                            if (naleznosc > 0)
                            {
                                // The value stored here is the unpaid principal of the instalment,
                                // not interest, even though the name says interest.
                                decimal odsetkiOdRaty = rata.KwotaRaty - wplaty;
                                // The interest figure covers the whole decision, so it is added
                                // only with the first unpaid instalment.
                                // Each unpaid instalment gets a principal row with zero rate and
                                // zero interest; the day count runs from the payment date derived
                                // from the instalment date up to the reminder issue date.
                                dsUpomnienia.MDTUpomnieniaOdsetki.AddMDTUpomnieniaOdsetkiRow(decyzja.nrDec, upom.nrUpomnienia, i,
                                    odsetkiOdRaty, rata.DataRaty,
                                    "", 0, upom.dataWyst.Value.Subtract(cntrlOdsetki.DajDatePlatnosci(rata.DataRaty, false)).Days,
                                    rata.DataRaty, upom.dataWyst.Value, 0, upr.Login, DateTime.Now);
                                // The running index i keeps row keys unique within this reminder,
                                // so it must advance after every added row.
                                i++;

                                if (odsetkiNaliczone > 0)
                                {
                                    // A separate interest row is added only for positive interest;
                                    // it carries zero principal, the description from the
                                    // "100Odsetki" parameter and the decision's interest rate.
                                    dsUpomnienia.MDTUpomnieniaOdsetki.AddMDTUpomnieniaOdsetkiRow(decyzja.nrDec, upom.nrUpomnienia, i,
                                        0, rata.DataRaty,
                                        opisOdsetkiRaty, MDTDecyzje.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), upom.dataWyst.Value.Subtract(cntrlOdsetki.DajDatePlatnosci(rata.DataRaty, false)).Days,
                                        rata.DataRaty, upom.dataWyst.Value, odsetkiNaliczone, upr.Login, DateTime.Now);
                                    i++;
                                    odsetkiNaliczone = 0;
                                }

                                // Once this reaches zero, later unpaid instalments are skipped
                                // entirely, so no rows are added past the decision amount.
                                naleznosc -= odsetkiOdRaty;
                                // The leftover payment has been applied to this instalment, so
                                // later instalments start with nothing paid.
                                wplaty = 0;
                            }
                        }
                    }
                }
                else
                {
                    // Without a payment term the due date falls back to today, which then drives
                    // the day count on both rows.
                    DateTime? termin = decyzja.TerminPlatnosciPoZmianach();
                    if (!termin.HasValue)
                        termin = DateTime.Today;
                    // Only "G" payments count here, unlike the instalment branch.
                    wplaty = MDTWplatySzczegoly.DajSumeWplat(decyzja, new string[] { "G" });

                    // This can go negative when payments exceed the amount; the row is still added
                    // with that value.
                    decimal odsetkiOdRaty = decyzja.KwotaDecyzjiPoZmianach() - wplaty;
                    decimal odsetkiNaliczone = cntrlOdsetki.DajNaliczoneOdsetki(decyzja, false, true, upom.dataWyst.Value);
                    dsUpomnienia.MDTUpomnieniaOdsetki.AddMDTUpomnieniaOdsetkiRow(decyzja.nrDec, upom.nrUpomnienia, i,
                                    odsetkiOdRaty, termin.Value,
                                    "", 0, upom.dataWyst.Value.Subtract(cntrlOdsetki.DajDatePlatnosci(termin.Value, false)).Days,
                                    termin.Value, upom.dataWyst.Value, 0, upr.Login, DateTime.Now);
                    i++;

                    if (odsetkiNaliczone > 0)
                    {
                        dsUpomnienia.MDTUpomnieniaOdsetki.AddMDTUpomnieniaOdsetkiRow(decyzja.nrDec, upom.nrUpomnienia, i,
                            0, termin.Value,
                            opisOdsetkiRaty, MDTDecyzje.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), upom.dataWyst.Value.Subtract(cntrlOdsetki.DajDatePlatnosci(termin.Value, false)).Days,
                            termin.Value, upom.dataWyst.Value, odsetkiNaliczone, upr.Login, DateTime.Now);
                        i++;
                    }

                    // Math.Min keeps the remaining amount from dropping below zero.
                    naleznosc -= Math.Min(naleznosc, odsetkiOdRaty);
                }
            }

            return dsUpomnienia;
        }
    }
}
