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
    public class Dok2DokDokumentOznaczeniaJPKVAT {
        
        private string typDokumentuField;
        
        private int gTU_01Field;
        
        private bool gTU_01FieldSpecified;
        
        private int gTU_02Field;
        
        private bool gTU_02FieldSpecified;
        
        private int gTU_03Field;
        
        private bool gTU_03FieldSpecified;
        
        private int gTU_04Field;
        
        private bool gTU_04FieldSpecified;
        
        private int gTU_05Field;
        
        private bool gTU_05FieldSpecified;
        
        private int gTU_06Field;
        
        private bool gTU_06FieldSpecified;
        
        private int gTU_07Field;
        
        private bool gTU_07FieldSpecified;
        
        private int gTU_08Field;
        
        private bool gTU_08FieldSpecified;
        
        private int gTU_09Field;
        
        private bool gTU_09FieldSpecified;
        
        private int gTU_10Field;
        
        private bool gTU_10FieldSpecified;
        
        private int gTU_11Field;
        
        private bool gTU_11FieldSpecified;
        
        private int gTU_12Field;
        
        private bool gTU_12FieldSpecified;
        
        private int gTU_13Field;
        
        private bool gTU_13FieldSpecified;
        
        private int swField;
        
        private bool swFieldSpecified;
        
        private int eeField;
        
        private bool eeFieldSpecified;
        
        private int tpField;
        
        private bool tpFieldSpecified;
        
        private int tT_WNTField;
        
        private bool tT_WNTFieldSpecified;
        
        private int tT_DField;
        
        private bool tT_DFieldSpecified;
        
        private int mR_TField;
        
        private bool mR_TFieldSpecified;
        
        private int mR_UZField;
        
        private bool mR_UZFieldSpecified;
        
        private int i_42Field;
        
        private bool i_42FieldSpecified;
        
        private int i_63Field;
        
        private bool i_63FieldSpecified;
        
        private int b_SPVField;
        
        private bool b_SPVFieldSpecified;
        
        private int b_SPV_DOSTAWAField;
        
        private bool b_SPV_DOSTAWAFieldSpecified;
        
        private int b_MPV_PROWIZJAField;
        
        private bool b_MPV_PROWIZJAFieldSpecified;
        
        private int mPPField;
        
        private bool mPPFieldSpecified;

        /// <remarks/>
        public string TypDokumentu {
            get {
                return this.typDokumentuField;
            }
            set {
                this.typDokumentuField = value;
            }
        }
        
        /// <remarks/>
        public int GTU_01 {
            get {
                return this.gTU_01Field;
            }
            set {
                this.gTU_01Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_01Specified {
            get {
                return this.gTU_01FieldSpecified;
            }
            set {
                this.gTU_01FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_02 {
            get {
                return this.gTU_02Field;
            }
            set {
                this.gTU_02Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_02Specified {
            get {
                return this.gTU_02FieldSpecified;
            }
            set {
                this.gTU_02FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_03 {
            get {
                return this.gTU_03Field;
            }
            set {
                this.gTU_03Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_03Specified {
            get {
                return this.gTU_03FieldSpecified;
            }
            set {
                this.gTU_03FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_04 {
            get {
                return this.gTU_04Field;
            }
            set {
                this.gTU_04Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_04Specified {
            get {
                return this.gTU_04FieldSpecified;
            }
            set {
                this.gTU_04FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_05 {
            get {
                return this.gTU_05Field;
            }
            set {
                this.gTU_05Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_05Specified {
            get {
                return this.gTU_05FieldSpecified;
            }
            set {
                this.gTU_05FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_06 {
            get {
                return this.gTU_06Field;
            }
            set {
                this.gTU_06Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_06Specified {
            get {
                return this.gTU_06FieldSpecified;
            }
            set {
                this.gTU_06FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_07 {
            get {
                return this.gTU_07Field;
            }
            set {
                this.gTU_07Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_07Specified {
            get {
                return this.gTU_07FieldSpecified;
            }
            set {
                this.gTU_07FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_08 {
            get {
                return this.gTU_08Field;
            }
            set {
                this.gTU_08Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_08Specified {
            get {
                return this.gTU_08FieldSpecified;
            }
            set {
                this.gTU_08FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_09 {
            get {
                return this.gTU_09Field;
            }
            set {
                this.gTU_09Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_09Specified {
            get {
                return this.gTU_09FieldSpecified;
            }
            set {
                this.gTU_09FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_10 {
            get {
                return this.gTU_10Field;
            }
            set {
                this.gTU_10Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_10Specified {
            get {
                return this.gTU_10FieldSpecified;
            }
            set {
                this.gTU_10FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_11 {
            get {
                return this.gTU_11Field;
            }
            set {
                this.gTU_11Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_11Specified {
            get {
                return this.gTU_11FieldSpecified;
            }
            set {
                this.gTU_11FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_12 {
            get {
                return this.gTU_12Field;
            }
            set {
                this.gTU_12Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_12Specified {
            get {
                return this.gTU_12FieldSpecified;
            }
            set {
                this.gTU_12FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int GTU_13 {
            get {
                return this.gTU_13Field;
            }
            set {
                this.gTU_13Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTU_13Specified {
            get {
                return this.gTU_13FieldSpecified;
            }
            set {
                this.gTU_13FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int SW {
            get {
                return this.swField;
            }
            set {
                this.swField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SWSpecified {
            get {
                return this.swFieldSpecified;
            }
            set {
                this.swFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int EE {
            get {
                return this.eeField;
            }
            set {
                this.eeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EESpecified {
            get {
                return this.eeFieldSpecified;
            }
            set {
                this.eeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int TP {
            get {
                return this.tpField;
            }
            set {
                this.tpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TPSpecified {
            get {
                return this.tpFieldSpecified;
            }
            set {
                this.tpFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int TT_WNT {
            get {
                return this.tT_WNTField;
            }
            set {
                this.tT_WNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TT_WNTSpecified {
            get {
                return this.tT_WNTFieldSpecified;
            }
            set {
                this.tT_WNTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int TT_D {
            get {
                return this.tT_DField;
            }
            set {
                this.tT_DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TT_DSpecified {
            get {
                return this.tT_DFieldSpecified;
            }
            set {
                this.tT_DFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int MR_T {
            get {
                return this.mR_TField;
            }
            set {
                this.mR_TField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MR_TSpecified {
            get {
                return this.mR_TFieldSpecified;
            }
            set {
                this.mR_TFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int MR_UZ {
            get {
                return this.mR_UZField;
            }
            set {
                this.mR_UZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MR_UZSpecified {
            get {
                return this.mR_UZFieldSpecified;
            }
            set {
                this.mR_UZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int I_42 {
            get {
                return this.i_42Field;
            }
            set {
                this.i_42Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I_42Specified {
            get {
                return this.i_42FieldSpecified;
            }
            set {
                this.i_42FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int I_63 {
            get {
                return this.i_63Field;
            }
            set {
                this.i_63Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I_63Specified {
            get {
                return this.i_63FieldSpecified;
            }
            set {
                this.i_63FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int B_SPV {
            get {
                return this.b_SPVField;
            }
            set {
                this.b_SPVField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool B_SPVSpecified {
            get {
                return this.b_SPVFieldSpecified;
            }
            set {
                this.b_SPVFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int B_SPV_DOSTAWA {
            get {
                return this.b_SPV_DOSTAWAField;
            }
            set {
                this.b_SPV_DOSTAWAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool B_SPV_DOSTAWASpecified {
            get {
                return this.b_SPV_DOSTAWAFieldSpecified;
            }
            set {
                this.b_SPV_DOSTAWAFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int B_MPV_PROWIZJA {
            get {
                return this.b_MPV_PROWIZJAField;
            }
            set {
                this.b_MPV_PROWIZJAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool B_MPV_PROWIZJASpecified {
            get {
                return this.b_MPV_PROWIZJAFieldSpecified;
            }
            set {
                this.b_MPV_PROWIZJAFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int MPP {
            get {
                return this.mPPField;
            }
            set {
                this.mPPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MPPSpecified {
            get {
                return this.mPPFieldSpecified;
            }
            set {
                this.mPPFieldSpecified = value;
            }
        }
    }
}
