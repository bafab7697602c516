namespace Infra.NFK.ObceSystemy.KamsoftApteka {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="typ-dok-podsumowanie-fk")]
    public class typdokpodsumowaniefk {
        private typstawka[] stawkiField;
        
        private typkwota[] kwotyField;
        
        private typcecha[] cechyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("stawka", IsNullable=false)]
        public typstawka[] stawki {
            get {
                return this.stawkiField;
            }
            set {
                this.stawkiField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("kwota", IsNullable=false)]
        public typkwota[] kwoty {
            get {
                return this.kwotyField;
            }
            set {
                this.kwotyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("cecha", IsNullable=false)]
        public typcecha[] cechy {
            get {
                return this.cechyField;
            }
            set {
                this.cechyField = value;
            }
        }
    }
}
