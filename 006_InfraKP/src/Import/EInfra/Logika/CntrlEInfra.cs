/*
 * Exchanges leave requests with the e-service server over HTTP. PobierzWnioskiUrlopowe downloads
 * the list and checks each request with SprawdzWniosek. A valid request is stored as an absence
 * with document symbol EU and the request id as document number, and the server is answered with
 * "pobrany"; an invalid one is answered with "odrzucony" and the reason. PrzekazDecyzje later
 * sends the decision made in the acceptance window. Every request goes to the base address from
 * AdresSerwera, so the EUSLUGI_ADRES parameter must be set before any call.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.Standardy;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Import.EInfra.Logika
{
    /// <summary>
    /// Wymiana wniosków urlopowych z serwerem e-usługi (adres: parametr EUSLUGI_ADRES). Pobrany wniosek jest
    /// sprawdzany: poprawny zapisuje się jako absencja czekająca na akceptację, błędny jest odrzucany, a serwer
    /// wysyła pracownikowi e-mail z powodem.
    /// </summary>
    public class CntrlEInfra
    {
        /// <summary>Symbol dokumentu absencji zapisanej z wniosku e-usługi</summary>
        public const string SymbolDokumentu = "EU";

        private Uprawnienia upr;

        public CntrlEInfra(Uprawnienia upr)
        {
            this.upr = upr;
        }

        /// <summary>Adres serwera e-usługi: parametr globalny kadr i płac EUSLUGI_ADRES</summary>
        public static string AdresSerwera()
        {
            string adres = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "EUSLUGI_ADRES");
            // An empty or missing value throws ConfigurationErrorsException, which stops any
            // download or send before it starts.
            if (string.IsNullOrEmpty(adres))
                throw new ConfigurationErrorsException("Brak adresu serwera e-usługi (parametr EUSLUGI_ADRES)");
            // A trailing slash is added when missing, so callers can append "wnioski-urlopowe"
            // directly. A value already ending in "/" is returned unchanged.
            return adres.EndsWith("/") ? adres : adres + "/";
        }

        /// <summary>
        /// reporter gets one progress step per request, whether it was stored, rejected or already
        /// known. An exception from the server, from parsing or from Dopisz ends the run at that
        /// point.
        /// </summary>
        public void PobierzWnioskiUrlopowe(IRaportPostepu reporter)
        {
            reporter.RaportWiadomoscEx("Pobieranie wniosków z serwera");
            XElement[] wnioski;
            // The response is parsed as one XML element whose Wniosek children are the requests.
            // The client is disposed before processing begins.
            using (WebClient klient = Klient())
                wnioski = XElement.Parse(klient.DownloadString(AdresSerwera() + "wnioski-urlopowe")).Elements("Wniosek").ToArray();
            reporter.RaportPoczatekPracyEx(wnioski.Length);
            foreach (XElement w in wnioski)
            {
                string id = (string)w.Attribute("Id");
                reporter.RaportWiadomoscEx("Wniosek " + id + " pracownika " + (string)w.Attribute("NrEwid"));
                // wniosek zapisany już wcześniej (serwer nie przyjął potwierdzenia) nie jest zapisywany drugi raz
                if (KPAbsenc.DajObiektDokumentu(SymbolDokumentu, id) == null)
                {
                    KPAbsenc absencja;
                    // A rejected request is reported to the server with its reason and skips the
                    // "pobrany" confirmation.
                    string blad = SprawdzWniosek(w, out absencja);
                    if (blad != null)
                    {
                        WyslijDoSerwera(id, "odrzucony", blad);
                        reporter.RaportPostepEx(1);
                        continue;
                    }
                    absencja.Dopisz();
                }
                // Sent for new requests and already stored ones alike, so a request whose earlier
                // confirmation failed is confirmed now.
                WyslijDoSerwera(id, "pobrany", "");
                reporter.RaportPostepEx(1);
            }
            reporter.RaportKoniecPracyEx();
        }

        /// <summary>
        /// Sprawdza wniosek: daty, umowa trwająca przez cały urlop, kod urlopu, brak innej absencji w tym czasie.
        /// Zwraca opis błędu albo null i absencję do zapisania.
        /// </summary>
        public string SprawdzWniosek(XElement w, out KPAbsenc absencja)
        {
            // The checks run in a fixed order. The first failing check returns its message and
            // leaves absencja null; the absence is built only after all of them pass.
            absencja = null;
            int nrEwid;
            DateTime dataOd, dataDo, dataWniosku;
            string typUmowy = (string)w.Attribute("TypUmowy") ?? "";
            string nrUmowy = (string)w.Attribute("NrUmowy") ?? "";
            string kod = (string)w.Attribute("KodAbsencji") ?? "";
            // NrEwid must parse as an integer, and TypUmowy must be exactly one character, used as
            // the contract type char. Missing attributes count as empty.
            if (!int.TryParse((string)w.Attribute("NrEwid"), out nrEwid) || typUmowy.Length != 1)
                return "Wniosek nie wskazuje pracownika lub umowy";
            // Dates must match yyyy-MM-dd exactly. Equal start and end dates are allowed and mean
            // a one-day leave.
            if (!Data(w, "DataOd", out dataOd) || !Data(w, "DataDo", out dataDo))
                return "Błędna data urlopu";
            if (dataOd > dataDo)
                return "Data początku urlopu " + dataOd.ToShortDateString() + " jest późniejsza niż data końca " + dataDo.ToShortDateString();
            // A missing or malformed request date falls back to today instead of rejecting the
            // request.
            if (!Data(w, "DataWniosku", out dataWniosku))
                dataWniosku = DateTime.Today;

            KPKUPiC umowa = KPKUPiC.DajObiekt(typUmowy[0], nrEwid, nrUmowy);
            if (umowa == null)
                return "Brak umowy " + nrUmowy + " pracownika";
            if (!umowa.CzyWaznaWOkresie(dataOd, dataDo))
                return "Urlop od " + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString() + " wykracza poza okres umowy " + nrUmowy;
            if (!KPAbsenc.CzyKodUrlopuNaWniosek(kod))
                return "Kod " + kod + " nie jest kodem urlopu udzielanego na wniosek";
            // Any absence of the person that overlaps the period, as found by DajKolidujaca,
            // rejects the request, and its code and dates go into the message.
            KPAbsenc kolizja = KPAbsenc.DajKolidujaca(nrEwid, dataOd, dataDo);
            if (kolizja != null)
                return "Urlop koliduje z absencją " + kolizja.kodAbsencji + " od " + kolizja.dataOd.Value.ToShortDateString() + " do " + kolizja.dataDo.Value.ToShortDateString();

            string opis = (string)w.Attribute("Opis") ?? "";
            // nrAbsencji is drawn from DajNastepnyNrAbsencji here, during the check. dniKalend
            // counts both ends: Friday to Monday gives 3 + 1 = 4 calendar days and 2 working days.
            // opis10 keeps the first 10 characters of Opis, and zawiesza is 'F'. syDokumentu and
            // nrDokumentu tie the absence to the request id that PobierzWnioskiUrlopowe looks up.
            absencja = new KPAbsenc
            {
                typUmowy = typUmowy[0],
                nrEwid = nrEwid,
                nrAbsencji = KPAbsenc.DajNastepnyNrAbsencji(typUmowy[0], nrEwid),
                nrUmowy = nrUmowy,
                podstDodat = umowa.podstDodat,
                kodAbsencji = kod,
                dataOd = dataOd,
                dataDo = dataDo,
                dniKalend = (decimal)(dataDo - dataOd).TotalDays + 1,
                dniRobocze = DniRobocze(dataOd, dataDo),
                trybUdzielenia = TrybUdzieleniaAbsencjiEnum.Wniosek.DajKod(),
                opis10 = opis.Length > 10 ? opis.Substring(0, 10) : opis,
                zawiesza = 'F',
                syDokumentu = SymbolDokumentu,
                nrDokumentu = (string)w.Attribute("Id"),
                wniosekData = dataWniosku
            };
            return null;
        }

        /// <summary>Decyzja w sprawie wniosku ('T' akceptacja, 'N' odrzucenie) przekazana do e-usługi</summary>
        public void PrzekazDecyzje(string nrWniosku, char decyzja)
        {
            WyslijDoSerwera(nrWniosku, "decyzja", decyzja.ToString());
        }

        /// <summary>Dni od poniedziałku do piątku w okresie</summary>
        private static decimal DniRobocze(DateTime od, DateTime @do)
        {
            int dni = 0;
            // Counts Monday to Friday only, over the date parts of both ends inclusive, and
            // excludes no other days. An end before the start gives 0.
            for (DateTime d = od.Date; d <= @do.Date; d = d.AddDays(1))
                if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                    dni++;
            return dni;
        }

        private static bool Data(XElement w, string atrybut, out DateTime data)
        {
            // A missing attribute yields a null string, which TryParseExact rejects, so absent and
            // malformed dates both return false.
            return DateTime.TryParseExact((string)w.Attribute(atrybut), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out data);
        }

        private static WebClient Klient()
        {
            // UTF-8 is used both for decoding downloaded text and for encoding POST bodies.
            return new WebClient { Encoding = Encoding.UTF8 };
        }

        private static void WyslijDoSerwera(string nrWniosku, string operacja, string tresc)
        {
            // Posts to wnioski-urlopowe/{nrWniosku}/{operacja} under the server address, with
            // tresc as the body and null sent as an empty string. Each call opens its own
            // WebClient.
            using (WebClient klient = Klient())
                klient.UploadString(AdresSerwera() + "wnioski-urlopowe/" + nrWniosku + "/" + operacja, "POST", tresc ?? "");
        }
    }
}
