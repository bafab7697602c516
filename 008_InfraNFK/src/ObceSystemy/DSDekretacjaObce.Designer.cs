#pragma warning disable 1591

namespace Infra.NFK.ObceSystemy {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSDekretacjaObce : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class XIDokDoDDataTable : global::System.Data.TypedTableBase<XIDokDoDRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public void AddXIDokDoDRow(XIDokDoDRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public XIDokDoDRow AddXIDokDoDRow(short Rok, string RodzajDokumentow, string NrSystemu, bool CzyZaksFK, string Info1, string Info2, string Info3, string Info4, string Info5, string Info6, string NrDokumentu, System.DateTime DataWystawienia, System.DateTime DataSprzedazyWplywu, System.DateTime TerminZaplaty, string Analityka, string KluczGlowny, string NrPary, string Tresc, decimal KwotaBrutto, short WyekspDoTekstu, decimal Netto1, short ProcVAT1, decimal Netto2, short ProcVAT2, decimal Netto3, short ProcVAT3, decimal Netto4, short ProcVAT4, decimal Netto5, short ProcVAT5, decimal Netto6, short ProcVAT6, decimal Netto7, short ProcVAT7, decimal Netto8, short ProcVAT8, decimal Netto9, short ProcVAT9, decimal Kwota1, decimal Kwota2, decimal Kwota3, decimal Kwota4, decimal Kwota5, decimal Kwota6, decimal Kwota7, decimal Kwota8, decimal Kwota9, string NrDowodu, int NrPartiiFK, string SyRejestru, string KontoWN, string KontoMA, string SyWal, decimal Kurs, System.DateTime DataKursu, string BankKursu, short PrzelicznikKursu, decimal KwotaBruttoWal, System.DateTime DataPrzekroczGranicy, System.DateTime DataWplywu, string TrescDod, System.DateTime DataKsiegowa, System.DateTime DataObVATNalezny, System.DateTime DataObVATNaliczony, string SyFunKwVAT, string NrKsef, string RodzajKsef, string Oper, System.DateTime DataCzas) {
                XIDokDoDRow rowXIDokDoDRow = ((XIDokDoDRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Rok,
                        RodzajDokumentow,
                        NrSystemu,
                        CzyZaksFK,
                        Info1,
                        Info2,
                        Info3,
                        Info4,
                        Info5,
                        Info6,
                        NrDokumentu,
                        DataWystawienia,
                        DataSprzedazyWplywu,
                        TerminZaplaty,
                        Analityka,
                        KluczGlowny,
                        NrPary,
                        Tresc,
                        KwotaBrutto,
                        WyekspDoTekstu,
                        Netto1,
                        ProcVAT1,
                        Netto2,
                        ProcVAT2,
                        Netto3,
                        ProcVAT3,
                        Netto4,
                        ProcVAT4,
                        Netto5,
                        ProcVAT5,
                        Netto6,
                        ProcVAT6,
                        Netto7,
                        ProcVAT7,
                        Netto8,
                        ProcVAT8,
                        Netto9,
                        ProcVAT9,
                        Kwota1,
                        Kwota2,
                        Kwota3,
                        Kwota4,
                        Kwota5,
                        Kwota6,
                        Kwota7,
                        Kwota8,
                        Kwota9,
                        NrDowodu,
                        NrPartiiFK,
                        SyRejestru,
                        KontoWN,
                        KontoMA,
                        SyWal,
                        Kurs,
                        DataKursu,
                        BankKursu,
                        PrzelicznikKursu,
                        KwotaBruttoWal,
                        DataPrzekroczGranicy,
                        DataWplywu,
                        TrescDod,
                        DataKsiegowa,
                        DataObVATNalezny,
                        DataObVATNaliczony,
                        SyFunKwVAT,
                        NrKsef,
                        RodzajKsef,
                        Oper,
                        DataCzas};
                rowXIDokDoDRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowXIDokDoDRow);
                return rowXIDokDoDRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public XIDokDoDRow FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentuAnalitykaKluczGlowny(short Rok, string RodzajDokumentow, string NrSystemu, bool CzyZaksFK, string Info1, string Info2, string Info3, string NrDokumentu, string Analityka, string KluczGlowny) {
                return ((XIDokDoDRow)(this.Rows.Find(new object[] {
                            Rok,
                            RodzajDokumentow,
                            NrSystemu,
                            CzyZaksFK,
                            Info1,
                            Info2,
                            Info3,
                            NrDokumentu,
                            Analityka,
                            KluczGlowny})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                XIDokDoDDataTable cln = ((XIDokDoDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new XIDokDoDDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            internal void InitVars() {
                this.columnRok = base.Columns["Rok"];
                this.columnRodzajDokumentow = base.Columns["RodzajDokumentow"];
                this.columnNrSystemu = base.Columns["NrSystemu"];
                this.columnCzyZaksFK = base.Columns["CzyZaksFK"];
                this.columnInfo1 = base.Columns["Info1"];
                this.columnInfo2 = base.Columns["Info2"];
                this.columnInfo3 = base.Columns["Info3"];
                this.columnInfo4 = base.Columns["Info4"];
                this.columnInfo5 = base.Columns["Info5"];
                this.columnInfo6 = base.Columns["Info6"];
                this.columnNrDokumentu = base.Columns["NrDokumentu"];
                this.columnDataWystawienia = base.Columns["DataWystawienia"];
                this.columnDataSprzedazyWplywu = base.Columns["DataSprzedazyWplywu"];
                this.columnTerminZaplaty = base.Columns["TerminZaplaty"];
                this.columnAnalityka = base.Columns["Analityka"];
                this.columnKluczGlowny = base.Columns["KluczGlowny"];
                this.columnNrPary = base.Columns["NrPary"];
                this.columnTresc = base.Columns["Tresc"];
                this.columnKwotaBrutto = base.Columns["KwotaBrutto"];
                this.columnWyekspDoTekstu = base.Columns["WyekspDoTekstu"];
                this.columnNetto1 = base.Columns["Netto1"];
                this.columnProcVAT1 = base.Columns["ProcVAT1"];
                this.columnNetto2 = base.Columns["Netto2"];
                this.columnProcVAT2 = base.Columns["ProcVAT2"];
                this.columnNetto3 = base.Columns["Netto3"];
                this.columnProcVAT3 = base.Columns["ProcVAT3"];
                this.columnNetto4 = base.Columns["Netto4"];
                this.columnProcVAT4 = base.Columns["ProcVAT4"];
                this.columnNetto5 = base.Columns["Netto5"];
                this.columnProcVAT5 = base.Columns["ProcVAT5"];
                this.columnNetto6 = base.Columns["Netto6"];
                this.columnProcVAT6 = base.Columns["ProcVAT6"];
                this.columnNetto7 = base.Columns["Netto7"];
                this.columnProcVAT7 = base.Columns["ProcVAT7"];
                this.columnNetto8 = base.Columns["Netto8"];
                this.columnProcVAT8 = base.Columns["ProcVAT8"];
                this.columnNetto9 = base.Columns["Netto9"];
                this.columnProcVAT9 = base.Columns["ProcVAT9"];
                this.columnKwota1 = base.Columns["Kwota1"];
                this.columnKwota2 = base.Columns["Kwota2"];
                this.columnKwota3 = base.Columns["Kwota3"];
                this.columnKwota4 = base.Columns["Kwota4"];
                this.columnKwota5 = base.Columns["Kwota5"];
                this.columnKwota6 = base.Columns["Kwota6"];
                this.columnKwota7 = base.Columns["Kwota7"];
                this.columnKwota8 = base.Columns["Kwota8"];
                this.columnKwota9 = base.Columns["Kwota9"];
                this.columnNrDowodu = base.Columns["NrDowodu"];
                this.columnNrPartiiFK = base.Columns["NrPartiiFK"];
                this.columnSyRejestru = base.Columns["SyRejestru"];
                this.columnKontoWN = base.Columns["KontoWN"];
                this.columnKontoMA = base.Columns["KontoMA"];
                this.columnSyWal = base.Columns["SyWal"];
                this.columnKurs = base.Columns["Kurs"];
                this.columnDataKursu = base.Columns["DataKursu"];
                this.columnBankKursu = base.Columns["BankKursu"];
                this.columnPrzelicznikKursu = base.Columns["PrzelicznikKursu"];
                this.columnKwotaBruttoWal = base.Columns["KwotaBruttoWal"];
                this.columnDataPrzekroczGranicy = base.Columns["DataPrzekroczGranicy"];
                this.columnDataWplywu = base.Columns["DataWplywu"];
                this.columnTrescDod = base.Columns["TrescDod"];
                this.columnDataKsiegowa = base.Columns["DataKsiegowa"];
                this.columnDataObVATNalezny = base.Columns["DataObVATNalezny"];
                this.columnDataObVATNaliczony = base.Columns["DataObVATNaliczony"];
                this.columnSyFunKwVAT = base.Columns["SyFunKwVAT"];
                this.columnNrKsef = base.Columns["NrKsef"];
                this.columnRodzajKsef = base.Columns["RodzajKsef"];
                this.columnOper = base.Columns["Oper"];
                this.columnDataCzas = base.Columns["DataCzas"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            private void InitClass() {
                this.columnRok = new global::System.Data.DataColumn("Rok", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRok);
                this.columnRodzajDokumentow = new global::System.Data.DataColumn("RodzajDokumentow", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzajDokumentow);
                this.columnNrSystemu = new global::System.Data.DataColumn("NrSystemu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrSystemu);
                this.columnCzyZaksFK = new global::System.Data.DataColumn("CzyZaksFK", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyZaksFK);
                this.columnInfo1 = new global::System.Data.DataColumn("Info1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfo1);
                this.columnInfo2 = new global::System.Data.DataColumn("Info2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfo2);
                this.columnInfo3 = new global::System.Data.DataColumn("Info3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfo3);
                this.columnInfo4 = new global::System.Data.DataColumn("Info4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfo4);
                this.columnInfo5 = new global::System.Data.DataColumn("Info5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfo5);
                this.columnInfo6 = new global::System.Data.DataColumn("Info6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfo6);
                this.columnNrDokumentu = new global::System.Data.DataColumn("NrDokumentu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrDokumentu);
                this.columnDataWystawienia = new global::System.Data.DataColumn("DataWystawienia", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataWystawienia);
                this.columnDataSprzedazyWplywu = new global::System.Data.DataColumn("DataSprzedazyWplywu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataSprzedazyWplywu);
                this.columnTerminZaplaty = new global::System.Data.DataColumn("TerminZaplaty", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTerminZaplaty);
                this.columnAnalityka = new global::System.Data.DataColumn("Analityka", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalityka);
                this.columnKluczGlowny = new global::System.Data.DataColumn("KluczGlowny", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKluczGlowny);
                this.columnNrPary = new global::System.Data.DataColumn("NrPary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrPary);
                this.columnTresc = new global::System.Data.DataColumn("Tresc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTresc);
                this.columnKwotaBrutto = new global::System.Data.DataColumn("KwotaBrutto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaBrutto);
                this.columnWyekspDoTekstu = new global::System.Data.DataColumn("WyekspDoTekstu", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWyekspDoTekstu);
                this.columnNetto1 = new global::System.Data.DataColumn("Netto1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto1);
                this.columnProcVAT1 = new global::System.Data.DataColumn("ProcVAT1", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT1);
                this.columnNetto2 = new global::System.Data.DataColumn("Netto2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto2);
                this.columnProcVAT2 = new global::System.Data.DataColumn("ProcVAT2", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT2);
                this.columnNetto3 = new global::System.Data.DataColumn("Netto3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto3);
                this.columnProcVAT3 = new global::System.Data.DataColumn("ProcVAT3", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT3);
                this.columnNetto4 = new global::System.Data.DataColumn("Netto4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto4);
                this.columnProcVAT4 = new global::System.Data.DataColumn("ProcVAT4", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT4);
                this.columnNetto5 = new global::System.Data.DataColumn("Netto5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto5);
                this.columnProcVAT5 = new global::System.Data.DataColumn("ProcVAT5", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT5);
                this.columnNetto6 = new global::System.Data.DataColumn("Netto6", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto6);
                this.columnProcVAT6 = new global::System.Data.DataColumn("ProcVAT6", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT6);
                this.columnNetto7 = new global::System.Data.DataColumn("Netto7", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto7);
                this.columnProcVAT7 = new global::System.Data.DataColumn("ProcVAT7", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT7);
                this.columnNetto8 = new global::System.Data.DataColumn("Netto8", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto8);
                this.columnProcVAT8 = new global::System.Data.DataColumn("ProcVAT8", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT8);
                this.columnNetto9 = new global::System.Data.DataColumn("Netto9", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto9);
                this.columnProcVAT9 = new global::System.Data.DataColumn("ProcVAT9", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT9);
                this.columnKwota1 = new global::System.Data.DataColumn("Kwota1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota1);
                this.columnKwota2 = new global::System.Data.DataColumn("Kwota2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota2);
                this.columnKwota3 = new global::System.Data.DataColumn("Kwota3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota3);
                this.columnKwota4 = new global::System.Data.DataColumn("Kwota4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota4);
                this.columnKwota5 = new global::System.Data.DataColumn("Kwota5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota5);
                this.columnKwota6 = new global::System.Data.DataColumn("Kwota6", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota6);
                this.columnKwota7 = new global::System.Data.DataColumn("Kwota7", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota7);
                this.columnKwota8 = new global::System.Data.DataColumn("Kwota8", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota8);
                this.columnKwota9 = new global::System.Data.DataColumn("Kwota9", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota9);
                this.columnNrDowodu = new global::System.Data.DataColumn("NrDowodu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrDowodu);
                this.columnNrPartiiFK = new global::System.Data.DataColumn("NrPartiiFK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrPartiiFK);
                this.columnSyRejestru = new global::System.Data.DataColumn("SyRejestru", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyRejestru);
                this.columnKontoWN = new global::System.Data.DataColumn("KontoWN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKontoWN);
                this.columnKontoMA = new global::System.Data.DataColumn("KontoMA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKontoMA);
                this.columnSyWal = new global::System.Data.DataColumn("SyWal", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyWal);
                this.columnKurs = new global::System.Data.DataColumn("Kurs", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKurs);
                this.columnDataKursu = new global::System.Data.DataColumn("DataKursu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataKursu);
                this.columnBankKursu = new global::System.Data.DataColumn("BankKursu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBankKursu);
                this.columnPrzelicznikKursu = new global::System.Data.DataColumn("PrzelicznikKursu", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrzelicznikKursu);
                this.columnKwotaBruttoWal = new global::System.Data.DataColumn("KwotaBruttoWal", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaBruttoWal);
                this.columnDataPrzekroczGranicy = new global::System.Data.DataColumn("DataPrzekroczGranicy", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataPrzekroczGranicy);
                this.columnDataWplywu = new global::System.Data.DataColumn("DataWplywu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataWplywu);
                this.columnTrescDod = new global::System.Data.DataColumn("TrescDod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrescDod);
                this.columnDataKsiegowa = new global::System.Data.DataColumn("DataKsiegowa", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataKsiegowa);
                this.columnDataObVATNalezny = new global::System.Data.DataColumn("DataObVATNalezny", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataObVATNalezny);
                this.columnDataObVATNaliczony = new global::System.Data.DataColumn("DataObVATNaliczony", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataObVATNaliczony);
                this.columnSyFunKwVAT = new global::System.Data.DataColumn("SyFunKwVAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyFunKwVAT);
                this.columnNrKsef = new global::System.Data.DataColumn("NrKsef", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrKsef);
                this.columnRodzajKsef = new global::System.Data.DataColumn("RodzajKsef", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzajKsef);
                this.columnOper = new global::System.Data.DataColumn("Oper", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOper);
                this.columnDataCzas = new global::System.Data.DataColumn("DataCzas", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataCzas);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnRok,
                                this.columnRodzajDokumentow,
                                this.columnNrSystemu,
                                this.columnCzyZaksFK,
                                this.columnInfo1,
                                this.columnInfo2,
                                this.columnInfo3,
                                this.columnNrDokumentu,
                                this.columnAnalityka,
                                this.columnKluczGlowny}, true));
                this.columnRok.AllowDBNull = false;
                this.columnRodzajDokumentow.AllowDBNull = false;
                this.columnRodzajDokumentow.MaxLength = 1;
                this.columnNrSystemu.AllowDBNull = false;
                this.columnNrSystemu.MaxLength = 1;
                this.columnCzyZaksFK.AllowDBNull = false;
                this.columnInfo1.AllowDBNull = false;
                this.columnInfo1.MaxLength = 15;
                this.columnInfo2.AllowDBNull = false;
                this.columnInfo2.MaxLength = 15;
                this.columnInfo3.AllowDBNull = false;
                this.columnInfo3.MaxLength = 15;
                this.columnInfo4.AllowDBNull = false;
                this.columnInfo4.DefaultValue = "";
                this.columnInfo4.MaxLength = 15;
                this.columnInfo5.AllowDBNull = false;
                this.columnInfo5.DefaultValue = "";
                this.columnInfo5.MaxLength = 15;
                this.columnInfo6.AllowDBNull = false;
                this.columnInfo6.DefaultValue = "";
                this.columnInfo6.MaxLength = 15;
                this.columnNrDokumentu.AllowDBNull = false;
                this.columnNrDokumentu.MaxLength = 30;
                this.columnDataWystawienia.AllowDBNull = false;
                this.columnAnalityka.AllowDBNull = false;
                this.columnAnalityka.DefaultValue = "";
                this.columnAnalityka.MaxLength = 20;
                this.columnKluczGlowny.AllowDBNull = false;
                this.columnKluczGlowny.DefaultValue = "";
                this.columnKluczGlowny.MaxLength = 30;
                this.columnNrPary.AllowDBNull = false;
                this.columnNrPary.DefaultValue = "";
                this.columnNrPary.MaxLength = 30;
                this.columnTresc.AllowDBNull = false;
                this.columnTresc.DefaultValue = "";
                this.columnTresc.MaxLength = 40;
                this.columnKwotaBrutto.AllowDBNull = false;
                this.columnKwotaBrutto.DefaultValue = ((decimal)(0m));
                this.columnWyekspDoTekstu.AllowDBNull = false;
                this.columnWyekspDoTekstu.DefaultValue = ((short)(0));
                this.columnNetto1.AllowDBNull = false;
                this.columnNetto1.DefaultValue = ((decimal)(0m));
                this.columnProcVAT1.AllowDBNull = false;
                this.columnProcVAT1.DefaultValue = ((short)(0));
                this.columnNetto2.AllowDBNull = false;
                this.columnNetto2.DefaultValue = ((decimal)(0m));
                this.columnProcVAT2.AllowDBNull = false;
                this.columnProcVAT2.DefaultValue = ((short)(0));
                this.columnNetto3.AllowDBNull = false;
                this.columnNetto3.DefaultValue = ((decimal)(0m));
                this.columnProcVAT3.AllowDBNull = false;
                this.columnProcVAT3.DefaultValue = ((short)(0));
                this.columnNetto4.AllowDBNull = false;
                this.columnNetto4.DefaultValue = ((decimal)(0m));
                this.columnProcVAT4.AllowDBNull = false;
                this.columnProcVAT4.DefaultValue = ((short)(0));
                this.columnNetto5.AllowDBNull = false;
                this.columnNetto5.DefaultValue = ((decimal)(0m));
                this.columnProcVAT5.AllowDBNull = false;
                this.columnProcVAT5.DefaultValue = ((short)(0));
                this.columnNetto6.AllowDBNull = false;
                this.columnNetto6.DefaultValue = ((decimal)(0m));
                this.columnProcVAT6.AllowDBNull = false;
                this.columnProcVAT6.DefaultValue = ((short)(0));
                this.columnNetto7.AllowDBNull = false;
                this.columnNetto7.DefaultValue = ((decimal)(0m));
                this.columnProcVAT7.AllowDBNull = false;
                this.columnProcVAT7.DefaultValue = ((short)(0));
                this.columnNetto8.AllowDBNull = false;
                this.columnNetto8.DefaultValue = ((decimal)(0m));
                this.columnProcVAT8.AllowDBNull = false;
                this.columnProcVAT8.DefaultValue = ((short)(0));
                this.columnNetto9.AllowDBNull = false;
                this.columnNetto9.DefaultValue = ((decimal)(0m));
                this.columnProcVAT9.AllowDBNull = false;
                this.columnProcVAT9.DefaultValue = ((short)(0));
                this.columnKwota1.AllowDBNull = false;
                this.columnKwota1.DefaultValue = ((decimal)(0m));
                this.columnKwota2.AllowDBNull = false;
                this.columnKwota2.DefaultValue = ((decimal)(0m));
                this.columnKwota3.AllowDBNull = false;
                this.columnKwota3.DefaultValue = ((decimal)(0m));
                this.columnKwota4.AllowDBNull = false;
                this.columnKwota4.DefaultValue = ((decimal)(0m));
                this.columnKwota5.AllowDBNull = false;
                this.columnKwota5.DefaultValue = ((decimal)(0m));
                this.columnKwota6.AllowDBNull = false;
                this.columnKwota6.DefaultValue = ((decimal)(0m));
                this.columnKwota7.AllowDBNull = false;
                this.columnKwota7.DefaultValue = ((decimal)(0m));
                this.columnKwota8.AllowDBNull = false;
                this.columnKwota8.DefaultValue = ((decimal)(0m));
                this.columnKwota9.AllowDBNull = false;
                this.columnKwota9.DefaultValue = ((decimal)(0m));
                this.columnNrDowodu.AllowDBNull = false;
                this.columnNrDowodu.DefaultValue = "";
                this.columnNrDowodu.MaxLength = 30;
                this.columnNrPartiiFK.AllowDBNull = false;
                this.columnNrPartiiFK.DefaultValue = 0;
                this.columnSyRejestru.AllowDBNull = false;
                this.columnSyRejestru.DefaultValue = "";
                this.columnSyRejestru.MaxLength = 6;
                this.columnKontoWN.AllowDBNull = false;
                this.columnKontoWN.DefaultValue = "";
                this.columnKontoWN.MaxLength = 50;
                this.columnKontoMA.AllowDBNull = false;
                this.columnKontoMA.DefaultValue = "";
                this.columnKontoMA.MaxLength = 50;
                this.columnSyWal.MaxLength = 3;
                this.columnKurs.AllowDBNull = false;
                this.columnKurs.DefaultValue = ((decimal)(1m));
                this.columnBankKursu.AllowDBNull = false;
                this.columnBankKursu.DefaultValue = "";
                this.columnBankKursu.MaxLength = 50;
                this.columnPrzelicznikKursu.AllowDBNull = false;
                this.columnPrzelicznikKursu.DefaultValue = ((short)(1));
                this.columnKwotaBruttoWal.AllowDBNull = false;
                this.columnKwotaBruttoWal.DefaultValue = ((decimal)(0m));
                this.columnTrescDod.AllowDBNull = false;
                this.columnTrescDod.DefaultValue = "";
                this.columnSyFunKwVAT.AllowDBNull = false;
                this.columnSyFunKwVAT.DefaultValue = "";
                this.columnOper.AllowDBNull = false;
                this.columnOper.DefaultValue = "";
                this.columnOper.MaxLength = 10;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public XIDokDoDRow NewXIDokDoDRow() {
                return ((XIDokDoDRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new XIDokDoDRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(XIDokDoDRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.XIDokDoDRowChanged != null)) {
                    this.XIDokDoDRowChanged(this, new XIDokDoDRowChangeEvent(((XIDokDoDRow)(e.Row)), e.Action));
                }
            }
        }
    }
}

#pragma warning restore 1591
