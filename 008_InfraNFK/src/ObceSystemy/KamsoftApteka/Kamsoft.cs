using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using Infra.Narzedzia;

namespace Infra.NFK.ObceSystemy.KamsoftApteka
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "typ-dok-pozycja-fk")]
    public class typdokpozycjafk
    {

        private string uwagiField;

        private typkwota[] kwotyField;

        private typcecha[] cechyField;

        /// <remarks/>
        public string uwagi
        {
            get
            {
                return this.uwagiField;
            }
            set
            {
                this.uwagiField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("kwota", IsNullable = false)]
        public typkwota[] kwoty
        {
            get
            {
                return this.kwotyField;
            }
            set
            {
                this.kwotyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("cecha", IsNullable = false)]
        public typcecha[] cechy
        {
            get
            {
                return this.cechyField;
            }
            set
            {
                this.cechyField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "typ-dok-naglowek-kor")]
    public class typdoknaglowekkor
    {

        private string wewnidentkorField;

        private string nrdokumentukorField;

        private string nrwewnetrznykorField;

        private string typdokumentukorField;

        private string pelnanazwakorField;

        private System.DateTime datawystawieniakorField;

        private bool datawystawieniakorFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("wewn-ident-kor", DataType = "token")]
        public string wewnidentkor
        {
            get
            {
                return this.wewnidentkorField;
            }
            set
            {
                this.wewnidentkorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nr-dokumentu-kor")]
        public string nrdokumentukor
        {
            get
            {
                return this.nrdokumentukorField;
            }
            set
            {
                this.nrdokumentukorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nr-wewnetrzny-kor")]
        public string nrwewnetrznykor
        {
            get
            {
                return this.nrwewnetrznykorField;
            }
            set
            {
                this.nrwewnetrznykorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("typ-dokumentu-kor", DataType = "token")]
        public string typdokumentukor
        {
            get
            {
                return this.typdokumentukorField;
            }
            set
            {
                this.typdokumentukorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pelna-nazwa-kor")]
        public string pelnanazwakor
        {
            get
            {
                return this.pelnanazwakorField;
            }
            set
            {
                this.pelnanazwakorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-wystawienia-kor", DataType = "date")]
        public System.DateTime datawystawieniakor
        {
            get
            {
                return this.datawystawieniakorField;
            }
            set
            {
                this.datawystawieniakorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datawystawieniakorSpecified
        {
            get
            {
                return this.datawystawieniakorFieldSpecified;
            }
            set
            {
                this.datawystawieniakorFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "typ-waluta")]
    public class typwaluta
    {

        private string symbolField;

        private decimal kursField;

        private string mnoznikField;

        private System.DateTime datakursuField;

        private bool datakursuFieldSpecified;

        /// <remarks/>
        public string symbol
        {
            get
            {
                return this.symbolField;
            }
            set
            {
                this.symbolField = value;
            }
        }

        /// <remarks/>
        public decimal kurs
        {
            get
            {
                return this.kursField;
            }
            set
            {
                this.kursField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string mnoznik
        {
            get
            {
                return this.mnoznikField;
            }
            set
            {
                this.mnoznikField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-kursu", DataType = "date")]
        public System.DateTime datakursu
        {
            get
            {
                return this.datakursuField;
            }
            set
            {
                this.datakursuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datakursuSpecified
        {
            get
            {
                return this.datakursuFieldSpecified;
            }
            set
            {
                this.datakursuFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "typ-dok-naglowek")]
    public class typdoknaglowek
    {

        private typidsystemu idsystemuField;

        private string gidField;

        private string wewnidentField;

        private bool czykorektaField;

        private typdoknaglowekRodzajdokumentu rodzajdokumentuField;

        private string nrdokumentuField;

        private string nrwewnetrznyField;

        private string typdokumentuField;

        private string pelnanazwaField;

        private System.DateTime datawystawieniaField;

        private System.DateTime datasprzedazyField;

        private bool datasprzedazyFieldSpecified;

        private System.DateTime dataotrzymaniaField;

        private bool dataotrzymaniaFieldSpecified;

        private System.DateTime datavatField;

        private bool datavatFieldSpecified;

        private typokres okresksiegowyField;

        private string kontrahentField;

        private string nabywcaField;

        private string odbiorcaField;

        private string sprzedawcaField;

        private typformaplatnosci[] formaplatnosciField;

        private typterminplatnosci terminplatnosciField;

        private typwaluta walutaField;

        private typrachunekbankowy rachunekField;

        private string uwagiField;

        private string podstawakorektyField;

        private string uzupelnienieField;

        private string osobazatwierdzajacaField;

        private System.DateTime datazatwierdzeniaField;

        private typdoknaglowekStatusfiskalny statusfiskalnyField;

        private bool statusfiskalnyFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("id-systemu")]
        public typidsystemu idsystemu
        {
            get
            {
                return this.idsystemuField;
            }
            set
            {
                this.idsystemuField = value;
            }
        }

        /// <remarks/>
        public string gid
        {
            get
            {
                return this.gidField;
            }
            set
            {
                this.gidField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("wewn-ident", DataType = "token")]
        public string wewnident
        {
            get
            {
                return this.wewnidentField;
            }
            set
            {
                this.wewnidentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("czy-korekta")]
        public bool czykorekta
        {
            get
            {
                return this.czykorektaField;
            }
            set
            {
                this.czykorektaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rodzaj-dokumentu")]
        public typdoknaglowekRodzajdokumentu rodzajdokumentu
        {
            get
            {
                return this.rodzajdokumentuField;
            }
            set
            {
                this.rodzajdokumentuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nr-dokumentu")]
        public string nrdokumentu
        {
            get
            {
                return this.nrdokumentuField;
            }
            set
            {
                this.nrdokumentuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nr-wewnetrzny")]
        public string nrwewnetrzny
        {
            get
            {
                return this.nrwewnetrznyField;
            }
            set
            {
                this.nrwewnetrznyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("typ-dokumentu", DataType = "token")]
        public string typdokumentu
        {
            get
            {
                return this.typdokumentuField;
            }
            set
            {
                this.typdokumentuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pelna-nazwa")]
        public string pelnanazwa
        {
            get
            {
                return this.pelnanazwaField;
            }
            set
            {
                this.pelnanazwaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-wystawienia", DataType = "date")]
        public System.DateTime datawystawienia
        {
            get
            {
                return this.datawystawieniaField;
            }
            set
            {
                this.datawystawieniaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-sprzedazy", DataType = "date")]
        public System.DateTime datasprzedazy
        {
            get
            {
                return this.datasprzedazyField;
            }
            set
            {
                this.datasprzedazyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datasprzedazySpecified
        {
            get
            {
                return this.datasprzedazyFieldSpecified;
            }
            set
            {
                this.datasprzedazyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-otrzymania", DataType = "date")]
        public System.DateTime dataotrzymania
        {
            get
            {
                return this.dataotrzymaniaField;
            }
            set
            {
                this.dataotrzymaniaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataotrzymaniaSpecified
        {
            get
            {
                return this.dataotrzymaniaFieldSpecified;
            }
            set
            {
                this.dataotrzymaniaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-vat", DataType = "date")]
        public System.DateTime datavat
        {
            get
            {
                return this.datavatField;
            }
            set
            {
                this.datavatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datavatSpecified
        {
            get
            {
                return this.datavatFieldSpecified;
            }
            set
            {
                this.datavatFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("okres-ksiegowy")]
        public typokres okresksiegowy
        {
            get
            {
                return this.okresksiegowyField;
            }
            set
            {
                this.okresksiegowyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string kontrahent
        {
            get
            {
                return this.kontrahentField;
            }
            set
            {
                this.kontrahentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string nabywca
        {
            get
            {
                return this.nabywcaField;
            }
            set
            {
                this.nabywcaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string odbiorca
        {
            get
            {
                return this.odbiorcaField;
            }
            set
            {
                this.odbiorcaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string sprzedawca
        {
            get
            {
                return this.sprzedawcaField;
            }
            set
            {
                this.sprzedawcaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("forma-platnosci")]
        public typformaplatnosci[] formaplatnosci
        {
            get
            {
                return this.formaplatnosciField;
            }
            set
            {
                this.formaplatnosciField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("termin-platnosci")]
        public typterminplatnosci terminplatnosci
        {
            get
            {
                return this.terminplatnosciField;
            }
            set
            {
                this.terminplatnosciField = value;
            }
        }

        /// <remarks/>
        public typwaluta waluta
        {
            get
            {
                return this.walutaField;
            }
            set
            {
                this.walutaField = value;
            }
        }

        /// <remarks/>
        public typrachunekbankowy rachunek
        {
            get
            {
                return this.rachunekField;
            }
            set
            {
                this.rachunekField = value;
            }
        }

        /// <remarks/>
        public string uwagi
        {
            get
            {
                return this.uwagiField;
            }
            set
            {
                this.uwagiField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("podstawa-korekty")]
        public string podstawakorekty
        {
            get
            {
                return this.podstawakorektyField;
            }
            set
            {
                this.podstawakorektyField = value;
            }
        }

        /// <remarks/>
        public string uzupelnienie
        {
            get
            {
                return this.uzupelnienieField;
            }
            set
            {
                this.uzupelnienieField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("osoba-zatwierdzajaca")]
        public string osobazatwierdzajaca
        {
            get
            {
                return this.osobazatwierdzajacaField;
            }
            set
            {
                this.osobazatwierdzajacaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-zatwierdzenia")]
        public System.DateTime datazatwierdzenia
        {
            get
            {
                return this.datazatwierdzeniaField;
            }
            set
            {
                this.datazatwierdzeniaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("status-fiskalny")]
        public typdoknaglowekStatusfiskalny statusfiskalny
        {
            get
            {
                return this.statusfiskalnyField;
            }
            set
            {
                this.statusfiskalnyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusfiskalnySpecified
        {
            get
            {
                return this.statusfiskalnyFieldSpecified;
            }
            set
            {
                this.statusfiskalnyFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "typ-dok")]
    public class typdok
    {

        private typdoknaglowek naglowekField;

        private typdoknaglowekkor naglowekkorField;

        private typdokpozycjefkPozycjafk[] pozycjefkField;

        private typdokpodsumowaniefk podsumowaniefkField;

        private typdokzalacznikiZalacznik[] zalacznikiField;

        private string lpField;

        /// <remarks/>
        public typdoknaglowek naglowek
        {
            get
            {
                return this.naglowekField;
            }
            set
            {
                this.naglowekField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("naglowek-kor")]
        public typdoknaglowekkor naglowekkor
        {
            get
            {
                return this.naglowekkorField;
            }
            set
            {
                this.naglowekkorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("pozycje-fk")]
        [System.Xml.Serialization.XmlArrayItemAttribute("pozycja-fk", IsNullable = false)]
        public typdokpozycjefkPozycjafk[] pozycjefk
        {
            get
            {
                return this.pozycjefkField;
            }
            set
            {
                this.pozycjefkField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("podsumowanie-fk")]
        public typdokpodsumowaniefk podsumowaniefk
        {
            get
            {
                return this.podsumowaniefkField;
            }
            set
            {
                this.podsumowaniefkField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("zalacznik", IsNullable = false)]
        public typdokzalacznikiZalacznik[] zalaczniki
        {
            get
            {
                return this.zalacznikiField;
            }
            set
            {
                this.zalacznikiField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "nonNegativeInteger")]
        public string lp
        {
            get
            {
                return this.lpField;
            }
            set
            {
                this.lpField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "typ-adres-telefon")]
    public class typadrestelefon
    {

        private string[] itemsField;

        private ItemsChoiceType1[] itemsElementNameField;

        private string kodpocztowyField;

        private string miejscowoscField;

        private string krajField;

        private string telefonField;

        private string faxField;

        private string emailField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("adres", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("nr-domu", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("nr-lokalu", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ulica", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public string[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType1[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("kod-pocztowy")]
        public string kodpocztowy
        {
            get
            {
                return this.kodpocztowyField;
            }
            set
            {
                this.kodpocztowyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string miejscowosc
        {
            get
            {
                return this.miejscowoscField;
            }
            set
            {
                this.miejscowoscField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string kraj
        {
            get
            {
                return this.krajField;
            }
            set
            {
                this.krajField = value;
            }
        }

        /// <remarks/>
        public string telefon
        {
            get
            {
                return this.telefonField;
            }
            set
            {
                this.telefonField = value;
            }
        }

        /// <remarks/>
        public string fax
        {
            get
            {
                return this.faxField;
            }
            set
            {
                this.faxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "typ-kartoteka")]
    public class typkartoteka
    {

        private typidsystemu idsystemuField;

        private string wewnidentField;

        private string[] itemsField;

        private ItemsChoiceType[] itemsElementNameField;

        private string nipField;

        private string regonField;

        private typadrestelefon adrestelefonField;

        private typrachunekbankowy rachunekField;

        private bool czyosobowaField;

        private bool czyosobowaFieldSpecified;

        private string lpField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("id-systemu")]
        public typidsystemu idsystemu
        {
            get
            {
                return this.idsystemuField;
            }
            set
            {
                this.idsystemuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("wewn-ident", DataType = "token")]
        public string wewnident
        {
            get
            {
                return this.wewnidentField;
            }
            set
            {
                this.wewnidentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nazwa", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("nazwa1", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("nazwa2", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public string[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

        /// <remarks/>
        public string nip
        {
            get
            {
                return this.nipField;
            }
            set
            {
                this.nipField = value;
            }
        }

        /// <remarks/>
        public string regon
        {
            get
            {
                return this.regonField;
            }
            set
            {
                this.regonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("adres-telefon")]
        public typadrestelefon adrestelefon
        {
            get
            {
                return this.adrestelefonField;
            }
            set
            {
                this.adrestelefonField = value;
            }
        }

        /// <remarks/>
        public typrachunekbankowy rachunek
        {
            get
            {
                return this.rachunekField;
            }
            set
            {
                this.rachunekField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("czy-osobowa")]
        public bool czyosobowa
        {
            get
            {
                return this.czyosobowaField;
            }
            set
            {
                this.czyosobowaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool czyosobowaSpecified
        {
            get
            {
                return this.czyosobowaFieldSpecified;
            }
            set
            {
                this.czyosobowaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "nonNegativeInteger")]
        public string lp
        {
            get
            {
                return this.lpField;
            }
            set
            {
                this.lpField = value;
            }
        }
    }


}
