#pragma warning disable 1591

namespace Infra.NFK.CAS.Bestia {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZPozycja {
        
        private string symbolField;
        
        private decimal zField;
        
        private bool zFieldSpecified;
        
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
        public decimal Z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZSpecified {
            get {
                return this.zFieldSpecified;
            }
            set {
                this.zFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZPozycja1 {
        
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
        public decimal O {
            get {
                return this.oField;
            }
            set {
                this.oField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OSpecified {
            get {
                return this.oFieldSpecified;
            }
            set {
                this.oFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal FP {
            get {
                return this.fpField;
            }
            set {
                this.fpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FPSpecified {
            get {
                return this.fpFieldSpecified;
            }
            set {
                this.fpFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal G1 {
            get {
                return this.g1Field;
            }
            set {
                this.g1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool G1Specified {
            get {
                return this.g1FieldSpecified;
            }
            set {
                this.g1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal G2 {
            get {
                return this.g2Field;
            }
            set {
                this.g2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool G2Specified {
            get {
                return this.g2FieldSpecified;
            }
            set {
                this.g2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal G3 {
            get {
                return this.g3Field;
            }
            set {
                this.g3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool G3Specified {
            get {
                return this.g3FieldSpecified;
            }
            set {
                this.g3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal G4 {
            get {
                return this.g4Field;
            }
            set {
                this.g4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool G4Specified {
            get {
                return this.g4FieldSpecified;
            }
            set {
                this.g4FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal PP {
            get {
                return this.ppField;
            }
            set {
                this.ppField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPSpecified {
            get {
                return this.ppFieldSpecified;
            }
            set {
                this.ppFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZPozycja2 {
        
        private string symbolField;
        
        private decimal bPOField;
        
        private bool bPOFieldSpecified;
        
        private decimal bPDField;
        
        private bool bPDFieldSpecified;
        
        private decimal iZOField;
        
        private bool iZOFieldSpecified;
        
        private decimal iZDField;
        
        private bool iZDFieldSpecified;
        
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
        public decimal BPO {
            get {
                return this.bPOField;
            }
            set {
                this.bPOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BPOSpecified {
            get {
                return this.bPOFieldSpecified;
            }
            set {
                this.bPOFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal BPD {
            get {
                return this.bPDField;
            }
            set {
                this.bPDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BPDSpecified {
            get {
                return this.bPDFieldSpecified;
            }
            set {
                this.bPDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal IZO {
            get {
                return this.iZOField;
            }
            set {
                this.iZOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IZOSpecified {
            get {
                return this.iZOFieldSpecified;
            }
            set {
                this.iZOFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal IZD {
            get {
                return this.iZDField;
            }
            set {
                this.iZDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IZDSpecified {
            get {
                return this.iZDFieldSpecified;
            }
            set {
                this.iZDFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZPozycja3 {
        
        private decimal pField;
        
        private bool pFieldSpecified;
        
        private decimal wField;
        
        private bool wFieldSpecified;
        
        private string uwagiField;
        
        /// <remarks/>
        public decimal P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified {
            get {
                return this.pFieldSpecified;
            }
            set {
                this.pFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal W {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSpecified {
            get {
                return this.wFieldSpecified;
            }
            set {
                this.wFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZPozycja4 {
        
        private string symbolField;
        
        private decimal oField;
        
        private bool oFieldSpecified;
        
        private decimal bkField;
        
        private bool bkFieldSpecified;
        
        private decimal iNFField;
        
        private bool iNFFieldSpecified;
        
        private decimal ipField;
        
        private bool ipFieldSpecified;
        
        private decimal pnField;
        
        private bool pnFieldSpecified;
        
        private decimal pwField;
        
        private bool pwFieldSpecified;
        
        private decimal wzField;
        
        private bool wzFieldSpecified;
        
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
        public decimal O {
            get {
                return this.oField;
            }
            set {
                this.oField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OSpecified {
            get {
                return this.oFieldSpecified;
            }
            set {
                this.oFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal BK {
            get {
                return this.bkField;
            }
            set {
                this.bkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BKSpecified {
            get {
                return this.bkFieldSpecified;
            }
            set {
                this.bkFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal INF {
            get {
                return this.iNFField;
            }
            set {
                this.iNFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INFSpecified {
            get {
                return this.iNFFieldSpecified;
            }
            set {
                this.iNFFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal IP {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IPSpecified {
            get {
                return this.ipFieldSpecified;
            }
            set {
                this.ipFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal PN {
            get {
                return this.pnField;
            }
            set {
                this.pnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PNSpecified {
            get {
                return this.pnFieldSpecified;
            }
            set {
                this.pnFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal PW {
            get {
                return this.pwField;
            }
            set {
                this.pwField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PWSpecified {
            get {
                return this.pwFieldSpecified;
            }
            set {
                this.pwFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal WZ {
            get {
                return this.wzField;
            }
            set {
                this.wzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WZSpecified {
            get {
                return this.wzFieldSpecified;
            }
            set {
                this.wzFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZPozycja5 {
        
        private string symbolField;
        
        private decimal oField;
        
        private bool oFieldSpecified;
        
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
        public decimal O {
            get {
                return this.oField;
            }
            set {
                this.oField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OSpecified {
            get {
                return this.oFieldSpecified;
            }
            set {
                this.oFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZPozycja6 {
        
        private int lpField;
        
        private decimal bWNField;
        
        private bool bWNFieldSpecified;
        
        private System.DateTime bDZField;
        
        private bool bDZFieldSpecified;
        
        private System.DateTime bDPField;
        
        private bool bDPFieldSpecified;
        
        private System.DateTime bDKField;
        
        private bool bDKFieldSpecified;
        
        private decimal iWNField;
        
        private bool iWNFieldSpecified;
        
        private System.DateTime iDZField;
        
        private bool iDZFieldSpecified;
        
        private System.DateTime iDPField;
        
        private bool iDPFieldSpecified;
        
        private System.DateTime iDKField;
        
        private bool iDKFieldSpecified;
        
        private string uwagiField;
        
        /// <remarks/>
        public int LP {
            get {
                return this.lpField;
            }
            set {
                this.lpField = value;
            }
        }
        
        /// <remarks/>
        public decimal BWN {
            get {
                return this.bWNField;
            }
            set {
                this.bWNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BWNSpecified {
            get {
                return this.bWNFieldSpecified;
            }
            set {
                this.bWNFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime BDZ {
            get {
                return this.bDZField;
            }
            set {
                this.bDZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BDZSpecified {
            get {
                return this.bDZFieldSpecified;
            }
            set {
                this.bDZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime BDP {
            get {
                return this.bDPField;
            }
            set {
                this.bDPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BDPSpecified {
            get {
                return this.bDPFieldSpecified;
            }
            set {
                this.bDPFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime BDK {
            get {
                return this.bDKField;
            }
            set {
                this.bDKField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BDKSpecified {
            get {
                return this.bDKFieldSpecified;
            }
            set {
                this.bDKFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal IWN {
            get {
                return this.iWNField;
            }
            set {
                this.iWNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IWNSpecified {
            get {
                return this.iWNFieldSpecified;
            }
            set {
                this.iWNFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime IDZ {
            get {
                return this.iDZField;
            }
            set {
                this.iDZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDZSpecified {
            get {
                return this.iDZFieldSpecified;
            }
            set {
                this.iDZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime IDP {
            get {
                return this.iDPField;
            }
            set {
                this.iDPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDPSpecified {
            get {
                return this.iDPFieldSpecified;
            }
            set {
                this.iDPFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime IDK {
            get {
                return this.iDKField;
            }
            set {
                this.iDKField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDKSpecified {
            get {
                return this.iDKFieldSpecified;
            }
            set {
                this.iDKFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZPozycja7 {
        
        private decimal zoField;
        
        private bool zoFieldSpecified;
        
        private decimal znField;
        
        private bool znFieldSpecified;
        
        private decimal zwField;
        
        private bool zwFieldSpecified;
        
        private string uwagiField;
        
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
        public decimal ZN {
            get {
                return this.znField;
            }
            set {
                this.znField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZNSpecified {
            get {
                return this.znFieldSpecified;
            }
            set {
                this.znFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ZW {
            get {
                return this.zwField;
            }
            set {
                this.zwField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZWSpecified {
            get {
                return this.zwFieldSpecified;
            }
            set {
                this.zwFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbZPozycja8 {
        
        private string lpField;
        
        private string rEGONField;
        
        private string uwagiField;
        
        /// <remarks/>
        public string LP {
            get {
                return this.lpField;
            }
            set {
                this.lpField = value;
            }
        }
        
        /// <remarks/>
        public string REGON {
            get {
                return this.rEGONField;
            }
            set {
                this.rEGONField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class t_RbPDP {
        
        private t_Okres okresField;
        
        private t_JednostkaSprawozdania jednostkaField;
        
        private t_Naglowek naglowekField;
        
        private t_RbPDPPozycja[] pozycjeField;
        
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
        public t_RbPDPPozycja[] Pozycje {
            get {
                return this.pozycjeField;
            }
            set {
                this.pozycjeField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbPDPPozycja {
        
        private string symbolField;
        
        private decimal wField;
        
        private bool wFieldSpecified;
        
        private decimal wrField;
        
        private bool wrFieldSpecified;
        
        private decimal oField;
        
        private bool oFieldSpecified;
        
        private decimal uField;
        
        private bool uFieldSpecified;
        
        private decimal dField;
        
        private bool dFieldSpecified;
        
        private decimal pField;
        
        private bool pFieldSpecified;
        
        private decimal rField;
        
        private bool rFieldSpecified;
        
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
        public decimal W {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSpecified {
            get {
                return this.wFieldSpecified;
            }
            set {
                this.wFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal WR {
            get {
                return this.wrField;
            }
            set {
                this.wrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WRSpecified {
            get {
                return this.wrFieldSpecified;
            }
            set {
                this.wrFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal O {
            get {
                return this.oField;
            }
            set {
                this.oField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OSpecified {
            get {
                return this.oFieldSpecified;
            }
            set {
                this.oFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal U {
            get {
                return this.uField;
            }
            set {
                this.uField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool USpecified {
            get {
                return this.uFieldSpecified;
            }
            set {
                this.uFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal D {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DSpecified {
            get {
                return this.dFieldSpecified;
            }
            set {
                this.dFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified {
            get {
                return this.pFieldSpecified;
            }
            set {
                this.pFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal R {
            get {
                return this.rField;
            }
            set {
                this.rField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RSpecified {
            get {
                return this.rFieldSpecified;
            }
            set {
                this.rFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class t_RbNDS {
        
        private t_Okres okresField;
        
        private t_JednostkaSprawozdania jednostkaField;
        
        private t_Naglowek naglowekField;
        
        private t_RbNDSPozycja[] pozycjeField;
        
        private t_RbNDSPozycja1[] finansowanieDeficytuField;
        
        private t_RbNDSPozycja2[] przychodyIRozchodyField;
        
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
        public t_RbNDSPozycja[] Pozycje {
            get {
                return this.pozycjeField;
            }
            set {
                this.pozycjeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbNDSPozycja1[] FinansowanieDeficytu {
            get {
                return this.finansowanieDeficytuField;
            }
            set {
                this.finansowanieDeficytuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbNDSPozycja2[] PrzychodyIRozchody {
            get {
                return this.przychodyIRozchodyField;
            }
            set {
                this.przychodyIRozchodyField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbNDSPozycja {
        
        private string symbolField;
        
        private decimal pField;
        
        private bool pFieldSpecified;
        
        private decimal wField;
        
        private bool wFieldSpecified;
        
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
        public decimal P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified {
            get {
                return this.pFieldSpecified;
            }
            set {
                this.pFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal W {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WSpecified {
            get {
                return this.wFieldSpecified;
            }
            set {
                this.wFieldSpecified = value;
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

#pragma warning restore 1591
