namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSObslugaDowodow")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSObslugaDowodow : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class FKRdekretyOperatoraDataTable : global::System.Data.TypedTableBase<FKRdekretyOperatoraRow> {
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public event FKRdekretyOperatoraRowChangeEventHandler FKRdekretyOperatoraRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public void AddFKRdekretyOperatoraRow(FKRdekretyOperatoraRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public FKRdekretyOperatoraRow AddFKRdekretyOperatoraRow(short OkresO, short Rok, short Mies, string OkresOpis, string SyRejestru, string DowodNr, System.DateTime DowodDtSporzadzenia, short NrPozycjiKs, short NrDekretu, string NrRDekretuOpis, string ZStrony, short NrPozycjiRozr, string Rozrachunek, string SyRozrachTran, string Konto, string NzKontaParent, string Kth, string NzKth, string RozlZatwierdzone, string StatusR, string StatusWalR, System.DateTime DekretDokDTWys, System.DateTime DekretTermZapl, string DekretDokNr, string NrKsef, string NrPary, decimal SaldoPln, decimal RozlPln, decimal KwotaPln, string SyWalRozl, decimal SaldoWal, decimal RozlWal, decimal KwotaWal, decimal SaldoPlnWN, decimal RozlPlnWN, decimal KwotaPlnWN, decimal SaldoPlnMA, decimal RozlPlnMA, decimal KwotaPlnMA, decimal SaldoWalWN, decimal RozlWalWN, decimal KwotaWalWN, decimal SaldoWalMA, decimal RozlWalMA, decimal KwotaWalMA, decimal KursRozl, System.DateTime DataKursuRozl, string TKursuBank, string TKursuNz, string RKursowa, System.DateTime DekretDtZaplaty, System.DateTime DowodDtOperacji, int DekretIloscDniZapl, System.DateTime DowodDtKsiegowania, string DekretTresc, string SyWalDekretu, decimal KursDekretu, System.DateTime DekretDataKursuDekretu, string TKursuBankDekretu, string TKursuNzDekretu, string KontoParent, string NrNoty, string NrPrzelewu, string RodzOperRozr) {
                FKRdekretyOperatoraRow rowFKRdekretyOperatoraRow = ((FKRdekretyOperatoraRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        OkresO,
                        Rok,
                        Mies,
                        OkresOpis,
                        SyRejestru,
                        DowodNr,
                        DowodDtSporzadzenia,
                        NrPozycjiKs,
                        NrDekretu,
                        NrRDekretuOpis,
                        ZStrony,
                        NrPozycjiRozr,
                        Rozrachunek,
                        SyRozrachTran,
                        Konto,
                        NzKontaParent,
                        Kth,
                        NzKth,
                        RozlZatwierdzone,
                        StatusR,
                        StatusWalR,
                        DekretDokDTWys,
                        DekretTermZapl,
                        DekretDokNr,
                        NrKsef,
                        NrPary,
                        SaldoPln,
                        RozlPln,
                        KwotaPln,
                        SyWalRozl,
                        SaldoWal,
                        RozlWal,
                        KwotaWal,
                        SaldoPlnWN,
                        RozlPlnWN,
                        KwotaPlnWN,
                        SaldoPlnMA,
                        RozlPlnMA,
                        KwotaPlnMA,
                        SaldoWalWN,
                        RozlWalWN,
                        KwotaWalWN,
                        SaldoWalMA,
                        RozlWalMA,
                        KwotaWalMA,
                        KursRozl,
                        DataKursuRozl,
                        TKursuBank,
                        TKursuNz,
                        RKursowa,
                        DekretDtZaplaty,
                        DowodDtOperacji,
                        DekretIloscDniZapl,
                        DowodDtKsiegowania,
                        DekretTresc,
                        SyWalDekretu,
                        KursDekretu,
                        DekretDataKursuDekretu,
                        TKursuBankDekretu,
                        TKursuNzDekretu,
                        KontoParent,
                        NrNoty,
                        NrPrzelewu,
                        RodzOperRozr};
                rowFKRdekretyOperatoraRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFKRdekretyOperatoraRow);
                return rowFKRdekretyOperatoraRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FKRdekretyOperatoraDataTable cln = ((FKRdekretyOperatoraDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FKRdekretyOperatoraDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            internal void InitVars() {
                this.columnOkresO = base.Columns["OkresO"];
                this.columnRok = base.Columns["Rok"];
                this.columnMies = base.Columns["Mies"];
                this.columnOkresOpis = base.Columns["OkresOpis"];
                this.columnSyRejestru = base.Columns["SyRejestru"];
                this.columnDowodNr = base.Columns["DowodNr"];
                this.columnDowodDtSporzadzenia = base.Columns["DowodDtSporzadzenia"];
                this.columnNrPozycjiKs = base.Columns["NrPozycjiKs"];
                this.columnNrDekretu = base.Columns["NrDekretu"];
                this.columnNrRDekretuOpis = base.Columns["NrRDekretuOpis"];
                this.columnZStrony = base.Columns["ZStrony"];
                this.columnNrPozycjiRozr = base.Columns["NrPozycjiRozr"];
                this.columnRozrachunek = base.Columns["Rozrachunek"];
                this.columnSyRozrachTran = base.Columns["SyRozrachTran"];
                this.columnKonto = base.Columns["Konto"];
                this.columnNzKontaParent = base.Columns["NzKontaParent"];
                this.columnKth = base.Columns["Kth"];
                this.columnNzKth = base.Columns["NzKth"];
                this.columnRozlZatwierdzone = base.Columns["RozlZatwierdzone"];
                this.columnStatusR = base.Columns["StatusR"];
                this.columnStatusWalR = base.Columns["StatusWalR"];
                this.columnDekretDokDTWys = base.Columns["DekretDokDTWys"];
                this.columnDekretTermZapl = base.Columns["DekretTermZapl"];
                this.columnDekretDokNr = base.Columns["DekretDokNr"];
                this.columnNrKsef = base.Columns["NrKsef"];
                this.columnNrPary = base.Columns["NrPary"];
                this.columnSaldoPln = base.Columns["SaldoPln"];
                this.columnRozlPln = base.Columns["RozlPln"];
                this.columnKwotaPln = base.Columns["KwotaPln"];
                this.columnSyWalRozl = base.Columns["SyWalRozl"];
                this.columnSaldoWal = base.Columns["SaldoWal"];
                this.columnRozlWal = base.Columns["RozlWal"];
                this.columnKwotaWal = base.Columns["KwotaWal"];
                this.columnSaldoPlnWN = base.Columns["SaldoPlnWN"];
                this.columnRozlPlnWN = base.Columns["RozlPlnWN"];
                this.columnKwotaPlnWN = base.Columns["KwotaPlnWN"];
                this.columnSaldoPlnMA = base.Columns["SaldoPlnMA"];
                this.columnRozlPlnMA = base.Columns["RozlPlnMA"];
                this.columnKwotaPlnMA = base.Columns["KwotaPlnMA"];
                this.columnSaldoWalWN = base.Columns["SaldoWalWN"];
                this.columnRozlWalWN = base.Columns["RozlWalWN"];
                this.columnKwotaWalWN = base.Columns["KwotaWalWN"];
                this.columnSaldoWalMA = base.Columns["SaldoWalMA"];
                this.columnRozlWalMA = base.Columns["RozlWalMA"];
                this.columnKwotaWalMA = base.Columns["KwotaWalMA"];
                this.columnKursRozl = base.Columns["KursRozl"];
                this.columnDataKursuRozl = base.Columns["DataKursuRozl"];
                this.columnTKursuBank = base.Columns["TKursuBank"];
                this.columnTKursuNz = base.Columns["TKursuNz"];
                this.columnRKursowa = base.Columns["RKursowa"];
                this.columnDekretDtZaplaty = base.Columns["DekretDtZaplaty"];
                this.columnDowodDtOperacji = base.Columns["DowodDtOperacji"];
                this.columnDekretIloscDniZapl = base.Columns["DekretIloscDniZapl"];
                this.columnDowodDtKsiegowania = base.Columns["DowodDtKsiegowania"];
                this.columnDekretTresc = base.Columns["DekretTresc"];
                this.columnSyWalDekretu = base.Columns["SyWalDekretu"];
                this.columnKursDekretu = base.Columns["KursDekretu"];
                this.columnDekretDataKursuDekretu = base.Columns["DekretDataKursuDekretu"];
                this.columnTKursuBankDekretu = base.Columns["TKursuBankDekretu"];
                this.columnTKursuNzDekretu = base.Columns["TKursuNzDekretu"];
                this.columnKontoParent = base.Columns["KontoParent"];
                this.columnNrNoty = base.Columns["NrNoty"];
                this.columnNrPrzelewu = base.Columns["NrPrzelewu"];
                this.columnRodzOperRozr = base.Columns["RodzOperRozr"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            private void InitClass() {
                this.columnOkresO = new global::System.Data.DataColumn("OkresO", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOkresO);
                this.columnRok = new global::System.Data.DataColumn("Rok", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRok);
                this.columnMies = new global::System.Data.DataColumn("Mies", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMies);
                this.columnOkresOpis = new global::System.Data.DataColumn("OkresOpis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOkresOpis);
                this.columnSyRejestru = new global::System.Data.DataColumn("SyRejestru", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyRejestru);
                this.columnDowodNr = new global::System.Data.DataColumn("DowodNr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDowodNr);
                this.columnDowodDtSporzadzenia = new global::System.Data.DataColumn("DowodDtSporzadzenia", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDowodDtSporzadzenia);
                this.columnNrPozycjiKs = new global::System.Data.DataColumn("NrPozycjiKs", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrPozycjiKs);
                this.columnNrDekretu = new global::System.Data.DataColumn("NrDekretu", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrDekretu);
                this.columnNrRDekretuOpis = new global::System.Data.DataColumn("NrRDekretuOpis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrRDekretuOpis);
                this.columnZStrony = new global::System.Data.DataColumn("ZStrony", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZStrony);
                this.columnNrPozycjiRozr = new global::System.Data.DataColumn("NrPozycjiRozr", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrPozycjiRozr);
                this.columnRozrachunek = new global::System.Data.DataColumn("Rozrachunek", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozrachunek);
                this.columnSyRozrachTran = new global::System.Data.DataColumn("SyRozrachTran", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyRozrachTran);
                this.columnKonto = new global::System.Data.DataColumn("Konto", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKonto);
                this.columnNzKontaParent = new global::System.Data.DataColumn("NzKontaParent", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNzKontaParent);
                this.columnKth = new global::System.Data.DataColumn("Kth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKth);
                this.columnNzKth = new global::System.Data.DataColumn("NzKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNzKth);
                this.columnRozlZatwierdzone = new global::System.Data.DataColumn("RozlZatwierdzone", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlZatwierdzone);
                this.columnStatusR = new global::System.Data.DataColumn("StatusR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatusR);
                this.columnStatusWalR = new global::System.Data.DataColumn("StatusWalR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatusWalR);
                this.columnDekretDokDTWys = new global::System.Data.DataColumn("DekretDokDTWys", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretDokDTWys);
                this.columnDekretTermZapl = new global::System.Data.DataColumn("DekretTermZapl", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretTermZapl);
                this.columnDekretDokNr = new global::System.Data.DataColumn("DekretDokNr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretDokNr);
                this.columnNrKsef = new global::System.Data.DataColumn("NrKsef", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrKsef);
                this.columnNrPary = new global::System.Data.DataColumn("NrPary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrPary);
                this.columnSaldoPln = new global::System.Data.DataColumn("SaldoPln", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoPln);
                this.columnRozlPln = new global::System.Data.DataColumn("RozlPln", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlPln);
                this.columnKwotaPln = new global::System.Data.DataColumn("KwotaPln", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaPln);
                this.columnSyWalRozl = new global::System.Data.DataColumn("SyWalRozl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyWalRozl);
                this.columnSaldoWal = new global::System.Data.DataColumn("SaldoWal", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoWal);
                this.columnRozlWal = new global::System.Data.DataColumn("RozlWal", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWal);
                this.columnKwotaWal = new global::System.Data.DataColumn("KwotaWal", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaWal);
                this.columnSaldoPlnWN = new global::System.Data.DataColumn("SaldoPlnWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoPlnWN);
                this.columnRozlPlnWN = new global::System.Data.DataColumn("RozlPlnWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlPlnWN);
                this.columnKwotaPlnWN = new global::System.Data.DataColumn("KwotaPlnWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaPlnWN);
                this.columnSaldoPlnMA = new global::System.Data.DataColumn("SaldoPlnMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoPlnMA);
                this.columnRozlPlnMA = new global::System.Data.DataColumn("RozlPlnMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlPlnMA);
                this.columnKwotaPlnMA = new global::System.Data.DataColumn("KwotaPlnMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaPlnMA);
                this.columnSaldoWalWN = new global::System.Data.DataColumn("SaldoWalWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoWalWN);
                this.columnRozlWalWN = new global::System.Data.DataColumn("RozlWalWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWalWN);
                this.columnKwotaWalWN = new global::System.Data.DataColumn("KwotaWalWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaWalWN);
                this.columnSaldoWalMA = new global::System.Data.DataColumn("SaldoWalMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoWalMA);
                this.columnRozlWalMA = new global::System.Data.DataColumn("RozlWalMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWalMA);
                this.columnKwotaWalMA = new global::System.Data.DataColumn("KwotaWalMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwotaWalMA);
                this.columnKursRozl = new global::System.Data.DataColumn("KursRozl", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKursRozl);
                this.columnDataKursuRozl = new global::System.Data.DataColumn("DataKursuRozl", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataKursuRozl);
                this.columnTKursuBank = new global::System.Data.DataColumn("TKursuBank", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTKursuBank);
                this.columnTKursuNz = new global::System.Data.DataColumn("TKursuNz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTKursuNz);
                this.columnRKursowa = new global::System.Data.DataColumn("RKursowa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRKursowa);
                this.columnDekretDtZaplaty = new global::System.Data.DataColumn("DekretDtZaplaty", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretDtZaplaty);
                this.columnDowodDtOperacji = new global::System.Data.DataColumn("DowodDtOperacji", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDowodDtOperacji);
                this.columnDekretIloscDniZapl = new global::System.Data.DataColumn("DekretIloscDniZapl", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretIloscDniZapl);
                this.columnDowodDtKsiegowania = new global::System.Data.DataColumn("DowodDtKsiegowania", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDowodDtKsiegowania);
                this.columnDekretTresc = new global::System.Data.DataColumn("DekretTresc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretTresc);
                this.columnSyWalDekretu = new global::System.Data.DataColumn("SyWalDekretu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyWalDekretu);
                this.columnKursDekretu = new global::System.Data.DataColumn("KursDekretu", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKursDekretu);
                this.columnDekretDataKursuDekretu = new global::System.Data.DataColumn("DekretDataKursuDekretu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretDataKursuDekretu);
                this.columnTKursuBankDekretu = new global::System.Data.DataColumn("TKursuBankDekretu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTKursuBankDekretu);
                this.columnTKursuNzDekretu = new global::System.Data.DataColumn("TKursuNzDekretu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTKursuNzDekretu);
                this.columnKontoParent = new global::System.Data.DataColumn("KontoParent", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKontoParent);
                this.columnNrNoty = new global::System.Data.DataColumn("NrNoty", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrNoty);
                this.columnNrPrzelewu = new global::System.Data.DataColumn("NrPrzelewu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrPrzelewu);
                this.columnRodzOperRozr = new global::System.Data.DataColumn("RodzOperRozr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzOperRozr);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public FKRdekretyOperatoraRow NewFKRdekretyOperatoraRow() {
                return ((FKRdekretyOperatoraRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FKRdekretyOperatoraRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FKRdekretyOperatoraRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FKRdekretyOperatoraRowChanged != null)) {
                    this.FKRdekretyOperatoraRowChanged(this, new FKRdekretyOperatoraRowChangeEvent(((FKRdekretyOperatoraRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FKRdekretyOperatoraRowChanging != null)) {
                    this.FKRdekretyOperatoraRowChanging(this, new FKRdekretyOperatoraRowChangeEvent(((FKRdekretyOperatoraRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FKRdekretyOperatoraRowDeleted != null)) {
                    this.FKRdekretyOperatoraRowDeleted(this, new FKRdekretyOperatoraRowChangeEvent(((FKRdekretyOperatoraRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FKRdekretyOperatoraRowDeleting != null)) {
                    this.FKRdekretyOperatoraRowDeleting(this, new FKRdekretyOperatoraRowChangeEvent(((FKRdekretyOperatoraRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public void RemoveFKRdekretyOperatoraRow(FKRdekretyOperatoraRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSObslugaDowodow ds = new DSObslugaDowodow();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "FKRdekretyOperatoraDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            global::System.Xml.Schema.XmlSchema schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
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
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DowodyOperatoraDoZatwDataTable : global::System.Data.TypedTableBase<DowodyOperatoraDoZatwRow> {
            
            private global::System.Data.DataColumn columnOperRejestrujacy;
            
            private global::System.Data.DataColumn columnDowodLpDzKolWpr;
            
            private global::System.Data.DataColumn columnOkresO;
            
            private global::System.Data.DataColumn columnRok;
            
            private global::System.Data.DataColumn columnMies;
            
            private global::System.Data.DataColumn columnOkresOpis;
            
            private global::System.Data.DataColumn columnDowodStatus;
            
            private global::System.Data.DataColumn columnDowodStatusOpis;
            
            private global::System.Data.DataColumn columnAkcja;
            
            private global::System.Data.DataColumn columnTrybEdycji;
            
            private global::System.Data.DataColumn columnSyRejestru;
            
            private global::System.Data.DataColumn columnDowodNr;
            
            private global::System.Data.DataColumn columnDowodDtSporzadzenia;
            
            private global::System.Data.DataColumn columnDowodObWN;
            
            private global::System.Data.DataColumn columnDowodObMA;
            
            private global::System.Data.DataColumn columnDowodTresc;
            
            private global::System.Data.DataColumn columnDowodOpis;
            
            private global::System.Data.DataColumn columnDokNr;
            
            private global::System.Data.DataColumn columnDokDtWys;
            
            private global::System.Data.DataColumn columnDokDtWp;
            
            private global::System.Data.DataColumn columnKontrahent;
            
            private global::System.Data.DataColumn columnSyWalTran;
            
            private global::System.Data.DataColumn columnKursTranVat;
            
            private global::System.Data.DataColumn columnDokKwotaWalTran;
            
            private global::System.Data.DataColumn columnDokKwotaTranVatPln;
            
            private global::System.Data.DataColumn columnWiecejKol18;
            
            private global::System.Data.DataColumn columnSySlow;
            
            private global::System.Data.DataColumn columnAnalityka;
            
            private global::System.Data.DataColumn columnNazwa;
            
            private global::System.Data.DataColumn columnWiecejKol22;
            
            private global::System.Data.DataColumn columnDowodDtrejestracji;
            
            private global::System.Data.DataColumn columnOperEdycji;
            
            private global::System.Data.DataColumn columnDataCzas;
            
            private global::System.Data.DataColumn columnSyDanych;
            
            private global::System.Data.DataColumn columnDowodDtOperacji;
            
            private global::System.Data.DataColumn columnDowodDtZatwierdzenia;
            
            private global::System.Data.DataColumn columnOperZatwierdzajacy;
        }
    }
}
#pragma warning restore 1591
