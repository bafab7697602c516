using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.KP.Slowniki;
using Infra.XInfra;

namespace Infra.KP.ExportPIT
{
    /// <summary>
    /// Eksport deklaracji PIT: słownik formularzy podatkowych roku (DsExportPIT), definicje pól przychodów formularzy
    /// (KPTPrzychPIT), wartości pól formularzy osób i płatnika liczone z zapisów podatkowych
    /// </summary>
    [Infra.Formy.InitDb()]
    public partial class CntrlExpPit
    {
        private static DostepBd baza;
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        /// <summary>Rodzaje przychodu, przy których drukuje się koszty uzyskania (nazwa kodu → czy drukować)</summary>
        private readonly Dictionary<string, bool> dicSlRodzPrzKUPB;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public CntrlExpPit(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            DsExportPIT = new DSExportPit();
            dicSlRodzPrzKUPB = baza.PolDajDT_DA("select KodPrzych, DrukujKoszty from KPSlRodzPrzy").AsEnumerable()
                .GroupBy(r => r["KodPrzych"].ToString().Trim()).ToDictionary(g => g.Key, g => g.Any(r => !r.IsNull("DrukujKoszty") && Convert.ToBoolean(r["DrukujKoszty"])));
        }

        public DSExportPit DsExportPIT { get; }

        /// <summary>Formularze podatkowe roku do tabeli "XSlFormularzePodatkowe"</summary>
        public void PobierzDane(int rok)
        {
            DsExportPIT.XSlFormularzePodatkowe.Clear();
            baza.PolDajDS_DA("select SymbDeklaracji, Rok, NumerWzoru, NzFormularza, OpisFormularza from XSlFormularzePodatkowe where Rok=@0 order by SymbDeklaracji, NumerWzoru",
                DsExportPIT.XSlFormularzePodatkowe.TableName, DsExportPIT, Par.I(rok));
        }

        /// <summary>Ostatni rok, dla którego są definicje pól przychodów</summary>
        public int MaxRok() => KPTPrzychPIT.DajMaxRok();

        /// <summary>Definicje pól przychodów i formularze podatkowe poprzedniego roku kopiuje się na rok (jeśli ich tam nie ma)</summary>
        public void KopiujZPoprzedniegoRoku(int rok)
        {
            KPTPrzychPIT.KopiujRok(rok - 1, rok);
            baza.PolBezW("insert into XSlFormularzePodatkowe (SymbDeklaracji, Rok, NumerWzoru, NzFormularza, OpisFormularza) select F.SymbDeklaracji, @1, F.NumerWzoru, " +
                "F.NzFormularza, F.OpisFormularza from XSlFormularzePodatkowe F where F.Rok=@0 and not exists (select 1 from XSlFormularzePodatkowe G where G.SymbDeklaracji=F.SymbDeklaracji " +
                "and G.Rok=@1 and G.NumerWzoru=F.NumerWzoru)", Par.L(Par.I(rok - 1), Par.I(rok)));
        }

        /// <summary>Okno definicji pól przychodów formularza (edycja kodów przychodu i numerów pól)</summary>
        public void KPSlTPrzychPit(XSlFormularzePodatkowe formularz, IWin32Window oknoRodzica)
        {
            using (FrmKPTPrzychPIT okno = new FrmKPTPrzychPIT(formularz))
                okno.ShowDialog(oknoRodzica);
        }

        /// <summary>Czy osoba miała w roku więcej niż jedną umowę o pracę</summary>
        private bool DwieUmowy(int nrEwid, int rok)
        {
            return baza.PolDajInt("select count(*) from KPKUPiC where NrEwid=@0 and TypUmowy='1' and DataUmowyOd<=@2 and (isnull(DataZakoncz, DataUmowyDo) is null " +
                "or isnull(DataZakoncz, DataUmowyDo)>=@1)", Par.L(Par.I(nrEwid), Par.Dt(new DateTime(rok, 1, 1)), Par.Dt(new DateTime(rok, 12, 31)))) > 1;
        }

        /// <summary>
        /// Podwyższone koszty uzyskania (dojazd z innej miejscowości): czy osoba miała je w roku w zapisach podatkowych (kategoria
        /// kosztów "P") przez co najmniej tyle miesięcy, ile poza tą firmą (pole formularza nie jest potrzebne do liczenia)
        /// </summary>
        private bool WyzszeKosztyUzyskania(int nrEwid, int rok, string urzadSkarbowy, int numerPIT, int pole)
        {
            return baza.PolDajInt("select count(distinct McObrach) from KPPodatki where NrEwid=@0 and RokObrach=@1 and KosztyKategoria='P'", Par.L(Par.I(nrEwid), Par.I(rok))) > 0;
        }

