using System;
using System.Data;
using System.Diagnostics;
using System.CodeDom.Compiler;
using Infra.NFK.GeneratorPK;


namespace Infra.NFK.GeneratorPK {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSSchematyGenPKWykonanie")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSSchematyGenPKWykonanie : DataSet
    {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PowiazPodstPismaRow : DataRow
        {
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SymbolDok {
                get {
                    try {
                        return ((string)(this[this.tablePowiazPodstPisma.SymbolDokColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SymbolDok\' in table \'PowiazPodstPisma\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePowiazPodstPisma.SymbolDokColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int NrDok {
                get {
                    try {
                        return ((int)(this[this.tablePowiazPodstPisma.NrDokColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NrDok\' in table \'PowiazPodstPisma\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePowiazPodstPisma.NrDokColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int NrKol {
                get {
                    try {
                        return ((int)(this[this.tablePowiazPodstPisma.NrKolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NrKol\' in table \'PowiazPodstPisma\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePowiazPodstPisma.NrKolColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PodstawaRow PodstawaRow {
                get {
                    return ((PodstawaRow)(this.GetParentRow(this.Table.ParentRelations["Podstawa_PowiazPodstPisma"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["Podstawa_PowiazPodstPisma"]);
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsKwotaNull() {
                return this.IsNull(this.tablePowiazPodstPisma.KwotaColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetKwotaNull() {
                this[this.tablePowiazPodstPisma.KwotaColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOkresONull() {
                return this.IsNull(this.tablePowiazPodstPisma.OkresOColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOkresONull() {
                this[this.tablePowiazPodstPisma.OkresOColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsGrupaDokNull() {
                return this.IsNull(this.tablePowiazPodstPisma.GrupaDokColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetGrupaDokNull() {
                this[this.tablePowiazPodstPisma.GrupaDokColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSymbolDokNull() {
                return this.IsNull(this.tablePowiazPodstPisma.SymbolDokColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSymbolDokNull() {
                this[this.tablePowiazPodstPisma.SymbolDokColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNrDokNull() {
                return this.IsNull(this.tablePowiazPodstPisma.NrDokColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNrDokNull() {
                this[this.tablePowiazPodstPisma.NrDokColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNrKolNull() {
                return this.IsNull(this.tablePowiazPodstPisma.NrKolColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNrKolNull() {
                this[this.tablePowiazPodstPisma.NrKolColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class PowiazDocelDekretRow : DataRow
        {
            private PowiazDocelDekretDataTable tablePowiazDocelDekret;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PowiazDocelDekretRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tablePowiazDocelDekret = ((PowiazDocelDekretDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IdPodstawy {
                get {
                    return ((int)(this[this.tablePowiazDocelDekret.IdPodstawyColumn]));
                }
                set {
                    this[this.tablePowiazDocelDekret.IdPodstawyColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Lp {
                get {
                    return ((int)(this[this.tablePowiazDocelDekret.LpColumn]));
                }
                set {
                    this[this.tablePowiazDocelDekret.LpColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IdDocelowe {
                get {
                    return ((int)(this[this.tablePowiazDocelDekret.IdDoceloweColumn]));
                }
                set {
                    this[this.tablePowiazDocelDekret.IdDoceloweColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal KwotaDocelowa {
                get {
                    try {
                        return ((decimal)(this[this.tablePowiazDocelDekret.KwotaDocelowaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaDocelowa\' in table \'PowiazDocelDekret\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePowiazDocelDekret.KwotaDocelowaColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal KwotaWalDocelowa {
                get {
                    try {
                        return ((decimal)(this[this.tablePowiazDocelDekret.KwotaWalDocelowaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaWalDocelowa\' in table \'PowiazDocelDekret\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePowiazDocelDekret.KwotaWalDocelowaColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SyWal {
                get {
                    if ((this.IsSyWalNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tablePowiazDocelDekret.SyWalColumn]));
                    }
                }
                set {
                    this[this.tablePowiazDocelDekret.SyWalColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DoceloweRow DoceloweRow {
                get {
                    return ((DoceloweRow)(this.GetParentRow(this.Table.ParentRelations["Docelowe_PowiazDocelDekret"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["Docelowe_PowiazDocelDekret"]);
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsKwotaDocelowaNull() {
                return this.IsNull(this.tablePowiazDocelDekret.KwotaDocelowaColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetKwotaDocelowaNull() {
                this[this.tablePowiazDocelDekret.KwotaDocelowaColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsKwotaWalDocelowaNull() {
                return this.IsNull(this.tablePowiazDocelDekret.KwotaWalDocelowaColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetKwotaWalDocelowaNull() {
                this[this.tablePowiazDocelDekret.KwotaWalDocelowaColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSyWalNull() {
                return this.IsNull(this.tablePowiazDocelDekret.SyWalColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSyWalNull() {
                this[this.tablePowiazDocelDekret.SyWalColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FKDekretySchematuRow : DataRow
        {
            private FKDekretySchematuDataTable tableFKDekretySchematu;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal FKDekretySchematuRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableFKDekretySchematu = ((FKDekretySchematuDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PKSymbol {
                get {
                    return ((string)(this[this.tableFKDekretySchematu.PKSymbolColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.PKSymbolColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int NrPozycjiSchematu {
                get {
                    return ((int)(this[this.tableFKDekretySchematu.NrPozycjiSchematuColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.NrPozycjiSchematuColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int NrDekretuSchematu {
                get {
                    return ((int)(this[this.tableFKDekretySchematu.NrDekretuSchematuColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.NrDekretuSchematuColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Lp {
                get {
                    return ((int)(this[this.tableFKDekretySchematu.LpColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.LpColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IdPodstawy {
                get {
                    return ((int)(this[this.tableFKDekretySchematu.IdPodstawyColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.IdPodstawyColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IdDocelowe {
                get {
                    try {
                        return ((int)(this[this.tableFKDekretySchematu.IdDoceloweColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdDocelowe\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.IdDoceloweColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int OkresO {
                get {
                    try {
                        return ((int)(this[this.tableFKDekretySchematu.OkresOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OkresO\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.OkresOColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short Rok {
                get {
                    return ((short)(this[this.tableFKDekretySchematu.RokColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.RokColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short Mies {
                get {
                    return ((short)(this[this.tableFKDekretySchematu.MiesColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.MiesColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DowodNr {
                get {
                    return ((string)(this[this.tableFKDekretySchematu.DowodNrColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.DowodNrColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short DokLp {
                get {
                    try {
                        return ((short)(this[this.tableFKDekretySchematu.DokLpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DokLp\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.DokLpColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int DekretLpDz {
                get {
                    return ((int)(this[this.tableFKDekretySchematu.DekretLpDzColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.DekretLpDzColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DekretDokNr {
                get {
                    return ((string)(this[this.tableFKDekretySchematu.DekretDokNrColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.DekretDokNrColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime DekretDokDtWys {
                get {
                    return ((global::System.DateTime)(this[this.tableFKDekretySchematu.DekretDokDtWysColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.DekretDokDtWysColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DekretTresc {
                get {
                    return ((string)(this[this.tableFKDekretySchematu.DekretTrescColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.DekretTrescColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DekretOpis {
                get {
                    return ((string)(this[this.tableFKDekretySchematu.DekretOpisColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.DekretOpisColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string KontoWN {
                get {
                    try {
                        return ((string)(this[this.tableFKDekretySchematu.KontoWNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KontoWN\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.KontoWNColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal DekretKwotaWN {
                get {
                    return ((decimal)(this[this.tableFKDekretySchematu.DekretKwotaWNColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.DekretKwotaWNColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string KontoMA {
                get {
                    try {
                        return ((string)(this[this.tableFKDekretySchematu.KontoMAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KontoMA\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.KontoMAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal DekretKwotaMA {
                get {
                    return ((decimal)(this[this.tableFKDekretySchematu.DekretKwotaMAColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.DekretKwotaMAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DekretySySchematu {
                get {
                    try {
                        return ((string)(this[this.tableFKDekretySchematu.DekretySySchematuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DekretySySchematu\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.DekretySySchematuColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PodatekWN {
                get {
                    return ((string)(this[this.tableFKDekretySchematu.PodatekWNColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.PodatekWNColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime DataZobPodWN {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableFKDekretySchematu.DataZobPodWNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataZobPodWN\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.DataZobPodWNColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PodatekMA {
                get {
                    return ((string)(this[this.tableFKDekretySchematu.PodatekMAColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.PodatekMAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public System.DateTime DataZobPodMA {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableFKDekretySchematu.DataZobPodMAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataZobPodMA\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.DataZobPodMAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RKursowaWN {
                get {
                    return ((string)(this[this.tableFKDekretySchematu.RKursowaWNColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.RKursowaWNColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RKursowaMA {
                get {
                    return ((string)(this[this.tableFKDekretySchematu.RKursowaMAColumn]));
                }
                set {
                    this[this.tableFKDekretySchematu.RKursowaMAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SyWalWN {
                get {
                    try {
                        return ((string)(this[this.tableFKDekretySchematu.SyWalWNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SyWalWN\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.SyWalWNColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SyWalMA {
                get {
                    try {
                        return ((string)(this[this.tableFKDekretySchematu.SyWalMAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SyWalMA\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.SyWalMAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal KwotaWalWN {
                get {
                    try {
                        return ((decimal)(this[this.tableFKDekretySchematu.KwotaWalWNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaWalWN\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.KwotaWalWNColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal KwotaWalMA {
                get {
                    try {
                        return ((decimal)(this[this.tableFKDekretySchematu.KwotaWalMAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KwotaWalMA\' in table \'FKDekretySchematu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFKDekretySchematu.KwotaWalMAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIdDoceloweNull() {
                return this.IsNull(this.tableFKDekretySchematu.IdDoceloweColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIdDoceloweNull() {
                this[this.tableFKDekretySchematu.IdDoceloweColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOkresONull() {
                return this.IsNull(this.tableFKDekretySchematu.OkresOColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOkresONull() {
                this[this.tableFKDekretySchematu.OkresOColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDokLpNull() {
                return this.IsNull(this.tableFKDekretySchematu.DokLpColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDokLpNull() {
                this[this.tableFKDekretySchematu.DokLpColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsKontoWNNull() {
                return this.IsNull(this.tableFKDekretySchematu.KontoWNColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetKontoWNNull() {
                this[this.tableFKDekretySchematu.KontoWNColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsKontoMANull() {
                return this.IsNull(this.tableFKDekretySchematu.KontoMAColumn);
            }
        }
    }
}

#pragma warning restore 1591
