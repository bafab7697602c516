/*
 * Unit tests of the camt.053 parser on its own. The XML constant is written to a temp file and
 * parsed with Camt053Parser.ParseFile, and the single returned statement is checked field by
 * field; no database is involved.
 */
using System;
using System.IO;
using System.Linq;
using Infra.NFK.Przelewy_I_Wyciagi.Wyciagi.Parsers.XmlIso20022;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Wyciągi bankowe: odczyt pliku camt.053</summary>
    public class WyciagiTests
    {
        /// <summary>
        /// Four entries: a booked 200 credit, a pending 999 debit, a booked 30 debit split into
        /// transactions of 10 and 20, and a 10 debit marked as reversal. The balances agree only
        /// with the pending entry left out and the reversal counted as a credit: 1000 + 200 − 30 +
        /// 10 = 1180.
        /// </summary>
        const string Plik = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<Document xmlns=""urn:iso:std:iso:20022:tech:xsd:camt.053.001.02"">
 <BkToCstmrStmt>
  <GrpHdr><MsgId>M1</MsgId></GrpHdr>
  <Stmt>
   <Id>WYC-7</Id>
   <FrToDt><FrDtTm>2024-03-04T00:00:00</FrDtTm><ToDtTm>2024-03-04T23:59:59</ToDtTm></FrToDt>
   <Acct><Id><IBAN>PL12 1020 1026 0000 0102 0000 0000</IBAN></Id><Ccy>PLN</Ccy></Acct>
   <Bal><Tp><CdOrPrtry><Cd>OPBD</Cd></CdOrPrtry></Tp><Amt Ccy=""PLN"">1000.00</Amt><CdtDbtInd>CRDT</CdtDbtInd><Dt><Dt>2024-03-04</Dt></Dt></Bal>
   <Bal><Tp><CdOrPrtry><Cd>CLBD</Cd></CdOrPrtry></Tp><Amt Ccy=""PLN"">1180.00</Amt><CdtDbtInd>CRDT</CdtDbtInd><Dt><Dt>2024-03-04</Dt></Dt></Bal>
   <Ntry>
    <Amt Ccy=""PLN"">200.00</Amt><CdtDbtInd>CRDT</CdtDbtInd><Sts><Cd>BOOK</Cd></Sts><BookgDt><Dt>2024-03-04</Dt></BookgDt><AcctSvcrRef>B1</AcctSvcrRef>
    <NtryDtls><TxDtls>
     <Refs><EndToEndId>NOTPROVIDED</EndToEndId><TxId>T1</TxId></Refs>
     <RltdPties><Dbtr><Pty><Nm>Odbiorca Sp. z o.o.</Nm><PstlAdr><StrtNm>Długa</StrtNm><BldgNb>5</BldgNb><PstCd>80-001</PstCd><TwnNm>Gdańsk</TwnNm></PstlAdr></Pty></Dbtr>
      <DbtrAcct><Id><IBAN>PL61109010140000071219812874</IBAN></Id></DbtrAcct></RltdPties>
     <RmtInf><Ustrd>FV 1/2024</Ustrd></RmtInf>
    </TxDtls></NtryDtls>
   </Ntry>
   <Ntry>
    <Amt Ccy=""PLN"">999.00</Amt><CdtDbtInd>DBIT</CdtDbtInd><Sts><Cd>PDNG</Cd></Sts>
   </Ntry>
   <Ntry>
    <Amt Ccy=""PLN"">30.00</Amt><CdtDbtInd>DBIT</CdtDbtInd><Sts><Cd>BOOK</Cd></Sts><BookgDt><Dt>2024-03-04</Dt></BookgDt><AcctSvcrRef>B2</AcctSvcrRef>
    <NtryDtls><TxDtls><Amt Ccy=""PLN"">10.00</Amt><RmtInf><Ustrd>Opłata A</Ustrd></RmtInf></TxDtls>
     <TxDtls><Amt Ccy=""PLN"">20.00</Amt><RmtInf><Ustrd>Opłata B</Ustrd></RmtInf></TxDtls></NtryDtls>
   </Ntry>
   <Ntry>
    <Amt Ccy=""PLN"">10.00</Amt><CdtDbtInd>DBIT</CdtDbtInd><RvslInd>true</RvslInd><Sts><Cd>BOOK</Cd></Sts><BookgDt><Dt>2024-03-04</Dt></BookgDt><AddtlNtryInf>Storno</AddtlNtryInf>
   </Ntry>
  </Stmt>
 </BkToCstmrStmt>
</Document>";

        /// <summary>
        /// Salda, rachunek, operacje zaksięgowane (oczekująca pominięta), operacja zbiorcza rozbita na transakcje,
        /// storno na przeciwnej stronie, kontrahent wpływu ze strony zleceniodawcy; plik innej wersji schematu
        /// </summary>
        [Fact]
        public void WyciagCamt053()
        {
            // GetTempFileName creates an empty file that WriteAllText overwrites; the file is
            // deleted right after parsing, before the asserts.
            string sciezka = Path.GetTempFileName();
            File.WriteAllText(sciezka, Plik);
            var wyciagi = new Camt053Parser().ParseFile(sciezka);
            File.Delete(sciezka);
            Camt053Wyciag w = wyciagi.Single();
            // Spaces and the PL country prefix are stripped from the IBAN.
            Assert.Equal("12102010260000010200000000", w.NrRachunku);
            Assert.Equal(new DateTime(2024, 3, 4), w.DataWyciagu);
            Assert.Equal(1000m, w.SaldoOtwarcia.Kwota);
            Assert.Equal('C', w.SaldoZamkniecia.Strona);
            Assert.Equal(1180m, w.SaldoZamkniecia.Kwota);
            // The pending 999 is missing, the 30 entry appears as its two parts, and the reversal
            // keeps its 10.
            Assert.Equal(new[] { 200m, 10m, 20m, 10m }, w.Operacje.Select(o => o.Kwota));
            // CDDC: the reversed debit is reported on the credit side.
            Assert.Equal("CDDC", new string(w.Operacje.Select(o => o.Strona).ToArray()));
            Camt053Operacja wplyw = w.Operacje[0];
            Assert.Equal("Odbiorca Sp. z o.o.", wplyw.NazwaKontrahenta);
            // The street gets the UL. prefix, followed by building number, postcode and town,
            // joined by spaces.
            Assert.Equal("UL. Długa 5 80-001 Gdańsk", wplyw.AdresKontrahenta);
            Assert.Equal("61109010140000071219812874", wplyw.RachunekKontrahenta);
            Assert.Equal("FV 1/2024", wplyw.Tytul);
            // T1 is the TxId; the EndToEndId holds only NOTPROVIDED.
            Assert.Equal("T1", wplyw.RefKlienta);
            Assert.Equal(new DateTime(2024, 3, 4), wplyw.DataKsiegowania);
            // Operacje[2] is the second part of the split entry: its title comes from its own
            // transaction and the bank reference B2 from the entry.
            Assert.Equal("Opłata B", w.Operacje[2].Tytul);
            Assert.Equal("B2", w.Operacje[2].RefBanku);
        }

        /// <summary>Operacja zbiorcza, której transakcje nie sumują się do kwoty operacji: jedna pozycja na kwotę całej operacji</summary>
        [Fact]
        public void WyciagCamt053OperacjaZbiorczaNiezgodna()
        {
            string sciezka = Path.GetTempFileName();
            // Only the transaction amount 20.00 matches this pattern, so the parts become 10 + 25
            // = 35, which no longer equals 30.
            File.WriteAllText(sciezka, Plik.Replace(">20.00</Amt><RmtInf>", ">25.00</Amt><RmtInf>"));
            Camt053Wyciag w = new Camt053Parser().ParseFile(sciezka).Single();
            File.Delete(sciezka);
            // The mismatched entry stays one 30 debit, giving three operations with sides C, D, C.
            Assert.Equal(new[] { 200m, 30m, 10m }, w.Operacje.Select(o => o.Kwota));
            Assert.Equal("CDC", new string(w.Operacje.Select(o => o.Strona).ToArray()));
        }
    }
}
