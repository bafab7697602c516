namespace Infra.NFK.CAS.Bestia
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class t_FInf
    {

        private t_Okres okresField;

        private t_JednostkaSprawozdania jednostkaField;

        private t_Naglowek naglowekField;

        private t_FInfPozycja[] wyciagDanychField;

        private t_FInfSzczegoly szczegolyField;

        private string idField;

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

        public t_JednostkaSprawozdania Jednostka
        {
            get
            {
                return this.jednostkaField;
            }
            set
            {
                this.jednostkaField = value;
            }
        }

        public t_Naglowek Naglowek
        {
            get
            {
                return this.naglowekField;
            }
            set
            {
                this.naglowekField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable = false)]
        public t_FInfPozycja[] WyciagDanych
        {
            get
            {
                return this.wyciagDanychField;
            }
            set
            {
                this.wyciagDanychField = value;
            }
        }

        public t_FInfSzczegoly Szczegoly
        {
            get
            {
                return this.szczegolyField;
            }
            set
            {
                this.szczegolyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class t_FInfPozycja
    {

        private string symbolField;

        private decimal zField;

        private bool zFieldSpecified;

        private string uwagiField;

        public string Symbol
        {
            get
            {
                return this.symbolField;
            }
            set
            {
                this.symbolField = value;
            }
        }

        public decimal Z
        {
            get
            {
                return this.zField;
            }
            set
            {
                this.zField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZSpecified
        {
            get
            {
                return this.zFieldSpecified;
            }
            set
            {
                this.zFieldSpecified = value;
            }
        }

        public string Uwagi
        {
            get
            {
                return this.uwagiField;
            }
            set
            {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class t_SprawozdanieFinansowe
    {

        private t_Okres okresField;

        private t_JednostkaSprawozdania jednostkaField;

        private t_Naglowek naglowekField;

        private t_SprawozdanieFinansowePozycja[] pozycjeField;

        private string idField;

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

        public t_JednostkaSprawozdania Jednostka
        {
            get
            {
                return this.jednostkaField;
            }
            set
            {
                this.jednostkaField = value;
            }
        }

        public t_Naglowek Naglowek
        {
            get
            {
                return this.naglowekField;
            }
            set
            {
                this.naglowekField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable = false)]
        public t_SprawozdanieFinansowePozycja[] Pozycje
        {
            get
            {
                return this.pozycjeField;
            }
            set
            {
                this.pozycjeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class t_SprawozdanieFinansowePozycja
    {

        private string symbolNadrzednyField;

        private string symbolField;

        private string opisField;

        private decimal pField;

        private bool pFieldSpecified;

        private decimal bField;

        private bool bFieldSpecified;

        private string uwagiField;

        public string SymbolNadrzedny
        {
            get
            {
                return this.symbolNadrzednyField;
            }
            set
            {
                this.symbolNadrzednyField = value;
            }
        }

        public string Symbol
        {
            get
            {
                return this.symbolField;
            }
            set
            {
                this.symbolField = value;
            }
        }

        public string Opis
        {
            get
            {
                return this.opisField;
            }
            set
            {
                this.opisField = value;
            }
        }

        public decimal P
        {
            get
            {
                return this.pField;
            }
            set
            {
                this.pField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified
        {
            get
            {
                return this.pFieldSpecified;
            }
            set
            {
                this.pFieldSpecified = value;
            }
        }

        public decimal B
        {
            get
            {
                return this.bField;
            }
            set
            {
                this.bField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BSpecified
        {
            get
            {
                return this.bFieldSpecified;
            }
            set
            {
                this.bFieldSpecified = value;
            }
        }

        public string Uwagi
        {
            get
            {
                return this.uwagiField;
            }
            set
            {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class t_Bilans
    {

        private t_Okres okresField;

        private t_JednostkaSprawozdania jednostkaField;

        private t_Naglowek naglowekField;

        private t_BilansPozycja[] aktywaField;

        private t_BilansPozycja1[] pasywaField;

        private string idField;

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

        public t_JednostkaSprawozdania Jednostka
        {
            get
            {
                return this.jednostkaField;
            }
            set
            {
                this.jednostkaField = value;
            }
        }

        public t_Naglowek Naglowek
        {
            get
            {
                return this.naglowekField;
            }
            set
            {
                this.naglowekField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable = false)]
        public t_BilansPozycja[] Aktywa
        {
            get
            {
                return this.aktywaField;
            }
            set
            {
                this.aktywaField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Pozycja", IsNullable = false)]
        public t_BilansPozycja1[] Pasywa
        {
            get
            {
                return this.pasywaField;
            }
            set
            {
                this.pasywaField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class t_BilansPozycja
    {

        private string symbolNadrzednyField;

        private string symbolField;

        private string opisField;

        private decimal pField;

        private bool pFieldSpecified;

        private decimal kField;

        private bool kFieldSpecified;

        private string uwagiField;

        public string SymbolNadrzedny
        {
            get
            {
                return this.symbolNadrzednyField;
            }
            set
            {
                this.symbolNadrzednyField = value;
            }
        }

        public string Symbol
        {
            get
            {
                return this.symbolField;
            }
            set
            {
                this.symbolField = value;
            }
        }

        public string Opis
        {
            get
            {
                return this.opisField;
            }
            set
            {
                this.opisField = value;
            }
        }

        public decimal P
        {
            get
            {
                return this.pField;
            }
            set
            {
                this.pField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified
        {
            get
            {
                return this.pFieldSpecified;
            }
            set
            {
                this.pFieldSpecified = value;
            }
        }

        public decimal K
        {
            get
            {
                return this.kField;
            }
            set
            {
                this.kField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KSpecified
        {
            get
            {
                return this.kFieldSpecified;
            }
            set
            {
                this.kFieldSpecified = value;
            }
        }

        public string Uwagi
        {
            get
            {
                return this.uwagiField;
            }
            set
            {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class t_BilansPozycja1
    {

        private string symbolNadrzednyField;

        private string symbolField;

        private string opisField;

        private decimal pField;

        private bool pFieldSpecified;

        private decimal kField;

        private bool kFieldSpecified;

        private string uwagiField;

        public string SymbolNadrzedny
        {
            get
            {
                return this.symbolNadrzednyField;
            }
            set
            {
                this.symbolNadrzednyField = value;
            }
        }

        public string Symbol
        {
            get
            {
                return this.symbolField;
            }
            set
            {
                this.symbolField = value;
            }
        }

        public string Opis
        {
            get
            {
                return this.opisField;
            }
            set
            {
                this.opisField = value;
            }
        }

        public decimal P
        {
            get
            {
                return this.pField;
            }
            set
            {
                this.pField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified
        {
            get
            {
                return this.pFieldSpecified;
            }
            set
            {
                this.pFieldSpecified = value;
            }
        }

        public decimal K
        {
            get
            {
                return this.kField;
            }
            set
            {
                this.kField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KSpecified
        {
            get
            {
                return this.kFieldSpecified;
            }
            set
            {
                this.kFieldSpecified = value;
            }
        }

        public string Uwagi
        {
            get
            {
                return this.uwagiField;
            }
            set
            {
                this.uwagiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class t_Jednostka
    {

        private string nazwaField;

        private t_JednostkaTyp typField;

        private string symbolField;

        private string regonField;

        private string wkField;

        private string pkField;

        private string gkField;

        private string gtField;

        private string ptField;

        private string kodMSWiAField;

        private t_JednostkaSprawozdania1 sprawozdaniaField;

        private SignatureType[] podpisyField;

        public string Nazwa
        {
            get
            {
                return this.nazwaField;
            }
            set
            {
                this.nazwaField = value;
            }
        }

        public t_JednostkaTyp Typ
        {
            get
            {
                return this.typField;
            }
            set
            {
                this.typField = value;
            }
        }

        public string Symbol
        {
            get
            {
                return this.symbolField;
            }
            set
            {
                this.symbolField = value;
            }
        }

        public string Regon
        {
            get
            {
                return this.regonField;
            }
            set
            {
                this.regonField = value;
            }
        }

        public string WK
        {
            get
            {
                return this.wkField;
            }
            set
            {
                this.wkField = value;
            }
        }

        public string PK
        {
            get
            {
                return this.pkField;
            }
            set
            {
                this.pkField = value;
            }
        }

        public string GK
        {
            get
            {
                return this.gkField;
            }
            set
            {
                this.gkField = value;
            }
        }

        public string GT
        {
            get
            {
                return this.gtField;
            }
            set
            {
                this.gtField = value;
            }
        }

        public string PT
        {
            get
            {
                return this.ptField;
            }
            set
            {
                this.ptField = value;
            }
        }

        public string KodMSWiA
        {
            get
            {
                return this.kodMSWiAField;
            }
            set
            {
                this.kodMSWiAField = value;
            }
        }

        public t_JednostkaSprawozdania1 Sprawozdania
        {
            get
            {
                return this.sprawozdaniaField;
            }
            set
            {
                this.sprawozdaniaField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Signature", Namespace = "http://www.w3.org/2000/09/xmldsig#", IsNullable = false)]
        public SignatureType[] Podpisy
        {
            get
            {
                return this.podpisyField;
            }
            set
            {
                this.podpisyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class t_JednostkaSprawozdania1
    {

        private t_Bilans[] bJedField;

        private t_Bilans[] bSkonField;

        private t_Bilans[] bWykField;

        private t_SprawozdanieFinansowe[] fRzsField;

        private t_SprawozdanieFinansowe[] fZzfField;

        private t_FInf[] fInfField;

        private t_Rb27S[] rb27sField;

        private t_Rb27ZZ[] rb27ZZField;

        private t_Rb28S[] rb28sField;

        private t_Rb30[] rb30Field;

        private t_Rb31[] rb31Field;

        private t_Rb32[] rb32Field;

        private t_Rb33[] rb33Field;

        private t_Rb34[] rb34Field;

        private t_Rb50D[] rb50DField;

        private t_Rb50W[] rb50WField;

        private t_RbN[] rbNField;

        private t_RbUN[] rbUNField;

        private t_RbNDS[] rbNDSField;

        private t_RbPDP[] rbPDPField;

        private t_RbZ[] rbZField;

        private t_RbUZ[] rbUZField;

        private t_RbST[] rbSTField;

        private t_RbZN[] rbZNField;

        private t_Rb30s[] rb30sField;

        private t_Rb34s[] rb34sField;

        private t_Rb28NWS[] rb28nwsField;

        private t_SP1[] sP1Field;

        private SignatureType[] signatureField;

        [System.Xml.Serialization.XmlElementAttribute("B-Jed")]
        public t_Bilans[] BJed
        {
            get
            {
                return this.bJedField;
            }
            set
            {
                this.bJedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("B-Skon")]
        public t_Bilans[] BSkon
        {
            get
            {
                return this.bSkonField;
            }
            set
            {
                this.bSkonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("B-Wyk")]
        public t_Bilans[] BWyk
        {
            get
            {
                return this.bWykField;
            }
            set
            {
                this.bWykField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("F-Rzs")]
        public t_SprawozdanieFinansowe[] FRzs
        {
            get
            {
                return this.fRzsField;
            }
            set
            {
                this.fRzsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("F-Zzf")]
        public t_SprawozdanieFinansowe[] FZzf
        {
            get
            {
                return this.fZzfField;
            }
            set
            {
                this.fZzfField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("F-Inf")]
        public t_FInf[] FInf
        {
            get
            {
                return this.fInfField;
            }
            set
            {
                this.fInfField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-27s")]
        public t_Rb27S[] Rb27s
        {
            get
            {
                return this.rb27sField;
            }
            set
            {
                this.rb27sField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-27ZZ")]
        public t_Rb27ZZ[] Rb27ZZ
        {
            get
            {
                return this.rb27ZZField;
            }
            set
            {
                this.rb27ZZField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-28s")]
        public t_Rb28S[] Rb28s
        {
            get
            {
                return this.rb28sField;
            }
            set
            {
                this.rb28sField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-30")]
        public t_Rb30[] Rb30
        {
            get
            {
                return this.rb30Field;
            }
            set
            {
                this.rb30Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-31")]
        public t_Rb31[] Rb31
        {
            get
            {
                return this.rb31Field;
            }
            set
            {
                this.rb31Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-32")]
        public t_Rb32[] Rb32
        {
            get
            {
                return this.rb32Field;
            }
            set
            {
                this.rb32Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-33")]
        public t_Rb33[] Rb33
        {
            get
            {
                return this.rb33Field;
            }
            set
            {
                this.rb33Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-34")]
        public t_Rb34[] Rb34
        {
            get
            {
                return this.rb34Field;
            }
            set
            {
                this.rb34Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-50D")]
        public t_Rb50D[] Rb50D
        {
            get
            {
                return this.rb50DField;
            }
            set
            {
                this.rb50DField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-50W")]
        public t_Rb50W[] Rb50W
        {
            get
            {
                return this.rb50WField;
            }
            set
            {
                this.rb50WField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-N")]
        public t_RbN[] RbN
        {
            get
            {
                return this.rbNField;
            }
            set
            {
                this.rbNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-UN")]
        public t_RbUN[] RbUN
        {
            get
            {
                return this.rbUNField;
            }
            set
            {
                this.rbUNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-NDS")]
        public t_RbNDS[] RbNDS
        {
            get
            {
                return this.rbNDSField;
            }
            set
            {
                this.rbNDSField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-PDP")]
        public t_RbPDP[] RbPDP
        {
            get
            {
                return this.rbPDPField;
            }
            set
            {
                this.rbPDPField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-Z")]
        public t_RbZ[] RbZ
        {
            get
            {
                return this.rbZField;
            }
            set
            {
                this.rbZField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-UZ")]
        public t_RbUZ[] RbUZ
        {
            get
            {
                return this.rbUZField;
            }
            set
            {
                this.rbUZField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-ST")]
        public t_RbST[] RbST
        {
            get
            {
                return this.rbSTField;
            }
            set
            {
                this.rbSTField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-ZN")]
        public t_RbZN[] RbZN
        {
            get
            {
                return this.rbZNField;
            }
            set
            {
                this.rbZNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-30s")]
        public t_Rb30s[] Rb30s
        {
            get
            {
                return this.rb30sField;
            }
            set
            {
                this.rb30sField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-34s")]
        public t_Rb34s[] Rb34s
        {
            get
            {
                return this.rb34sField;
            }
            set
            {
                this.rb34sField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Rb-28nws")]
        public t_Rb28NWS[] Rb28nws
        {
            get
            {
                return this.rb28nwsField;
            }
            set
            {
                this.rb28nwsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("SP-1")]
        public t_SP1[] SP1
        {
            get
            {
                return this.sP1Field;
            }
            set
            {
                this.sP1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType[] Signature
        {
            get
            {
                return this.signatureField;
            }
            set
            {
                this.signatureField = value;
            }
        }
    }
}
