/*
 * Builds an XmlDocument for a report package that holds one reporting unit and one report, whose
 * line items are amounts summed per dział, rozdział, grupa and paragraf. TworzFormularz fills the
 * package and the unit's identity, taking the REGON and territorial codes from the active company
 * record when one exists, then copies that identity into the report header. It calls Pozycje,
 * which fills a typed DataSet either with fixed sample rows or from an SQL query over ledger
 * postings, and turns each row into an item. The finished object graph is serialized by
 * XmlCreator. The injected permissions object supplies database access, and the injected period
 * object selects the company record.
 */
namespace Infra.NFK.CAS.Bestia
{
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Typy;
using Infra.XInfra;
using System.Xml;
using Infra.Xml;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using System.Data;

    /// <summary>
    /// Each call to TworzFormularz builds a new package, so one instance can serve repeated calls;
    /// the only state it keeps is the two constructor arguments.
    /// </summary>
    public class CntrlRB28S
    {
        /// <summary>
        /// Used only to get the database access object for the SQL query.
        /// </summary>
        private readonly Uprawnienia upr;
        /// <summary>
        /// Its okresO value is passed to XFirmaCechy.DajObiektAktywny to choose which company
        /// record supplies the REGON and locality.
        /// </summary>
        private readonly XOkresy okres;

        public CntrlRB28S(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }        

