namespace Infra.NFK.ObceSystemy.Reset
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Dok2DokDokumentStawkiVat {
        
        private string odwrotneObciazenieField;
        
        private string dokWalVatPLNField;
        
        private string podstawaField;
        
        private Dok2DokDokumentStawkiVatStawkaVat[] stawkaVatField;

        /// <remarks/>
        public string OdwrotneObciazenie {
            get {
                return this.odwrotneObciazenieField;
            }
            set {
                this.odwrotneObciazenieField = value;
            }
        }
        
        /// <remarks/>
        public string DokWalVatPLN {
            get {
                return this.dokWalVatPLNField;
            }
            set {
                this.dokWalVatPLNField = value;
            }
        }
        
        /// <remarks/>
        public string Podstawa {
            get {
                return this.podstawaField;
            }
            set {
                this.podstawaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("StawkaVat")]
        public Dok2DokDokumentStawkiVatStawkaVat[] StawkaVat {
            get {
                return this.stawkaVatField;
            }
            set {
                this.stawkaVatField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Dok2DokDokumentStawkiVatStawkaVat {
        
        private string stawkaField;
        
        private decimal nettoField;
        
        private decimal vatField;
        
        private decimal bruttoField;

        /// <remarks/>
        public string Stawka {
            get {
                return this.stawkaField;
            }
            set {
                this.stawkaField = value;
            }
        }
        
        /// <remarks/>
        public decimal Netto {
            get {
                return this.nettoField;
            }
            set {
                this.nettoField = value;
            }
        }
        
        /// <remarks/>
        public decimal Vat {
            get {
                return this.vatField;
            }
            set {
                this.vatField = value;
            }
        }
        
        /// <remarks/>
        public decimal Brutto {
            get {
                return this.bruttoField;
            }
            set {
                this.bruttoField = value;
            }
        }
    }
}
