namespace Infra.NFK.ObceSystemy.Reset {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Dok2DokDokument {
        
        private typWaluta walutaField;
        
        private bool walutaFieldSpecified;
        
        private string rodzajDokumentuField;
        
        private string numerField;
        
        private System.DateTime dataWystawieniaField;
        
        private string dofakturyFakField;
        
        private System.DateTime zDniaField;
        
        private bool zDniaFieldSpecified;
        
        private System.DateTime dataSprzedazyField;
        
        private bool dataSprzedazyFieldSpecified;
        
        private string magazynField;
        
        private string odwrotneObciazenieField;
        
        private Dok2DokDokumentSposobKsiegowania sposobKsiegowaniaField;
        
        private bool sposobKsiegowaniaFieldSpecified;
        
        private string doWZField;
        
        private System.DateTime dataWZField;
        
        private bool dataWZFieldSpecified;
        
        private System.DateTime terminPlatnosciField;
        
        private bool terminPlatnosciFieldSpecified;
        
        private Dok2DokDokumentSposobRozliczeniaVat sposobRozliczeniaVatField;
        
        private bool sposobRozliczeniaVatFieldSpecified;
        
        private System.DateTime dataRozliczeniaVATField;
        
        private bool dataRozliczeniaVATFieldSpecified;
        
        private string splitPaymentField;
        
        private decimal procentRabatuField;
        
        private bool procentRabatuFieldSpecified;
        
        private decimal kwotaRabatuField;
        
        private bool kwotaRabatuFieldSpecified;
        
        private decimal nettoField;
        
        private bool nettoFieldSpecified;
        
        private decimal vatField;
        
        private bool vatFieldSpecified;
        
        private decimal bruttoField;
        
        private bool bruttoFieldSpecified;
        
        private string wystawilField;
        
        private string miejscowoscField;
        
        private string x_NrField;
        
        private Dok2DokDokumentFK fkField;
        
        private string kontraktField;
        
        private Dok2DokDokumentKontrahent kontrahentField;
        
        private Dok2DokDokumentKontrahentVAT kontrahentVATField;
        
        private Uwaga uwaga1Field;
        
        private Uwaga uwaga2Field;
        
        private Uwaga uwaga3Field;
        
        private string notatkiField;
        
        private string notatka1Field;
        
        private string notatka2Field;
        
        private string notatka3Field;
        
        private string notatka4Field;
        
        private string notatka5Field;
        
        private string notatka6Field;
        
        private string notatka7Field;
        
        private string notatka8Field;
        
        private string notatka9Field;
        
        private string notatka10Field;
        
        private Dok2DokDokumentAsortyment[] asortymentyField;
        
        private Dok2DokDokumentStawkiVat stawkiVatField;
        
        private Dok2DokDokumentZaplata[] zaplatyField;
        
        private string gminaIMiastoField;
        
        private string nrGminyField;
        
        private Dok2DokDokumentOznaczeniaJPKVAT oznaczeniaJPKVATField;
        
