/*
 * Defines four record types, one per form, each deriving from FormularzZUS_Osoba and filled
 * entirely through its constructor. Every constructor first writes the seven inherited person
 * fields and then copies its own form-specific values into internal fields, so only code in the
 * same assembly can read them back. Two normalisations happen on the way in: postal codes lose
 * their hyphens, and optional dates passed as DateTime? are stored only when present. Without a
 * date, the field keeps default(DateTime). Nothing else is validated, trimmed or converted.
 */
using System;

namespace Infra.KP.FormularzeZUS_2_1
{
    /// <summary>
    /// Adds twelve A-part fields and eight B-part fields to the inherited person data. The A-part
    /// repeats the identity shape of the base (pesel, nip, document kind and number, names, birth
    /// date) but holds its own values.
    /// </summary>
    public class ZUS_ZCNA_Item : FormularzZUS_Osoba //Model rekordu tabeli zasilanej z pliku ZUS-ZCNA 
    {
        /// <summary>
        /// Takes 27 positional arguments: first the seven base values, then the A-part in P1..P12
        /// order, then the B-part in P1..P8 order. Most are strings in long same-typed runs, so a
        /// caller that swaps two neighbours still compiles and silently stores the wrong value.
        /// </summary>
        public ZUS_ZCNA_Item
            (
            string parPesel
            , string parNip
            , string parRodzajDokumentu
            , string parSeria_nrdokumentu
            , string parNazwisko
            , string parImiepierwsze
            , DateTime parDataUrodzenia
            , string parZgloszenie_wyrejestrowanie_A_P1
            , DateTime parDataUzyskania_Utraty_A_P2
            , string parPesel_A_P3
            , string parNip_A_P4
            , string parRodzajDokumentu_A_P5
            , string parSeriaNrDokumentu_A_P6
            , string parNazwisko_A_P7
            , string parImiePierwsze_A_P8
            , DateTime parDataUrodzenia_A_P9
            , string parKodPokrewienstwa_A_P10
            , bool parCzyPozostajeWeWspolnymGospodarstwie_A_P11
            , string parKodNiepelnosprawnosci_A_P12
            , string parKodPocztowy_B_P1
            , string parMiejscowosc_B_P2
            , string parGmina_B_P3
            , string parUlica_B_P4
            , string parNrDomu_B_P5
            , string parNrLokalu_B_P6
            , string parNrTelefonu_B_P7
            , string parSymbolPanstwa_KodPocztowy_B_P8
            )
        {
            // Base fields are assigned here instead of through a base constructor call. The base
            // type therefore needs an accessible parameterless constructor, and these fields must
            // be writable from derived classes.
            pesel = parPesel;
            nip = parNip;
            rodzajDokumentu = parRodzajDokumentu;
            seria_nrDokumentu = parSeria_nrdokumentu;
            nazwisko = parNazwisko;
            imiePierwsze = parImiepierwsze;
            dataUrodzenia = parDataUrodzenia;
            zgloszenie_wyrejestrowanie_A_P1 = parZgloszenie_wyrejestrowanie_A_P1;
            // Unlike the optional dates in ZUS_ZWUA_Item and ZUS_ZZA_Item, both A-part dates are
            // plain DateTime, so the caller must always supply a concrete value.
            dataUzyskania_Utraty_A_P2 = parDataUzyskania_Utraty_A_P2;
            pesel_A_P3 = parPesel_A_P3;
            nip_A_P4 = parNip_A_P4;
            rodzajDokumentu_A_P5 = parRodzajDokumentu_A_P5;
            seriaNrDokumentu_A_P6 = parSeriaNrDokumentu_A_P6;
            nazwisko_A_P7 = parNazwisko_A_P7;
            imiePierwsze_A_P8 = parImiePierwsze_A_P8;
            dataUrodzenia_A_P9 = parDataUrodzenia_A_P9;
            kodPokrewienstwa_A_P10 = parKodPokrewienstwa_A_P10;
            czyPozostajeWeWspolnymGospodarstwie_A_P11 = parCzyPozostajeWeWspolnymGospodarstwie_A_P11;
            kodNiepelnosprawnosci_A_P12 = parKodNiepelnosprawnosci_A_P12;
            // Hyphens are stripped, so "12-345" is stored as "12345", while spaces or other
            // characters are kept. Replace is an instance call, so a null postal code throws
            // NullReferenceException before the remaining B fields are set. A null in any other
            // string argument is simply stored as null.
            kodPocztowy_B_P1 = parKodPocztowy_B_P1.Replace("-", "");
            miejscowosc_B_P2 = parMiejscowosc_B_P2;
            gmina_B_P3 = parGmina_B_P3;
            ulica_B_P4 = parUlica_B_P4;
            nrDomu_B_P5 = parNrDomu_B_P5;
            nrLokalu_B_P6 = parNrLokalu_B_P6;
            nrTelefonu_B_P7 = parNrTelefonu_B_P7;
            symbolPanstwa_KodPocztowy_B_P8 = parSymbolPanstwa_KodPocztowy_B_P8;
        }

