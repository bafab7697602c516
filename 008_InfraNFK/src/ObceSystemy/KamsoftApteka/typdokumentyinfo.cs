namespace Infra.NFK.ObceSystemy.KamsoftApteka {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="typ-dokumenty-info")]
    public class typdokumentyinfo {
        
        private typidsystemu idsystemuField;
        
        private string symbolsystemuField;
        
        private string nazwasystemuField;
        
        private System.DateTime dataczasgeneracjiField;

        private bool dataczasgeneracjiFieldSpecified;

        private System.DateTime dataraportuodField;
        
        private System.DateTime dataraportudoField;
        
        private string stopkaField;
        
        private string komentarzField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("id-systemu")]
        public typidsystemu idsystemu {
            get {
                return this.idsystemuField;
            }
            set {
                this.idsystemuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("symbol-systemu", DataType="token")]
        public string symbolsystemu {
            get {
                return this.symbolsystemuField;
            }
            set {
                this.symbolsystemuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nazwa-systemu", DataType="token")]
        public string nazwasystemu {
            get {
                return this.nazwasystemuField;
            }
            set {
                this.nazwasystemuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-czas-generacji")]
        public System.DateTime dataczasgeneracji {
            get {
                return this.dataczasgeneracjiField;
            }
            set {
                this.dataczasgeneracjiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataczasgeneracjiSpecified {
            get {
                return this.dataczasgeneracjiFieldSpecified;
            }
            set {
                this.dataczasgeneracjiFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-raportu-od", DataType="date")]
        public System.DateTime dataraportuod {
            get {
                return this.dataraportuodField;
            }
            set {
                this.dataraportuodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("data-raportu-do", DataType="date")]
        public System.DateTime dataraportudo {
            get {
                return this.dataraportudoField;
            }
            set {
                this.dataraportudoField = value;
            }
        }
        
        /// <remarks/>
        public string stopka {
            get {
                return this.stopkaField;
            }
            set {
                this.stopkaField = value;
            }
        }
        
        /// <remarks/>
        public string komentarz {
            get {
                return this.komentarzField;
            }
            set {
                this.komentarzField = value;
            }
        }
    }
}
