namespace Infra.NFK.ObceSystemy.Reset
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Dok2DokDokumentAsortyment {
        
        private string indeksField;
        
        private string nazwaField;
        
        private string nazwa1Field;
        
        private string nazwaPelnaField;
        
        private string stawkaVATField;
        
        private string magazynField;
        
        private decimal iloscField;
        
        private string jmField;
        
        private decimal itemField;
        
        private Dok2DokDokumentAsortymentItemElementName itemElementNameField;
        
        private decimal item1Field;
        
        private Dok2DokDokumentAsortymentItem1ElementName item1ElementNameField;
        
        private decimal item2Field;
        
        private Dok2DokDokumentAsortymentItem2ElementName item2ElementNameField;
        
        private decimal item3Field;
        
        private Dok2DokDokumentAsortymentItem3ElementName item3ElementNameField;
        
        private decimal vatField;
        
        private bool vatFieldSpecified;
        
        private decimal procentRabatuField;
        
        private bool procentRabatuFieldSpecified;
        
        private string pKWiUField;
        
        private string rodzajField;
        
        private string tPU1Field;
        
        private sbyte precyzjaField;
        
        private bool precyzjaFieldSpecified;
        
        private decimal kGOField;
        
        private bool kGOFieldSpecified;
        
        private decimal wagaField;
        
        private bool wagaFieldSpecified;
        
        private string numerSeryjnyField;
        
        private string kontoZakupowField;
        
        private string kontoSprzedazyField;
        
        private string kontoKosztowField;

        /// <remarks/>
        public string Indeks {
            get {
                return this.indeksField;
            }
            set {
                this.indeksField = value;
            }
        }
        
        /// <remarks/>
        public string Nazwa {
            get {
                return this.nazwaField;
            }
            set {
                this.nazwaField = value;
            }
        }
        
        /// <remarks/>
        public string Nazwa1 {
            get {
                return this.nazwa1Field;
            }
            set {
                this.nazwa1Field = value;
            }
        }
        
        /// <remarks/>
        public string NazwaPelna {
            get {
                return this.nazwaPelnaField;
            }
            set {
                this.nazwaPelnaField = value;
            }
        }
        
        /// <remarks/>
        public string StawkaVAT {
            get {
                return this.stawkaVATField;
            }
            set {
                this.stawkaVATField = value;
            }
        }
        
        /// <remarks/>
        public string Magazyn {
            get {
                return this.magazynField;
            }
            set {
                this.magazynField = value;
            }
        }
        
        /// <remarks/>
        public decimal Ilosc {
            get {
                return this.iloscField;
            }
            set {
                this.iloscField = value;
            }
        }
        
        /// <remarks/>
        public string Jm {
            get {
                return this.jmField;
            }
            set {
                this.jmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Cena", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("CenaWalutowa", typeof(decimal))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public decimal Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Dok2DokDokumentAsortymentItemElementName ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CenaPoRabacie", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("CenaWalutowaPoRabacie", typeof(decimal))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item1ElementName")]
        public decimal Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Dok2DokDokumentAsortymentItem1ElementName Item1ElementName {
            get {
                return this.item1ElementNameField;
            }
            set {
                this.item1ElementNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WartoscNetto", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("WartoscWalutowaNetto", typeof(decimal))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item2ElementName")]
        public decimal Item2 {
            get {
                return this.item2Field;
            }
            set {
                this.item2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Dok2DokDokumentAsortymentItem2ElementName Item2ElementName {
            get {
                return this.item2ElementNameField;
            }
            set {
                this.item2ElementNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WartoscBrutto", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("WartoscWalutowaBrutto", typeof(decimal))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item3ElementName")]
        public decimal Item3 {
            get {
                return this.item3Field;
            }
            set {
                this.item3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Dok2DokDokumentAsortymentItem3ElementName Item3ElementName {
            get {
                return this.item3ElementNameField;
            }
            set {
                this.item3ElementNameField = value;
            }
        }
        
        /// <remarks/>
        public decimal Vat {
            get {
                return this.vatField;
            }
            set {
                this.vatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VatSpecified {
            get {
                return this.vatFieldSpecified;
            }
            set {
                this.vatFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ProcentRabatu {
            get {
                return this.procentRabatuField;
            }
            set {
                this.procentRabatuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProcentRabatuSpecified {
            get {
                return this.procentRabatuFieldSpecified;
            }
            set {
                this.procentRabatuFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string PKWiU {
            get {
                return this.pKWiUField;
            }
            set {
                this.pKWiUField = value;
            }
        }
        
        /// <remarks/>
        public string Rodzaj {
            get {
                return this.rodzajField;
            }
            set {
                this.rodzajField = value;
            }
        }
        
        /// <remarks/>
        public string TPU1 {
            get {
                return this.tPU1Field;
            }
            set {
                this.tPU1Field = value;
            }
        }
        
        /// <remarks/>
        public sbyte Precyzja {
            get {
                return this.precyzjaField;
            }
            set {
                this.precyzjaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrecyzjaSpecified {
            get {
                return this.precyzjaFieldSpecified;
            }
            set {
                this.precyzjaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KGO {
            get {
                return this.kGOField;
            }
            set {
                this.kGOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KGOSpecified {
            get {
                return this.kGOFieldSpecified;
            }
            set {
                this.kGOFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal Waga {
            get {
                return this.wagaField;
            }
            set {
                this.wagaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WagaSpecified {
            get {
                return this.wagaFieldSpecified;
            }
            set {
                this.wagaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string NumerSeryjny {
            get {
                return this.numerSeryjnyField;
            }
            set {
                this.numerSeryjnyField = value;
            }
        }
        
        /// <remarks/>
        public string KontoZakupow {
            get {
                return this.kontoZakupowField;
            }
            set {
                this.kontoZakupowField = value;
            }
        }
        
        /// <remarks/>
        public string KontoSprzedazy {
            get {
                return this.kontoSprzedazyField;
            }
            set {
                this.kontoSprzedazyField = value;
            }
        }
        
        /// <remarks/>
        public string KontoKosztow {
            get {
                return this.kontoKosztowField;
            }
            set {
                this.kontoKosztowField = value;
            }
        }
    }
}
