/*
 * Keeps the cost circles of the current accounting period and their definitions. GetDataDef
 * reloads both levels into a dataset and tags each table. DopiszWyk and ModyfikujWyk open the data
 * form through Edytuj, which writes the form back into the entity and saves it, showing the form
 * again after a failed save. Kopiuj saves a new circle built from a source and copies the source's
 * definitions to the new symbol inside one transaction. FrmKragKosztowyWykDM moves entity fields
 * into its controls and, through Przepisz, back again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.KragKosztowy
{
    /// <summary>Kręgi kosztowe okresu: wykaz kręgów z definicjami, dopisanie, zmiana i kopia kręgu, dopisanie definicji</summary>
    public class CntrlKragKosztowy
    {
        /// <summary>
        /// upr supplies the login stamped on every save and the database access used for the copy
        /// transaction.
        /// </summary>
        readonly Uprawnienia upr;
        /// <summary>
        /// okres supplies okresO, the period of every circle and definition read or created here.
        /// </summary>
        readonly XOkresy okres;

        public CntrlKragKosztowy(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Kręgi okresu z definicjami (poziom kręgów: Tabela = WYK, definicji: DEF)</summary>
        internal void GetDataDef(DSKragKosztowy ds)
        {
            // Both tables are emptied first, so a repeated call replaces the rows instead of
            // adding to them. The definition table is emptied before the circle table.
            ds.FKKragKosztowyDef.Clear();
            ds.FKKragKosztowyWyk.Clear();
            FKKragKosztowyWyk.DajWszystko(okres.okresO, ds);
            FKKragKosztowyDef.DajWszystko(okres.okresO, ds);
            // The tag lets code that receives the dataset tell the two levels apart.
            ds.FKKragKosztowyWyk.ExtendedProperties["Tabela"] = "WYK";
            ds.FKKragKosztowyDef.ExtendedProperties["Tabela"] = "DEF";
        }

        internal FKKragKosztowyWyk DopiszWyk(IWin32Window oknoRodzica)
        {
            // A new circle starts in the current period with "N", so the analytics checkbox opens
            // unchecked.
            return Edytuj(new FKKragKosztowyWyk { okresO = okres.okresO, kontoAnalR = "N" }, true, "Krąg kosztowy - dopisanie", oknoRodzica);
        }

        internal FKKragKosztowyWyk ModyfikujWyk(FKKragKosztowyWyk ent, IWin32Window oknoRodzica)
        {
            return Edytuj(ent, false, "Krąg kosztowy - modyfikacja", oknoRodzica);
        }

        /// <summary>Kopia kręgu (z definicjami) pod nowym symbolem; bez kręgu źródłowego - nowy krąg</summary>
        internal FKKragKosztowyWyk Kopiuj(FKKragKosztowyWyk zrodlo, IWin32Window oknoRodzica)
        {
            // Without a source this is an ordinary add.
            if (zrodlo == null) return DopiszWyk(oknoRodzica);
            // The copy takes the name, the "T"/"N" flag and the note, but not the symbol. The form
            // is opened as new, so the symbol box is enabled and the user types the new symbol
            // there.
            FKKragKosztowyWyk kopia = new FKKragKosztowyWyk { okresO = okres.okresO, nzKregu = zrodlo.nzKregu, kontoAnalR = zrodlo.kontoAnalR, opis255 = zrodlo.opis255 };
            using (FrmKragKosztowyWykDM f = new FrmKragKosztowyWykDM("Krąg kosztowy - kopia " + zrodlo.syKregu, kopia, true))
            {
                // Cancelling returns null before anything is read or written.
                if (f.ShowDialog(oknoRodzica) != DialogResult.OK) return null;
                f.Przepisz(kopia);
            }
            DSKragKosztowy ds = new DSKragKosztowy();
            // The source definitions are read by the source symbol before the transaction starts.
            FKKragKosztowyDef.DajWszystkoDlaKregu(okres.okresO, zrodlo.syKregu, ds);
            // Commit or rollback, and closing the connection, happen only when tr is true.
            bool tr = upr.DajDostepBd().OtworzTransakcje();
            try
            {
                // The circle is inserted first and stamped as new, so the definitions below can be
                // tied to its symbol.
                Zapisz(kopia, true);
                foreach (DSKragKosztowy.FKKragKosztowyDefRow r in ds.FKKragKosztowyDef)
                {
                    FKKragKosztowyDef d = FKKragKosztowyDef.DataRow2FKKragKosztowyDef(r);
                    // Each copied definition is moved to the new symbol and gets the current login
                    // and time as both creator and last editor. For example, a source with three
                    // definitions gives three new rows under the copy.
                    d.syKregu = kopia.syKregu;
                    d.operZaloz = d.oper = upr.Login;
                    d.dataCzasZaloz = d.dataCzas = DateTime.Now;
                    d.Dopisz();
                }
                if (tr) { upr.DajDostepBd().ZamknijTransakcje(true); upr.DajDostepBd().ZamknijPolaczenie(); }
            }
            catch (Exception ex)
            {
                // Any failure, whether of the circle or of a definition, rolls back when tr is
                // true, reports an add failure and returns null. Unlike Edytuj, the form is not
                // shown again.
                if (tr) { upr.DajDostepBd().ZamknijTransakcje(false); upr.DajDostepBd().ZamknijPolaczenie(); }
                OknaDialogowe.DodawanieNiePowiodloSie(oknoRodzica, ex);
                return null;
            }
            return kopia;
        }

        internal FKKragKosztowyDef DopiszDef(FKKragKosztowyWyk krag, IWin32Window oknoRodzica)
        {
            // The form gets this controller together with upr and okres, and it is disposed as
            // soon as Dopisz returns.
            using (FrmKragKosztowyDefOkno2DM f = new FrmKragKosztowyDefOkno2DM(this, upr, okres))
                return f.Dopisz(krag, oknoRodzica);
        }

        internal void DopiszDefInt(FKKragKosztowyDef def)
        {
            // The definition is inserted as given. No login or time is stamped here.
            def.Dopisz();
        }

        FKKragKosztowyWyk Edytuj(FKKragKosztowyWyk ent, bool nowy, string tytul, IWin32Window oknoRodzica)
        {
            using (FrmKragKosztowyWykDM f = new FrmKragKosztowyWykDM(tytul, ent, nowy))
            {
                // The same form stays open across attempts. After a failed save, the dialog is
                // shown again with the user's input, and the loop ends with the saved entity, or
                // with null on cancel.
                while (f.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    // The entity is changed before the save. On modify it therefore holds the
                    // edited values even if the save fails and the user then cancels.
                    f.Przepisz(ent);
                    try
                    {
                        Zapisz(ent, nowy);
                        return ent;
                    }
                    catch (Exception ex)
                    {
                        // The message depends on whether this was an add or a change.
                        if (nowy) OknaDialogowe.DodawanieNiePowiodloSie(oknoRodzica, ex); else OknaDialogowe.ModyfikacjaNiePowiodlaSie(oknoRodzica, ex);
                    }
                }
            }
            return null;
        }

        void Zapisz(FKKragKosztowyWyk ent, bool nowy)
        {
            // The editor and time are stamped on every save. The creator fields are stamped only
            // on insert.
            ent.oper = upr.Login;
            ent.dataCzas = DateTime.Now;
            if (nowy)
            {
                ent.operZaloz = upr.Login;
                ent.dataCzasZaloz = DateTime.Now;
                ent.Dopisz();
            }
            else ent.Modyfikuj();
        }
    }

    /// <summary>Dane kręgu kosztowego: symbol (przy zmianie stały), nazwa, kontrola analityki rodzajowej (T/N), opis</summary>
    public class FrmKragKosztowyWykDM : FrmDaneNFK
    {
        /// <summary>
        /// Maximum lengths are 20 characters for the symbol, 100 for the name and 255 for the note.
        /// </summary>
        internal readonly TextBox txtSyKregu = new TextBox { Name = "txtSyKregu", MaxLength = 20 };
        internal readonly TextBox txtNzKregu = new TextBox { Name = "txtNzKregu", MaxLength = 100 };
        internal readonly CheckBox chkKontoAnalR = new CheckBox { Name = "chkKontoAnalR" };
        internal readonly TextBox txtOpis = new TextBox { Name = "txtOpis", MaxLength = 255 };

        public FrmKragKosztowyWykDM(string tytul, FKKragKosztowyWyk ent, bool nowy)
        {
            Text = tytul;
            // Null entity fields show as empty text.
            Pole("Symbol kręgu", txtSyKregu).Text = ent.syKregu ?? "";
            Pole("Opis", txtNzKregu).Text = ent.nzKregu ?? "";
            // Only "T" checks the box. Any other value, including null, leaves it clear.
            Pole("Kontrola analityki rodzajowej", chkKontoAnalR, false).Checked = ent.kontoAnalR == "T";
            Pole("Uwagi", txtOpis, false).Text = ent.opis255 ?? "";
            // The symbol can be typed only for a new circle or a copy. On modify it stays fixed.
            txtSyKregu.Enabled = nowy;
        }

        internal void Przepisz(FKKragKosztowyWyk ent)
        {
            // Only the symbol is trimmed. The name and note are stored as typed.
            ent.syKregu = txtSyKregu.Text.Trim();
            ent.nzKregu = txtNzKregu.Text;
            // The checkbox maps back to "T" when checked and "N" otherwise.
            ent.kontoAnalR = chkKontoAnalR.Checked ? "T" : "N";
            ent.opis255 = txtOpis.Text;
        }
    }
}
