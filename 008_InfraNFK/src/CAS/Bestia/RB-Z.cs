namespace Infra.NFK.CAS.Bestia {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZNPozycja1 {
        
        private string symbolField;
        
        private decimal nField;
        
        private bool nFieldSpecified;
        
        private decimal koField;
        
        private bool koFieldSpecified;
        
        private decimal kFPField;
        
        private bool kFPFieldSpecified;
        
        private decimal kG1Field;
        
        private bool kG1FieldSpecified;
        
        private decimal kG2Field;
        
        private bool kG2FieldSpecified;
        
        private decimal kG3Field;
        
        private bool kG3FieldSpecified;
        
        private decimal kG4Field;
        
        private bool kG4FieldSpecified;
        
        private decimal kBCField;
        
        private bool kBCFieldSpecified;
        
        private decimal kBKField;
        
        private bool kBKFieldSpecified;
        
        private decimal kIFField;
        
        private bool kIFFieldSpecified;
        
        private decimal kPNField;
        
        private bool kPNFieldSpecified;
        
        private decimal kGDField;
        
        private bool kGDFieldSpecified;
        
        private decimal kINField;
        
        private bool kINFieldSpecified;
        
        private decimal zoField;
        
        private bool zoFieldSpecified;
        
        private decimal zSEField;
        
        private bool zSEFieldSpecified;
        
        private decimal zPZField;
        
        private bool zPZFieldSpecified;
        
        private string uwagiField;
        
        /// <remarks/>
        public string Symbol {
            get {
                return this.symbolField;
            }
            set {
                this.symbolField = value;
            }
        }
        
        /// <remarks/>
        public decimal N {
            get {
                return this.nField;
            }
            set {
                this.nField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NSpecified {
            get {
                return this.nFieldSpecified;
            }
            set {
                this.nFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KO {
            get {
                return this.koField;
            }
            set {
                this.koField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KOSpecified {
            get {
                return this.koFieldSpecified;
            }
            set {
                this.koFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KFP {
            get {
                return this.kFPField;
            }
            set {
                this.kFPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KFPSpecified {
            get {
                return this.kFPFieldSpecified;
            }
            set {
                this.kFPFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KG1 {
            get {
                return this.kG1Field;
            }
            set {
                this.kG1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG1Specified {
            get {
                return this.kG1FieldSpecified;
            }
            set {
                this.kG1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KG2 {
            get {
                return this.kG2Field;
            }
            set {
                this.kG2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG2Specified {
            get {
                return this.kG2FieldSpecified;
            }
            set {
                this.kG2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KG3 {
            get {
                return this.kG3Field;
            }
            set {
                this.kG3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG3Specified {
            get {
                return this.kG3FieldSpecified;
            }
            set {
                this.kG3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KG4 {
            get {
                return this.kG4Field;
            }
            set {
                this.kG4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG4Specified {
            get {
                return this.kG4FieldSpecified;
            }
            set {
                this.kG4FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KBC {
            get {
                return this.kBCField;
            }
            set {
                this.kBCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KBCSpecified {
            get {
                return this.kBCFieldSpecified;
            }
            set {
                this.kBCFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KBK {
            get {
                return this.kBKField;
            }
            set {
                this.kBKField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KBKSpecified {
            get {
                return this.kBKFieldSpecified;
            }
            set {
                this.kBKFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KIF {
            get {
                return this.kIFField;
            }
            set {
                this.kIFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KIFSpecified {
            get {
                return this.kIFFieldSpecified;
            }
            set {
                this.kIFFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KPN {
            get {
                return this.kPNField;
            }
            set {
                this.kPNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KPNSpecified {
            get {
                return this.kPNFieldSpecified;
            }
            set {
                this.kPNFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KGD {
            get {
                return this.kGDField;
            }
            set {
                this.kGDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KGDSpecified {
            get {
                return this.kGDFieldSpecified;
            }
            set {
                this.kGDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KIN {
            get {
                return this.kINField;
            }
            set {
                this.kINField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KINSpecified {
            get {
                return this.kINFieldSpecified;
            }
            set {
                this.kINFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ZO {
            get {
                return this.zoField;
            }
            set {
                this.zoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZOSpecified {
            get {
                return this.zoFieldSpecified;
            }
            set {
                this.zoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ZSE {
            get {
                return this.zSEField;
            }
            set {
                this.zSEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZSESpecified {
            get {
                return this.zSEFieldSpecified;
            }
            set {
                this.zSEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ZPZ {
            get {
                return this.zPZField;
            }
            set {
                this.zPZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZPZSpecified {
            get {
                return this.zPZFieldSpecified;
            }
            set {
                this.zPZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string Uwagi {
            get {
                return this.uwagiField;
            }
            set {
                this.uwagiField = value;
            }
        }
    }
}
namespace Infra.NFK.CAS.Bestia {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class t_RbZ {
        
        private t_Okres okresField;
        
        private t_JednostkaSprawozdania jednostkaField;
        
        private t_Naglowek naglowekField;
        
        private t_RbZPozycja[] tytulyDluzneField;
        
        private t_RbZPozycja1[] poreczeniaGwarancjeField;
        
        private t_RbZPozycja2[] kredytyPozyczkiField;
        
        private t_RbZPozycja3[] daneUzupelniajaceField;
        
        private t_RbZPozycja4[] tytulyDluzneKredytyPozyczkiField;
        
        private t_RbZPozycja5[] zobowiazaniaKrotkoterminoweField;
        
        private t_RbZPozycja6[] zawarteUmowyField;
        
        private t_RbZPozycja7[] odsetkiField;
        
        private t_RbZPozycja8[] jednostkiField;
        
        private string idField;
        
        /// <remarks/>
        public t_Okres Okres {
            get {
                return this.okresField;
            }
            set {
                this.okresField = value;
            }
        }
        
        /// <remarks/>
        public t_JednostkaSprawozdania Jednostka {
            get {
                return this.jednostkaField;
            }
            set {
                this.jednostkaField = value;
            }
        }
        
        /// <remarks/>
        public t_Naglowek Naglowek {
            get {
                return this.naglowekField;
            }
            set {
                this.naglowekField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbZPozycja[] TytulyDluzne {
            get {
                return this.tytulyDluzneField;
            }
            set {
                this.tytulyDluzneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbZPozycja1[] PoreczeniaGwarancje {
            get {
                return this.poreczeniaGwarancjeField;
            }
            set {
                this.poreczeniaGwarancjeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbZPozycja2[] KredytyPozyczki {
            get {
                return this.kredytyPozyczkiField;
            }
            set {
                this.kredytyPozyczkiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbZPozycja3[] DaneUzupelniajace {
            get {
                return this.daneUzupelniajaceField;
            }
            set {
                this.daneUzupelniajaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbZPozycja4[] TytulyDluzneKredytyPozyczki {
            get {
                return this.tytulyDluzneKredytyPozyczkiField;
            }
            set {
                this.tytulyDluzneKredytyPozyczkiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbZPozycja5[] ZobowiazaniaKrotkoterminowe {
            get {
                return this.zobowiazaniaKrotkoterminoweField;
            }
            set {
                this.zobowiazaniaKrotkoterminoweField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbZPozycja6[] ZawarteUmowy {
            get {
                return this.zawarteUmowyField;
            }
            set {
                this.zawarteUmowyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbZPozycja7[] Odsetki {
            get {
                return this.odsetkiField;
            }
            set {
                this.odsetkiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbZPozycja8[] Jednostki {
            get {
                return this.jednostkiField;
            }
            set {
                this.jednostkiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
