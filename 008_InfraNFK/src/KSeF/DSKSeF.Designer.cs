namespace Infra.NFK.KSeF {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSKSeF : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class XIDokDoDDataTable : global::System.Data.TypedTableBase<XIDokDoDRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            private void InitClass() {
                // Columns are added in this order, which fixes their ordinal positions. Code that
                // reads by index, or copies through ItemArray, depends on this sequence.
                this.columnWybrana = new global::System.Data.DataColumn("Wybrana", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWybrana);
                this.columnNazwaPodmiotu = new global::System.Data.DataColumn("NazwaPodmiotu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaPodmiotu);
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
                this.columnVat1 = new global::System.Data.DataColumn("Vat1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVat1);
                this.columnNetto2 = new global::System.Data.DataColumn("Netto2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto2);
                this.columnProcVAT2 = new global::System.Data.DataColumn("ProcVAT2", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT2);
                this.columnVat2 = new global::System.Data.DataColumn("Vat2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVat2);
                this.columnNetto3 = new global::System.Data.DataColumn("Netto3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto3);
                this.columnProcVAT3 = new global::System.Data.DataColumn("ProcVAT3", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT3);
                this.columnVat3 = new global::System.Data.DataColumn("Vat3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVat3);
                this.columnNetto4 = new global::System.Data.DataColumn("Netto4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto4);
                this.columnProcVAT4 = new global::System.Data.DataColumn("ProcVAT4", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT4);
                this.columnVat4 = new global::System.Data.DataColumn("Vat4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVat4);
                this.columnNetto5 = new global::System.Data.DataColumn("Netto5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto5);
                this.columnProcVAT5 = new global::System.Data.DataColumn("ProcVAT5", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT5);
                this.columnVat5 = new global::System.Data.DataColumn("Vat5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVat5);
                this.columnNetto6 = new global::System.Data.DataColumn("Netto6", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto6);
                this.columnProcVAT6 = new global::System.Data.DataColumn("ProcVAT6", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT6);
                this.columnVat6 = new global::System.Data.DataColumn("Vat6", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVat6);
                this.columnNetto7 = new global::System.Data.DataColumn("Netto7", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto7);
                this.columnProcVAT7 = new global::System.Data.DataColumn("ProcVAT7", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT7);
                this.columnVat7 = new global::System.Data.DataColumn("Vat7", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVat7);
                this.columnNetto8 = new global::System.Data.DataColumn("Netto8", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto8);
                this.columnProcVAT8 = new global::System.Data.DataColumn("ProcVAT8", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT8);
                this.columnVat8 = new global::System.Data.DataColumn("Vat8", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVat8);
                this.columnNetto9 = new global::System.Data.DataColumn("Netto9", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetto9);
                this.columnProcVAT9 = new global::System.Data.DataColumn("ProcVAT9", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcVAT9);
                this.columnVat9 = new global::System.Data.DataColumn("Vat9", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVat9);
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
                this.columnTypDokumentuVat = new global::System.Data.DataColumn("TypDokumentuVat", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypDokumentuVat);
                this.columnNrKsef = new global::System.Data.DataColumn("NrKsef", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrKsef);
                this.columnRodzajKsef = new global::System.Data.DataColumn("RodzajKsef", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzajKsef);
                this.columnOper = new global::System.Data.DataColumn("Oper", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOper);
                this.columnDataCzas = new global::System.Data.DataColumn("DataCzas", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataCzas);
                // Composite primary key over ten columns. The final true makes it the primary key,
                // so adding a row whose ten values match an existing row throws a
                // ConstraintException. Info4 to Info6 and NrPary are outside the key, so two rows
                // that differ only in those columns count as duplicates.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] { this.columnRok, this.columnRodzajDokumentow, this.columnNrSystemu, this.columnCzyZaksFK, this.columnInfo1, this.columnInfo2, this.columnInfo3, this.columnNrDokumentu, this.columnAnalityka, this.columnKluczGlowny}, true));
                this.columnRok.AllowDBNull = false;
                this.columnRodzajDokumentow.AllowDBNull = false;
                // A one-character limit means assigning a longer string throws an
                // ArgumentException at assignment, not when the row is added.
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
                this.columnInfo4.MaxLength = 15;
                this.columnInfo5.AllowDBNull = false;
                this.columnInfo5.MaxLength = 15;
                this.columnInfo6.AllowDBNull = false;
                this.columnInfo6.MaxLength = 15;
                this.columnNrDokumentu.AllowDBNull = false;
                this.columnNrDokumentu.MaxLength = 30;
                // DataWystawienia is required. The other date columns, except DataCzas, may stay
                // DBNull: sale, due, exchange-rate, border, receipt, posting and both VAT dates.
                this.columnDataWystawienia.AllowDBNull = false;
                this.columnAnalityka.AllowDBNull = false;
                this.columnAnalityka.MaxLength = 20;
                this.columnKluczGlowny.AllowDBNull = false;
                this.columnKluczGlowny.MaxLength = 30;
                this.columnNrPary.AllowDBNull = false;
                this.columnNrPary.MaxLength = 30;
                this.columnTresc.AllowDBNull = false;
                this.columnTresc.MaxLength = 40;
                this.columnKwotaBrutto.AllowDBNull = false;
                this.columnWyekspDoTekstu.AllowDBNull = false;
                // All nine Netto/ProcVAT/Vat slots and all nine Kwota columns are non-null and get
                // no default value. Every slot must be filled, for example with zero when a
                // document has fewer rates, or adding the row throws a NoNullAllowedException.
                this.columnNetto1.AllowDBNull = false;
                // ProcVAT is a short, so a rate is held as a whole number such as 23. A fractional
                // rate cannot be stored. Nothing in this table ties Vat to Netto and ProcVAT, so
                // each slot's three values are stored as given.
                this.columnProcVAT1.AllowDBNull = false;
                this.columnVat1.AllowDBNull = false;
                this.columnNetto2.AllowDBNull = false;
                this.columnProcVAT2.AllowDBNull = false;
                this.columnVat2.AllowDBNull = false;
                this.columnNetto3.AllowDBNull = false;
                this.columnProcVAT3.AllowDBNull = false;
                this.columnVat3.AllowDBNull = false;
                this.columnNetto4.AllowDBNull = false;
                this.columnProcVAT4.AllowDBNull = false;
                this.columnVat4.AllowDBNull = false;
                this.columnNetto5.AllowDBNull = false;
                this.columnProcVAT5.AllowDBNull = false;
                this.columnVat5.AllowDBNull = false;
                this.columnNetto6.AllowDBNull = false;
                this.columnProcVAT6.AllowDBNull = false;
                this.columnVat6.AllowDBNull = false;
                this.columnNetto7.AllowDBNull = false;
                this.columnProcVAT7.AllowDBNull = false;
                this.columnVat7.AllowDBNull = false;
                this.columnNetto8.AllowDBNull = false;
                this.columnProcVAT8.AllowDBNull = false;
                this.columnVat8.AllowDBNull = false;
                this.columnNetto9.AllowDBNull = false;
                this.columnProcVAT9.AllowDBNull = false;
                this.columnVat9.AllowDBNull = false;
                this.columnKwota1.AllowDBNull = false;
                this.columnKwota2.AllowDBNull = false;
                this.columnKwota3.AllowDBNull = false;
                this.columnKwota4.AllowDBNull = false;
                this.columnKwota5.AllowDBNull = false;
                this.columnKwota6.AllowDBNull = false;
                this.columnKwota7.AllowDBNull = false;
                this.columnKwota8.AllowDBNull = false;
                this.columnKwota9.AllowDBNull = false;
                this.columnNrDowodu.AllowDBNull = false;
                this.columnNrDowodu.MaxLength = 30;
                this.columnNrPartiiFK.AllowDBNull = false;
                this.columnSyRejestru.AllowDBNull = false;
                this.columnSyRejestru.MaxLength = 6;
                this.columnKontoWN.AllowDBNull = false;
                this.columnKontoWN.MaxLength = 50;
                this.columnKontoMA.AllowDBNull = false;
                this.columnKontoMA.MaxLength = 50;
                // SyWal keeps its three-character limit but, unlike the neighbouring columns, is
                // not made non-null. Rows may therefore leave the currency symbol as DBNull.
                this.columnSyWal.MaxLength = 3;
                this.columnKurs.AllowDBNull = false;
                this.columnBankKursu.AllowDBNull = false;
                this.columnBankKursu.MaxLength = 50;
                this.columnPrzelicznikKursu.AllowDBNull = false;
                this.columnKwotaBruttoWal.AllowDBNull = false;
                this.columnTrescDod.AllowDBNull = false;
                this.columnTrescDod.MaxLength = 255;
                this.columnSyFunKwVAT.AllowDBNull = false;
                this.columnSyFunKwVAT.MaxLength = 10;
                this.columnTypDokumentuVat.AllowDBNull = false;
                this.columnTypDokumentuVat.MaxLength = 8;
                this.columnOper.AllowDBNull = false;
                this.columnOper.MaxLength = 10;
                // DataCzas, Oper and the other columns marked here must be set on every row.
                // Wybrana, NazwaPodmiotu, NrKsef and RodzajKsef are never made non-null and may be
                // left empty.
                this.columnDataCzas.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public XIDokDoDRow NewXIDokDoDRow() {
                // The cast is valid because NewRowFromBuilder below always builds an XIDokDoDRow.
                // The new row is detached until it is added to Rows.
                return ((XIDokDoDRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // This override is what makes every row created by this table an XIDokDoDRow.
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
                // The base handler runs first, then the typed event is raised only when a handler
                // is attached.
                base.OnRowChanged(e);
                if ((this.XIDokDoDRowChanged != null)) {
                    // e.Row is cast to the typed row, which holds because every row in this table
                    // comes from NewRowFromBuilder.
                    this.XIDokDoDRowChanged(this, new XIDokDoDRowChangeEvent(((XIDokDoDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // The Changing and Deleting events fire before the change is applied, so a handler
                // that throws stops the change.
                base.OnRowChanging(e);
                if ((this.XIDokDoDRowChanging != null)) {
                    this.XIDokDoDRowChanging(this, new XIDokDoDRowChangeEvent(((XIDokDoDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.XIDokDoDRowDeleted != null)) {
                    this.XIDokDoDRowDeleted(this, new XIDokDoDRowChangeEvent(((XIDokDoDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.XIDokDoDRowDeleting != null)) {
                    this.XIDokDoDRowDeleting(this, new XIDokDoDRowChangeEvent(((XIDokDoDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public void RemoveXIDokDoDRow(XIDokDoDRow row) {
                // Rows.Remove detaches the row outright instead of marking it Deleted. The removal
                // therefore never appears among pending changes or in GetChanges.
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSKSeF ds = new DSKSeF();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                // Zero to unbounded elements from the XML Schema namespace allow an inline schema
                // to precede the data.
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // Exactly one diffgram element is expected at minimum, carrying the row data and
                // its change state.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                // Fixed attributes let a reader match this complex type to the dataset's namespace
                // and to this table class by name.
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "XIDokDoDDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // The schema is added to the set only when no equal schema is already registered
                // for this namespace. This stops the same dataset schema being added twice when
                // several tables of it are exported.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        // Each schema already in the set for this namespace is written out and
                        // compared byte for byte with the dataset's own serialized schema.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is reused for every candidate. Resetting its length drops the
                            // previous schema's bytes before the next one is written.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Schemas of different serialized length cannot be equal, so the byte
                            // loop runs only when the lengths match.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // The empty loop body is intentional. The condition advances both
                                // streams together and stops at the first differing byte or at the
                                // end of s1.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 means every byte matched. The existing
                                // schema is reused and the type is returned without adding
                                // anything.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when the namespace is absent or no existing schema matched exactly.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class XIPozDoDDataTable : global::System.Data.TypedTableBase<XIPozDoDRow> {
            
            private global::System.Data.DataColumn columnRok;
            
            private global::System.Data.DataColumn columnRodzajDokumentow;
            
            private global::System.Data.DataColumn columnNrSystemu;
            
            private global::System.Data.DataColumn columnCzyZaksFK;
            
            private global::System.Data.DataColumn columnInfo1;
            
            private global::System.Data.DataColumn columnInfo2;
            
            private global::System.Data.DataColumn columnInfo3;
            
            private global::System.Data.DataColumn columnNrDokumentu;
            
            private global::System.Data.DataColumn columnIndeks;
            
            private global::System.Data.DataColumn columnLpPozDok;
            
            private global::System.Data.DataColumn columnKwota1;
            
            private global::System.Data.DataColumn columnKwota2;
            
            private global::System.Data.DataColumn columnKwota3;
            
            private global::System.Data.DataColumn columnKwota4;
            
            private global::System.Data.DataColumn columnKwota5;
            
            private global::System.Data.DataColumn columnKwota6;
            
            private global::System.Data.DataColumn columnKwota7;
            
            private global::System.Data.DataColumn columnKwota8;
            
            private global::System.Data.DataColumn columnKwota9;
            
            private global::System.Data.DataColumn columnKwota10;
            
            private global::System.Data.DataColumn columnKwota11;
            
            private global::System.Data.DataColumn columnNrPartii;
            
            private global::System.Data.DataColumn columnNrPary;
            
            private global::System.Data.DataColumn columnTresc1;
            
            private global::System.Data.DataColumn columnTresc2;
            
            private global::System.Data.DataColumn columnSyRejestru;
            
            private global::System.Data.DataColumn columnKontoWN;
            
            private global::System.Data.DataColumn columnKontoMA;
            
            private global::System.Data.DataColumn columnProcVat;
            
            private global::System.Data.DataColumn columnPozVat;
            
            private global::System.Data.DataColumn columnDataDostawy;
            
            private global::System.Data.DataColumn columnDataKursu;
            
            private global::System.Data.DataColumn columnKurs;
            
            private global::System.Data.DataColumn columnKwotaPozNettoWal;
            
            private global::System.Data.DataColumn columnDataObVATNalezny;
            
            private global::System.Data.DataColumn columnDataObVATNaliczony;
            
            private global::System.Data.DataColumn columnSyFunKwVAT;
            
            private global::System.Data.DataColumn columnKluczGlowny;
            
            private global::System.Data.DataColumn columnAnalityka;
            
            private global::System.Data.DataColumn columnOper;
            
            private global::System.Data.DataColumn columnDataCzas;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public XIPozDoDDataTable() {
                this.TableName = "XIPozDoD";
                // BeginInit and EndInit bracket column and constraint setup, so the table is
                // finalised only once, after InitClass completes.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            internal XIPozDoDDataTable(global::System.Data.DataTable table) {
                // This constructor copies settings from an untyped table. Case sensitivity, locale
                // and namespace are copied only when they differ from the owning dataset, so by
                // default the table keeps inheriting them from the dataset.
                this.TableName = table.TableName;
                // table.DataSet is read directly here, so the source table must belong to a
                // dataset.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string form, so two culture objects with the same
                // name count as equal.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected XIPozDoDDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // In deserialization the base constructor has already rebuilt the columns from the
                // stream. InitVars only rebinds the column fields, whereas InitClass would add the
                // columns a second time.
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public global::System.Data.DataColumn RokColumn {
                get {
                    // These accessors return the field set up by InitClass or InitVars, and can be
                    // used to refer to the column without its string name.
                    return this.columnRok;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public global::System.Data.DataColumn RodzajDokumentowColumn {
                get {
                    return this.columnRodzajDokumentow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public global::System.Data.DataColumn NrSystemuColumn {
                get {
                    return this.columnNrSystemu;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public global::System.Data.DataColumn CzyZaksFKColumn {
                get {
                    return this.columnCzyZaksFK;
                }
            }
        }
    }
}
