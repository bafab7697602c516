namespace Infra.NFK.ObceSystemy.KamsoftApteka {
    using System.Xml.Serialization;
    
    ///<remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="typ-kwota")]
    public class typkwota {
        private string symbolField;

        private decimal wartoscField;
        
        private string slownieField;
        
        private string opisField;
        
        private string stawkavatField;
        
        private string walutaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string symbol {
            get {
                return this.symbolField;
            }
            set {
                this.symbolField = value;
            }
        }
        
        /// <remarks/>
        public decimal wartosc {
            get {
                return this.wartoscField;
            }
            set {
                this.wartoscField = value;
            }
        }
        
        /// <remarks/>
        public string slownie {
            get {
                return this.slownieField;
            }
            set {
                this.slownieField = value;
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
        public string waluta {
            get {
                return this.walutaField;
            }
            set {
                this.walutaField = value;
            }
        }
    }
}
