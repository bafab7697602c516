using System.Xml.Serialization;

namespace Infra.NFK.CAS.Bestia {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class t_RbNDSPozycja1 {
        
        private string symbolField;
        
        private decimal pField;
        
        private bool pFieldSpecified;
        
        private decimal wField;
        
        private bool wFieldSpecified;
        
        private string uwagiField;

        public string Symbol {
            get {
                return this.symbolField;
            }
            set {
                this.symbolField = value;
            }
        }

        public decimal P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified {
            get {
                return this.pFieldSpecified;
            }
            set {
                this.pFieldSpecified = value;
            }
        }

        public decimal W {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSpecified {
            get {
                return this.wFieldSpecified;
            }
            set {
                this.wFieldSpecified = value;
            }
        }

        public string Uwagi {
            get {
                return this.uwagiField;
            }
            set {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class t_RbNDSPozycja2 {

        private string symbolField;

        private decimal pField;

        private bool pFieldSpecified;

        private decimal wField;

        private bool wFieldSpecified;

        private string uwagiField;

        public string Symbol {
            get {
                return this.symbolField;
            }
            set {
                this.symbolField = value;
            }
        }

        public decimal P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified {
            get {
                return this.pFieldSpecified;
            }
            set {
                this.pFieldSpecified = value;
            }
        }

        public decimal W {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSpecified {
            get {
                return this.wFieldSpecified;
            }
            set {
                this.wFieldSpecified = value;
            }
        }

        public string Uwagi {
            get {
                return this.uwagiField;
            }
            set {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class t_RbUN {
        
        private t_Okres okresField;
        
        private t_JednostkaSprawozdania jednostkaField;
        
        private t_Naglowek naglowekField;
        
        private t_RbUNPozycja[] naleznosciField;
        
        private string idField;

        public t_Okres Okres {
            get {
                return this.okresField;
            }
            set {
                this.okresField = value;
            }
        }

        public t_JednostkaSprawozdania Jednostka {
            get {
                return this.jednostkaField;
            }
            set {
                this.jednostkaField = value;
            }
        }

        public t_Naglowek Naglowek {
            get {
                return this.naglowekField;
            }
            set {
                this.naglowekField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbUNPozycja[] Naleznosci {
            get {
                return this.naleznosciField;
            }
            set {
                this.naleznosciField = value;
            }
        }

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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class t_RbUNPozycja {
        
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

        public string Symbol {
            get {
                return this.symbolField;
            }
            set {
                this.symbolField = value;
            }
        }

        public decimal N {
            get {
                return this.nField;
            }
            set {
                this.nField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NSpecified {
            get {
                return this.nFieldSpecified;
            }
            set {
                this.nFieldSpecified = value;
            }
        }

        public decimal KO {
            get {
                return this.koField;
            }
            set {
                this.koField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KOSpecified {
            get {
                return this.koFieldSpecified;
            }
            set {
                this.koFieldSpecified = value;
            }
        }

        public decimal KFP {
            get {
                return this.kFPField;
            }
            set {
                this.kFPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KFPSpecified {
            get {
                return this.kFPFieldSpecified;
            }
            set {
                this.kFPFieldSpecified = value;
            }
        }

        public decimal KG1 {
            get {
                return this.kG1Field;
            }
            set {
                this.kG1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG1Specified {
            get {
                return this.kG1FieldSpecified;
            }
            set {
                this.kG1FieldSpecified = value;
            }
        }

        public decimal KG2 {
            get {
                return this.kG2Field;
            }
            set {
                this.kG2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG2Specified {
            get {
                return this.kG2FieldSpecified;
            }
            set {
                this.kG2FieldSpecified = value;
            }
        }

        public decimal KG3 {
            get {
                return this.kG3Field;
            }
            set {
                this.kG3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG3Specified {
            get {
                return this.kG3FieldSpecified;
            }
            set {
                this.kG3FieldSpecified = value;
            }
        }

        public decimal KG4 {
            get {
                return this.kG4Field;
            }
            set {
                this.kG4Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG4Specified {
            get {
                return this.kG4FieldSpecified;
            }
            set {
                this.kG4FieldSpecified = value;
            }
        }

        public decimal KBC {
            get {
                return this.kBCField;
            }
            set {
                this.kBCField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KBCSpecified {
            get {
                return this.kBCFieldSpecified;
            }
            set {
                this.kBCFieldSpecified = value;
            }
        }

        public decimal KBK {
            get {
                return this.kBKField;
            }
            set {
                this.kBKField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KBKSpecified {
            get {
                return this.kBKFieldSpecified;
            }
            set {
                this.kBKFieldSpecified = value;
            }
        }

        public decimal KIF {
            get {
                return this.kIFField;
            }
            set {
                this.kIFField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KIFSpecified {
            get {
                return this.kIFFieldSpecified;
            }
            set {
                this.kIFFieldSpecified = value;
            }
        }

        public decimal KPN {
            get {
                return this.kPNField;
            }
            set {
                this.kPNField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KPNSpecified {
            get {
                return this.kPNFieldSpecified;
            }
            set {
                this.kPNFieldSpecified = value;
            }
        }

        public decimal KGD {
            get {
                return this.kGDField;
            }
            set {
                this.kGDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KGDSpecified {
            get {
                return this.kGDFieldSpecified;
            }
            set {
                this.kGDFieldSpecified = value;
            }
        }

        public decimal KIN {
            get {
                return this.kINField;
            }
            set {
                this.kINField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KINSpecified {
            get {
                return this.kINFieldSpecified;
            }
            set {
                this.kINFieldSpecified = value;
            }
        }

        public decimal ZO {
            get {
                return this.zoField;
            }
            set {
                this.zoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZOSpecified {
            get {
                return this.zoFieldSpecified;
            }
            set {
                this.zoFieldSpecified = value;
            }
        }

        public decimal ZSE {
            get {
                return this.zSEField;
            }
            set {
                this.zSEField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZSESpecified {
            get {
                return this.zSEFieldSpecified;
            }
            set {
                this.zSEFieldSpecified = value;
            }
        }

        public decimal ZPZ {
            get {
                return this.zPZField;
            }
            set {
                this.zPZField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZPZSpecified {
            get {
                return this.zPZFieldSpecified;
            }
            set {
                this.zPZFieldSpecified = value;
            }
        }

        public string Uwagi {
            get {
                return this.uwagiField;
            }
            set {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class t_RbN {
        
        private t_Okres okresField;
        
        private t_JednostkaSprawozdania jednostkaField;
        
        private t_Naglowek naglowekField;
        
        private t_RbNPozycja[] naleznosciField;
        
        private t_RbNPozycja1[] poreczeniaGwarancjeField;
        
        private string idField;

        public t_Okres Okres {
            get {
                return this.okresField;
            }
            set {
                this.okresField = value;
            }
        }

        public t_JednostkaSprawozdania Jednostka {
            get {
                return this.jednostkaField;
            }
            set {
                this.jednostkaField = value;
            }
        }

        public t_Naglowek Naglowek {
            get {
                return this.naglowekField;
            }
            set {
                this.naglowekField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbNPozycja[] Naleznosci {
            get {
                return this.naleznosciField;
            }
            set {
                this.naleznosciField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbNPozycja1[] PoreczeniaGwarancje {
            get {
                return this.poreczeniaGwarancjeField;
            }
            set {
                this.poreczeniaGwarancjeField = value;
            }
        }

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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class t_RbNPozycja {
        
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

        public string Symbol {
            get {
                return this.symbolField;
            }
            set {
                this.symbolField = value;
            }
        }

        public decimal N {
            get {
                return this.nField;
            }
            set {
                this.nField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NSpecified {
            get {
                return this.nFieldSpecified;
            }
            set {
                this.nFieldSpecified = value;
            }
        }

        public decimal KO {
            get {
                return this.koField;
            }
            set {
                this.koField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KOSpecified {
            get {
                return this.koFieldSpecified;
            }
            set {
                this.koFieldSpecified = value;
            }
        }

        public decimal KFP {
            get {
                return this.kFPField;
            }
            set {
                this.kFPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KFPSpecified {
            get {
                return this.kFPFieldSpecified;
            }
            set {
                this.kFPFieldSpecified = value;
            }
        }

        public decimal KG1 {
            get {
                return this.kG1Field;
            }
            set {
                this.kG1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG1Specified {
            get {
                return this.kG1FieldSpecified;
            }
            set {
                this.kG1FieldSpecified = value;
            }
        }

        public decimal KG2 {
            get {
                return this.kG2Field;
            }
            set {
                this.kG2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG2Specified {
            get {
                return this.kG2FieldSpecified;
            }
            set {
                this.kG2FieldSpecified = value;
            }
        }

        public decimal KG3 {
            get {
                return this.kG3Field;
            }
            set {
                this.kG3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG3Specified {
            get {
                return this.kG3FieldSpecified;
            }
            set {
                this.kG3FieldSpecified = value;
            }
        }

        public decimal KG4 {
            get {
                return this.kG4Field;
            }
            set {
                this.kG4Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KG4Specified {
            get {
                return this.kG4FieldSpecified;
            }
            set {
                this.kG4FieldSpecified = value;
            }
        }

        public decimal KBC {
            get {
                return this.kBCField;
            }
            set {
                this.kBCField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KBCSpecified {
            get {
                return this.kBCFieldSpecified;
            }
            set {
                this.kBCFieldSpecified = value;
            }
        }

        public decimal KBK {
            get {
                return this.kBKField;
            }
            set {
                this.kBKField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KBKSpecified {
            get {
                return this.kBKFieldSpecified;
            }
            set {
                this.kBKFieldSpecified = value;
            }
        }

        public decimal KIF {
            get {
                return this.kIFField;
            }
            set {
                this.kIFField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KIFSpecified {
            get {
                return this.kIFFieldSpecified;
            }
            set {
                this.kIFFieldSpecified = value;
            }
        }

        public decimal KPN {
            get {
                return this.kPNField;
            }
            set {
                this.kPNField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KPNSpecified {
            get {
                return this.kPNFieldSpecified;
            }
            set {
                this.kPNFieldSpecified = value;
            }
        }

        public decimal KGD {
            get {
                return this.kGDField;
            }
            set {
                this.kGDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KGDSpecified {
            get {
                return this.kGDFieldSpecified;
            }
            set {
                this.kGDFieldSpecified = value;
            }
        }

        public decimal KIN {
            get {
                return this.kINField;
            }
            set {
                this.kINField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KINSpecified {
            get {
                return this.kINFieldSpecified;
            }
            set {
                this.kINFieldSpecified = value;
            }
        }

        public decimal ZO {
            get {
                return this.zoField;
            }
            set {
                this.zoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZOSpecified {
            get {
                return this.zoFieldSpecified;
            }
            set {
                this.zoFieldSpecified = value;
            }
        }

        public decimal ZSE {
            get {
                return this.zSEField;
            }
            set {
                this.zSEField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZSESpecified {
            get {
                return this.zSEFieldSpecified;
            }
            set {
                this.zSEFieldSpecified = value;
            }
        }

        public decimal ZPZ {
            get {
                return this.zPZField;
            }
            set {
                this.zPZField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZPZSpecified {
            get {
                return this.zPZFieldSpecified;
            }
            set {
                this.zPZFieldSpecified = value;
            }
        }

        public string Uwagi {
            get {
                return this.uwagiField;
            }
            set {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class t_RbNPozycja1 {
        
        private string symbolField;
        
        private decimal oField;
        
        private bool oFieldSpecified;
        
        private decimal fpField;
        
        private bool fpFieldSpecified;
        
        private decimal g1Field;
        
        private bool g1FieldSpecified;
        
        private decimal g2Field;
        
        private bool g2FieldSpecified;
        
        private decimal g3Field;
        
        private bool g3FieldSpecified;
        
        private decimal g4Field;
        
        private bool g4FieldSpecified;
        
        private decimal ppField;
        
        private bool ppFieldSpecified;
        
        private string uwagiField;

        public string Symbol {
            get {
                return this.symbolField;
            }
            set {
                this.symbolField = value;
            }
        }

        public decimal O {
            get {
                return this.oField;
            }
            set {
                this.oField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OSpecified {
            get {
                return this.oFieldSpecified;
            }
            set {
                this.oFieldSpecified = value;
            }
        }

        public decimal FP {
            get {
                return this.fpField;
            }
            set {
                this.fpField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FPSpecified {
            get {
                return this.fpFieldSpecified;
            }
            set {
                this.fpFieldSpecified = value;
            }
        }

        public decimal G1 {
            get {
                return this.g1Field;
            }
            set {
                this.g1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool G1Specified {
            get {
                return this.g1FieldSpecified;
            }
            set {
                this.g1FieldSpecified = value;
            }
        }

        public decimal G2 {
            get {
                return this.g2Field;
            }
            set {
                this.g2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool G2Specified {
            get {
                return this.g2FieldSpecified;
            }
            set {
                this.g2FieldSpecified = value;
            }
        }

        public decimal G3 {
            get {
                return this.g3Field;
            }
            set {
                this.g3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool G3Specified {
            get {
                return this.g3FieldSpecified;
            }
            set {
                this.g3FieldSpecified = value;
            }
        }

        public decimal G4 {
            get {
                return this.g4Field;
            }
            set {
                this.g4Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool G4Specified {
            get {
                return this.g4FieldSpecified;
            }
            set {
                this.g4FieldSpecified = value;
            }
        }

        public decimal PP {
            get {
                return this.ppField;
            }
            set {
                this.ppField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPSpecified {
            get {
                return this.ppFieldSpecified;
            }
            set {
                this.ppFieldSpecified = value;
            }
        }

        public string Uwagi {
            get {
                return this.uwagiField;
            }
            set {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class t_Rb50W {
        
        private t_Okres okresField;
        
        private t_JednostkaSprawozdania jednostkaField;
        
        private t_Naglowek naglowekField;
        
        private t_Rb50WPozycja[] pozycjeField;
        
        private t_Rb50WPozycja1[] wydatkiAField;
        
        private t_Rb50WPozycja2[] wydatkiBField;
        
        private string idField;

        public t_Okres Okres {
            get {
                return this.okresField;
            }
            set {
                this.okresField = value;
            }
        }

        public t_JednostkaSprawozdania Jednostka {
            get {
                return this.jednostkaField;
            }
            set {
                this.jednostkaField = value;
            }
        }

        public t_Naglowek Naglowek {
            get {
                return this.naglowekField;
            }
            set {
                this.naglowekField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_Rb50WPozycja[] Pozycje {
            get {
                return this.pozycjeField;
            }
            set {
                this.pozycjeField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_Rb50WPozycja1[] WydatkiA {
            get {
                return this.wydatkiAField;
            }
            set {
                this.wydatkiAField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_Rb50WPozycja2[] WydatkiB {
            get {
                return this.wydatkiBField;
            }
            set {
                this.wydatkiBField = value;
            }
        }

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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class t_Rb50WPozycja {
        
        private string dzialField;
        
        private string rozdzialField;
        
        private string grupaField;
        
        private string paragrafField;
        
        private string p4Field;
        
        private decimal pField;
        
        private bool pFieldSpecified;
        
        private decimal wField;
        
        private bool wFieldSpecified;
        
        private string uwagiField;

        public string Dzial {
            get {
                return this.dzialField;
            }
            set {
                this.dzialField = value;
            }
        }

        public string Rozdzial {
            get {
                return this.rozdzialField;
            }
            set {
                this.rozdzialField = value;
            }
        }

        public string Grupa {
            get {
                return this.grupaField;
            }
            set {
                this.grupaField = value;
            }
        }

        public string Paragraf {
            get {
                return this.paragrafField;
            }
            set {
                this.paragrafField = value;
            }
        }

        public string P4 {
            get {
                return this.p4Field;
            }
            set {
                this.p4Field = value;
            }
        }

        public decimal P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified {
            get {
                return this.pFieldSpecified;
            }
            set {
                this.pFieldSpecified = value;
            }
        }

        public decimal W {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSpecified {
            get {
                return this.wFieldSpecified;
            }
            set {
                this.wFieldSpecified = value;
            }
        }

        public string Uwagi {
            get {
                return this.uwagiField;
            }
            set {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class t_Rb50WPozycja1 {
        
        private string dzialField;
        
        private string rozdzialField;
        
        private string paragrafField;
        
        private string p4Field;
        
        private decimal wField;
        
        private bool wFieldSpecified;
        
        private string uwagiField;

        public string Dzial {
            get {
                return this.dzialField;
            }
            set {
                this.dzialField = value;
            }
        }

        public string Rozdzial {
            get {
                return this.rozdzialField;
            }
            set {
                this.rozdzialField = value;
            }
        }

        public string Paragraf {
            get {
                return this.paragrafField;
            }
            set {
                this.paragrafField = value;
            }
        }

        public string P4 {
            get {
                return this.p4Field;
            }
            set {
                this.p4Field = value;
            }
        }

        public decimal W {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSpecified {
            get {
                return this.wFieldSpecified;
            }
            set {
                this.wFieldSpecified = value;
            }
        }

        public string Uwagi {
            get {
                return this.uwagiField;
            }
            set {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class t_Rb50WPozycja2 {
        
        private string dzialField;
        
        private string rozdzialField;
        
        private string paragrafField;
        
        private string p4Field;
        
        private decimal wField;
        
        private bool wFieldSpecified;
        
        private string uwagiField;

        public string Dzial {
            get {
                return this.dzialField;
            }
            set {
                this.dzialField = value;
            }
        }

        public string Rozdzial {
            get {
                return this.rozdzialField;
            }
            set {
                this.rozdzialField = value;
            }
        }

        public string Paragraf {
            get {
                return this.paragrafField;
            }
            set {
                this.paragrafField = value;
            }
        }

        public string P4 {
            get {
                return this.p4Field;
            }
            set {
                this.p4Field = value;
            }
        }

        public decimal W {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSpecified {
            get {
                return this.wFieldSpecified;
            }
            set {
                this.wFieldSpecified = value;
            }
        }

        public string Uwagi {
            get {
                return this.uwagiField;
            }
            set {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class t_Rb50D {
        
        private t_Okres okresField;
        
        private t_JednostkaSprawozdania jednostkaField;
        
        private t_Naglowek naglowekField;
        
        private t_Rb50DPozycja[] pozycjeField;
        
        private string idField;

        public t_Okres Okres {
            get {
                return this.okresField;
            }
            set {
                this.okresField = value;
            }
        }

        public t_JednostkaSprawozdania Jednostka {
            get {
                return this.jednostkaField;
            }
            set {
                this.jednostkaField = value;
            }
        }

        public t_Naglowek Naglowek {
            get {
                return this.naglowekField;
            }
            set {
                this.naglowekField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_Rb50DPozycja[] Pozycje {
            get {
                return this.pozycjeField;
            }
            set {
                this.pozycjeField = value;
            }
        }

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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class t_Rb50DPozycja {
        
        private string dzialField;
        
        private string rozdzialField;
        
        private string paragrafField;
        
        private string p4Field;
        
        private decimal pField;
        
        private bool pFieldSpecified;
        
        private decimal wField;
        
        private bool wFieldSpecified;
        
        private string uwagiField;

        public string Dzial {
            get {
                return this.dzialField;
            }
            set {
                this.dzialField = value;
            }
        }

        public string Rozdzial {
            get {
                return this.rozdzialField;
            }
            set {
                this.rozdzialField = value;
            }
        }

        public string Paragraf {
            get {
                return this.paragrafField;
            }
            set {
                this.paragrafField = value;
            }
        }

        public string P4 {
            get {
                return this.p4Field;
            }
            set {
                this.p4Field = value;
            }
        }

        public decimal P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified {
            get {
                return this.pFieldSpecified;
            }
            set {
                this.pFieldSpecified = value;
            }
        }

        public decimal W {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSpecified {
            get {
                return this.wFieldSpecified;
            }
            set {
                this.wFieldSpecified = value;
            }
        }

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
