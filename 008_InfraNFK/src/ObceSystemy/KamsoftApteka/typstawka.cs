namespace Infra.NFK.ObceSystemy.KamsoftApteka {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="typ-stawka")]
    public class typstawka {
        
        private string stawkavatField;
        
        private decimal wartoscvatField;
        
        private decimal wartoscnettoField;

        private decimal wartoscbruttoField;

        private string opisField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stawka-vat")]
        public string stawkavat {
            get {
                return this.stawkavatField;
            }
            set {
                this.stawkavatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("wartosc-vat")]
        public decimal wartoscvat {
            get {
                return this.wartoscvatField;
            }
            set {
                this.wartoscvatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("wartosc-netto")]
        public decimal wartoscnetto {
            get {
                return this.wartoscnettoField;
            }
            set {
                this.wartoscnettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("wartosc-brutto")]
        public decimal wartoscbrutto {
            get {
                return this.wartoscbruttoField;
            }
            set {
                this.wartoscbruttoField = value;
            }
        }
        
        /// <remarks/>
        public string opis {
            get {
                return this.opisField;
            }
            set {
                this.opisField = value;
            }
        }
    }
}