        public typWaluta Waluta {
            get {
                return this.walutaField;
            }
            set {
                this.walutaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WalutaSpecified {
            get {
                return this.walutaFieldSpecified;
            }
            set {
                this.walutaFieldSpecified = value;
            }
        }

        public string RodzajDokumentu {
            get {
                return this.rodzajDokumentuField;
            }
            set {
                this.rodzajDokumentuField = value;
            }
        }

        public string Numer {
            get {
                return this.numerField;
            }
            set {
                this.numerField = value;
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

        public string DofakturyFak {
            get {
                return this.dofakturyFakField;
            }
            set {
                this.dofakturyFakField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ZDnia {
            get {
                return this.zDniaField;
            }
            set {
                this.zDniaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZDniaSpecified {
            get {
                return this.zDniaFieldSpecified;
            }
            set {
                this.zDniaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataSprzedazy {
            get {
                return this.dataSprzedazyField;
            }
            set {
                this.dataSprzedazyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataSprzedazySpecified {
            get {
                return this.dataSprzedazyFieldSpecified;
            }
            set {
                this.dataSprzedazyFieldSpecified = value;
            }
        }

        public string Magazyn {
            get {
                return this.magazynField;
            }
            set {
                this.magazynField = value;
            }
        }

        public string OdwrotneObciazenie {
            get {
                return this.odwrotneObciazenieField;
            }
            set {
                this.odwrotneObciazenieField = value;
            }
        }

        public Dok2DokDokumentSposobKsiegowania SposobKsiegowania {
            get {
                return this.sposobKsiegowaniaField;
            }
            set {
                this.sposobKsiegowaniaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SposobKsiegowaniaSpecified {
            get {
                return this.sposobKsiegowaniaFieldSpecified;
            }
            set {
                this.sposobKsiegowaniaFieldSpecified = value;
            }
        }

        public string DoWZ {
            get {
                return this.doWZField;
            }
            set {
                this.doWZField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataWZ {
            get {
                return this.dataWZField;
            }
            set {
                this.dataWZField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataWZSpecified {
            get {
                return this.dataWZFieldSpecified;
            }
            set {
                this.dataWZFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TerminPlatnosci {
            get {
                return this.terminPlatnosciField;
            }
            set {
                this.terminPlatnosciField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerminPlatnosciSpecified {
            get {
                return this.terminPlatnosciFieldSpecified;
            }
            set {
                this.terminPlatnosciFieldSpecified = value;
            }
        }

        public Dok2DokDokumentSposobRozliczeniaVat SposobRozliczeniaVat {
            get {
                return this.sposobRozliczeniaVatField;
            }
            set {
                this.sposobRozliczeniaVatField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SposobRozliczeniaVatSpecified {
            get {
                return this.sposobRozliczeniaVatFieldSpecified;
            }
            set {
                this.sposobRozliczeniaVatFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataRozliczeniaVAT {
            get {
                return this.dataRozliczeniaVATField;
            }
            set {
                this.dataRozliczeniaVATField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataRozliczeniaVATSpecified {
            get {
                return this.dataRozliczeniaVATFieldSpecified;
            }
            set {
                this.dataRozliczeniaVATFieldSpecified = value;
            }
        }

        public string SplitPayment {
            get {
                return this.splitPaymentField;
            }
            set {
                this.splitPaymentField = value;
            }
        }

        public decimal ProcentRabatu {
            get {
                return this.procentRabatuField;
            }
            set {
                this.procentRabatuField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProcentRabatuSpecified {
            get {
                return this.procentRabatuFieldSpecified;
            }
            set {
                this.procentRabatuFieldSpecified = value;
            }
        }

        public decimal KwotaRabatu {
            get {
                return this.kwotaRabatuField;
            }
            set {
                this.kwotaRabatuField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaRabatuSpecified {
            get {
                return this.kwotaRabatuFieldSpecified;
            }
            set {
                this.kwotaRabatuFieldSpecified = value;
            }
        }

        public decimal Netto {
            get {
                return this.nettoField;
            }
            set {
                this.nettoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NettoSpecified {
            get {
                return this.nettoFieldSpecified;
            }
            set {
                this.nettoFieldSpecified = value;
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VatSpecified {
            get {
                return this.vatFieldSpecified;
            }
            set {
                this.vatFieldSpecified = value;
            }
        }

        public decimal Brutto {
            get {
                return this.bruttoField;
            }
            set {
                this.bruttoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BruttoSpecified {
            get {
                return this.bruttoFieldSpecified;
            }
            set {
                this.bruttoFieldSpecified = value;
            }
        }

        public string Wystawil {
            get {
                return this.wystawilField;
            }
            set {
                this.wystawilField = value;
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

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string X_Nr {
            get {
                return this.x_NrField;
            }
            set {
                this.x_NrField = value;
            }
        }

        public Dok2DokDokumentFK FK {
            get {
                return this.fkField;
            }
            set {
                this.fkField = value;
            }
        }

        public string Kontrakt {
            get {
                return this.kontraktField;
            }
            set {
                this.kontraktField = value;
            }
        }

        public Dok2DokDokumentKontrahent Kontrahent {
            get {
                return this.kontrahentField;
            }
            set {
                this.kontrahentField = value;
            }
        }

        public Dok2DokDokumentKontrahentVAT KontrahentVAT {
            get {
                return this.kontrahentVATField;
            }
            set {
                this.kontrahentVATField = value;
            }
        }

        public Uwaga Uwaga1 {
            get {
                return this.uwaga1Field;
            }
            set {
                this.uwaga1Field = value;
            }
        }

        public Uwaga Uwaga2 {
            get {
                return this.uwaga2Field;
            }
            set {
                this.uwaga2Field = value;
            }
        }

        public Uwaga Uwaga3 {
            get {
                return this.uwaga3Field;
            }
            set {
                this.uwaga3Field = value;
            }
        }

        public string Notatki {
            get {
                return this.notatkiField;
            }
            set {
                this.notatkiField = value;
            }
        }

        public string Notatka1 {
            get {
                return this.notatka1Field;
            }
            set {
                this.notatka1Field = value;
            }
        }

        public string Notatka2 {
            get {
                return this.notatka2Field;
            }
            set {
                this.notatka2Field = value;
            }
        }

        public string Notatka3 {
            get {
                return this.notatka3Field;
            }
            set {
                this.notatka3Field = value;
            }
        }

        public string Notatka4 {
            get {
                return this.notatka4Field;
            }
            set {
                this.notatka4Field = value;
            }
        }

        public string Notatka5 {
            get {
                return this.notatka5Field;
            }
            set {
                this.notatka5Field = value;
            }
        }

        public string Notatka6 {
            get {
                return this.notatka6Field;
            }
            set {
                this.notatka6Field = value;
            }
        }

        public string Notatka7 {
            get {
                return this.notatka7Field;
            }
            set {
                this.notatka7Field = value;
            }
        }

        public string Notatka8 {
            get {
                return this.notatka8Field;
            }
            set {
                this.notatka8Field = value;
            }
        }

        public string Notatka9 {
            get {
                return this.notatka9Field;
            }
            set {
                this.notatka9Field = value;
            }
        }

        public string Notatka10 {
            get {
                return this.notatka10Field;
            }
            set {
                this.notatka10Field = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Asortyment", IsNullable=false)]
        public Dok2DokDokumentAsortyment[] Asortymenty {
            get {
                return this.asortymentyField;
            }
            set {
                this.asortymentyField = value;
            }
        }

        public Dok2DokDokumentStawkiVat StawkiVat {
            get {
                return this.stawkiVatField;
            }
            set {
                this.stawkiVatField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Zaplata", IsNullable=false)]
        public Dok2DokDokumentZaplata[] Zaplaty {
            get {
                return this.zaplatyField;
            }
            set {
                this.zaplatyField = value;
            }
        }

        public string GminaIMiasto {
            get {
                return this.gminaIMiastoField;
            }
            set {
                this.gminaIMiastoField = value;
            }
        }

        public string NrGminy {
            get {
                return this.nrGminyField;
            }
            set {
                this.nrGminyField = value;
            }
        }

        public Dok2DokDokumentOznaczeniaJPKVAT OznaczeniaJPKVAT {
            get {
                return this.oznaczeniaJPKVATField;
            }
            set {
                this.oznaczeniaJPKVATField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Dok2DokDokumentFK {
        
        private string ksgWgDatySField;
        
        private System.DateTime dataKsiegowaniaField;
        
        private bool dataKsiegowaniaFieldSpecified;
        
        private string kontoOdbiorcyField;
        
        private string kontoSprzedazyField;
        
        private string kontoZakupowField;
        
        private string kontoKosztowField;
        
        public string KsgWgDatyS {
            get {
                return this.ksgWgDatySField;
            }
            set {
                this.ksgWgDatySField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataKsiegowania {
            get {
                return this.dataKsiegowaniaField;
            }
            set {
                this.dataKsiegowaniaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataKsiegowaniaSpecified {
            get {
                return this.dataKsiegowaniaFieldSpecified;
            }
            set {
                this.dataKsiegowaniaFieldSpecified = value;
            }
        }

        public string KontoOdbiorcy {
            get {
                return this.kontoOdbiorcyField;
            }
            set {
                this.kontoOdbiorcyField = value;
            }
        }

        public string KontoSprzedazy {
            get {
                return this.kontoSprzedazyField;
            }
            set {
                this.kontoSprzedazyField = value;
            }
        }

        public string KontoZakupow {
            get {
                return this.kontoZakupowField;
            }
            set {
                this.kontoZakupowField = value;
            }
        }

        public string KontoKosztow {
            get {
                return this.kontoKosztowField;
            }
            set {
                this.kontoKosztowField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Dok2DokDokumentKontrahent {
        
        private string skrotField;
        
        private typKraj krajField;
        
        private bool krajFieldSpecified;
        
        private typWaluta walutaField;
        
        private bool walutaFieldSpecified;
        
        private string nIPField;
        
        private string nazwaIAdresField;
        
        private string nazwaField;
        
        private string ulicaField;
        
        private string miejscowoscField;
        
        private string nr_domuField;
        
        private string nr_lokaluField;
        
        private string kodPocztowyField;
        
        private string pocztaField;
        
        private typWojewodztwo wojewodztwoField;
        
        private bool wojewodztwoFieldSpecified;
        
        private string platnikVATField;
        
        private string odbiorcaField;
        
        private string dostawcaField;
        
        private string innyField;
        
        private string ueField;
        
        private string kontoOdbiorcyField;
        
        private string kontoDostawcyField;
        
        private string terminField;
        
        private string splitPaymentField;
        
        public string Skrot {
            get {
                return this.skrotField;
            }
            set {
                this.skrotField = value;
            }
        }

        public typKraj Kraj {
            get {
                return this.krajField;
            }
            set {
                this.krajField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KrajSpecified {
            get {
                return this.krajFieldSpecified;
            }
            set {
                this.krajFieldSpecified = value;
            }
        }

        public typWaluta Waluta {
            get {
                return this.walutaField;
            }
            set {
                this.walutaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WalutaSpecified {
            get {
                return this.walutaFieldSpecified;
            }
            set {
                this.walutaFieldSpecified = value;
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

        public string NazwaIAdres {
            get {
                return this.nazwaIAdresField;
            }
            set {
                this.nazwaIAdresField = value;
            }
        }

        public string Nazwa {
            get {
                return this.nazwaField;
            }
            set {
                this.nazwaField = value;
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

        public string Miejscowosc {
            get {
                return this.miejscowoscField;
            }
            set {
                this.miejscowoscField = value;
            }
        }

        public string Nr_domu {
            get {
                return this.nr_domuField;
            }
            set {
                this.nr_domuField = value;
            }
        }

        public string Nr_lokalu {
            get {
                return this.nr_lokaluField;
            }
            set {
                this.nr_lokaluField = value;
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

        public string Poczta {
            get {
                return this.pocztaField;
            }
            set {
                this.pocztaField = value;
            }
        }

        public typWojewodztwo Wojewodztwo {
            get {
                return this.wojewodztwoField;
            }
            set {
                this.wojewodztwoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WojewodztwoSpecified {
            get {
                return this.wojewodztwoFieldSpecified;
            }
            set {
                this.wojewodztwoFieldSpecified = value;
            }
        }

        public string PlatnikVAT {
            get {
                return this.platnikVATField;
            }
            set {
                this.platnikVATField = value;
            }
        }

        public string Odbiorca {
            get {
                return this.odbiorcaField;
            }
            set {
                this.odbiorcaField = value;
            }
        }

        public string Dostawca {
            get {
                return this.dostawcaField;
            }
            set {
                this.dostawcaField = value;
            }
        }

        public string Inny {
            get {
                return this.innyField;
            }
            set {
                this.innyField = value;
            }
        }

        public string UE {
            get {
                return this.ueField;
            }
            set {
                this.ueField = value;
            }
        }

        public string KontoOdbiorcy {
            get {
                return this.kontoOdbiorcyField;
            }
            set {
                this.kontoOdbiorcyField = value;
            }
        }

        public string KontoDostawcy {
            get {
                return this.kontoDostawcyField;
            }
            set {
                this.kontoDostawcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Termin {
            get {
                return this.terminField;
            }
            set {
                this.terminField = value;
            }
        }

        public string SplitPayment {
            get {
                return this.splitPaymentField;
            }
            set {
                this.splitPaymentField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Dok2DokDokumentKontrahentVAT {
        
        private string skrotField;
        
        private typKraj krajField;
        
        private bool krajFieldSpecified;
        
        private typWaluta walutaField;
        
        private bool walutaFieldSpecified;
        
        private string nIPField;
        
        private string nazwaIAdresField;
        
        private string nazwaField;
        
        private string ulicaField;
        
        private string miejscowoscField;
        
        private string nr_domuField;
        
        private string nr_lokaluField;
        
        private string kodPocztowyField;
        
        private string pocztaField;
        
        private string platnikVATField;
        
        private string odbiorcaField;
        
        private string dostawcaField;
        
        private string innyField;
        
        private string ueField;
        
        private string kontoOdbiorcyField;
        
        private string kontoDostawcyField;
        
        private string terminField;
        
        public string Skrot {
            get {
                return this.skrotField;
            }
            set {
                this.skrotField = value;
            }
        }

        public typKraj Kraj {
            get {
                return this.krajField;
            }
            set {
                this.krajField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KrajSpecified {
            get {
                return this.krajFieldSpecified;
            }
            set {
                this.krajFieldSpecified = value;
            }
        }

        public typWaluta Waluta {
            get {
                return this.walutaField;
            }
            set {
                this.walutaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WalutaSpecified {
            get {
                return this.walutaFieldSpecified;
            }
            set {
                this.walutaFieldSpecified = value;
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

        public string NazwaIAdres {
            get {
                return this.nazwaIAdresField;
            }
            set {
                this.nazwaIAdresField = value;
            }
        }

        public string Nazwa {
            get {
                return this.nazwaField;
            }
            set {
                this.nazwaField = value;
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

        public string Miejscowosc {
            get {
                return this.miejscowoscField;
            }
            set {
                this.miejscowoscField = value;
            }
        }

        public string Nr_domu {
            get {
                return this.nr_domuField;
            }
            set {
                this.nr_domuField = value;
            }
        }

        public string Nr_lokalu {
            get {
                return this.nr_lokaluField;
            }
            set {
                this.nr_lokaluField = value;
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

        public string Poczta {
            get {
                return this.pocztaField;
            }
            set {
                this.pocztaField = value;
            }
        }

        public string PlatnikVAT {
            get {
                return this.platnikVATField;
            }
            set {
                this.platnikVATField = value;
            }
        }

        public string Odbiorca {
            get {
                return this.odbiorcaField;
            }
            set {
                this.odbiorcaField = value;
            }
        }

        public string Dostawca {
            get {
                return this.dostawcaField;
            }
            set {
                this.dostawcaField = value;
            }
        }

        public string Inny {
            get {
                return this.innyField;
            }
            set {
                this.innyField = value;
            }
        }

        public string UE {
            get {
                return this.ueField;
            }
            set {
                this.ueField = value;
            }
        }

        public string KontoOdbiorcy {
            get {
                return this.kontoOdbiorcyField;
            }
            set {
                this.kontoOdbiorcyField = value;
            }
        }

        public string KontoDostawcy {
            get {
                return this.kontoDostawcyField;
            }
            set {
                this.kontoDostawcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Termin {
            get {
                return this.terminField;
            }
            set {
                this.terminField = value;
            }
        }
    }
}