        /// <summary>
        /// The package period takes its year from okresOd and its month from okresDo, and its type
        /// is always month whatever typOkresu is; typOkresu only reaches the query. For example,
        /// okresOd in month 1 and okresDo in month 3 give Rok from okresOd and Okres 3.
        /// </summary>
        public XmlDocument TworzFormularz(string typJednostki, string nazwaSkrJednostki, string symbolJednostki,
            string gminaTyp, string powiatTyp, RokMiesiac okresOd, RokMiesiac okresDo, XInfra.Wspolne.MiesiacKwartalEnum typOkresu,
            bool daneTestowe)
        {
            var raport = new PaczkaSprawozdan();
            raport.Wersja = "0.3";
            raport.Okres = new t_Okres() { Rok = okresOd.Rok, TypOkresu = t_OkresTypOkresu.Miesiac, Okres = okresDo.Miesiac };

            raport.Jednostki = new t_Jednostka[1];
            var jst = new t_Jednostka();
            raport.Jednostki[0] = jst;

            var firmaCechy = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            var slownikMiast = new XInfra.Wspolne.SlownikMiastGminPowWoj(true);

            jst.Nazwa = nazwaSkrJednostki;
            // The parse ignores case but throws ArgumentException when typJednostki names no
            // t_JednostkaTyp member.
            jst.Typ = (t_JednostkaTyp)Enum.Parse(typeof(t_JednostkaTyp), typJednostki, true);
            jst.Symbol = symbolJednostki;

            // When there is no active company record, Regon, WK, PK, GK, GT and PT all stay unset,
            // so gminaTyp and powiatTyp are dropped as well.
            if (firmaCechy != null)
            {
                jst.Regon = firmaCechy.regon;
                // The locality id must have a value, because Nullable.Value throws otherwise, and
                // it must fit in a short for the cast.
                XInfra.Wspolne.MiastoGminaPowiatWoj miasto = slownikMiast.DajDaneDlaMiasta((short)firmaCechy.idMiejscowosc.Value);
                XSlWoj woj = slownikMiast.DajWojewodztwo(miasto.SyWoj);
                XSlPow pow = slownikMiast.DajPowiat(miasto.LpPowiat);
                XSlGmin gmi = slownikMiast.DajGmine(miasto.LpGmina);

                string kodWoj = woj.kodGus;
                string kodPow = pow.kodGus;
                string kodGmi = gmi.kodGus;

                // Keeps only the gmina's own digits when its code begins with the full powiat
                // code, for example powiat "0201" and gmina "020101" give "01". This check runs
                // before the powiat code is shortened; in the reverse order it would compare
                // against the shortened code and fail to match.
                if (!string.IsNullOrEmpty(kodGmi) && !string.IsNullOrEmpty(kodPow) && kodGmi.StartsWith(kodPow) && kodGmi.Length > kodPow.Length)
                {
                    kodGmi = kodGmi.Substring(kodPow.Length);
                }
                // Same trimming one level up: woj "02" and powiat "0201" give "01". An
                // equal-length or non-prefixed code is kept unchanged.
                if (!string.IsNullOrEmpty(kodPow) && !string.IsNullOrEmpty(kodWoj) && kodPow.StartsWith(kodWoj) && kodPow.Length > kodWoj.Length)
                {
                    kodPow = kodPow.Substring(kodWoj.Length);
                } 

                jst.WK = kodWoj;
                jst.PK = kodPow;
                jst.GK = kodGmi;
                jst.GT = gminaTyp;
                jst.PT = powiatTyp;
            }

            jst.Sprawozdania = new t_JednostkaSprawozdania1();
            jst.Sprawozdania.Rb28s = new t_Rb28S[1];
            t_Rb28S rb28s = new t_Rb28S();
            jst.Sprawozdania.Rb28s[0] = rb28s;

            // A fresh GUID in "N" format (32 hex digits, no hyphens) gives each generated report a
            // distinct Id.
            rb28s.Id = "Rb28s_" + Guid.NewGuid().ToString("N");
            // A new t_Okres with copied values, so the report's period object is not shared with
            // the package's.
            rb28s.Okres = new t_Okres() { Rok = raport.Okres.Rok, TypOkresu = raport.Okres.TypOkresu, Okres = raport.Okres.Okres };
            // The unit type is converted between two enums by member name; Enum.Parse throws if
            // the name has no match in t_JednostkaSprawozdaniaTyp.
            rb28s.Jednostka = new t_JednostkaSprawozdania()
            {
                GK = jst.GK,
                GT = jst.GT,
                KodMSWiA = jst.KodMSWiA,
                Nazwa = jst.Nazwa,
                PK = jst.PK,
                PT = jst.PT,
                Regon = jst.Regon,
                Symbol = jst.Symbol,
                Typ = (t_JednostkaSprawozdaniaTyp)Enum.Parse(typeof(t_JednostkaSprawozdaniaTyp), jst.Typ.ToString(), true),
                WK = jst.WK
            };
            // DostepneGrupyParagrafowSpecified is set together with the false value, so under the
            // Specified convention the false is written rather than left out.
            rb28s.Naglowek = new t_Naglowek()
            {
                Wersja = 0,
                DataSprawozdania = DateTime.Now,
                DostepneGrupyParagrafow = false,
                DostepneGrupyParagrafowSpecified = true
            };
            rb28s.Pozycje = Pozycje(okresOd, okresDo, typOkresu, daneTestowe);

            XmlCreator<PaczkaSprawozdan> xmlCreator = new XmlCreator<PaczkaSprawozdan>(false);
            return xmlCreator.Create(raport);
        }
          
