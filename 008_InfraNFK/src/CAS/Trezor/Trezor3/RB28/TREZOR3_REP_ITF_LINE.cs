namespace Infra.NFK.CAS.Trezor.Trezor3.RB28
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://trezor.mf.gov.pl/ReportsSchema")]
    [System.Xml.Serialization.XmlRootAttribute("TREZOR3_REP_ITF", Namespace = "http://trezor.mf.gov.pl/ReportsSchema", IsNullable = false)]
    public partial class TREZOR3_REP_ITFType
    {

        private TREZOR3_REP_ITF_LINEType tREZOR3_REP_ITF_LINEField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TREZOR3_REP_ITF_LINEType TREZOR3_REP_ITF_LINE
        {
            get
            {
                return this.tREZOR3_REP_ITF_LINEField;
            }
            set
            {
                this.tREZOR3_REP_ITF_LINEField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://trezor.mf.gov.pl/ReportsSchema")]
    public partial class TREZOR3_REP_ITF_LINEType
    {

        private string pROCESS_CODEField;

        private string pROCESS_STAGE_CODEField;

        private string eNTITY_TYPEField;

        private int eNTITY_IDField;

        private bool eNTITY_IDFieldSpecified;

        private string eNTITY_NAMEField;

        private int pARTField;

        private bool pARTFieldSpecified;

        private string sYMBOLField;

        private int yEARField;

        private bool yEARFieldSpecified;

        private string cUSTOM_VERSION_KEY_COMPONENTField;

        private string dESCRIPTIONField;

        private string cOMMENTSField;

        private string rEJECTION_COMMENTSField;

        private BALANCE_ROWType[] bALANCEField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PROCESS_CODE
        {
            get
            {
                return this.pROCESS_CODEField;
            }
            set
            {
                this.pROCESS_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PROCESS_STAGE_CODE
        {
            get
            {
                return this.pROCESS_STAGE_CODEField;
            }
            set
            {
                this.pROCESS_STAGE_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ENTITY_TYPE
        {
            get
            {
                return this.eNTITY_TYPEField;
            }
            set
            {
                this.eNTITY_TYPEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ENTITY_ID
        {
            get
            {
                return this.eNTITY_IDField;
            }
            set
            {
                this.eNTITY_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ENTITY_IDSpecified
        {
            get
            {
                return this.eNTITY_IDFieldSpecified;
            }
            set
            {
                this.eNTITY_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ENTITY_NAME
        {
            get
            {
                return this.eNTITY_NAMEField;
            }
            set
            {
                this.eNTITY_NAMEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int PART
        {
            get
            {
                return this.pARTField;
            }
            set
            {
                this.pARTField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PARTSpecified
        {
            get
            {
                return this.pARTFieldSpecified;
            }
            set
            {
                this.pARTFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SYMBOL
        {
            get
            {
                return this.sYMBOLField;
            }
            set
            {
                this.sYMBOLField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int YEAR
        {
            get
            {
                return this.yEARField;
            }
            set
            {
                this.yEARField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YEARSpecified
        {
            get
            {
                return this.yEARFieldSpecified;
            }
            set
            {
                this.yEARFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CUSTOM_VERSION_KEY_COMPONENT
        {
            get
            {
                return this.cUSTOM_VERSION_KEY_COMPONENTField;
            }
            set
            {
                this.cUSTOM_VERSION_KEY_COMPONENTField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DESCRIPTION
        {
            get
            {
                return this.dESCRIPTIONField;
            }
            set
            {
                this.dESCRIPTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMMENTS
        {
            get
            {
                return this.cOMMENTSField;
            }
            set
            {
                this.cOMMENTSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string REJECTION_COMMENTS
        {
            get
            {
                return this.rEJECTION_COMMENTSField;
            }
            set
            {
                this.rEJECTION_COMMENTSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BALANCE_ROW", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public BALANCE_ROWType[] BALANCE
        {
            get
            {
                return this.bALANCEField;
            }
            set
            {
                this.bALANCEField = value;
            }
        }
    }
}
