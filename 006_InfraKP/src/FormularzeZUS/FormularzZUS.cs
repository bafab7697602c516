using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Infra.XInfra;
using ZUSKedu_2_10;

namespace Infra.KP
{
    /// <summary>
    /// Dokument ZUS zapisywany jako plik KEDU: kolekcja (Kedu) z nagłówkiem programu, dane płatnika (firma okresu),
    /// data dokumentu i folder zapisu (parametr KP "DIR_KEDU", gdy go brak - folder KEDU w dokumentach użytkownika).
    /// </summary>
    public abstract class FormularzZUS
    {
        protected readonly XOkresy okres;
        protected t_KEDU Kedu;
        protected DateTime dataDokumentu;
        protected string katalogZapisu;

        protected FormularzZUS(XOkresy okres)
        {
            this.okres = okres;
            Kedu = new t_KEDU
            {
                naglowekKEDU = new t_naglowekKEDU { program = new t_program { producent = "Infra", symbol = "NKP", wersja = "2.10" } }
            };
            string katalog = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "DIR_KEDU");
            if (string.IsNullOrWhiteSpace(katalog))
                katalog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "KEDU");
            Directory.CreateDirectory(katalog);
            katalogZapisu = katalog.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
        }

        /// <summary>Tekst do pola dokumentu: bez spacji na brzegach, pusty jako null (pole pominięte)</summary>
        protected static string DajStr(string tekst)
        {
            return string.IsNullOrWhiteSpace(tekst) ? null : tekst.Trim();
        }

        /// <summary>Jak wyżej, najwyżej dlugosc znaków</summary>
        protected static string DajStr(string tekst, int dlugosc)
        {
            string t = DajStr(tekst);
            return t != null && t.Length > dlugosc ? t.Substring(0, dlugosc) : t;
        }

        /// <summary>Płeć do dokumentu: 'M' albo 'K'; gdy jej nie podano - z imienia (kończące się na "a" - kobieta)</summary>
        protected static string Plec(string plec, string imie)
        {
            if (plec == "M" || plec == "K")
                return plec;
            return !string.IsNullOrWhiteSpace(imie) && imie.Trim().ToUpper().EndsWith("A") ? "K" : "M";
        }

        /// <summary>Kod tytułu ubezpieczenia (6 znaków) w częściach: kod, prawo do emerytury lub renty, stopień niepełnosprawności</summary>
        protected static t_KTU KodTytuluUbezpieczenia(string kod)
        {
            string k = (kod ?? "").Trim().PadRight(6);
            return new t_KTU { p1 = DajStr(k.Substring(0, 4)), p2 = DajStr(k.Substring(4, 1)), p3 = DajStr(k.Substring(5, 1)) };
        }

        /// <summary>Dane identyfikacyjne płatnika: aktywny podmiot firmy okresu (NIP, REGON, nazwa skrócona)</summary>
        protected t_DIPL DIPL()
        {
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firma == null)
                return new t_DIPL();
            return new t_DIPL
            {
                p1 = DajStr((firma.nIP ?? "").Replace("-", ""), 10),
                p2 = DajStr(firma.regon, 14),
                p3 = DajStr(firma.pESEL, 11),
                p6 = DajStr(firma.naSkrFirmy, 31)
            };
        }

        /// <summary>Oświadczenie płatnika: data wypełnienia - data dokumentu</summary>
        protected t_OPL1 OPL1()
        {
            return new t_OPL1 { p1 = dataDokumentu.Date, p1Specified = true };
        }

        /// <summary>Identyfikator raportu: numer (2 znaki) i okres MM-RRRR</summary>
        protected static t_NRA IdentyfikatorRaportu(string nrRaportu, string miesiac, string rok)
        {
            return new t_NRA { p1 = new t_IDRA { p1 = (nrRaportu ?? "").Trim().PadLeft(2, '0'), p2 = (miesiac ?? "").Trim().PadLeft(2, '0') + "-" + (rok ?? "").Trim() } };
        }

        /// <summary>Kolekcja z jednym rodzajem dokumentów zapisana do pliku w folderze zapisu; zwraca zapisany dokument</summary>
        protected XmlDocument Zapisz(ItemsChoiceType1 rodzaj, object[] dokumenty, string nazwaPliku)
        {
            Kedu.Items = dokumenty;
            Kedu.ItemsElementName = new ItemsChoiceType1[dokumenty.Length];
            for (int i = 0; i < dokumenty.Length; i++)
                Kedu.ItemsElementName[i] = rodzaj;
            XmlDocument doc = new XmlDocument();
            using (MemoryStream ms = new MemoryStream())
            {
                new XmlSerializer(typeof(t_KEDU)).Serialize(ms, Kedu);
                ms.Position = 0;
                using (XmlReader reader = XmlReader.Create(ms))
                    doc.Load(reader);
            }
            doc = new WalidacjaXML().DajPoprawneStringi(doc);
            doc.Save(katalogZapisu + nazwaPliku);
            return doc;
        }
    }

    /// <summary>Osoba w dokumencie ZUS: identyfikatory, nazwisko i imię, data urodzenia; w raportach typ i identyfikator</summary>
    public abstract class FormularzZUS_Osoba
    {
        internal string pesel, nip, rodzajDokumentu, seria_nrDokumentu, nazwisko, imiePierwsze;
        internal DateTime dataUrodzenia;
        internal string typIdentyfikatora, identyfikator;

        /// <summary>Dane identyfikacyjne osoby (część dokumentu zgłoszeniowego)</summary>
        internal t_DAU DAU
        {
            get
            {
                return new t_DAU
                {
                    p1 = DajStr(pesel), p2 = DajStr(nip), p3 = DajStr(rodzajDokumentu), p4 = DajStr(seria_nrDokumentu),
                    p5 = DajStr(nazwisko), p6 = DajStr(imiePierwsze), p7 = dataUrodzenia.Date, p7Specified = dataUrodzenia > DateTime.MinValue
                };
            }
        }

        /// <summary>Dane osoby w raporcie imiennym: nazwisko, imię, typ identyfikatora ('P' PESEL) i identyfikator</summary>
        internal t_DAUR DAUR
        {
            get
            {
                return new t_DAUR { p1 = DajStr(nazwisko), p2 = DajStr(imiePierwsze), p3 = DajStr(typIdentyfikatora ?? "P"), p4 = DajStr(identyfikator ?? pesel) };
            }
        }

        private static string DajStr(string tekst) => string.IsNullOrWhiteSpace(tekst) ? null : tekst.Trim();
    }

    /// <summary>
    /// Teksty dokumentu KEDU w znakach, które przyjmuje ZUS: bez znaków sterujących, z pojedynczymi spacjami, bez
    /// spacji na brzegach
    /// </summary>
    public class WalidacjaXML
    {
        public XmlDocument DajPoprawneStringi(XmlDocument doc)
        {
            foreach (XmlNode wezel in doc.SelectNodes("//text()"))
            {
                StringBuilder sb = new StringBuilder();
                foreach (char c in wezel.Value)
                    sb.Append(char.IsControl(c) ? ' ' : c);
                string t = sb.ToString().Trim();
                while (t.Contains("  "))
                    t = t.Replace("  ", " ");
                wezel.Value = t;
            }
            return doc;
        }
    }
}