        //CZ. A-ZGŁOSZENIE - tabela
        internal string zgloszenie_wyrejestrowanie_A_P1;
        internal DateTime dataUzyskania_Utraty_A_P2;
        internal string pesel_A_P3;
        internal string nip_A_P4;
        internal string rodzajDokumentu_A_P5;
        internal string seriaNrDokumentu_A_P6;
        internal string nazwisko_A_P7;
        internal string imiePierwsze_A_P8;
        internal DateTime dataUrodzenia_A_P9;
        internal string kodPokrewienstwa_A_P10;
        /// <summary>
        /// Held as bool, so a missing value in the source cannot be told apart from false.
        /// </summary>
        internal bool czyPozostajeWeWspolnymGospodarstwie_A_P11;
        internal string kodNiepelnosprawnosci_A_P12;

        //CZ. B-OBOWIĄZKOWE DANE UZUPEŁNIAJĄCE
        internal string kodPocztowy_B_P1;
        /// <summary>
        /// Apart from the postal code above, every B-part value, including B_P8, is stored exactly
        /// as passed.
        /// </summary>
        internal string miejscowosc_B_P2;
        internal string gmina_B_P3;
        internal string ulica_B_P4;
        internal string nrDomu_B_P5;
        internal string nrLokalu_B_P6;
        internal string nrTelefonu_B_P7;
        internal string symbolPanstwa_KodPocztowy_B_P8;
    }

    /// <summary>
    /// Adds seven IV-part fields that mirror the base identity fields with separate values. None of
    /// them is normalised.
    /// </summary>
    public class ZUS_ZIUA_Item : FormularzZUS_Osoba //Model rekordu tabeli zasilanej z pliku ZUS-ZIUA
    {
        /// <summary>
        /// Takes 14 arguments: the seven base values followed by the seven IV values in P1..P7
        /// order. The IV birth date is non-nullable, so a value is always required.
        /// </summary>
        public ZUS_ZIUA_Item
            (
            string parPesel
            , string parNip
            , string parRodzajDokumentu
            , string parSeria_nrdokumentu
            , string parNazwisko
            , string parImiepierwsze
            , DateTime parDataUrodzenia
            , string parPesel_IV_P1
            , string parNip_IV_P2
            , string parRodzajDokumentu_IV_P3
            , string parSeriaNrDokumentu_IV_P4
            , string parNazwisko_IV_P5
            , string parImiePierwsze_IV_P6
            , DateTime parDataUrodzenia_IV_P7
            )
        {
            pesel = parPesel;
            nip = parNip;
            rodzajDokumentu = parRodzajDokumentu;
            seria_nrDokumentu = parSeria_nrdokumentu;
            nazwisko = parNazwisko;
            imiePierwsze = parImiepierwsze;
            dataUrodzenia = parDataUrodzenia;
            pesel_IV_P1 = parPesel_IV_P1;
            nip_IV_P2 = parNip_IV_P2;
            rodzajDokumentu_IV_P3 = parRodzajDokumentu_IV_P3;
            seriaNrDokumentu_IV_P4 = parSeriaNrDokumentu_IV_P4;
            nazwisko_IV_P5 = parNazwisko_IV_P5;
            imiePierwsze_IV_P6 = parImiePierwsze_IV_P6;
            dataUrodzenia_IV_P7 = parDataUrodzenia_IV_P7;
        }
        /// <summary>
        /// Filled verbatim by the constructor, so a null string argument stays null here.
        /// </summary>
        internal string pesel_IV_P1;
        internal string nip_IV_P2;
        internal string rodzajDokumentu_IV_P3;
        internal string seriaNrDokumentu_IV_P4;
        internal string nazwisko_IV_P5;
        internal string imiePierwsze_IV_P6;
        internal DateTime dataUrodzenia_IV_P7;
    }