        /// <summary>
        /// Returns one item per row of ds.Pozycja, in row order, and an empty array when the source
        /// yields no rows.
        /// </summary>
        private t_Rb28SPozycja[] Pozycje(RokMiesiac okresOd, RokMiesiac okresDo, XInfra.Wspolne.MiesiacKwartalEnum typOkresu, bool daneTestowe)
        {
            var l = new List<t_Rb28SPozycja>();

            DSRB28S ds = new DSRB28S();
            // The sample path ignores typOkresu, so its ZA and ZO values appear no matter what the
            // period code is.
            if (daneTestowe)
            {
                PobierzDaneRb28Test(okresOd,okresDo,ds);
            }
            else
            {
                PobierzDaneRb28SQL(okresOd, okresDo, typOkresu, ds);
            }

            foreach (DSRB28S.PozycjaRow row in ds.Pozycja)
            {
                t_Rb28SPozycja poz = new t_Rb28SPozycja();                
                // Null codes in the row become null strings on the item instead of throwing, which
                // is what reading a null typed column directly would do.
                poz.Dzial = !row.IsDzialNull() ? row.Dzial : null;
                poz.Rozdzial = !row.IsRozdzialNull() ? row.Rozdzial : null;
                poz.Grupa = !row.IsGrupaNull() ? row.Grupa : null;
                poz.Paragraf = !row.IsParagrafNull() ? row.Paragraf : null;
                // The query groups without the fourth paragraf digit and returns no P4 column, so
                // every item gets "0".
                poz.P4 = "0";

                // An amount is set, and its Specified flag raised, only when it is non-null and
                // nonzero; otherwise the field stays out of the XML. For example, a row with PL
                // 1200 and ZA 0 gives an item that carries PL only. The same rule holds for ZA, WW
                // and ZO below.
                if (!row.IsPLNull() && row.PL != 0)
                {
                    poz.PL = row.PL;
                    poz.PLSpecified = true;
                }
                if (!row.IsZANull() && row.ZA != 0)
                {
                    poz.ZA = row.ZA;
                    poz.ZASpecified = true;
                }
                if (!row.IsWWNull() && row.WW != 0)
                {
                    poz.WW = row.WW;
                    poz.WWSpecified = true;
                }
                if (!row.IsZONull() && row.ZO != 0)
                {
                    poz.ZO = row.ZO;
                    poz.ZOSpecified = true;
                }
                l.Add(poz);
            }

            return l.ToArray();
        }         

        /// <summary>
        /// Adds three fixed rows for dział 010, rozdział 01095 whatever the period, so the XML
        /// output can be produced without a database.
        /// </summary>
        private void PobierzDaneRb28Test(RokMiesiac okresOd, RokMiesiac okresDo, DSRB28S ds)
        {            
                                             // d  r  g   p   PL       Za      WW      ZO
            ds.Pozycja.AddPozycjaRow("010","01095","1100","285", 1200, 0, 559.59m, 0);
            ds.Pozycja.AddPozycjaRow("010","01095","1400","401", 80.51m, 0, 80.51m, 0);
            ds.Pozycja.AddPozycjaRow("010","01095","1400","411", 13.83m, 0, 13.84m, 0);
        }

