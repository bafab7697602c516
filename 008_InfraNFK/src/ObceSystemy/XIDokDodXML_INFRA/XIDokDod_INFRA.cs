namespace Infra.NFK.ObceSystemy.XIDokDodXML_INFRA {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://infra.pl/Infra/ERP/XIDokDod_1-0")]
    public class DokumentyDokument {
        
        private int rokField;
        
        private string info1Field;
        
        private string info2Field;
        
        private string info3Field;
        
        private string info4Field;
        
        private string info5Field;
        
        private string info6Field;
        
        private string numerDokumentuField;
        
        private System.DateTime dataWystawieniaField;
        
        private System.DateTime itemField;
        
        private ItemChoiceType itemElementNameField;
        
        private System.DateTime terminZaplatyField;
        
        private bool terminZaplatyFieldSpecified;
        
        private System.DateTime dataDostawyField;
        
        private bool dataDostawyFieldSpecified;
        
        private System.DateTime dataPrzekroczeniaGranicyField;
        
        private bool dataPrzekroczeniaGranicyFieldSpecified;
        
        private string nrParyField;
        
        private string trescField;
        
        private string trescDodatkowaField;
        
        private decimal kwotaBruttoField;
        
        private TKwotaWgStawki kwota1Field;
        
        private TKwotaWgStawki kwota2Field;
        
        private TKwotaWgStawki kwota3Field;
        
        private TKwotaWgStawki kwota4Field;
        
        private TKwotaWgStawki kwota5Field;
        
        private TKwotaWgStawki kwota6Field;
        
        private TKwotaWgStawki kwota7Field;
        
        private TKwotaWgStawki kwota8Field;
        
        private TKwotaWgStawki kwota9Field;
        
        private decimal kwotaDodatkowa1Field;
        
        private bool kwotaDodatkowa1FieldSpecified;
        
        private decimal kwotaDodatkowa2Field;
        
        private bool kwotaDodatkowa2FieldSpecified;
        
        private decimal kwotaDodatkowa3Field;
        
        private bool kwotaDodatkowa3FieldSpecified;
        
        private decimal kwotaDodatkowa4Field;
        
        private bool kwotaDodatkowa4FieldSpecified;
        
        private decimal kwotaDodatkowa5Field;
        
        private bool kwotaDodatkowa5FieldSpecified;
        
        private decimal kwotaDodatkowa6Field;
        
        private bool kwotaDodatkowa6FieldSpecified;
        
        private decimal kwotaDodatkowa7Field;
        
        private bool kwotaDodatkowa7FieldSpecified;
        
        private decimal kwotaDodatkowa8Field;
        
        private bool kwotaDodatkowa8FieldSpecified;
        
        private decimal kwotaDodatkowa9Field;
        
        private bool kwotaDodatkowa9FieldSpecified;
        
        private string symbolWalutyField;
        
        private decimal kwotaBruttoWalutyField;
        
        private bool kwotaBruttoWalutyFieldSpecified;
        
        private decimal kursField;
        
        private bool kursFieldSpecified;
        
        private System.DateTime dataKursuField;
        
        private bool dataKursuFieldSpecified;
        
        private int przelicznikKurusField;
        
        private bool przelicznikKurusFieldSpecified;
        
        private TTypDokumentu typDokumentuField;
        
        private bool typDokumentuFieldSpecified;
        
        private TZnacznik[] znacznikField;
        
        private DokumentyDokumentKontrahent kontrahentField;
        
        private DokumentyDokumentPozycja[] pozycjaField;
        
        public int Rok {
            get {
                return this.rokField;
            }
            set {
                this.rokField = value;
            }
        }
        
        public string Info1 {
            get {
                return this.info1Field;
            }
            set {
                this.info1Field = value;
            }
        }
        
        public string Info2 {
            get {
                return this.info2Field;
            }
            set {
                this.info2Field = value;
            }
        }
        
        public string Info3 {
            get {
                return this.info3Field;
            }
            set {
                this.info3Field = value;
            }
        }
        
        public string Info4 {
            get {
                return this.info4Field;
            }
            set {
                this.info4Field = value;
            }
        }
        
        public string Info5 {
            get {
                return this.info5Field;
            }
            set {
                this.info5Field = value;
            }
        }
        
        public string Info6 {
            get {
                return this.info6Field;
            }
            set {
                this.info6Field = value;
            }
        }
        
        public string NumerDokumentu {
            get {
                return this.numerDokumentuField;
            }
            set {
                this.numerDokumentuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataWystawienia {
            get {
                return this.dataWystawieniaField;
            }
            set {
                this.dataWystawieniaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DataSprzedazy", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("DataWplywu", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public System.DateTime Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TerminZaplaty {
            get {
                return this.terminZaplatyField;
            }
            set {
                this.terminZaplatyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerminZaplatySpecified {
            get {
                return this.terminZaplatyFieldSpecified;
            }
            set {
                this.terminZaplatyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataDostawy {
            get {
                return this.dataDostawyField;
            }
            set {
                this.dataDostawyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataDostawySpecified {
            get {
                return this.dataDostawyFieldSpecified;
            }
            set {
                this.dataDostawyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataPrzekroczeniaGranicy {
            get {
                return this.dataPrzekroczeniaGranicyField;
            }
            set {
                this.dataPrzekroczeniaGranicyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataPrzekroczeniaGranicySpecified {
            get {
                return this.dataPrzekroczeniaGranicyFieldSpecified;
            }
            set {
                this.dataPrzekroczeniaGranicyFieldSpecified = value;
            }
        }
        
        public string NrPary {
            get {
                return this.nrParyField;
            }
            set {
                this.nrParyField = value;
            }
        }
        
        public string Tresc {
            get {
                return this.trescField;
            }
            set {
                this.trescField = value;
            }
        }
        
        public string TrescDodatkowa {
            get {
                return this.trescDodatkowaField;
            }
            set {
                this.trescDodatkowaField = value;
            }
        }
        
        public decimal KwotaBrutto {
            get {
                return this.kwotaBruttoField;
            }
            set {
                this.kwotaBruttoField = value;
            }
        }
        
        public TKwotaWgStawki Kwota1 {
            get {
                return this.kwota1Field;
            }
            set {
                this.kwota1Field = value;
            }
        }
        
        public TKwotaWgStawki Kwota2 {
            get {
                return this.kwota2Field;
            }
            set {
                this.kwota2Field = value;
            }
        }
        
        public TKwotaWgStawki Kwota3 {
            get {
                return this.kwota3Field;
            }
            set {
                this.kwota3Field = value;
            }
        }
        
        public TKwotaWgStawki Kwota4 {
            get {
                return this.kwota4Field;
            }
            set {
                this.kwota4Field = value;
            }
        }
        
        public TKwotaWgStawki Kwota5 {
            get {
                return this.kwota5Field;
            }
            set {
                this.kwota5Field = value;
            }
        }
        
        public TKwotaWgStawki Kwota6 {
            get {
                return this.kwota6Field;
            }
            set {
                this.kwota6Field = value;
            }
        }
        
        public TKwotaWgStawki Kwota7 {
            get {
                return this.kwota7Field;
            }
            set {
                this.kwota7Field = value;
            }
        }
        
        public TKwotaWgStawki Kwota8 {
            get {
                return this.kwota8Field;
            }
            set {
                this.kwota8Field = value;
            }
        }
        
        public TKwotaWgStawki Kwota9 {
            get {
                return this.kwota9Field;
            }
            set {
                this.kwota9Field = value;
            }
        }
        
        public decimal KwotaDodatkowa1 {
            get {
                return this.kwotaDodatkowa1Field;
            }
            set {
                this.kwotaDodatkowa1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaDodatkowa1Specified {
            get {
                return this.kwotaDodatkowa1FieldSpecified;
            }
            set {
                this.kwotaDodatkowa1FieldSpecified = value;
            }
        }
        
        public decimal KwotaDodatkowa2 {
            get {
                return this.kwotaDodatkowa2Field;
            }
            set {
                this.kwotaDodatkowa2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaDodatkowa2Specified {
            get {
                return this.kwotaDodatkowa2FieldSpecified;
            }
            set {
                this.kwotaDodatkowa2FieldSpecified = value;
            }
        }
        
        public decimal KwotaDodatkowa3 {
            get {
                return this.kwotaDodatkowa3Field;
            }
            set {
                this.kwotaDodatkowa3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaDodatkowa3Specified {
            get {
                return this.kwotaDodatkowa3FieldSpecified;
            }
            set {
                this.kwotaDodatkowa3FieldSpecified = value;
            }
        }
        
        public decimal KwotaDodatkowa4 {
            get {
                return this.kwotaDodatkowa4Field;
            }
            set {
                this.kwotaDodatkowa4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaDodatkowa4Specified {
            get {
                return this.kwotaDodatkowa4FieldSpecified;
            }
            set {
                this.kwotaDodatkowa4FieldSpecified = value;
            }
        }
        
        public decimal KwotaDodatkowa5 {
            get {
                return this.kwotaDodatkowa5Field;
            }
            set {
                this.kwotaDodatkowa5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaDodatkowa5Specified {
            get {
                return this.kwotaDodatkowa5FieldSpecified;
            }
            set {
                this.kwotaDodatkowa5FieldSpecified = value;
            }
        }
        
        public decimal KwotaDodatkowa6 {
            get {
                return this.kwotaDodatkowa6Field;
            }
            set {
                this.kwotaDodatkowa6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaDodatkowa6Specified {
            get {
                return this.kwotaDodatkowa6FieldSpecified;
            }
            set {
                this.kwotaDodatkowa6FieldSpecified = value;
            }
        }
        
        public decimal KwotaDodatkowa7 {
            get {
                return this.kwotaDodatkowa7Field;
            }
            set {
                this.kwotaDodatkowa7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaDodatkowa7Specified {
            get {
                return this.kwotaDodatkowa7FieldSpecified;
            }
            set {
                this.kwotaDodatkowa7FieldSpecified = value;
            }
        }
        
        public decimal KwotaDodatkowa8 {
            get {
                return this.kwotaDodatkowa8Field;
            }
            set {
                this.kwotaDodatkowa8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaDodatkowa8Specified {
            get {
                return this.kwotaDodatkowa8FieldSpecified;
            }
            set {
                this.kwotaDodatkowa8FieldSpecified = value;
            }
        }
        
        public decimal KwotaDodatkowa9 {
            get {
                return this.kwotaDodatkowa9Field;
            }
            set {
                this.kwotaDodatkowa9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaDodatkowa9Specified {
            get {
                return this.kwotaDodatkowa9FieldSpecified;
            }
            set {
                this.kwotaDodatkowa9FieldSpecified = value;
            }
        }
        
        public string SymbolWaluty {
            get {
                return this.symbolWalutyField;
            }
            set {
                this.symbolWalutyField = value;
            }
        }
        
        public decimal KwotaBruttoWaluty {
            get {
                return this.kwotaBruttoWalutyField;
            }
            set {
                this.kwotaBruttoWalutyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaBruttoWalutySpecified {
            get {
                return this.kwotaBruttoWalutyFieldSpecified;
            }
            set {
                this.kwotaBruttoWalutyFieldSpecified = value;
            }
        }
        
        public decimal Kurs {
            get {
                return this.kursField;
            }
            set {
                this.kursField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KursSpecified {
            get {
                return this.kursFieldSpecified;
            }
            set {
                this.kursFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataKursu {
            get {
                return this.dataKursuField;
            }
            set {
                this.dataKursuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataKursuSpecified {
            get {
                return this.dataKursuFieldSpecified;
            }
            set {
                this.dataKursuFieldSpecified = value;
            }
        }
        
        public int PrzelicznikKurus {
            get {
                return this.przelicznikKurusField;
            }
            set {
                this.przelicznikKurusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrzelicznikKurusSpecified {
            get {
                return this.przelicznikKurusFieldSpecified;
            }
            set {
                this.przelicznikKurusFieldSpecified = value;
            }
        }
        
        public TTypDokumentu TypDokumentu {
            get {
                return this.typDokumentuField;
            }
            set {
                this.typDokumentuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypDokumentuSpecified {
            get {
                return this.typDokumentuFieldSpecified;
            }
            set {
                this.typDokumentuFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Znacznik")]
        public TZnacznik[] Znacznik {
            get {
                return this.znacznikField;
            }
            set {
                this.znacznikField = value;
            }
        }
        
        public DokumentyDokumentKontrahent Kontrahent {
            get {
                return this.kontrahentField;
            }
            set {
                this.kontrahentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Pozycja")]
        public DokumentyDokumentPozycja[] Pozycja {
            get {
                return this.pozycjaField;
            }
            set {
                this.pozycjaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://infra.pl/Infra/ERP/XIDokDod_1-0")]
    public class TKwotaWgStawki {
        
        private decimal nettoField;
        
        private decimal vatField;
        
        private object itemField;
        
        public decimal Netto {
            get {
                return this.nettoField;
            }
            set {
                this.nettoField = value;
            }
        }
        
        public decimal Vat {
            get {
                return this.vatField;
            }
            set {
                this.vatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ProcVat", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("RodzajStawkiInnej", typeof(TRodzajStawkiVAT))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://infra.pl/Infra/ERP/XIDokDod_1-0")]
    public class TZnacznik {
        
        private string grupaField;
        
        private string symbolField;
        
        public string Grupa {
            get {
                return this.grupaField;
            }
            set {
                this.grupaField = value;
            }
        }
        
        public string Symbol {
            get {
                return this.symbolField;
            }
            set {
                this.symbolField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://infra.pl/Infra/ERP/XIDokDod_1-0")]
    public class DokumentyDokumentKontrahent {
        
        private string rodzajAnalitykiField;
        
        private string analitykaField;
        
        private string kluczGlownyField;
        
        private string nazwaSkroconaField;
        
        private string nazwaPelna1Field;
        
        private string nazwaPelna2Field;
        
        private string nazwaPelna3Field;
        
        private string nazwaPelna4Field;
        
        private string nIPField;
        
        private string rEGONField;
        
        private string pESELField;
        
        private string kodKrajuField;
        
        private string ulicaField;
        
        private string kodPocztowyField;
        
        private string miejscowoscField;
        
        private string eMailField;
        
        private string telefonField;
        
        private string bank1Field;
        
        private string bank2Field;
        
        private string kontoBankoweField;
        
        public string RodzajAnalityki {
            get {
                return this.rodzajAnalitykiField;
            }
            set {
                this.rodzajAnalitykiField = value;
            }
        }
        
        public string Analityka {
            get {
                return this.analitykaField;
            }
            set {
                this.analitykaField = value;
            }
        }
        
        public string KluczGlowny {
            get {
                return this.kluczGlownyField;
            }
            set {
                this.kluczGlownyField = value;
            }
        }
        
        public string NazwaSkrocona {
            get {
                return this.nazwaSkroconaField;
            }
            set {
                this.nazwaSkroconaField = value;
            }
        }
        
        public string NazwaPelna1 {
            get {
                return this.nazwaPelna1Field;
            }
            set {
                this.nazwaPelna1Field = value;
            }
        }
        
        public string NazwaPelna2 {
            get {
                return this.nazwaPelna2Field;
            }
            set {
                this.nazwaPelna2Field = value;
            }
        }
        
        public string NazwaPelna3 {
            get {
                return this.nazwaPelna3Field;
            }
            set {
                this.nazwaPelna3Field = value;
            }
        }
        
        public string NazwaPelna4 {
            get {
                return this.nazwaPelna4Field;
            }
            set {
                this.nazwaPelna4Field = value;
            }
        }
        
        public string NIP {
            get {
                return this.nIPField;
            }
            set {
                this.nIPField = value;
            }
        }
        
        public string REGON {
            get {
                return this.rEGONField;
            }
            set {
                this.rEGONField = value;
            }
        }
        
        public string PESEL {
            get {
                return this.pESELField;
            }
            set {
                this.pESELField = value;
            }
        }
        
        public string KodKraju {
            get {
                return this.kodKrajuField;
            }
            set {
                this.kodKrajuField = value;
            }
        }
        
        public string Ulica {
            get {
                return this.ulicaField;
            }
            set {
                this.ulicaField = value;
            }
        }
        
        public string KodPocztowy {
            get {
                return this.kodPocztowyField;
            }
            set {
                this.kodPocztowyField = value;
            }
        }
        
        public string Miejscowosc {
            get {
                return this.miejscowoscField;
            }
            set {
                this.miejscowoscField = value;
            }
        }
        
        public string EMail {
            get {
                return this.eMailField;
            }
            set {
                this.eMailField = value;
            }
        }
        
        public string Telefon {
            get {
                return this.telefonField;
            }
            set {
                this.telefonField = value;
            }
        }
        
        public string Bank1 {
            get {
                return this.bank1Field;
            }
            set {
                this.bank1Field = value;
            }
        }
        
        public string Bank2 {
            get {
                return this.bank2Field;
            }
            set {
                this.bank2Field = value;
            }
        }
        
        public string KontoBankowe {
            get {
                return this.kontoBankoweField;
            }
            set {
                this.kontoBankoweField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://infra.pl/Infra/ERP/XIDokDod_1-0")]
    public class DokumentyDokumentPozycja {
        
        private string info1Field;
        
        private string info2Field;
        
        private string info3Field;
        
        private string indeksField;
        
        private decimal kwota1Field;
        
        private bool kwota1FieldSpecified;
        
        private decimal kwota2Field;
        
        private bool kwota2FieldSpecified;
        
        private decimal kwota3Field;
        
        private bool kwota3FieldSpecified;
        
        private decimal kwota4Field;
        
        private bool kwota4FieldSpecified;
        
        private decimal kwota5Field;
        
        private bool kwota5FieldSpecified;
        
        private decimal kwota6Field;
        
        private bool kwota6FieldSpecified;
        
        private decimal kwota7Field;
        
        private bool kwota7FieldSpecified;
        
        private decimal kwota8Field;
        
        private bool kwota8FieldSpecified;
        
        private decimal kwota9Field;
        
        private bool kwota9FieldSpecified;
        
        private decimal kwota10Field;
        
        private bool kwota10FieldSpecified;
        
        private decimal kwota11Field;
        
        private bool kwota11FieldSpecified;
        
        private int nrPartiiField;
        
        private bool nrPartiiFieldSpecified;
        
        private string nrParyField;
        
        private string tresc1Field;
        
        private string tresc2Field;
        
        private object itemField;
        
        private System.DateTime dataDostawyField;
        
        private bool dataDostawyFieldSpecified;
        
        private System.DateTime dataObVatNaleznyField;
        
        private bool dataObVatNaleznyFieldSpecified;
        
        private System.DateTime dataObVatNaliczonyField;
        
        private bool dataObVatNaliczonyFieldSpecified;
        
        private decimal kwotaNettoWalutyField;
        
        private bool kwotaNettoWalutyFieldSpecified;
        
        private decimal kursField;
        
        private bool kursFieldSpecified;
        
        private System.DateTime dataKursuField;
        
        private bool dataKursuFieldSpecified;
        
        private int przelicznikKurusField;
        
        private bool przelicznikKurusFieldSpecified;
        
        public string Info1 {
            get {
                return this.info1Field;
            }
            set {
                this.info1Field = value;
            }
        }
        
        public string Info2 {
            get {
                return this.info2Field;
            }
            set {
                this.info2Field = value;
            }
        }
        
        public string Info3 {
            get {
                return this.info3Field;
            }
            set {
                this.info3Field = value;
            }
        }
        
        public string Indeks {
            get {
                return this.indeksField;
            }
            set {
                this.indeksField = value;
            }
        }
        
        public decimal Kwota1 {
            get {
                return this.kwota1Field;
            }
            set {
                this.kwota1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota1Specified {
            get {
                return this.kwota1FieldSpecified;
            }
            set {
                this.kwota1FieldSpecified = value;
            }
        }
        
        public decimal Kwota2 {
            get {
                return this.kwota2Field;
            }
            set {
                this.kwota2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota2Specified {
            get {
                return this.kwota2FieldSpecified;
            }
            set {
                this.kwota2FieldSpecified = value;
            }
        }
        
        public decimal Kwota3 {
            get {
                return this.kwota3Field;
            }
            set {
                this.kwota3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota3Specified {
            get {
                return this.kwota3FieldSpecified;
            }
            set {
                this.kwota3FieldSpecified = value;
            }
        }
        
        public decimal Kwota4 {
            get {
                return this.kwota4Field;
            }
            set {
                this.kwota4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota4Specified {
            get {
                return this.kwota4FieldSpecified;
            }
            set {
                this.kwota4FieldSpecified = value;
            }
        }
        
        public decimal Kwota5 {
            get {
                return this.kwota5Field;
            }
            set {
                this.kwota5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota5Specified {
            get {
                return this.kwota5FieldSpecified;
            }
            set {
                this.kwota5FieldSpecified = value;
            }
        }
        
        public decimal Kwota6 {
            get {
                return this.kwota6Field;
            }
            set {
                this.kwota6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota6Specified {
            get {
                return this.kwota6FieldSpecified;
            }
            set {
                this.kwota6FieldSpecified = value;
            }
        }
        
        public decimal Kwota7 {
            get {
                return this.kwota7Field;
            }
            set {
                this.kwota7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota7Specified {
            get {
                return this.kwota7FieldSpecified;
            }
            set {
                this.kwota7FieldSpecified = value;
            }
        }
        
        public decimal Kwota8 {
            get {
                return this.kwota8Field;
            }
            set {
                this.kwota8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota8Specified {
            get {
                return this.kwota8FieldSpecified;
            }
            set {
                this.kwota8FieldSpecified = value;
            }
        }
        
        public decimal Kwota9 {
            get {
                return this.kwota9Field;
            }
            set {
                this.kwota9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota9Specified {
            get {
                return this.kwota9FieldSpecified;
            }
            set {
                this.kwota9FieldSpecified = value;
            }
        }
        
        public decimal Kwota10 {
            get {
                return this.kwota10Field;
            }
            set {
                this.kwota10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota10Specified {
            get {
                return this.kwota10FieldSpecified;
            }
            set {
                this.kwota10FieldSpecified = value;
            }
        }
        
        public decimal Kwota11 {
            get {
                return this.kwota11Field;
            }
            set {
                this.kwota11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Kwota11Specified {
            get {
                return this.kwota11FieldSpecified;
            }
            set {
                this.kwota11FieldSpecified = value;
            }
        }
        
        public int NrPartii {
            get {
                return this.nrPartiiField;
            }
            set {
                this.nrPartiiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NrPartiiSpecified {
            get {
                return this.nrPartiiFieldSpecified;
            }
            set {
                this.nrPartiiFieldSpecified = value;
            }
        }
        
        public string NrPary {
            get {
                return this.nrParyField;
            }
            set {
                this.nrParyField = value;
            }
        }
        
        public string Tresc1 {
            get {
                return this.tresc1Field;
            }
            set {
                this.tresc1Field = value;
            }
        }
        
        public string Tresc2 {
            get {
                return this.tresc2Field;
            }
            set {
                this.tresc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ProcVat", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("RodzajStawkiInnej", typeof(TRodzajStawkiVAT))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataDostawy {
            get {
                return this.dataDostawyField;
            }
            set {
                this.dataDostawyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataDostawySpecified {
            get {
                return this.dataDostawyFieldSpecified;
            }
            set {
                this.dataDostawyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataObVatNalezny {
            get {
                return this.dataObVatNaleznyField;
            }
            set {
                this.dataObVatNaleznyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataObVatNaleznySpecified {
            get {
                return this.dataObVatNaleznyFieldSpecified;
            }
            set {
                this.dataObVatNaleznyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataObVatNaliczony {
            get {
                return this.dataObVatNaliczonyField;
            }
            set {
                this.dataObVatNaliczonyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataObVatNaliczonySpecified {
            get {
                return this.dataObVatNaliczonyFieldSpecified;
            }
            set {
                this.dataObVatNaliczonyFieldSpecified = value;
            }
        }
        
        public decimal KwotaNettoWaluty {
            get {
                return this.kwotaNettoWalutyField;
            }
            set {
                this.kwotaNettoWalutyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaNettoWalutySpecified {
            get {
                return this.kwotaNettoWalutyFieldSpecified;
            }
            set {
                this.kwotaNettoWalutyFieldSpecified = value;
            }
        }
        
        public decimal Kurs {
            get {
                return this.kursField;
            }
            set {
                this.kursField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KursSpecified {
            get {
                return this.kursFieldSpecified;
            }
            set {
                this.kursFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataKursu {
            get {
                return this.dataKursuField;
            }
            set {
                this.dataKursuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataKursuSpecified {
            get {
                return this.dataKursuFieldSpecified;
            }
            set {
                this.dataKursuFieldSpecified = value;
            }
        }
        
        public int PrzelicznikKurus {
            get {
                return this.przelicznikKurusField;
            }
            set {
                this.przelicznikKurusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrzelicznikKurusSpecified {
            get {
                return this.przelicznikKurusFieldSpecified;
            }
            set {
                this.przelicznikKurusFieldSpecified = value;
            }
        }
    }
}
