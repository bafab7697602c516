namespace Infra.NFK.CAS.Bestia {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class t_RbUZ {
        
        private t_Okres okresField;
        
        private t_JednostkaSprawozdania jednostkaField;
        
        private t_Naglowek naglowekField;
        
        private t_RbUZPozycja[] strukturaWalutowaField;
        
        private t_RbUZPozycja1[] strukturaTerminowaB1Field;
        
        private t_RbUZPozycja2[] strukturaTerminowaB2Field;
        
        private t_RbUZPozycja3[] strukturaTerminowaB3Field;
        
        private t_RbUZPozycja4[] strukturaTerminowaB4Field;
        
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
        public t_RbUZPozycja[] StrukturaWalutowa {
            get {
                return this.strukturaWalutowaField;
            }
            set {
                this.strukturaWalutowaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbUZPozycja1[] StrukturaTerminowaB1 {
            get {
                return this.strukturaTerminowaB1Field;
            }
            set {
                this.strukturaTerminowaB1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbUZPozycja2[] StrukturaTerminowaB2 {
            get {
                return this.strukturaTerminowaB2Field;
            }
            set {
                this.strukturaTerminowaB2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbUZPozycja3[] StrukturaTerminowaB3 {
            get {
                return this.strukturaTerminowaB3Field;
            }
            set {
                this.strukturaTerminowaB3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable=false)]
        public t_RbUZPozycja4[] StrukturaTerminowaB4 {
            get {
                return this.strukturaTerminowaB4Field;
            }
            set {
                this.strukturaTerminowaB4Field = value;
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
