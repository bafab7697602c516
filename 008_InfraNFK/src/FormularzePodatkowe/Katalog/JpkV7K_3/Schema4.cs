namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7K_3 {
    using System.Xml.Serialization;
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/12/19/14089/")]
    public class JPKEwidencjaZakupWiersz {
        private string lpZakupuField;
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string LpZakupu {
            get {
                return this.lpZakupuField;
            }
            set {
                this.lpZakupuField = value;
            }
        }
        private string kodKrajuNadaniaTINField;
        public string KodKrajuNadaniaTIN {
            get {
                return this.kodKrajuNadaniaTINField;
            }
            set {
                this.kodKrajuNadaniaTINField = value;
            }
        }
        private string nrDostawcyField;
        public string NrDostawcy {
            get {
                return this.nrDostawcyField;
            }
            set {
                this.nrDostawcyField = value;
            }
        }
        private string nazwaDostawcyField;
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NazwaDostawcy {
            get {
                return this.nazwaDostawcyField;
            }
            set {
                this.nazwaDostawcyField = value;
            }
        }
        private string dowodZakupuField;
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string DowodZakupu {
            get {
                return this.dowodZakupuField;
            }
            set {
                this.dowodZakupuField = value;
            }
        }
        private System.DateTime dataZakupuField;
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataZakupu {
            get {
                return this.dataZakupuField;
            }
            set {
                this.dataZakupuField = value;
            }
        }
        private System.DateTime dataWplywuField;
        private bool dataWplywuFieldSpecified;
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataWplywu {
            get {
                return this.dataWplywuField;
            }
            set {
                this.dataWplywuField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataWplywuSpecified {
            get {
                return this.dataWplywuFieldSpecified;
            }
            set {
                this.dataWplywuFieldSpecified = value;
            }
        }
        private object itemField;
        private ItemChoiceType2 itemElementNameField;
        [System.Xml.Serialization.XmlElementAttribute("BFK", typeof(sbyte))]
        [System.Xml.Serialization.XmlElementAttribute("DI", typeof(sbyte))]
        [System.Xml.Serialization.XmlElementAttribute("NrKSeF", typeof(string), DataType="token")]
        [System.Xml.Serialization.XmlElementAttribute("OFF", typeof(sbyte))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType2 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        private TDowoduZakupu dokumentZakupuField;
        private bool dokumentZakupuFieldSpecified;
        public TDowoduZakupu DokumentZakupu {
            get {
                return this.dokumentZakupuField;
            }
            set {
                this.dokumentZakupuField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DokumentZakupuSpecified {
            get {
                return this.dokumentZakupuFieldSpecified;
            }
            set {
                this.dokumentZakupuFieldSpecified = value;
            }
        }
        private sbyte iMPField;
        private bool iMPFieldSpecified;
        public sbyte IMP {
            get {
                return this.iMPField;
            }
            set {
                this.iMPField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IMPSpecified {
            get {
                return this.iMPFieldSpecified;
            }
            set {
                this.iMPFieldSpecified = value;
            }
        }
        private decimal k_40Field;
        private bool k_40FieldSpecified;
        public decimal K_40 {
            get {
                return this.k_40Field;
            }
            set {
                this.k_40Field = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool K_40Specified {
            get {
                return this.k_40FieldSpecified;
            }
            set {
                this.k_40FieldSpecified = value;
            }
        }
        private decimal k_41Field;
        private bool k_41FieldSpecified;
        public decimal K_41 {
            get {
                return this.k_41Field;
            }
            set {
                this.k_41Field = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool K_41Specified {
            get {
                return this.k_41FieldSpecified;
            }
            set {
                this.k_41FieldSpecified = value;
            }
        }
        private decimal k_42Field;
        private bool k_42FieldSpecified;
        public decimal K_42 {
            get {
                return this.k_42Field;
            }
            set {
                this.k_42Field = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool K_42Specified {
            get {
                return this.k_42FieldSpecified;
            }
            set {
                this.k_42FieldSpecified = value;
            }
        }
        private decimal k_43Field;
        private bool k_43FieldSpecified;
        public decimal K_43 {
            get {
                return this.k_43Field;
            }
            set {
                this.k_43Field = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool K_43Specified {
            get {
                return this.k_43FieldSpecified;
            }
            set {
                this.k_43FieldSpecified = value;
            }
        }
        private decimal k_44Field;
        private bool k_44FieldSpecified;
        public decimal K_44 {
            get {
                return this.k_44Field;
            }
            set {
                this.k_44Field = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool K_44Specified {
            get {
                return this.k_44FieldSpecified;
            }
            set {
                this.k_44FieldSpecified = value;
            }
        }
        private decimal k_45Field;
        private bool k_45FieldSpecified;
        public decimal K_45 {
            get {
                return this.k_45Field;
            }
            set {
                this.k_45Field = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool K_45Specified {
            get {
                return this.k_45FieldSpecified;
            }
            set {
                this.k_45FieldSpecified = value;
            }
        }
        private decimal k_46Field;
        private bool k_46FieldSpecified;
        public decimal K_46 {
            get {
                return this.k_46Field;
            }
            set {
                this.k_46Field = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool K_46Specified {
            get {
                return this.k_46FieldSpecified;
            }
            set {
                this.k_46FieldSpecified = value;
            }
        }
        private decimal k_47Field;
        private bool k_47FieldSpecified;
        public decimal K_47 {
            get {
                return this.k_47Field;
            }
            set {
                this.k_47Field = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool K_47Specified {
            get {
                return this.k_47FieldSpecified;
            }
            set {
                this.k_47FieldSpecified = value;
            }
        }
        private decimal zakupVAT_MarzaField;
        private bool zakupVAT_MarzaFieldSpecified;
        public decimal ZakupVAT_Marza {
            get {
                return this.zakupVAT_MarzaField;
            }
            set {
                this.zakupVAT_MarzaField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZakupVAT_MarzaSpecified {
            get {
                return this.zakupVAT_MarzaFieldSpecified;
            }
            set {
                this.zakupVAT_MarzaFieldSpecified = value;
            }
        }
    }
}
namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7K_3 {
    using System.Xml.Serialization;
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/12/19/14089/")]
    public class JPKEwidencjaZakupCtrl {
        private string liczbaWierszyZakupowField;
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string LiczbaWierszyZakupow {
            get {
                return this.liczbaWierszyZakupowField;
            }
            set {
                this.liczbaWierszyZakupowField = value;
            }
        }
        private decimal podatekNaliczonyField;
        public decimal PodatekNaliczony {
            get {
                return this.podatekNaliczonyField;
            }
            set {
                this.podatekNaliczonyField = value;
            }
        }
    }
}