        /// <summary>
        /// Sums four amounts per dział, rozdział, grupa and paragraf from the postings of the year
        /// of okresOd and the months okresOd to okresDo, in five layouts.
        /// Plan comes from debits to 980. Commitment comes from credits to 998. Execution comes
        /// from debits to class 4 accounts other than 400. Liabilities are the credits less the
        /// debits of 201-99. In "980-010-01095-4010" the dział is at position 5 (010), the rozdział at 9
        /// (01095), the paragraf at 15 (401) and the fourth digit at 18. The class 4 layout is
        /// shifted by 3 and the 201-99 layout by 8.
        /// </summary>
        private void PobierzDaneRb28SQL(RokMiesiac okresOd, RokMiesiac okresDo, XInfra.Wspolne.MiesiacKwartalEnum miesiacKwartal, DSRB28S ds)
        {

            // A new access object is fetched from the permissions on each call.
            Infra.Bazy.DostepBd dostep = upr.DajDostepBd();
            string sql;

            // Grupa is derived from the paragraf. The CASE branches are tested in order, so a
            // listed paragraf wins over the "%7" and "%9" last-digit rules, and anything unmatched
            // falls to '1100'. ZA and ZO stay nonzero only when @4 equals 'K'. UNION ALL keeps
            // equal rows, so every posting is summed.
            sql = @"SELECT Dzial, Rozdzial, Grupa, Paragraf, SUM(PL) PL, SUM(ZA) ZA, SUM(WW) WW, SUM(ZO) ZO
FROM
(
	SELECT 
		   substring(d.KontoWN,5,3) Dzial
		   ,substring(d.KontoWN,9,5) Rozdzial

			  ,case            when d.KontoWN like '980%' and substring(d.KontoWN,15,3) in (401,402,404,405,406,407,408,409,410,411,412,417,418,478) then '1400'
									  when d.KontoWN like '980%' and substring(d.KontoWN,15,3) in (200, 220, 226, 227, 231,232, 233, 236, 241, 243, 248 ,249,251,252,253,254,255,256,257,258, 259, 262,263,264,265, 266, 271,272, 273, 278, 280, 281, 282, 283, 288, 290) then '1200'
									  when d.KontoWN like '980%' and substring(d.KontoWN,15,3) in (302,303,304, 305, 307, 311, 320, 321, 324,325, 326) then '1300'
									  when d.KontoWN like '980%' and substring(d.KontoWN,15,3) in (605, 606, 613, 614, 617, 658, 666, 669, 680) then '1600'
									  when d.KontoWN like '980%' and substring(d.KontoWN,15,3) like '811' then '1810'
									  when d.KontoWN like '980%' and substring(d.KontoWN,15,4) like '%7' then '1101'
									  when d.KontoWN like '980%' and substring(d.KontoWN,15,4) like '%9' then '1102'
									  --605, 606, 613, 614, 617, 658, 666, 669 i 680 --1600
								  else '1100' end Grupa 
		   ,substring(d.KontoWN,15,3) Paragraf --Paragraf 1-3znaki
		   ,substring(d.KontoWN,15+3,1) P4 --Paragraf 4znak
		   ,DekretKwotaWN PL --Plan
		   ,0 ZA --Zaangażowanie
		   ,0  WW --Wykonanie
		   ,0 ZO --Zobowiązania
	FROM [FKDekrety] d
	where d.KontoWN like '980%' and d.Rok=@0 and d.Mies between @1 and @2

	UNION ALL
	SELECT 
		   substring(d.KontoMA,5,3) Dzial
		   ,substring(d.KontoMA,9,5) Rozdzial
			  ,case            when d.KontoMA like '998%' and substring(d.KontoMA,15,3) in (401,402,404,405,406,407,408,409,410,411,412,417,418,478) then '1400'
						when d.KontoMA like '998%' and substring(d.KontoMA,15,3) in (200, 220, 226, 227, 231,232, 233, 236, 241, 243, 248 ,249,251,252,253,254,255,256,257,258, 259, 262,263,264,265, 266, 271,272, 273, 278, 280, 281, 282, 283, 288, 290) then '1200'
									  when d.KontoMA like '998%' and substring(d.KontoMA,15,3) in (302,303,304, 305, 307, 311, 320, 321, 324,325, 326) then '1300'
									  when d.KontoMA like '998%' and substring(d.KontoMA,15,3) in (605, 606, 613, 614, 617, 658, 666, 669, 680) then '1600'
									  when d.KontoMA like '998%' and substring(d.KontoMA,15,3) like '811' then '1810'
									  when d.KontoMA like '998%' and substring(d.KontoMA,15,4) like '%7' then '1101'
									  when d.KontoMA like '998%' and substring(d.KontoMA,15,4) like '%9' then '1102'
			  else '1100' end Grupa 
		   ,substring(d.KontoMA,15,3) Paragraf --Paragraf 1-3znaki
		   ,substring(d.KontoMA,15+3,1) P4 --Paragraf 4znak
		   ,0  PL --Plan
		   ,case  when substring(d.KontoMA,1,3) like '998%'  and @4='K' then DekretKwotaMA
						else 0 end ZA --Zaangażowanie
		   ,0 WW --Wykonanie
		   ,0 ZO --Zobowiązania
	FROM [FKDekrety] d
	where d.KontoMA like '998%' and d.Rok=@0 and d.Mies between @1 and @2

	UNION ALL
	SELECT 
		   substring(d.KontoWN,8,3)  Dzial
		   ,substring(d.KontoWN,12,5) Rozdzial
                           
			  ,case            when d.KontoWN like '4%' and substring(d.KontoWN,18,3) in (401,402,404,405,406,407,408,409,410,411,412,417,418,478) then '1400'
									  when d.KontoWN like '4%' and substring(d.KontoWN,18,3) in (200, 220, 226, 227, 231,232, 233, 236, 241, 243, 248 ,249,251,252,253,254,255,256,257,258, 259, 262,263,264,265, 266, 271,272, 273, 278, 280, 281, 282, 283, 288, 290) then '1200'
									  when d.KontoWN like '4%' and substring(d.KontoWN,18,3) in (302,303,304, 305, 307, 311, 320, 321, 324,325, 326) then '1300'
									  when d.KontoWN like '4%' and substring(d.KontoWN,18,3) in (605, 606, 613, 614, 617, 658, 666, 669, 680) then '1600'
									  when d.KontoWN like '4%' and substring(d.KontoWN,18,3) like '811' then '1810'
									  when d.KontoWN like '4%' and substring(d.KontoWN,18,4) like '%7' then '1101'
									  when d.KontoWN like '4%' and substring(d.KontoWN,18,4) like '%9' then '1102'
			  else '1100' end Grupa 
		   ,substring(d.KontoWN,18,3) Paragraf --Paragraf 1-3znaki
		   ,substring(d.KontoWN,18+3,1) P4 --Paragraf 4znak
		   ,0 PL --Plan
		   ,0 ZA --Zaangażowanie
		   ,DekretKwotaWN --Wykonanie
		   ,0 ZO --Zobowiązania
	FROM [FKDekrety] d
	where (d.KontoWN like '4%' and d.KontoWN not like '400%') and d.Rok=@0 and d.Mies between @1 and @2

	UNION ALL
	SELECT 
		   substring(d.KontoMA,8+5,3) Dzial
		   ,substring(d.KontoMA,12+5,5) Rozdzial
			  ,case            when d.KontoMA like '201-99%' and substring(d.KontoMA,18+5,3) in (401,402,404,405,406,407,408,409,410,411,412,417,418,478) then '1400'
						when d.KontoMA like '201-99%' and substring(d.KontoMA,18+5,3) in (200, 220, 226, 227, 231,232, 233, 236, 241, 243, 248 ,249,251,252,253,254,255,256,257,258, 259, 262,263,264,265, 266, 271,272, 273, 278, 280, 281, 282, 283, 288, 290) then '1200'
									  when d.KontoMA like '201-99%' and substring(d.KontoMA,18+5,3) in (302,303,304, 305, 307, 311, 320, 321, 324,325, 326) then '1300'
									  when d.KontoMA like '201-99%' and substring(d.KontoMA,18+5,3) in (605, 606, 613, 614, 617, 658, 666, 669, 680) then '1600'
									  when d.KontoMA like '201-99%' and substring(d.KontoMA,18+5,3) like '811' then '1810'
									  when d.KontoMA like '201-99%' and substring(d.KontoMA,18+5,4) like '%7' then '1101'
									  when d.KontoMA like '201-99%' and substring(d.KontoMA,18+5,4) like '%9' then '1102'
			  else '1100' end Grupa 
		   ,substring(d.KontoMA,18+5,3) Paragraf --Paragraf 1-3znaki
		   ,substring(d.KontoMA,18+3+5,1) P4 --Paragraf 4znak
		   ,0 PL --Plan
		   ,0 ZA --Zaangażowanie
		   ,0 WW --Wykonanie
		   ,case  when substring(d.KontoMA,1,3) like '2%'  and @4='K' then DekretKwotaMA 
				  else 0 end ZO --Zobowiązania


	FROM [FKDekrety] d
	where d.KontoMA like '201-99-%-%' and d.Rok=@0 and d.Mies between @1 and @2

	UNION ALL 
	SELECT 
		   substring(d.KontoWN,8+5,3) Dzial
		   ,substring(d.KontoWN,12+5,5) Rozdzial
			  ,case            when d.KontoWN like '201-99%' and substring(d.KontoWN,18+5,3) in (401,402,404,405,406,407,408,409,410,411,412,417,418,478) then '1400'
						when d.KontoWN like '201-99%' and substring(d.KontoWN,18+5,3) in (200, 220, 226, 227, 231,232, 233, 236, 241, 243, 248 ,249,251,252,253,254,255,256,257,258, 259, 262,263,264,265, 266, 271,272, 273, 278, 280, 281, 282, 283, 288, 290) then '1200'
									  when d.KontoWN like '201-99%' and substring(d.KontoWN,18+5,3) in (302,303,304, 305, 307, 311, 320, 321, 324,325, 326) then '1300'
									  when d.KontoWN like '201-99%' and substring(d.KontoWN,18+5,3) in (605, 606, 613, 614, 617, 658, 666, 669, 680) then '1600'
									  when d.KontoWN like '201-99%' and substring(d.KontoWN,18+5,3) like '811' then '1810'
									  when d.KontoWN like '201-99%' and substring(d.KontoWN,18+5,4) like '%7' then '1101'
									  when d.KontoWN like '201-99%' and substring(d.KontoWN,18+5,4) like '%9' then '1102'
			  else '1100' end Grupa 
		   ,substring(d.KontoWN,18+5,3) Paragraf --Paragraf 1-3znaki
		   ,substring(d.KontoWN,18+3+5,1) P4 --Paragraf 4znak
		   ,0 PL --Plan
		   ,0 ZA --Zaangażowanie
		   ,0 WW --Wykonanie
		   ,case  when substring(d.KontoWN,1,3) like '2%'  and @4='K' then -DekretKwotaWN 
				  else 0 end ZO --Zobowiązania


	FROM [FKDekrety] d
	where d.KontoWN like '201-99-%-%' and d.Rok=@0 and d.Mies between @1 and @2
) X
GROUP BY Dzial, Rozdzial, Grupa, Paragraf";

            // Parameters are passed as triples of value, DbType and size, bound in order to
            // @0..@4: @0 is the year of okresOd, @1 its month, @2 the month of okresDo, @3 the
            // text "RB-28S" and @4 the code from DajKod for the period type. Only okresOd's year
            // filters the rows, so a range whose months cross a year boundary reads months @1 to
            // @2 of that single year, and with @1 greater than @2 the BETWEEN matches nothing.
            // When @4 is not 'K', every ZA and ZO sum is zero and Pozycje omits those fields. The
            // result is loaded into ds under the Pozycja table's name.
            dostep.PolDajDS_DA(sql, ds.Pozycja.TableName, ds,
                okresOd.Rok, DbType.Int32, 4,
                okresOd.Miesiac, DbType.Int32, 1,
                okresDo.Miesiac, DbType.Int32, 4,
                "RB-28S", DbType.AnsiString, "RB-28S".Length,
                XInfra.Wspolne.MiesiacKwartalEnumRozszerzenia.DajKod(miesiacKwartal), 
                DbType.AnsiString, XInfra.Wspolne.MiesiacKwartalEnumRozszerzenia.DajKod(miesiacKwartal).Length);            
        }

        private void SetExplicitNamespacePrefixes(XmlDocument xmlDocument)
        {
        }

        /// <summary>
        /// Walks the tree depth-first from element and appends each distinct non-empty namespace
        /// URI of an element to result, in the order first seen. Attribute namespaces are not read,
        /// and List.Contains makes each check linear in the size of result.
        /// </summary>
        private void GetAllNamespaces(XmlElement element, List<string> result)
        {
            if (!String.IsNullOrEmpty(element.NamespaceURI) && !result.Contains(element.NamespaceURI))
            {
                result.Add(element.NamespaceURI);
            }

            foreach (XmlNode node in element.ChildNodes)
            {
                // Only element children are descended into, which skips text, comments and other
                // node types that the XmlElement cast could not accept.
                if (node.NodeType == XmlNodeType.Element)
                {
                    GetAllNamespaces((XmlElement)node, result);
                }
            }
        }
    }
}
