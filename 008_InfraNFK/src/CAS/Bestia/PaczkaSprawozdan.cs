namespace Infra.NFK.CAS.Bestia
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class PaczkaSprawozdan
    {

        private t_Okres okresField;

        private t_Jednostka[] jednostkiField;

        private string wersjaField;

        /// <remarks/>
        public t_Okres Okres
        {
            get
            {
                return this.okresField;
            }
            set
            {
                this.okresField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Jednostka", IsNullable = false)]
        public t_Jednostka[] Jednostki
        {
            get
            {
                return this.jednostkiField;
            }
            set
            {
                this.jednostkiField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Wersja
        {
            get
            {
                return this.wersjaField;
            }
            set
            {
                this.wersjaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class t_Okres
    {

        private int rokField;

        private t_OkresTypOkresu typOkresuField;

        private int okresField;

        /// <remarks/>
        public int Rok
        {
            get
            {
                return this.rokField;
            }
            set
            {
                this.rokField = value;
            }
        }

        /// <remarks/>
        public t_OkresTypOkresu TypOkresu
        {
            get
            {
                return this.typOkresuField;
            }
            set
            {
                this.typOkresuField = value;
            }
        }

        /// <remarks/>
        public int Okres
        {
            get
            {
                return this.okresField;
            }
            set
            {
                this.okresField = value;
            }
        }
    }
}
