/*
 * Builds an RB28 report as an XML document from a ledger aggregate for a month range.
 * TworzFormularz fills a fixed header from its arguments, and Balance turns each row of a DSRb28
 * dataset into a report row. That dataset comes either from three fixed test rows or from a SQL
 * query over FKDekrety run through the stored permissions object. Once the object graph has been
 * serialized, SetExplicitNamespacePrefixes and GetAllNamespaces rewrite the resulting DOM so that
 * elements in a configured namespace carry an explicit prefix.
 */
using System;
using System.Data;
using Infra.XInfra;
using System.Collections.Generic;
using Infra;
using Infra.Bezpieczenstwo;
using System.Linq;
using Infra.Typy;
using System.Globalization;
using Infra.Xml;
using System.Xml;
using Infra.NFK.CAS.Trezor.Trezor3.RB28;

namespace Infra.NFK.CAS.Trezor.Trezor3.RB28
{
    public class CntrlRB28
    {
        #region Pola prywatne

        /// <summary>
        /// Supplies the database access used by PobierzDaneRb28SQL.
        /// </summary>
        private readonly Bezpieczenstwo.Uprawnienia upr;
        private readonly XOkresy okres;
        /// <summary>
        /// Maps a namespace URI to the prefix it must carry in the output; entries with an empty
        /// prefix are ignored by SetExplicitNamespacePrefixes.
        /// </summary>
        private readonly Dictionary<string, string> XmlNamespacePrefixes = new Dictionary<string, string>() { { "http://trezor.mf.gov.pl/ReportsSchema", "ns" } };

        #endregion Pola prywatne

        #region Konstruktor

