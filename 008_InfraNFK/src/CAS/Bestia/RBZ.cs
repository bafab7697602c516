namespace Infra.NFK.CAS.Bestia {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Xml.Schema;

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbUZPozycja {
        
        private string symbolField;
        
        private decimal oField;
        
        private bool oFieldSpecified;
        
        private decimal pLZField;
        
        private bool pLZFieldSpecified;
        
        private decimal eURField;
        
        private bool eURFieldSpecified;
        
        private decimal uSDField;
        
        private bool uSDFieldSpecified;
        
        private decimal cHFField;
        
        private bool cHFFieldSpecified;
        
        private decimal pWAField;
        
        private bool pWAFieldSpecified;
        
        private decimal pWASAField;
        
        private bool pWASAFieldSpecified;
        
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
        [XmlIgnoreAttribute()]
        public bool OSpecified {
            get {
                return this.oFieldSpecified;
            }
            set {
                this.oFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal PLZ {
            get {
                return this.pLZField;
            }
            set {
                this.pLZField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool PLZSpecified {
            get {
                return this.pLZFieldSpecified;
            }
            set {
                this.pLZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal EUR {
            get {
                return this.eURField;
            }
            set {
                this.eURField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool EURSpecified {
            get {
                return this.eURFieldSpecified;
            }
            set {
                this.eURFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal USD {
            get {
                return this.uSDField;
            }
            set {
                this.uSDField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool USDSpecified {
            get {
                return this.uSDFieldSpecified;
            }
            set {
                this.uSDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal CHF {
            get {
                return this.cHFField;
            }
            set {
                this.cHFField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool CHFSpecified {
            get {
                return this.cHFFieldSpecified;
            }
            set {
                this.cHFFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal PWA {
            get {
                return this.pWAField;
            }
            set {
                this.pWAField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool PWASpecified {
            get {
                return this.pWAFieldSpecified;
            }
            set {
                this.pWAFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal PWASA {
            get {
                return this.pWASAField;
            }
            set {
                this.pWASAField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool PWASASpecified {
            get {
                return this.pWASAFieldSpecified;
            }
            set {
                this.pWASAFieldSpecified = value;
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
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbUZPozycja1 {
        
        private string symbolField;
        
        private decimal kWLField;
        
        private bool kWLFieldSpecified;
        
        private decimal k01Field;
        
        private bool k01FieldSpecified;
        
        private decimal k15Field;
        
        private bool k15FieldSpecified;
        
        private decimal kP5Field;
        
        private bool kP5FieldSpecified;
        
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
        public decimal KWL {
            get {
                return this.kWLField;
            }
            set {
                this.kWLField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool KWLSpecified {
            get {
                return this.kWLFieldSpecified;
            }
            set {
                this.kWLFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal K01 {
            get {
                return this.k01Field;
            }
            set {
                this.k01Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool K01Specified {
            get {
                return this.k01FieldSpecified;
            }
            set {
                this.k01FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal K15 {
            get {
                return this.k15Field;
            }
            set {
                this.k15Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool K15Specified {
            get {
                return this.k15FieldSpecified;
            }
            set {
                this.k15FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KP5 {
            get {
                return this.kP5Field;
            }
            set {
                this.kP5Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool KP5Specified {
            get {
                return this.kP5FieldSpecified;
            }
            set {
                this.kP5FieldSpecified = value;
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
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbUZPozycja2 {
        
        private string symbolField;
        
        private decimal kWLField;
        
        private bool kWLFieldSpecified;
        
        private decimal k01Field;
        
        private bool k01FieldSpecified;
        
        private decimal k15Field;
        
        private bool k15FieldSpecified;
        
        private decimal kP5Field;

        private bool kP5FieldSpecified;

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
        public decimal KWL {
            get {
                return this.kWLField;
            }
            set {
                this.kWLField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool KWLSpecified {
            get {
                return this.kWLFieldSpecified;
            }
            set {
                this.kWLFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal K01 {
            get {
                return this.k01Field;
            }
            set {
                this.k01Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool K01Specified {
            get {
                return this.k01FieldSpecified;
            }
            set {
                this.k01FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal K15 {
            get {
                return this.k15Field;
            }
            set {
                this.k15Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool K15Specified {
            get {
                return this.k15FieldSpecified;
            }
            set {
                this.k15FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KP5 {
            get {
                return this.kP5Field;
            }
            set {
                this.kP5Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool KP5Specified {
            get {
                return this.kP5FieldSpecified;
            }
            set {
                this.kP5FieldSpecified = value;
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
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbUZPozycja3 {
        
        private string symbolField;
        
        private decimal kWLField;
        
        private bool kWLFieldSpecified;
        
        private decimal k01Field;
        
        private bool k01FieldSpecified;
        
        private decimal k15Field;
        
        private bool k15FieldSpecified;
        
        private decimal kP5Field;
        
        private bool kP5FieldSpecified;
        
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
        public decimal KWL {
            get {
                return this.kWLField;
            }
            set {
                this.kWLField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool KWLSpecified {
            get {
                return this.kWLFieldSpecified;
            }
            set {
                this.kWLFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal K01 {
            get {
                return this.k01Field;
            }
            set {
                this.k01Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool K01Specified {
            get {
                return this.k01FieldSpecified;
            }
            set {
                this.k01FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal K15 {
            get {
                return this.k15Field;
            }
            set {
                this.k15Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool K15Specified {
            get {
                return this.k15FieldSpecified;
            }
            set {
                this.k15FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KP5 {
            get {
                return this.kP5Field;
            }
            set {
                this.kP5Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool KP5Specified {
            get {
                return this.kP5FieldSpecified;
            }
            set {
                this.kP5FieldSpecified = value;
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
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbUZPozycja4 {
        
        private string symbolField;
        
        private decimal kWLField;
        
        private bool kWLFieldSpecified;
        
        private decimal k01Field;
        
        private bool k01FieldSpecified;
        
        private decimal k15Field;
        
        private bool k15FieldSpecified;
        
        private decimal kP5Field;
        
        private bool kP5FieldSpecified;
        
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
        public decimal KWL {
            get {
                return this.kWLField;
            }
            set {
                this.kWLField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool KWLSpecified {
            get {
                return this.kWLFieldSpecified;
            }
            set {
                this.kWLFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal K01 {
            get {
                return this.k01Field;
            }
            set {
                this.k01Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool K01Specified {
            get {
                return this.k01FieldSpecified;
            }
            set {
                this.k01FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal K15 {
            get {
                return this.k15Field;
            }
            set {
                this.k15Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool K15Specified {
            get {
                return this.k15FieldSpecified;
            }
            set {
                this.k15FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal KP5 {
            get {
                return this.kP5Field;
            }
            set {
                this.kP5Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool KP5Specified {
            get {
                return this.kP5FieldSpecified;
            }
            set {
                this.kP5FieldSpecified = value;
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
