namespace Infra.NFK.CAS.Trezor.Trezor3.RB28
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://trezor.mf.gov.pl/ReportsSchema")]
    public partial class BALANCE_ROWType
    {

        private BALANCE_ROWTypeCHAPTER_CODE cHAPTER_CODEField;

        private BALANCE_ROWTypeUATTRIBUTE01 uATTRIBUTE01Field;

        private string aTTRIBUTE01Field;

        private string uATTRIBUTE02Field;

        private string uATTRIBUTE03Field;

        private string uATTRIBUTE04Field;

        private string uATTRIBUTE05Field;

        private string uATTRIBUTE06Field;

        private string uATTRIBUTE07Field;

        private decimal aMOUNT01Field;

        private bool aMOUNT01FieldSpecified;

        private decimal aMOUNT02Field;

        private bool aMOUNT02FieldSpecified;

        private decimal aMOUNT03Field;

        private bool aMOUNT03FieldSpecified;

        private decimal aMOUNT05Field;

        private bool aMOUNT05FieldSpecified;

        private decimal aMOUNT07Field;

        private bool aMOUNT07FieldSpecified;

        private decimal aMOUNT08Field;

        private bool aMOUNT08FieldSpecified;

        private decimal aMOUNT09Field;

        private bool aMOUNT09FieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BALANCE_ROWTypeCHAPTER_CODE CHAPTER_CODE
        {
            get
            {
                return this.cHAPTER_CODEField;
            }
            set
            {
                this.cHAPTER_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BALANCE_ROWTypeUATTRIBUTE01 UATTRIBUTE01
        {
            get
            {
                return this.uATTRIBUTE01Field;
            }
            set
            {
                this.uATTRIBUTE01Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ATTRIBUTE01
        {
            get
            {
                return this.aTTRIBUTE01Field;
            }
            set
            {
                this.aTTRIBUTE01Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UATTRIBUTE02
        {
            get
            {
                return this.uATTRIBUTE02Field;
            }
            set
            {
                this.uATTRIBUTE02Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UATTRIBUTE03
        {
            get
            {
                return this.uATTRIBUTE03Field;
            }
            set
            {
                this.uATTRIBUTE03Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UATTRIBUTE04
        {
            get
            {
                return this.uATTRIBUTE04Field;
            }
            set
            {
                this.uATTRIBUTE04Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UATTRIBUTE05
        {
            get
            {
                return this.uATTRIBUTE05Field;
            }
            set
            {
                this.uATTRIBUTE05Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UATTRIBUTE06
        {
            get
            {
                return this.uATTRIBUTE06Field;
            }
            set
            {
                this.uATTRIBUTE06Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UATTRIBUTE07
        {
            get
            {
                return this.uATTRIBUTE07Field;
            }
            set
            {
                this.uATTRIBUTE07Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal AMOUNT01
        {
            get
            {
                return this.aMOUNT01Field;
            }
            set
            {
                this.aMOUNT01Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AMOUNT01Specified
        {
            get
            {
                return this.aMOUNT01FieldSpecified;
            }
            set
            {
                this.aMOUNT01FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal AMOUNT02
        {
            get
            {
                return this.aMOUNT02Field;
            }
            set
            {
                this.aMOUNT02Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AMOUNT02Specified
        {
            get
            {
                return this.aMOUNT02FieldSpecified;
            }
            set
            {
                this.aMOUNT02FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal AMOUNT03
        {
            get
            {
                return this.aMOUNT03Field;
            }
            set
            {
                this.aMOUNT03Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AMOUNT03Specified
        {
            get
            {
                return this.aMOUNT03FieldSpecified;
            }
            set
            {
                this.aMOUNT03FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal AMOUNT05
        {
            get
            {
                return this.aMOUNT05Field;
            }
            set
            {
                this.aMOUNT05Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AMOUNT05Specified
        {
            get
            {
                return this.aMOUNT05FieldSpecified;
            }
            set
            {
                this.aMOUNT05FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal AMOUNT07
        {
            get
            {
                return this.aMOUNT07Field;
            }
            set
            {
                this.aMOUNT07Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AMOUNT07Specified
        {
            get
            {
                return this.aMOUNT07FieldSpecified;
            }
            set
            {
                this.aMOUNT07FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal AMOUNT08
        {
            get
            {
                return this.aMOUNT08Field;
            }
            set
            {
                this.aMOUNT08Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AMOUNT08Specified
        {
            get
            {
                return this.aMOUNT08FieldSpecified;
            }
            set
            {
                this.aMOUNT08FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal AMOUNT09
        {
            get
            {
                return this.aMOUNT09Field;
            }
            set
            {
                this.aMOUNT09Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AMOUNT09Specified
        {
            get
            {
                return this.aMOUNT09FieldSpecified;
            }
            set
            {
                this.aMOUNT09FieldSpecified = value;
            }
        }
    }
}
