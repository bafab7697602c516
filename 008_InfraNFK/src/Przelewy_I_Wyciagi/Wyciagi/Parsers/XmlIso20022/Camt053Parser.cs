/*
 * Reads a camt.053 bank statement file and turns each statement in it into a Camt053Wyciag with
 * its balances, date, currency, pagination and booked operations. The XML is loaded, the Document
 * element is located, and every element is moved into one fixed namespace so that a single set of
 * serializer classes can deserialize any schema version. Each statement is then mapped on its own.
 * Problems that do not stop the import, such as a missing balance, a missing amount or an
 * unsplittable batch entry, are added to the statement's Ostrzezenia list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Infra.NFK.Przelewy_I_Wyciagi.Wyciagi.Parsers.XmlIso20022
{
	/// <summary>
	/// Parser pliku wyciągu ISO 20022 camt.053.
	/// Plik jest deserializowany silnie typowanymi klasami C# (Camt053Document.cs)
	/// po ujednoleceniu namespace'u do stałej zdefiniowanej poniżej.
	/// </summary>
	public class Camt053Parser
	{
		/// <summary>
		/// Target namespace for every input file; a file in any other namespace is rewritten to
		/// this one before deserialization.
		/// </summary>
		private const string NamespaceCamt053 = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.12";
		private const string StatusZaksiegowana = "BOOK";

		/// <summary>
		/// Codes are listed in priority order, and DajSaldo takes the first one found with an
		/// amount.
		/// </summary>
		private static readonly string[] KodySaldaOtwarcia = new string[] { "OPBD", "PRCD", "OPAV" };
		private static readonly string[] KodySaldaZamkniecia = new string[] { "CLBD", "CLAV", "ITBD" };

		public List<Camt053Wyciag> ParseFile(string path)
		{
			Document dokument = WczytajDokument(path);
			if (dokument.BkToCstmrStmt == null || dokument.BkToCstmrStmt.Stmt == null || dokument.BkToCstmrStmt.Stmt.Length == 0)
				throw new InvalidOperationException("Plik nie zawiera żadnego wyciągu (BkToCstmrStmt/Stmt).");

			// One result per Stmt element, in document order.
			return dokument.BkToCstmrStmt.Stmt.Select(ParsujWyciag).ToList();
		}

		private Document WczytajDokument(string path)
		{
			XElement root = XDocument.Load(path).Root;
			if (root == null)
				throw new InvalidOperationException("Plik nie zawiera poprawnego dokumentu XML.");

			//element Document może być zagnieżdżony w innym elemencie głównym
			if (root.Name.LocalName != "Document")
			{
				// Descendants walks in document order, so the first Document element at any depth
				// is used.
				root = root.Descendants().FirstOrDefault(e => e.Name.LocalName == "Document");
				if (root == null)
					throw new InvalidOperationException("Plik nie jest wyciągiem ISO 20022 - brak elementu Document.");
			}

			XNamespace docelowy = NamespaceCamt053;
			if (root.Name.Namespace != docelowy)
				UstawNamespace(root, docelowy);

			// The serializer reads from the rewritten element tree in memory, not from the file on
			// disk.
			XmlSerializer serializer = new XmlSerializer(typeof(Document));
			using (XmlReader reader = root.CreateReader())
			{
				return (Document)serializer.Deserialize(reader);
			}
		}

		//Zamiast przepisywać klasy pod każdą z wersji XSD, cały element jest przepisywany do namespace'a
		//dokumentu .12 - elementy o innych nazwach po prostu nie zostaną zmapowane
		private void UstawNamespace(XElement element, XNamespace nowy)
		{
			// The declarations are removed first, so no xmlns attribute is left that disagrees
			// with the renamed elements. Other attributes keep their names.
			foreach (XAttribute atrybut in element.Attributes().Where(a => a.IsNamespaceDeclaration).ToList())
				atrybut.Remove();

			element.Name = nowy.GetName(element.Name.LocalName);
			foreach (XElement child in element.Elements())
				UstawNamespace(child, nowy);
		}

		private Camt053Wyciag ParsujWyciag(AccountStatement13 stmt)
		{
			Camt053Wyciag wyciag = new Camt053Wyciag();
			// Must be set before DajSaldo runs, because its warnings quote IdWyciagu.
			wyciag.IdWyciagu = Przytnij(stmt.Id, 80);
			wyciag.NrRachunku = DajNumerRachunku(stmt.Acct != null ? stmt.Acct.Id : null);
			wyciag.SaldoOtwarcia = DajSaldo(stmt.Bal, KodySaldaOtwarcia, wyciag);
			wyciag.SaldoZamkniecia = DajSaldo(stmt.Bal, KodySaldaZamkniecia, wyciag);
			// The order matters: the date can fall back to the closing balance, and the statement
			// number is derived from the date.
			wyciag.DataWyciagu = DajDateWyciagu(stmt, wyciag.SaldoZamkniecia);
			wyciag.Waluta = DajWaluteWyciagu(stmt, wyciag);
			wyciag.NumerWyciagu = DajNumerWyciagu(wyciag.DataWyciagu);
			UstawStronicowanie(stmt, wyciag);

			if (string.IsNullOrEmpty(wyciag.NrRachunku))
				wyciag.Ostrzezenia.Add("Wyciąg nie zawiera numeru rachunku (Stmt/Acct/Id).");

			// A statement with no Ntry elements yields an empty operation list and no warning.
			foreach (ReportEntry14 ntry in stmt.Ntry ?? new ReportEntry14[0])
				DodajOperacje(wyciag, ntry);

			return wyciag;
		}

		private string DajWaluteWyciagu(AccountStatement13 stmt, Camt053Wyciag wyciag)
		{
			if (stmt.Acct != null && !string.IsNullOrEmpty(stmt.Acct.Ccy))
				return stmt.Acct.Ccy;
			if (wyciag.SaldoZamkniecia != null && !string.IsNullOrEmpty(wyciag.SaldoZamkniecia.Waluta))
				return wyciag.SaldoZamkniecia.Waluta;
			// Used only when neither the account nor the closing balance carries a currency.
			return "PLN";
		}

		/// <summary>
		/// Data kończąca wyciąg - priorytet ma data końca okresu sprawozdawczego (FrToDt/ToDtTm), potem
		/// data salda zamknięcia, potem moment wytworzenia pliku (CreDtTm), a na końcu data dzisiejsza
		/// </summary>
		private DateTime DajDateWyciagu(AccountStatement13 stmt, Camt053Saldo saldoZamkniecia)
		{
			// DateTime.MinValue is how an unset ToDtTm arrives after deserialization.
			if (stmt.FrToDt != null && stmt.FrToDt.ToDtTm != DateTime.MinValue)
				return stmt.FrToDt.ToDtTm.Date;
			if (saldoZamkniecia != null)
				return saldoZamkniecia.Data;
			if (stmt.CreDtTmSpecified)
				return stmt.CreDtTm.Date;
			return DateTime.Today;
		}

		private void UstawStronicowanie(AccountStatement13 stmt, Camt053Wyciag wyciag)
		{
			// These defaults describe an unpaginated statement: part 1, which is also the last
			// part.
			wyciag.NumerCzesci = 1;
			wyciag.OstatniaCzesc = true;
			if (stmt.StmtPgntn == null)
				return;

			wyciag.PodzielonyNaCzesci = true;
			wyciag.OstatniaCzesc = stmt.StmtPgntn.LastPgInd;
			int pg;
			// A non-numeric, zero or negative PgNb leaves the part number at 1.
			if (int.TryParse(stmt.StmtPgntn.PgNb, out pg) && pg > 0)
				wyciag.NumerCzesci = pg;
		}

		/// <summary>
		/// ISO camt.053 nie niesie numeru wyciągu - jako numer przyjmowany jest
		/// dzień roku wyliczony z daty wyciągu (np. wyciąg z 12 maja 2026 - dzień 132)
		/// </summary>
		private string DajNumerWyciagu(DateTime dataWyciagu)
		{
			return dataWyciagu.DayOfYear.ToString();
		}

		private Camt053Saldo DajSaldo(CashBalance8[] salda, string[] kodyWgPriorytetu, Camt053Wyciag wyciag)
		{
			if (salda == null)
				return null;

			foreach (string kod in kodyWgPriorytetu)
			{
				// For each code, the first balance of that type is taken. If both OPBD and PRCD
				// are present, OPBD wins because it comes first in the array.
				CashBalance8 saldo = salda.FirstOrDefault(b => DajKodSalda(b) == kod);
				if (saldo == null || saldo.Amt == null)
					continue;

				// Kwota is always non-negative, and the direction is carried only by Strona. Any
				// indicator other than CRDT is treated as 'D'.
				return new Camt053Saldo
				{
					Strona = saldo.CdtDbtInd == CreditDebitCode.CRDT ? 'C' : 'D',
					Kwota = Math.Abs(saldo.Amt.Value),
					Waluta = saldo.Amt.Ccy,
					Data = DajDate(saldo.Dt) ?? DateTime.Today,
				};
			}

			wyciag.Ostrzezenia.Add(string.Format("Wyciąg {0} - brak salda o kodzie {1}.", wyciag.IdWyciagu, string.Join("/", kodyWgPriorytetu)));
			return null;
		}

		private string DajKodSalda(CashBalance8 saldo)
		{
			if (saldo == null || saldo.Tp == null || saldo.Tp.CdOrPrtry == null)
				return null;
			// Item holds either the ISO code or a proprietary value, and both are compared against
			// the code list.
			return saldo.Tp.CdOrPrtry.Item;
		}

		private void DodajOperacje(Camt053Wyciag wyciag, ReportEntry14 ntry)
		{
			// Entries whose status is not BOOK are dropped without a warning.
			if (!JestZaksiegowana(ntry))
				return;
			if (ntry.Amt == null)
			{
				wyciag.Ostrzezenia.Add(string.Format("Wyciąg {0} - pominięto operację bez kwoty (ref. {1}).", wyciag.IdWyciagu, ntry.AcctSvcrRef ?? ntry.NtryRef));
				return;
			}

			//1 operacja bankowa może nieść wiele transakcji szczegółowych. Rozdzielane są na odrębne
			//operacje tylko wtedy, gdy ich kwoty sumują się do kwoty operacji
			List<EntryTransaction14> transakcje = DajTransakcje(ntry);
			// For example, an entry of 100 with transactions of 60 and 40 becomes two operations.
			// With 60 and 30 it falls through and becomes one operation of 100 with a warning.
			if (transakcje.Count > 1 && transakcje.All(t => t.Amt != null) && transakcje.Sum(t => Math.Abs(t.Amt.Value)) == Math.Abs(ntry.Amt.Value))
			{
				foreach (EntryTransaction14 tx in transakcje)
					wyciag.Operacje.Add(ZbudujOperacje(ntry, tx));
				return;
			}

			//W przeciwnym razie operacja importowana jest jako jedna pozycja na kwotę całej
			//operacji, żeby nie zgubić żadnej kwoty z wyciągu
			bool sumyNiezgodne = transakcje.Any(t => t.Amt != null && Math.Abs(t.Amt.Value) != Math.Abs(ntry.Amt.Value));
			if (transakcje.Count > 1 && sumyNiezgodne)
				wyciag.Ostrzezenia.Add(string.Format("Wyciąg {0} - operacja zbiorcza (ref. {1}) zaimportowana jako jedna pozycja, kwoty transakcji nie sumują się do kwoty operacji.", wyciag.IdWyciagu, ntry.AcctSvcrRef ?? ntry.NtryRef));

			Camt053Operacja operacja = ZbudujOperacje(ntry, transakcje.FirstOrDefault());
			if (transakcje.Count > 1)
			{
				bool storno = ntry.RvslIndSpecified && ntry.RvslInd;
				operacja.Kwota = Math.Abs(ntry.Amt.Value);
				operacja.Waluta = ntry.Amt.Ccy;
				// Reversal flips the side. For example, DBIT with RvslInd true gives false !=
				// true, which is 'C'.
				operacja.Strona = (ntry.CdtDbtInd == CreditDebitCode.CRDT) != storno ? 'C' : 'D';
			}
			wyciag.Operacje.Add(operacja);
		}

		private bool JestZaksiegowana(ReportEntry14 ntry)
		{
			//Brak statusu oznacza wpis zaksięgowany; przy podanym statusie przyjmowany jest tylko BOOK
			if (ntry.Sts == null || string.IsNullOrEmpty(ntry.Sts.Item))
				return true;
			return ntry.Sts.Item == StatusZaksiegowana;
		}

		private List<EntryTransaction14> DajTransakcje(ReportEntry14 ntry)
		{
			List<EntryTransaction14> wynik = new List<EntryTransaction14>();
			// Transactions from all NtryDtls blocks are flattened into one list in document order.
			foreach (EntryDetails13 details in ntry.NtryDtls ?? new EntryDetails13[0])
			{
				foreach (EntryTransaction14 tx in details.TxDtls ?? new EntryTransaction14[0])
					wynik.Add(tx);
			}
			return wynik;
		}

		private Camt053Operacja ZbudujOperacje(ReportEntry14 ntry, EntryTransaction14 tx)
		{
			Camt053Operacja operacja = new Camt053Operacja();

			//Kwota i strona operacji - bierzemy z transakcji szczegółowej, gdy jest, inaczej z nagłówka wpisu.
			//CRDT ==> 'C' (uznanie), DBIT ==> 'D' (obciążenie); storno odwraca stronę
			ActiveOrHistoricCurrencyAndAmount amt = tx != null && tx.Amt != null ? tx.Amt : ntry.Amt;
			CreditDebitCode strona = tx != null && tx.CdtDbtIndSpecified ? tx.CdtDbtInd : ntry.CdtDbtInd;
			bool storno = ntry.RvslIndSpecified && ntry.RvslInd;

			operacja.Kwota = Math.Abs(amt.Value);
			operacja.Waluta = amt.Ccy;
			operacja.Strona = (strona == CreditDebitCode.CRDT) != storno ? 'C' : 'D';
			// DajDate returns null when BookgDt is missing or unset, so both dates can be null.
			// The value date is copied from the booking date.
			operacja.DataKsiegowania = DajDate(ntry.BookgDt);
			operacja.DataWaluty = operacja.DataKsiegowania;

			//Identyfikatory operacji. RefBanku odpowiada AcctSvcrRef
			operacja.RefBanku = Przytnij(PierwszyNiepusty(
				tx != null && tx.Refs != null ? tx.Refs.AcctSvcrRef : null,
				ntry.AcctSvcrRef, ntry.NtryRef), 80);
			// Only TxId is used here, while RefKlienta below also falls back to EndToEndId and
			// InstrId.
			operacja.IdZleceniaKlienta = tx != null && tx.Refs != null ? Oczysc(tx.Refs.TxId) : null;
			operacja.RefKlienta = Przytnij(DajReferencjeKlienta(tx), 30);

			//Kod transakcji bankowej - z transakcji szczegółowej, gdy jest, inaczej z nagłówka wpisu
			BankTransactionCodeStructure4 kod = tx != null && tx.BkTxCd != null ? tx.BkTxCd : ntry.BkTxCd;
			operacja.KodTranSWIFT = Przytnij(DajKodDomeny(kod), 4);
			operacja.KodOperacjiKlucz = Przytnij(DajKodOperacji(tx, kod), 60);
			operacja.Tytul = DajTytul(ntry, tx);
			// The name falls back from the entry's additional info, to the category-purpose
			// description, to the operation code.
			operacja.NazwaOperacji = Przytnij(PierwszyNiepusty(
				ntry.AddtlNtryInf, DajOpisKategoriiPlatnosci(tx), operacja.KodOperacjiKlucz), 60);

			// Uses the side before the reversal flip, so a reversed credit still takes the debtor
			// as counterparty.
			bool wplyw = strona == CreditDebitCode.CRDT;
			UstawKontrahenta(operacja, tx == null ? null : tx.RltdPties, wplyw);

			return operacja;
		}

		private string DajReferencjeKlienta(EntryTransaction14 tx)
		{
			if (tx == null || tx.Refs == null)
				return null;
			return PierwszyNiepusty(Oczysc(tx.Refs.TxId), Oczysc(tx.Refs.EndToEndId), Oczysc(tx.Refs.InstrId));
		}

		private string Oczysc(string referencja)
		{
			if (string.IsNullOrEmpty(referencja))
				return null;

			string tekst = referencja.Trim();
			// The placeholders are matched case-insensitively and treated as no reference. Real
			// values are returned trimmed.
			if (tekst.ToUpper() == "NOTPROVIDED" || tekst.ToUpper() == "NONREF")
				return null;
			return tekst;
		}

		private string DajKodDomeny(BankTransactionCodeStructure4 kod)
		{
			if (kod == null || kod.Domn == null)
				return null;
			return kod.Domn.Cd;
		}

		private string DajKodOperacji(EntryTransaction14 tx, BankTransactionCodeStructure4 kod)
		{
			// Priority: a proprietary service level, then the proprietary bank transaction code,
			// then the subfamily code, then the domain code.
			string symbolDrogi = DajSymbolDrogi(tx);
			if (!string.IsNullOrEmpty(symbolDrogi))
				return symbolDrogi;

			if (kod == null)
				return null;

			if (kod.Prtry != null && !string.IsNullOrEmpty(kod.Prtry.Cd))
				return kod.Prtry.Cd;

			if (kod.Domn != null && kod.Domn.Fmly != null && !string.IsNullOrEmpty(kod.Domn.Fmly.SubFmlyCd))
				return kod.Domn.Fmly.SubFmlyCd;

			return kod.Domn == null ? null : kod.Domn.Cd;
		}

		private string DajSymbolDrogi(EntryTransaction14 tx)
		{
			if (tx == null || tx.PmtTpInf == null || tx.PmtTpInf.SvcLvl == null)
				return null;

			foreach (ServiceLevel8Choice poziom in tx.PmtTpInf.SvcLvl)
			{
				// Only proprietary service levels count. ISO-coded entries are skipped, and the
				// first non-empty proprietary value wins.
				if (poziom != null && poziom.ItemElementName == ItemChoiceType16.Prtry && !string.IsNullOrEmpty(poziom.Item))
					return poziom.Item.Trim();
			}
			return null;
		}

		private string DajOpisKategoriiPlatnosci(EntryTransaction14 tx)
		{
			//CtgyPurp jest w liście kodów ISO (INTC, SALA, TAXS…), a nie swobodnym opisem operacji
			if (tx == null || tx.PmtTpInf == null || tx.PmtTpInf.CtgyPurp == null ||
				tx.PmtTpInf.CtgyPurp.ItemElementName != ItemChoiceType15.Cd || string.IsNullOrEmpty(tx.PmtTpInf.CtgyPurp.Item))
				return null;

			switch (tx.PmtTpInf.CtgyPurp.Item.Trim().ToUpper())
			{
				case "INTC":
					return "Przelew wewnątrzbankowy";
				case "VATX":
					return "Płatność podzielona";
				case "TAXS":
					return "Płatność podatkowa";
				default:
					// Unmapped codes are returned trimmed in their original case, not upper-cased.
					return tx.PmtTpInf.CtgyPurp.Item.Trim();
			}
		}

		/// <summary>
		/// Tytuł operacji - banki wypełniają go w bardzo różny sposób, dlatego zbierane są wszystkie
		/// źródła tekstu po kolei i łączone w jeden ciąg
		/// </summary>
		private string DajTytul(ReportEntry14 ntry, EntryTransaction14 tx)
		{
			List<string> czesci = new List<string>();

			if (tx != null && tx.RmtInf != null)
			{
				// All unstructured lines come first, followed by the AddtlRmtInf lines of each
				// structured block, and all of them are joined with single spaces.
				foreach (string ustrukturyzowany in tx.RmtInf.Ustrd ?? new string[0])
				{
					if (!string.IsNullOrEmpty(ustrukturyzowany))
						czesci.Add(ustrukturyzowany.Trim());
				}

				foreach (StructuredRemittanceInformation18 strukturalny in tx.RmtInf.Strd ?? new StructuredRemittanceInformation18[0])
				{
					foreach (string dodatkowy in strukturalny.AddtlRmtInf ?? new string[0])
					{
						if (!string.IsNullOrEmpty(dodatkowy))
							czesci.Add(dodatkowy.Trim());
					}
				}
			}

			// AddtlTxInf, and after it AddtlNtryInf, are used only when nothing earlier produced
			// text. If none of the sources has text, the result is an empty string.
			if (czesci.Count == 0 && tx != null && !string.IsNullOrEmpty(tx.AddtlTxInf))
				czesci.Add(tx.AddtlTxInf.Trim());

			if (czesci.Count == 0 && !string.IsNullOrEmpty(ntry.AddtlNtryInf))
				czesci.Add(ntry.AddtlNtryInf.Trim());

			return string.Join(" ", czesci.ToArray()).Trim();
		}

		private void UstawKontrahenta(Camt053Operacja operacja, TransactionParties12 strony, bool wplyw)
		{
			if (strony == null)
				return;

			// For an incoming payment the counterparty is the debtor, and for an outgoing one the
			// creditor.
			Party50Choice strona = wplyw ? strony.Dbtr : strony.Cdtr;
			CashAccount40 rachunek = wplyw ? strony.DbtrAcct : strony.CdtrAcct;

			//Gdy brak oczekiwanej strony (niektóre źródła danych) - wstawiamy dane drugiej ze stron
			if (strona == null)
				strona = wplyw ? strony.Cdtr : strony.Dbtr;
			if (rachunek == null)
				rachunek = wplyw ? strony.CdtrAcct : strony.DbtrAcct;

			// Only the PartyIdentification272 variant supplies a name and address. Otherwise both
			// are left as they were.
			PartyIdentification272 osoba = strona == null ? null : strona.Item as PartyIdentification272;
			if (osoba != null)
			{
				operacja.NazwaKontrahenta = osoba.Nm;
				operacja.AdresKontrahenta = DajAdres(osoba.PstlAdr);
			}
			// Always assigned, so it is null when no account is present.
			operacja.RachunekKontrahenta = DajNumerRachunku(rachunek == null ? null : rachunek.Id);
		}

		private string DajAdres(PostalAddress27 adres)
		{
			if (adres == null)
				return string.Empty;

			StringBuilder wynik = new StringBuilder();
			if (!string.IsNullOrEmpty(adres.StrtNm))
			{
				// The building number is added only together with a street, and the result reads
				// "UL. street number postal-code town" joined by single spaces.
				wynik.Append("UL. ").Append(adres.StrtNm.Trim());
				if (!string.IsNullOrEmpty(adres.BldgNb))
					wynik.Append(" ").Append(adres.BldgNb.Trim());
			}
			if (!string.IsNullOrEmpty(adres.PstCd))
				DodajZeSpacja(wynik, adres.PstCd.Trim());
			if (!string.IsNullOrEmpty(adres.TwnNm))
				DodajZeSpacja(wynik, adres.TwnNm.Trim());

			// AdrLine is used only when none of the structured fields produced text.
			if (wynik.Length == 0)
			{
				foreach (string linia in adres.AdrLine ?? new string[0])
				{
					if (!string.IsNullOrEmpty(linia))
						DodajZeSpacja(wynik, linia.Trim());
				}
			}

			return wynik.ToString();
		}

		private void DodajZeSpacja(StringBuilder sb, string tekst)
		{
			if (sb.Length > 0)
				sb.Append(" ");
			sb.Append(tekst);
		}

		/// <summary>
		/// Numer rachunku z elementu GenericAccountIdentification1 lub IBAN (string).
		/// Numer jest znormalizowany - wielkie litery, bez odstępów i bez części po ukośniku,
		/// a IBAN (2 litery + 26 cyfr) zamieniany jest na NRB (26 cyfr)
		/// </summary>
		internal static string DajNumerRachunku(AccountIdentification4Choice id)
		{
			if (id == null || id.Item == null)
				return null;

			// Item is either an IBAN string or a GenericAccountIdentification1. Any other type
			// gives null.
			string numer = id.Item as string;
			if (numer == null)
			{
				GenericAccountIdentification1 generyczny = id.Item as GenericAccountIdentification1;
				numer = generyczny == null ? null : generyczny.Id;
			}
			return NormalizujNumerRachunku(numer);
		}

		internal static string NormalizujNumerRachunku(string numer)
		{
			if (string.IsNullOrEmpty(numer))
				return null;

			// Spaces are removed before the slash and IBAN checks, so a grouped IBAN is
			// recognised.
			numer = numer.Replace(" ", "").Trim().ToUpper();

			//Część numeru po ukośniku nie wchodzi w NRB
			int ukosnik = numer.IndexOf('/');
			// The check is > 0, so a value that starts with a slash, such as "/123", is kept
			// whole. "ABC/123" becomes "ABC".
			if (ukosnik > 0)
				numer = numer.Substring(0, ukosnik);

			//IBAN (2 litery + 26 cyfr = 28 znaków) ==> NRB to same 26 cyfr
			if (numer.Length == 28 && char.IsLetter(numer[0]) && char.IsLetter(numer[1]) && numer.Substring(2).All(char.IsDigit))
				numer = numer.Substring(2);

			return numer;
		}

		private DateTime? DajDate(DateAndDateTime2Choice data)
		{
			// DateTime.MinValue counts as absent, and the time of day is dropped.
			if (data == null || data.Item == DateTime.MinValue)
				return null;
			return data.Item.Date;
		}

		private string PierwszyNiepusty(params string[] wartosci)
		{
			foreach (string wartosc in wartosci)
			{
				// Whitespace-only values are skipped, and the chosen value is returned trimmed.
				// The result is null when no value qualifies.
				if (!string.IsNullOrEmpty(wartosc) && wartosc.Trim().Length > 0)
					return wartosc.Trim();
			}
			return null;
		}

		private string Przytnij(string tekst, int maxDlugosc)
		{
			if (string.IsNullOrEmpty(tekst))
				return tekst;
			tekst = tekst.Trim();
			// Trimming happens before cutting. For example, "  ABCDEF " with a limit of 4 gives
			// "ABCD". Null and empty input is returned unchanged.
			return tekst.Length <= maxDlugosc ? tekst : tekst.Substring(0, maxDlugosc);
		}
	}
}