        public CntrlRB28(Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        #endregion

        /// <summary>
        /// Returns the serialized report, with the header taken from the arguments and the balance
        /// rows built by Balance. The year comes from okresOd, while the version key comes from
        /// okresDo.
        /// </summary>
        public System.Xml.XmlDocument TworzFormularz(string typJednostki, int identyfikatorJednostki, string nazwaSkrJednostki, int czescBudzetowa, string symbolJednostki, Infra.Typy.RokMiesiac okresOd, Infra.Typy.RokMiesiac okresDo, bool daneTestowe)
        {
            XmlDocument result = null;

            TREZOR3_REP_ITFType ri = new TREZOR3_REP_ITFType();
            // The process and stage codes are constants, and each ...Specified flag is set so the
            // matching value-type field is written to the XML at all.
            ri.TREZOR3_REP_ITF_LINE = new TREZOR3_REP_ITF_LINEType
            {
                PROCESS_CODE = "RB28.REP",
                PROCESS_STAGE_CODE = "RB28.REP.VAL",
                ENTITY_TYPE = typJednostki,
                ENTITY_ID = identyfikatorJednostki,
                ENTITY_IDSpecified = true,
                ENTITY_NAME = nazwaSkrJednostki,
                PART = czescBudzetowa,
                PARTSpecified = true,
                SYMBOL = symbolJednostki,
                YEAR = okresOd.Rok,
                YEARSpecified = true,
                CUSTOM_VERSION_KEY_COMPONENT = "M" + okresDo.Miesiac.ToString("00") + "." + okresDo.Rok.ToString(),
                DESCRIPTION = "wer. 1 @ " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss", CultureInfo.GetCultureInfo("en-us")).ToLower()
            };

            ri.TREZOR3_REP_ITF_LINE.BALANCE = this.Balance(okresOd, okresDo, daneTestowe);


            // The prefix rewrite must come after serialization because it works on the DOM, not on
            // the object graph.
            result = new XmlCreator<TREZOR3_REP_ITFType>(false).Create(ri);
            this.SetExplicitNamespacePrefixes(result);
            return result;
        }




        /// <summary>
        /// Maps each dataset row to a BALANCE_ROWType in dataset order; an empty dataset yields an
        /// empty array, not null.
        /// </summary>
        private BALANCE_ROWType[] Balance(Infra.Typy.RokMiesiac okresOd, Infra.Typy.RokMiesiac okresDo, bool daneTestowe)
        {
            List<BALANCE_ROWType> result = new List<BALANCE_ROWType>();
            DSRb28 ds = new DSRb28();

            // The flag picks the data source; both loaders fill the same BALANCE table, so the
            // mapping below is shared.
            if (daneTestowe)
                this.PobierzDaneRb28Test(okresOd, okresDo, ds);
            else
                this.PobierzDaneRb28SQL(okresOd, okresDo, ds);


            foreach (Infra.NFK.CAS.Trezor.Trezor3.RB28.DSRb28.BALANCERow row in ds.BALANCE)
            {
                BALANCE_ROWType bt = new BALANCE_ROWType()
                {
                    CHAPTER_CODE = BALANCE_ROWTypeCHAPTER_CODE.RB28P,
                    UATTRIBUTE01 = BALANCE_ROWTypeUATTRIBUTE01.RB28P1,
                    UATTRIBUTE02 = (!row.IsUATTRIBUTE02Null()) ? row.UATTRIBUTE02 : null,
                    UATTRIBUTE03 = (!row.IsUATTRIBUTE03Null()) ? row.UATTRIBUTE03 : null,
                    UATTRIBUTE04 = (!row.IsUATTRIBUTE04Null()) ? row.UATTRIBUTE04 : null,
                    UATTRIBUTE05 = (!row.IsUATTRIBUTE05Null()) ? row.UATTRIBUTE05 : null,
                    UATTRIBUTE06 = (!row.IsUATTRIBUTE06Null()) ? row.UATTRIBUTE06 : null,
                    UATTRIBUTE07 = (!row.IsUATTRIBUTE07Null()) ? row.UATTRIBUTE07 : null,
                }; 

                // An amount is marked Specified only when its column is non-null, so a null amount
                // is omitted from the XML rather than written as zero.
                if (!row.IsAMOUNT01Null()) { bt.AMOUNT01 = row.AMOUNT01; bt.AMOUNT01Specified = true; }  //Plan
                if (!row.IsAMOUNT02Null()) { bt.AMOUNT02 = row.AMOUNT02; bt.AMOUNT02Specified = true; }  //Zaangażowanie
                if (!row.IsAMOUNT03Null()) { bt.AMOUNT03 = row.AMOUNT03; bt.AMOUNT03Specified = true; }  //Wykonanie
                 if (!row.IsAMOUNT05Null()) { bt.AMOUNT05 = row.AMOUNT05; bt.AMOUNT05Specified = true; }   //Zobowiązania
                if (!row.IsAMOUNT07Null()) { bt.AMOUNT07 = row.AMOUNT07; bt.AMOUNT07Specified = true; }
                if (!row.IsAMOUNT08Null()) { bt.AMOUNT08 = row.AMOUNT08; bt.AMOUNT08Specified = true; }
                if (!row.IsAMOUNT09Null()) { bt.AMOUNT09 = row.AMOUNT09; bt.AMOUNT09Specified = true; }
                result.Add(bt);
            }

            return result.ToArray();
        }


        /// <summary>
        /// Adds three fixed rows in the dataset's column order, so the mapping and serialization
        /// can run without a database.
        /// </summary>
        private void PobierzDaneRb28Test(Infra.Typy.RokMiesiac okresOd, Infra.Typy.RokMiesiac okresDo, DSRb28 ds)
        {
            ds.BALANCE.AddBALANCERow("RB28.P", "PB28.P.1", "600", "60055", "302", "0", "3020", "3", 117300, 89621.93M, 15678.06M, 0, 0, 0, 0);
            ds.BALANCE.AddBALANCERow("RB28.P", "PB28.P.1", "600", "60055", "400", "0", "4000", "4", 44826, 0, 0, 0, 0, 0, 0);
            ds.BALANCE.AddBALANCERow("RB28.P", "PB28.P.1", "600", "60055", "401", "0", "4010", "4", 362135, 313147.4M, 180718.73M, 0, 0, 0, 0);
        }


        /// <summary>
        /// Fills ds.BALANCE from FKDekrety for okresOd's year, with months between okresOd and
        /// okresDo. For example, months 1 and 6 take entries from months 1 to 6 of okresOd's year.
        /// </summary>
        private void PobierzDaneRb28SQL(Infra.Typy.RokMiesiac okresOd, Infra.Typy.RokMiesiac okresDo, DSRb28 ds)
        {

            // The inner query takes the classification segments from a fixed position on whichever
            // account side matches first. For a debit 980 account, the section is characters 5 to
            // 7, the chapter 9 to 13 and the paragraph from 15. For a debit 4 account each start
            // moves by 3, and for 2 accounts by a further 5. It groups also by both accounts'
            // three-character prefixes, so each amount CASE sees one prefix per group. The outer
            // query then sums those groups per attribute set. One entry, such as a debit on a 4
            // account with a credit on 201-99, can feed both AMOUNT03 and AMOUNT05, while its
            // attributes come from the debit side. AMOUNT05 adds credits and subtracts debits on 2
            // accounts.
            upr.DajDostepBd().PolDajDS_DA(@"SELECT UATTRIBUTE02, UATTRIBUTE03, UATTRIBUTE04, UATTRIBUTE05, UATTRIBUTE06, UATTRIBUTE07, SUM(AMOUNT01) AMOUNT01, SUM(AMOUNT02) AMOUNT02, SUM(AMOUNT03) AMOUNT03, SUM(AMOUNT05) AMOUNT05
FROM
(
SELECT 
       case   when d.KontoWN like '980%' then substring(d.KontoWN, 5, 3)
                    when d.KontoMA like '998%' then substring(d.KontoMA, 5, 3)
                    when d.KontoWN like '4%' then substring(d.KontoWN, 8, 3)
                    when d.KontoMA like '2%' then substring(d.KontoMA, 8 + 5, 3)
                    when d.KontoWN like '2%' then substring(d.KontoWN, 8 + 5, 3)
                    else '' end UATTRIBUTE02 --Dział
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,9,5) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,9,5) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,12,5) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,12 + 5,5) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,12 + 5,5) 
                    else '' end UATTRIBUTE03 --Rozdział
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,15,3) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,15,3) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,18,3) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,18 + 5,3) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,18 + 5,3) 
                    else '' end UATTRIBUTE04 --Paragraf 1 - 3znaki
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,15 + 3,1) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,15 + 3,1) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,18 + 3,1) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,18 + 3 + 5,1) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,18 + 3 + 5,1) 
                    else '' end UATTRIBUTE05 --Paragraf 4znak
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,15,4) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,15,4) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,18,4) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,18 + 5,4) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,18 + 5,4) 
                    else '' end UATTRIBUTE06 --Paragraf 1 - 4znaki
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,15,1) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,15,1) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,18,1) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,18 + 5,1) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,18 + 5,1) 
                    else '' end UATTRIBUTE07 --Paragraf 1znak
       ,case  when substring(d.KontoWN,1,3) like '980%' then sum(DekretKwotaWN)
                    else 0 end AMOUNT01 --Plan
       ,case  when substring(d.KontoMA,1,3) like '998%' then sum(DekretKwotaMA)
                    else 0 end AMOUNT02 --Zaangażowanie
       ,case  when substring(d.KontoWN,1,3) like '4%' then sum(DekretKwotaWN )
                    else 0 end AMOUNT03 --Wykonanie
       ,case  when substring(d.KontoMA,1,3) like '2%' then sum(DekretKwotaMA )
                    when substring(d.KontoWN,1,3) like '2%' then - sum(DekretKwotaWN)
                    else 0 end AMOUNT05 --Zobowiązania