    /// <summary>
    /// Carries kodTytuluUb, an optional dataWyrejestrowania and kodPrzyczynyWyrejestrowania on top
    /// of the person data.
    /// </summary>
    public class ZUS_ZWUA_Item : FormularzZUS_Osoba //Model rekordu tabeli zasilanej z pliku ZUS-ZWUA
    {
        /// <summary>
        /// Takes ten arguments. The date is DateTime?, so a caller without a date passes null
        /// instead of inventing one.
        /// </summary>
        public ZUS_ZWUA_Item
            (
            string parPesel
            , string parNip
            , string parRodzajDokumentu
            , string parSeria_nrdokumentu
            , string parNazwisko
            , string parImiepierwsze
            , DateTime parDataUrodzenia
            , string parKodTytuluUb
            , DateTime? parDataWyrejestrowania
            , string parKodPrzyczynyWyrejestrowania
            )
        {
            pesel = parPesel;
            nip = parNip;
            rodzajDokumentu = parRodzajDokumentu;
            seria_nrDokumentu = parSeria_nrdokumentu;
            nazwisko = parNazwisko;
            imiePierwsze = parImiepierwsze;
            dataUrodzenia = parDataUrodzenia;
            kodTytuluUb = parKodTytuluUb;
            // With no date, the field is left at default(DateTime), which equals
            // DateTime.MinValue. Because the field itself is not nullable, readers must treat that
            // value as absent.
            if (parDataWyrejestrowania.HasValue)
            {
                dataWyrejestrowania = parDataWyrejestrowania.Value;
            }
            kodPrzyczynyWyrejestrowania = parKodPrzyczynyWyrejestrowania;
        }

        //CZ. IV - ZGŁOSZENIE - tabela
        internal string kodTytuluUb;
        /// <summary>
        /// To detect a missing date, compare this field with DateTime.MinValue. The reason code
        /// below is stored whether or not a date was given.
        /// </summary>
        internal DateTime dataWyrejestrowania;
        internal string kodPrzyczynyWyrejestrowania;
    }

