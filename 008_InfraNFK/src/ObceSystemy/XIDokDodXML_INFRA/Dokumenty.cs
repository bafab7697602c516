namespace Infra.NFK.ObceSystemy.XIDokDodXML_INFRA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://infra.pl/Infra/ERP/XIDokDod_1-0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://infra.pl/Infra/ERP/XIDokDod_1-0", IsNullable = false)]
    public class Dokumenty
    {

        private TRodzajDokumentow rodzajDokumentowField;

        private int nrSystemuField;

        private DokumentyDokument[] dokumentField;

        private string rodzajDokumentuField;

        public Dokumenty()
        {
            this.rodzajDokumentuField = "XIDokDod_1-0";
        }

        public TRodzajDokumentow RodzajDokumentow
        {
            get
            {
                return this.rodzajDokumentowField;
            }
            set
            {
                this.rodzajDokumentowField = value;
            }
        }

        public int NrSystemu
        {
            get
            {
                return this.nrSystemuField;
            }
            set
            {
                this.nrSystemuField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Dokument")]
        public DokumentyDokument[] Dokument
        {
            get
            {
                return this.dokumentField;
            }
            set
            {
                this.dokumentField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RodzajDokumentu
        {
            get
            {
                return this.rodzajDokumentuField;
            }
            set
            {
                this.rodzajDokumentuField = value;
            }
        }
    }
}