FROM FKDekrety d
 where (d.KontoWN like '980%' or d.KontoMA like '998%' or(d.KontoWN like '4%' and d.KontoWN not like '400%') or d.KontoMA like '201-99-%-%'
or d.KontoWN like '201-99-%-%') and d.Rok=@0 and d.Mies between @1 and @2

group by     case   when d.KontoWN like '980%' then substring(d.KontoWN,5,3) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,5,3) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,8,3) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,8 + 5,3) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,8 + 5,3) 
                    else '' end--Dział
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,9,5) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,9,5) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,12,5) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,12 + 5,5) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,12 + 5,5) 
                    else '' end--Rozdział
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,15,3) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,15,3) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,18,3) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,18 + 5,3) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,18 + 5,3) 
                    else '' end--Paragraf 1 - 3znaki
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,15 + 3,1) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,15 + 3,1) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,18 + 3,1) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,18 + 3 + 5,1) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,18 + 3 + 5,1) 
                    else '' end--Paragraf 4znak
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,15,4) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,15,4) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,18,4) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,18 + 5,4) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,18 + 5,4) 
                    else '' end--Paragraf 1 - 4znaki
       ,case  when d.KontoWN like '980%' then substring(d.KontoWN,15,1) 
                    when d.KontoMA like '998%' then substring(d.KontoMA,15,1) 
                    when d.KontoWN like '4%' then substring(d.KontoWN,18,1) 
                    when d.KontoMA like '2%' then substring(d.KontoMA,18 + 5,1) 
                    when d.KontoWN like '2%' then substring(d.KontoWN,18 + 5,1) 
                    else '' end--Paragraf 1znak