    /// <summary>
    /// Holds the most data of the four: extra identity values, kodTytuluUb, two optional dates each
    /// paired with a kodNFZ value, three address blocks (St, Zam, Kor) and an e-mail address.
    /// </summary>
    public class ZUS_ZZA_Item : FormularzZUS_Osoba //Model rekordu tabeli zasilanej z pliku ZUS-ZZA
    {
        /// <summary>
        /// Takes 40 arguments: 7 base, 4 extra identity, kodTytuluUb, two date/code pairs, 8 St
        /// values, 8 Zam values, 7 Kor values and the e-mail. The Kor block is one shorter because
        /// it has no gmina argument.
        /// </summary>
        public ZUS_ZZA_Item
            (
            string parPesel
            , string parNip
            , string parRodzajDokumentu
            , string parSeria_nrdokumentu
            , string parNazwisko
            , string parImiepierwsze
            , DateTime parDataUrodzenia
            , string parImiedrugie
            , string parNazwiskoRodowe
            , string parObywatelstwo
            , string parPlec
            , string parKodTytuluUb
            , DateTime? parDataPowstaniaObowUBZdrow
            , string parKodNFZObow
            , DateTime? parDataPowstaniaDobrUBZdrow
            , string parKodNFZDobrow
            , string parKodPocztowyStaly
            , string parMiejscowoscStaly
            , string parGminaStaly
            , string parUlicaStaly
            , string parNrDomuStaly
            , string parNrLokaluStaly
            , string parNrTelefonuStaly
            , string parSymbolPanstwa_KodStaly
            , string parKodPocztowyZamieszkania
            , string parMiejscowoscZamieszkania
            , string parGminaZamieszkania
            , string parUlicaZamieszkania
            , string parNrDomuZamieszkania
            , string parNrLokaluZamieszkania
            , string parNrTelefonuZamieszkania
            , string parSymbolPanstwa_KodZamieszkania
            , string parKodPocztowyKorespondencja
            , string parMiejscowoscKorespondencja
            , string parUlicaKorespondencja
            , string parNrDomuKorespondencja
            , string parNrLokaluKorespondencja
            , string parNrTelefonuKorespondencja
            , string parSymbolPanstwa_KodKorespondencja
            , string parAdresEmail
            )
        {
            pesel = parPesel;
            nip = parNip;
            rodzajDokumentu = parRodzajDokumentu;
            seria_nrDokumentu = parSeria_nrdokumentu;
            nazwisko = parNazwisko;
            imiePierwsze = parImiepierwsze;
            dataUrodzenia = parDataUrodzenia;
            imieDrugie = parImiedrugie; 
            nazwiskoRodowe = parNazwiskoRodowe; 
            obywatelstwo = parObywatelstwo; 
            plec = parPlec; 
            kodTytuluUb = parKodTytuluUb;
            // Each optional date independently keeps default(DateTime) when null. Its paired
            // kodNFZ value is stored regardless, so a code can exist with no date.
            if (parDataPowstaniaObowUBZdrow.HasValue)
            {
                dataPowstaniaObowUBZdrow = parDataPowstaniaObowUBZdrow.Value;
            }
            kodNFZObow = parKodNFZObow;
            // Same handling as the date above, applied to the second date and its own kodNFZDobr.
            if (parDataPowstaniaDobrUBZdrow.HasValue)
            {
                dataPowstaniaDobrUBZdrow = parDataPowstaniaDobrUBZdrow.Value;
            }
            kodNFZDobr = parKodNFZDobrow; 
            // All three postal codes get the same hyphen removal as in ZUS_ZCNA_Item. None of the
            // three postal-code arguments may be null: the first null one stops construction with
            // a NullReferenceException.
            kodPocztowySt = parKodPocztowyStaly.Replace("-", "");  
            miejscowoscSt = parMiejscowoscStaly; 
            gminaSt = parGminaStaly;
            ulicaSt = parUlicaStaly;
            nrDomuSt = parNrDomuStaly;
            nrLokaluSt = parNrLokaluStaly;
            nrTelefonuSt = parNrTelefonuStaly;
            symbolPanstwa_KodSt = parSymbolPanstwa_KodStaly;
            kodPocztowyZam = parKodPocztowyZamieszkania.Replace("-", "");  
            miejscowoscZam = parMiejscowoscZamieszkania; 
            gminaZam = parGminaZamieszkania;
            ulicaZam = parUlicaZamieszkania;
            nrDomuZam = parNrDomuZamieszkania;
            nrLokaluZam = parNrLokaluZamieszkania;
            nrTelefonuZam = parNrTelefonuZamieszkania;
            symbolPanstwa_KodZam = parSymbolPanstwa_KodZamieszkania;
            // Unlike the St and Zam blocks, the correspondence address has no gmina field, so no
            // value is mapped between city and street here.
            kodPocztowyKor = parKodPocztowyKorespondencja.Replace("-", "");  
            miejscowoscKor = parMiejscowoscKorespondencja; 
            ulicaKor = parUlicaKorespondencja;
            nrDomuKor = parNrDomuKorespondencja;
            nrLokaluKor = parNrLokaluKorespondencja;
            nrTelefonuKor = parNrTelefonuKorespondencja;
            symbolPanstwa_KodKor = parSymbolPanstwa_KodKorespondencja;
            adresEmail = parAdresEmail;
        }


        //CZ. IV - ZGŁOSZENIE - tabela
        internal string imieDrugie;
        internal string nazwiskoRodowe;
        internal string obywatelstwo;
        internal string plec;
        internal string kodTytuluUb; 
        internal DateTime dataPowstaniaObowUBZdrow;
        internal string kodNFZObow;
        internal DateTime dataPowstaniaDobrUBZdrow;
        internal string kodNFZDobr;
        /// <summary>
        /// St fields take the ...Staly arguments, Zam fields the ...Zamieszkania arguments and Kor
        /// fields the ...Korespondencja arguments. The suffix is the only link between a field and
        /// its argument.
        /// </summary>
        internal string kodPocztowySt;
        internal string miejscowoscSt;
        internal string gminaSt;
        internal string ulicaSt;
        internal string nrDomuSt;
        internal string nrLokaluSt;
        internal string nrTelefonuSt;
        internal string symbolPanstwa_KodSt;
        internal string kodPocztowyZam;
        internal string miejscowoscZam;
        internal string gminaZam;
        internal string ulicaZam;
        internal string nrDomuZam;
        internal string nrLokaluZam;
        internal string nrTelefonuZam;
        internal string symbolPanstwa_KodZam;
        internal string kodPocztowyKor;
        internal string miejscowoscKor;
        internal string ulicaKor;
        internal string nrDomuKor;
        internal string nrLokaluKor;
        internal string nrTelefonuKor;
        internal string symbolPanstwa_KodKor;
        /// <summary>
        /// Stored exactly as passed, with no format check, so an empty or null address reaches
        /// readers unchanged.
        /// </summary>
        internal string adresEmail;
    }
}
