namespace Infra.NFK.Rozrachunki.Kartoteki {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSKartotekiRozr")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSKartotekiRozr : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DaneDoKartotekiDataTable : global::System.Data.TypedTableBase<DaneDoKartotekiRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            internal void InitVars() {
                this.columnokresO = base.Columns["okresO"];
                this.columnrok = base.Columns["rok"];
                this.columnmies = base.Columns["mies"];
                this.columnDowodNr = base.Columns["DowodNr"];
                this.columnNrPozycjiKs = base.Columns["NrPozycjiKs"];
                this.columnNrDekretu = base.Columns["NrDekretu"];
                this.columnZStrony = base.Columns["ZStrony"];
                this.columnNrPozycjiRozr = base.Columns["NrPozycjiRozr"];
                this.columnOkresOpis = base.Columns["OkresOpis"];
                this.columnSyRejestru = base.Columns["SyRejestru"];
                this.columnDowodDtSporzadzenia = base.Columns["DowodDtSporzadzenia"];
                this.columnNrRDekretuOpis = base.Columns["NrRDekretuOpis"];
                this.columnDowodStatus = base.Columns["DowodStatus"];
                this.columnRozrachTran = base.Columns["RozrachTran"];
                this.columnRozrachunek = base.Columns["Rozrachunek"];
                this.columnSyRozrachTran = base.Columns["SyRozrachTran"];
                this.columnKonto = base.Columns["Konto"];
                this.columnNzKontaParent = base.Columns["NzKontaParent"];
                this.columnSySlow = base.Columns["SySlow"];
                this.columnAnalityka = base.Columns["Analityka"];
                this.columnKth = base.Columns["Kth"];
                this.columnNzKth = base.Columns["NzKth"];
                this.columnNzPelnaKth = base.Columns["NzPelnaKth"];
                this.columnNipKth = base.Columns["NipKth"];
                this.columnAdresKth = base.Columns["AdresKth"];
                this.columnIleDniNaleznosci = base.Columns["IleDniNaleznosci"];
                this.columnIleDniZobowiazan = base.Columns["IleDniZobowiazan"];
                this.columnKredytNaleznosci = base.Columns["KredytNaleznosci"];
                this.columnKredytZobowiazan = base.Columns["KredytZobowiazan"];
                this.columnRozlZatwierdzone = base.Columns["RozlZatwierdzone"];
                this.columnStatusR = base.Columns["StatusR"];
                this.columnStatusWalR = base.Columns["StatusWalR"];
                this.columnDekretDokDTWys = base.Columns["DekretDokDTWys"];
                this.columnDekretTermZapl = base.Columns["DekretTermZapl"];
                this.columnDekretDokNr = base.Columns["DekretDokNr"];
                this.columnNrPary = base.Columns["NrPary"];
                this.columnSaldoPln = base.Columns["SaldoPln"];
                this.columnRozlPln = base.Columns["RozlPln"];
                this.columnDekretPln = base.Columns["DekretPln"];
                this.columnSyWalRozl = base.Columns["SyWalRozl"];
                this.columnSaldoWal = base.Columns["SaldoWal"];
                this.columnRozlWal = base.Columns["RozlWal"];
                this.columnDekretWal = base.Columns["DekretWal"];
                this.columnSaldoPlnWN = base.Columns["SaldoPlnWN"];
                this.columnRozlPlnWN = base.Columns["RozlPlnWN"];
                this.columnDekretPlnWN = base.Columns["DekretPlnWN"];
                this.columnSaldoPlnMA = base.Columns["SaldoPlnMA"];
                this.columnRozlPlnMA = base.Columns["RozlPlnMA"];
                this.columnDekretPlnMA = base.Columns["DekretPlnMA"];
                this.columnSaldoWalWN = base.Columns["SaldoWalWN"];
                this.columnRozlWalWN = base.Columns["RozlWalWN"];
                this.columnDekretWalWN = base.Columns["DekretWalWN"];
                this.columnSaldoWalMA = base.Columns["SaldoWalMA"];
                this.columnRozlWalMA = base.Columns["RozlWalMA"];
                this.columnDekretWalMA = base.Columns["DekretWalMA"];
                this.columnKursRozl = base.Columns["KursRozl"];
                this.columnKursJednPrzelRozl = base.Columns["KursJednPrzelRozl"];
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
                this.columnRozlWN1 = base.Columns["RozlWN1"];
                this.columnRozlMA1 = base.Columns["RozlMA1"];
                this.columnRozlWalWN1 = base.Columns["RozlWalWN1"];
                this.columnRozlWalMA1 = base.Columns["RozlWalMA1"];
                this.columnRozlWN2 = base.Columns["RozlWN2"];
                this.columnRozlMA2 = base.Columns["RozlMA2"];
                this.columnRozlWalWN2 = base.Columns["RozlWalWN2"];
                this.columnRozlWalMA2 = base.Columns["RozlWalMA2"];
                this.columnIleRozl1 = base.Columns["IleRozl1"];
                this.columnIleRozl2 = base.Columns["IleRozl2"];
                this.columnNrKsef = base.Columns["NrKsef"];
                this.columnCustPasuje = base.Columns["CustPasuje"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            private void InitClass() {
                this.columnokresO = new global::System.Data.DataColumn("okresO", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnokresO);
                this.columnrok = new global::System.Data.DataColumn("rok", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrok);
                this.columnmies = new global::System.Data.DataColumn("mies", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmies);
                this.columnDowodNr = new global::System.Data.DataColumn("DowodNr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDowodNr);
                this.columnNrPozycjiKs = new global::System.Data.DataColumn("NrPozycjiKs", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrPozycjiKs);
                this.columnNrDekretu = new global::System.Data.DataColumn("NrDekretu", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrDekretu);
                this.columnZStrony = new global::System.Data.DataColumn("ZStrony", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZStrony);
                this.columnNrPozycjiRozr = new global::System.Data.DataColumn("NrPozycjiRozr", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrPozycjiRozr);
                this.columnOkresOpis = new global::System.Data.DataColumn("OkresOpis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOkresOpis);
                this.columnSyRejestru = new global::System.Data.DataColumn("SyRejestru", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyRejestru);
                this.columnDowodDtSporzadzenia = new global::System.Data.DataColumn("DowodDtSporzadzenia", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDowodDtSporzadzenia);
                this.columnNrRDekretuOpis = new global::System.Data.DataColumn("NrRDekretuOpis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrRDekretuOpis);
                this.columnDowodStatus = new global::System.Data.DataColumn("DowodStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDowodStatus);
                this.columnRozrachTran = new global::System.Data.DataColumn("RozrachTran", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozrachTran);
                this.columnRozrachunek = new global::System.Data.DataColumn("Rozrachunek", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozrachunek);
                this.columnSyRozrachTran = new global::System.Data.DataColumn("SyRozrachTran", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyRozrachTran);
                this.columnKonto = new global::System.Data.DataColumn("Konto", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKonto);
                this.columnNzKontaParent = new global::System.Data.DataColumn("NzKontaParent", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNzKontaParent);
                this.columnSySlow = new global::System.Data.DataColumn("SySlow", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSySlow);
                this.columnAnalityka = new global::System.Data.DataColumn("Analityka", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalityka);
                this.columnKth = new global::System.Data.DataColumn("Kth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKth);
                this.columnNzKth = new global::System.Data.DataColumn("NzKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNzKth);
                this.columnNzPelnaKth = new global::System.Data.DataColumn("NzPelnaKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNzPelnaKth);
                this.columnNipKth = new global::System.Data.DataColumn("NipKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNipKth);
                this.columnAdresKth = new global::System.Data.DataColumn("AdresKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdresKth);
                this.columnIleDniNaleznosci = new global::System.Data.DataColumn("IleDniNaleznosci", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIleDniNaleznosci);
                this.columnIleDniZobowiazan = new global::System.Data.DataColumn("IleDniZobowiazan", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIleDniZobowiazan);
                this.columnKredytNaleznosci = new global::System.Data.DataColumn("KredytNaleznosci", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKredytNaleznosci);
                this.columnKredytZobowiazan = new global::System.Data.DataColumn("KredytZobowiazan", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKredytZobowiazan);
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
                this.columnNrPary = new global::System.Data.DataColumn("NrPary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrPary);
                this.columnSaldoPln = new global::System.Data.DataColumn("SaldoPln", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoPln);
                this.columnRozlPln = new global::System.Data.DataColumn("RozlPln", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlPln);
                this.columnDekretPln = new global::System.Data.DataColumn("DekretPln", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretPln);
                this.columnSyWalRozl = new global::System.Data.DataColumn("SyWalRozl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyWalRozl);
                this.columnSaldoWal = new global::System.Data.DataColumn("SaldoWal", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoWal);
                this.columnRozlWal = new global::System.Data.DataColumn("RozlWal", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWal);
                this.columnDekretWal = new global::System.Data.DataColumn("DekretWal", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretWal);
                this.columnSaldoPlnWN = new global::System.Data.DataColumn("SaldoPlnWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoPlnWN);
                this.columnRozlPlnWN = new global::System.Data.DataColumn("RozlPlnWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlPlnWN);
                this.columnDekretPlnWN = new global::System.Data.DataColumn("DekretPlnWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretPlnWN);
                this.columnSaldoPlnMA = new global::System.Data.DataColumn("SaldoPlnMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoPlnMA);
                this.columnRozlPlnMA = new global::System.Data.DataColumn("RozlPlnMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlPlnMA);
                this.columnDekretPlnMA = new global::System.Data.DataColumn("DekretPlnMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretPlnMA);
                this.columnSaldoWalWN = new global::System.Data.DataColumn("SaldoWalWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoWalWN);
                this.columnRozlWalWN = new global::System.Data.DataColumn("RozlWalWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWalWN);
                this.columnDekretWalWN = new global::System.Data.DataColumn("DekretWalWN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretWalWN);
                this.columnSaldoWalMA = new global::System.Data.DataColumn("SaldoWalMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaldoWalMA);
                this.columnRozlWalMA = new global::System.Data.DataColumn("RozlWalMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWalMA);
                this.columnDekretWalMA = new global::System.Data.DataColumn("DekretWalMA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretWalMA);
                this.columnKursRozl = new global::System.Data.DataColumn("KursRozl", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKursRozl);
                this.columnKursJednPrzelRozl = new global::System.Data.DataColumn("KursJednPrzelRozl", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKursJednPrzelRozl);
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
                this.columnDekretIloscDniZapl = new global::System.Data.DataColumn("DekretIloscDniZapl", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretIloscDniZapl);
                this.columnDowodDtKsiegowania = new global::System.Data.DataColumn("DowodDtKsiegowania", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDowodDtKsiegowania);
                this.columnDekretTresc = new global::System.Data.DataColumn("DekretTresc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDekretTresc);
                this.columnSyWalDekretu = new global::System.Data.DataColumn("SyWalDekretu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyWalDekretu);
                this.columnKursDekretu = new global::System.Data.DataColumn("KursDekretu", typeof(float), null, global::System.Data.MappingType.Element);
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
                this.columnRozlWN1 = new global::System.Data.DataColumn("RozlWN1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWN1);
                this.columnRozlMA1 = new global::System.Data.DataColumn("RozlMA1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlMA1);
                this.columnRozlWalWN1 = new global::System.Data.DataColumn("RozlWalWN1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWalWN1);
                this.columnRozlWalMA1 = new global::System.Data.DataColumn("RozlWalMA1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWalMA1);
                this.columnRozlWN2 = new global::System.Data.DataColumn("RozlWN2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWN2);
                this.columnRozlMA2 = new global::System.Data.DataColumn("RozlMA2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlMA2);
                this.columnRozlWalWN2 = new global::System.Data.DataColumn("RozlWalWN2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWalWN2);
                this.columnRozlWalMA2 = new global::System.Data.DataColumn("RozlWalMA2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRozlWalMA2);
                this.columnIleRozl1 = new global::System.Data.DataColumn("IleRozl1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIleRozl1);
                this.columnIleRozl2 = new global::System.Data.DataColumn("IleRozl2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIleRozl2);
                this.columnNrKsef = new global::System.Data.DataColumn("NrKsef", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrKsef);
                this.columnCustPasuje = new global::System.Data.DataColumn("CustPasuje", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustPasuje);
                this.columnokresO.AllowDBNull = false;
                this.columnrok.AllowDBNull = false;
                this.columnmies.AllowDBNull = false;
                this.columnDowodNr.AllowDBNull = false;
                this.columnDowodNr.MaxLength = 50;
                this.columnNrPozycjiKs.AllowDBNull = false;
                this.columnNrDekretu.AllowDBNull = false;
                this.columnZStrony.AllowDBNull = false;
                this.columnZStrony.MaxLength = 2;
                this.columnNrPozycjiRozr.AllowDBNull = false;
                this.columnOkresOpis.MaxLength = 13;
                this.columnSyRejestru.AllowDBNull = false;
                this.columnSyRejestru.MaxLength = 6;
                this.columnNrRDekretuOpis.MaxLength = 8000;
                this.columnDowodStatus.MaxLength = 19;
                this.columnRozrachunek.MaxLength = 16;
                this.columnSyRozrachTran.MaxLength = 38;
                this.columnKonto.MaxLength = 50;
                this.columnKth.MaxLength = 26;
                this.columnRozlZatwierdzone.MaxLength = 3;
                this.columnStatusR.MaxLength = 19;
                this.columnStatusWalR.MaxLength = 19;
                this.columnDekretDokNr.MaxLength = 30;
                this.columnNrPary.AllowDBNull = false;
                this.columnNrPary.MaxLength = 30;
                this.columnSyWalRozl.AllowDBNull = false;
                this.columnSyWalRozl.MaxLength = 3;
                this.columnKursRozl.AllowDBNull = false;
                this.columnTKursuBank.MaxLength = 8;
                this.columnTKursuNz.AllowDBNull = false;
                this.columnTKursuNz.MaxLength = 35;
                this.columnRKursowa.MaxLength = 17;
                this.columnDekretIloscDniZapl.AllowDBNull = false;
                this.columnDekretTresc.MaxLength = 40;
                this.columnSyWalDekretu.MaxLength = 3;
                this.columnTKursuBankDekretu.MaxLength = 8;
                this.columnTKursuNzDekretu.MaxLength = 35;
                this.columnKontoParent.MaxLength = 50;
                this.columnNrNoty.AllowDBNull = false;
                this.columnNrNoty.MaxLength = 15;
                this.columnNrPrzelewu.AllowDBNull = false;
                this.columnNrPrzelewu.MaxLength = 15;
                this.columnRodzOperRozr.AllowDBNull = false;
                this.columnRodzOperRozr.MaxLength = 2;
                this.columnIleRozl1.AllowDBNull = false;
                this.columnIleRozl2.AllowDBNull = false;
                this.columnCustPasuje.AllowDBNull = false;
                this.columnCustPasuje.DefaultValue = ((object)(false));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DaneDoKartotekiRow NewDaneDoKartotekiRow() {
                return ((DaneDoKartotekiRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DaneDoKartotekiRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(DaneDoKartotekiRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DaneDoKartotekiRowChanged != null)) {
                    this.DaneDoKartotekiRowChanged(this, new DaneDoKartotekiRowChangeEvent(((DaneDoKartotekiRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DaneDoKartotekiRowChanging != null)) {
                    this.DaneDoKartotekiRowChanging(this, new DaneDoKartotekiRowChangeEvent(((DaneDoKartotekiRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DaneDoKartotekiRowDeleted != null)) {
                    this.DaneDoKartotekiRowDeleted(this, new DaneDoKartotekiRowChangeEvent(((DaneDoKartotekiRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DaneDoKartotekiRowDeleting != null)) {
                    this.DaneDoKartotekiRowDeleting(this, new DaneDoKartotekiRowChangeEvent(((DaneDoKartotekiRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public void RemoveDaneDoKartotekiRow(DaneDoKartotekiRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
