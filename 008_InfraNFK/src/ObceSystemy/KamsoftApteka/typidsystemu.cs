namespace Infra.NFK.ObceSystemy.KamsoftApteka {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="typ-id-systemu")]
    public class typidsystemu {
        
        private string nipfirmyField;
        
        private string nrsystemuField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nip-firmy")]
        public string nipfirmy {
            get {
                return this.nipfirmyField;
            }
            set {
                this.nipfirmyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nr-systemu", DataType="token")]
        public string nrsystemu {
            get {
                return this.nrsystemuField;
            }
            set {
                this.nrsystemuField = value;
            }
        }
    }
}