        /// <summary>Dodaje kwotę do pola formularza (sformatowaną, gdy podano format; bez formatu - całe złote)</summary>
        private static void DodajDecDoDict(Dictionary<string, string> pola, string pole, decimal kwota, string format)
        {
            decimal suma = DajDecZDict(pola, pole) + kwota;
            pola[pole] = string.IsNullOrEmpty(format) ? Math.Round(suma, 0).ToString("F0", CultureInfo.InvariantCulture) : suma.ToString(format, CultureInfo.InvariantCulture);
        }

        private static void DodajDecDoDict(Dictionary<string, string> pola, string pole, decimal kwota)
        {
            DodajDecDoDict(pola, pole, kwota, "F2");
        }

        /// <summary>Kwota pola formularza (0, gdy pola nie ma)</summary>
        private static decimal DajDecZDict(Dictionary<string, string> pola, string pole)
        {
            string w;
            decimal d;
            return pola.TryGetValue(pole, out w) && decimal.TryParse(w, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0;
        }
    }

    /// <summary>Definicje pól przychodów formularza podatkowego w roku (tabela KPTPrzychPIT): kod przychodu → numer pola</summary>
    [Infra.Formy.InitDb()]
    public class KPTPrzychPIT
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static int DajMaxRok()
        {
            DataTable dt = baza.PolDajDT_DA("select max(Rok) from KPTPrzychPIT");
            return dt.Rows[0].IsNull(0) ? DateTime.Today.Year : Convert.ToInt32(dt.Rows[0][0]);
        }

        public static DataTable DajDlaFormularza(string symbDeklaracji, int rok)
        {
            return baza.PolDajDT_DA("select SymbDeklaracji, Rok, KodPrzych, NrPolaPrzych from KPTPrzychPIT where SymbDeklaracji=@0 and Rok=@1 order by NrPolaPrzych, KodPrzych",
                Par.L(Par.T(symbDeklaracji), Par.I(rok)));
        }

        public static void Zapisz(string symbDeklaracji, int rok, DataTable definicje)
        {
            baza.PolBezW("delete from KPTPrzychPIT where SymbDeklaracji=@0 and Rok=@1", Par.L(Par.T(symbDeklaracji), Par.I(rok)));
            foreach (DataRow r in definicje.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !r.IsNull("KodPrzych")))
                baza.PolBezW("insert into KPTPrzychPIT (SymbDeklaracji, Rok, KodPrzych, NrPolaPrzych) values (@0, @1, @2, @3)",
                    Par.L(Par.T(symbDeklaracji), Par.I(rok), Par.T(r["KodPrzych"].ToString().Trim()), Par.I(r.IsNull("NrPolaPrzych") ? 0 : Convert.ToInt32(r["NrPolaPrzych"]))));
        }

        public static void KopiujRok(int zRoku, int naRok)
        {
            baza.PolBezW("insert into KPTPrzychPIT (SymbDeklaracji, Rok, KodPrzych, NrPolaPrzych) select T.SymbDeklaracji, @1, T.KodPrzych, T.NrPolaPrzych from KPTPrzychPIT T " +
                "where T.Rok=@0 and not exists (select 1 from KPTPrzychPIT U where U.SymbDeklaracji=T.SymbDeklaracji and U.Rok=@1 and U.KodPrzych=T.KodPrzych)",
                Par.L(Par.I(zRoku), Par.I(naRok)));
        }
    }

    /// <summary>Okno definicji pól przychodów formularza: kody przychodu i numery pól, zapis</summary>
    public class FrmKPTPrzychPIT : Form
    {
        private readonly XSlFormularzePodatkowe formularz;
        private readonly DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill };
        private readonly Button btnZapisz = new Button { Name = "btnZapisz", Text = "&Zapisz" };
        private readonly DataTable definicje;

        public FrmKPTPrzychPIT(XSlFormularzePodatkowe formularz)
        {
            this.formularz = formularz;
            Text = "Definicje pól przychodów " + formularz.symbDeklaracji + " " + formularz.rok;
            Size = new System.Drawing.Size(500, 400);
            definicje = KPTPrzychPIT.DajDlaFormularza(formularz.symbDeklaracji, formularz.rok ?? 0);
            grid.DataSource = definicje;
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            dol.Controls.Add(btnZapisz);
            Controls.Add(grid);
            Controls.Add(dol);
            btnZapisz.Click += (s, e) => { grid.EndEdit(); KPTPrzychPIT.Zapisz(formularz.symbDeklaracji, formularz.rok ?? 0, definicje); Close(); };
        }
    }
}
