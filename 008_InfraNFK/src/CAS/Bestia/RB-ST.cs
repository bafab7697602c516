namespace Infra.NFK.CAS.Bestia {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class t_RbST {
        
        private t_Okres okresField;
        
        private t_JednostkaSprawozdania jednostkaField;
        
        private t_Naglowek naglowekField;
        
        private t_RbSTPozycja[] stanField;
        
        private t_RbSTPozycja1[] informacjeField;
        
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
        public t_RbSTPozycja[] Stan {
            get {
                return this.stanField;
            }
            set {
                this.stanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbSTPozycja1[] Informacje {
            get {
                return this.informacjeField;
            }
            set {
                this.informacjeField = value;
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
namespace Infra.NFK.CAS.Bestia {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbSTPozycja {
        
        private string symbolField;
        
        private decimal kField;
        
        private bool kFieldSpecified;
        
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
        public decimal K {
            get {
                return this.kField;
            }
            set {
                this.kField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KSpecified {
            get {
                return this.kFieldSpecified;
            }
            set {
                this.kFieldSpecified = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class t_RbSTPozycja1 {
        
        private string symbolField;
        
        private decimal kField;
        
        private bool kFieldSpecified;
        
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
        public decimal K {
            get {
                return this.kField;
            }
            set {
                this.kField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KSpecified {
            get {
                return this.kFieldSpecified;
            }
            set {
                this.kFieldSpecified = value;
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
