/*
 * Manages the period's list of data sources for documents. The controller opens FrmFKZrodloDanych,
 * where both adding and changing go through Edytuj. Edytuj shows FrmFKZrodloDanychDM, builds or
 * updates a FKZrodloDanych with operator and time stamps, and writes it with Dopisz or Modyfikuj.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK.OkresyObrachunkowe;

namespace Infra.NFK
{
    /// <summary>Słownik źródeł danych dowodów (systemów, z których pochodzą dokumenty) okresu</summary>
    public class CntrlFKZrodloDanych
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlFKZrodloDanych(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            FrmFKZrodloDanych f = new FrmFKZrodloDanych(upr, okres);
            if (modal) f.ShowDialog(oknoRodzica);
            else f.Show(oknoRodzica);
        }
    }

    /// <summary>Źródła danych okresu: przegląd, dopisanie, zmiana nazwy, usunięcie</summary>
    public class FrmFKZrodloDanych : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly DSOtwarciexsd ds = new DSOtwarciexsd();

        public FrmFKZrodloDanych(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = "Źródło danych";
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            // The table is cleared before each load, so rows are not repeated.
            ds.FKZrodloDanych.Clear();
            FKZrodloDanych.DajWszystkoOkresO(ds, okres.okresO);
            grid.DataSource = ds.FKZrodloDanych;
        }

        protected override bool Dodaj() => Edytuj(null);

        protected override bool Zmien(DataRow r) => Edytuj(FKZrodloDanych.DataRow2FKZrodloDanych(r));

        protected override void Usun(DataRow r)
        {
            FKZrodloDanych.DataRow2FKZrodloDanych(r).Usun();
        }

        bool Edytuj(FKZrodloDanych z)
        {
            using (FrmFKZrodloDanychDM dm = new FrmFKZrodloDanychDM(z))
            {
                if (dm.ShowDialog(this) != DialogResult.OK) return false;
                bool nowe = z == null;
                // A new source gets its symbol trimmed and upper-cased, so " ab " becomes "AB". It
                // is created with infra false and records who created it and when. On a change the
                // symbol stays as stored.
                if (nowe) z = new FKZrodloDanych { okresO = okres.okresO, syDanych = dm.txtSymbol.Text.Trim().ToUpper(), infra = false, operZaloz = upr.Login, dataCzasZaloz = DateTime.Now };
                z.nzZrodlaDanych = dm.txtNazwa.Text.Trim();
                // A null comment is replaced by an empty string before saving; an existing comment
                // is kept as it is.
                z.komentarz512 = z.komentarz512 ?? "";
                // The last-change operator and time are set on every save, whether the source is
                // new or changed.
                z.oper = upr.Login;
                z.dataCzas = DateTime.Now;
                try
                {
                    if (nowe) z.Dopisz();
                    else z.Modyfikuj();
                    return true;
                }
                catch (Exception ex)
                {
                    // The message depends on whether the source was being added or changed; both
                    // cases return false.
                    if (nowe) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    return false;
                }
            }
        }
    }

    /// <summary>Dane źródła danych: symbol (przy zmianie stały) i nazwa</summary>
    public class FrmFKZrodloDanychDM : FrmDaneNFK
    {
        /// <summary>
        /// The textbox upper-cases typed letters, and Edytuj upper-cases the symbol again after
        /// trimming it.
        /// </summary>
        internal readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol", MaxLength = 10, CharacterCasing = CharacterCasing.Upper };
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 60 };

        public FrmFKZrodloDanychDM(FKZrodloDanych z)
        {
            Text = "Źródło danych - " + (z == null ? "dopisywanie" : "modyfikacja");
            Pole("Symbol:", txtSymbol);
            Pole("Nazwa:", txtNazwa);
            // For a new source both fields start empty and the symbol can be typed in.
            if (z == null) return;
            txtSymbol.Text = z.syDanych;
            // The symbol is read-only on a change, and Edytuj does not use it for an existing
            // source.
            txtSymbol.ReadOnly = true;
            txtNazwa.Text = z.nzZrodlaDanych;
        }
    }
}