,SUBSTRING(kontoWN, 1, 3),SUBSTRING(kontoMA, 1, 3)

) X
GROUP BY UATTRIBUTE02, UATTRIBUTE03, UATTRIBUTE04, UATTRIBUTE05, UATTRIBUTE06, UATTRIBUTE07", ds.BALANCE.TableName, ds, new object[] { okresOd.Rok, DbType.Int32, 4, okresOd.Miesiac, DbType.Int32, 1, okresDo.Miesiac, DbType.Int32, 4, "RB-28", DbType.AnsiString, 5 });   
        }


        /// <summary>
        /// Declares each configured prefix on the root element, then moves every element of that
        /// namespace onto it. The declaration goes on the root first so the reprefixed descendants
        /// still resolve to the same URI.
        /// </summary>
        private void SetExplicitNamespacePrefixes(XmlDocument xmlDocument)
        {
            List<string> result = new List<string>();
            // Namespaces are gathered first, so the loop below can change prefixes without
            // altering the tree it walks.
            this.GetAllNamespaces(xmlDocument.DocumentElement, result);

            foreach (string ns in result)
            {
                // Jeśli dla przestrzeni nazw zdefiniowano niestandardowy przedrostek, należy w pliku wynikowym ustawić ten przedrostek jawnie.
                string prefix;
                if (this.XmlNamespacePrefixes.TryGetValue(ns, out prefix) && !string.IsNullOrEmpty(prefix))
                {
                    xmlDocument.DocumentElement.SetAttribute("xmlns:" + prefix, ns);

                    // Matches by namespace-uri() rather than by prefix, so elements are found
                    // whatever prefix the serializer gave them.
                    string xPath = "//*[namespace-uri()='" + ns + "']";
                    foreach (XmlElement node in xmlDocument.SelectNodes(xPath))
                    {
                        node.Prefix = prefix;
                        // Drops any default xmlns declaration left on the element, since the
                        // element is now bound through the explicit prefix.
                        node.RemoveAttribute("xmlns");
                    }
                }
            }
        }


        /// <summary>
        /// Walks the element tree depth-first and appends each distinct non-empty namespace URI in
        /// the order it is first seen. Text, comments and other non-element nodes are skipped.
        /// Duplicates are filtered with a linear Contains check.
        /// </summary>
        private void GetAllNamespaces(XmlElement element, List<string> result)
        {
            if (!string.IsNullOrEmpty(element.NamespaceURI) && !result.Contains(element.NamespaceURI))
            {
                result.Add(element.NamespaceURI);
            }
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    this.GetAllNamespaces((XmlElement)child, result);
                }
            }
        }
    }
}
