/*
 * Fills a report column's text from one field of the current data row, formatting decimal and
 * DateTime values with the field's Format string and any other type with plain ToString. The
 * constructor fixes the source column and the formatting branch, and WypelnijWartosc then runs per
 * row.
 */
using Infra.Formy;
using System;
using System.Data;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.Wydruk
{
    public class KolumnaSumy : KolumnaWyliczana
    {
        string nazwaKolumnyWartosci;
        bool typDanychLiczbowy;
        bool typDanychData;
        public KolumnaSumy(string nazwaKolumny, string nazwaKolumnyWartosci, Type typDanychKolumny) : base(nazwaKolumny, nazwaKolumnyWartosci)
        {
            this.nazwaKolumnyWartosci = nazwaKolumnyWartosci;
            poleWartosci.Calculated = false;
            // Types are matched exactly, so a column typed as double or nullable decimal takes the
            // plain ToString branch.
            typDanychLiczbowy = typDanychKolumny == typeof(decimal);
            typDanychData = typDanychKolumny == typeof(DateTime);
        }

        public override void WypelnijWartosc(object zrodloDanych)
        {
            // A null source leaves the previous text untouched.
            if (zrodloDanych != null)
            {
                // The source must be a DataRowView; any other object throws InvalidCastException.
                DataRow wiersz = ((DataRowView)zrodloDanych).Row;
                // Checking for DBNull first keeps the decimal and DateTime casts below from
                // failing on empty cells.
                if (wiersz.IsNull(nazwaKolumnyWartosci))
                {
                    poleWartosci.Text = "";
                    return;
                }
                if(typDanychLiczbowy)
                    poleWartosci.Text = ((decimal)wiersz[nazwaKolumnyWartosci]).ToString(poleWartosci.Format);
                else if(typDanychData)
                    poleWartosci.Text = ((DateTime)wiersz[nazwaKolumnyWartosci]).ToString(poleWartosci.Format);
                else
                    poleWartosci.Text = wiersz[nazwaKolumnyWartosci].ToString();
            }
        }
    }
}
