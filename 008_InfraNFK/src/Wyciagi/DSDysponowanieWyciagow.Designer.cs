namespace Infra.NFK.Wyciagi {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSDysponowanieWyciagow")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSDysponowanieWyciagow : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class HBWBImpDetDataTable : global::System.Data.TypedTableBase<HBWBImpDetRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            private void InitClass() {
                this.columnRok = new global::System.Data.DataColumn("Rok", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRok);
                this.columnKontoKlucz = new global::System.Data.DataColumn("KontoKlucz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKontoKlucz);
                this.columnImpNrWB = new global::System.Data.DataColumn("ImpNrWB", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpNrWB);
                this.columnInfraLpWB = new global::System.Data.DataColumn("InfraLpWB", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraLpWB);
                this.columnImpDataWaluty = new global::System.Data.DataColumn("ImpDataWaluty", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpDataWaluty);
                this.columnImpOpisOperacji = new global::System.Data.DataColumn("ImpOpisOperacji", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpOpisOperacji);
                this.columnImpRefKlienta = new global::System.Data.DataColumn("ImpRefKlienta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpRefKlienta);
                this.columnImpRefBanku = new global::System.Data.DataColumn("ImpRefBanku", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpRefBanku);
                this.columnImpBankKTH = new global::System.Data.DataColumn("ImpBankKTH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpBankKTH);
                this.columnImpRachKTH = new global::System.Data.DataColumn("ImpRachKTH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpRachKTH);
                this.columnImpNazwaKth1 = new global::System.Data.DataColumn("ImpNazwaKth1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpNazwaKth1);
                this.columnImpNazwaKth2 = new global::System.Data.DataColumn("ImpNazwaKth2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpNazwaKth2);
                this.columnImpKodPocztowyKth = new global::System.Data.DataColumn("ImpKodPocztowyKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpKodPocztowyKth);
                this.columnImpMiastoKth = new global::System.Data.DataColumn("ImpMiastoKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpMiastoKth);
                this.columnImpUlicaKth = new global::System.Data.DataColumn("ImpUlicaKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpUlicaKth);
                this.columnImpTresc1 = new global::System.Data.DataColumn("ImpTresc1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpTresc1);
                this.columnImpTresc2 = new global::System.Data.DataColumn("ImpTresc2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpTresc2);
                this.columnImpSzczeg1 = new global::System.Data.DataColumn("ImpSzczeg1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpSzczeg1);
                this.columnImpSzczeg2 = new global::System.Data.DataColumn("ImpSzczeg2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpSzczeg2);
                this.columnImpSzczeg3 = new global::System.Data.DataColumn("ImpSzczeg3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpSzczeg3);
                this.columnImpSzczeg4 = new global::System.Data.DataColumn("ImpSzczeg4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpSzczeg4);
                this.columnImpSzczeg5 = new global::System.Data.DataColumn("ImpSzczeg5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpSzczeg5);
                this.columnImpSzczeg6 = new global::System.Data.DataColumn("ImpSzczeg6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpSzczeg6);
                this.columnImpKodOperacjiKlucz = new global::System.Data.DataColumn("ImpKodOperacjiKlucz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpKodOperacjiKlucz);
                this.columnImpNazwaOper = new global::System.Data.DataColumn("ImpNazwaOper", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpNazwaOper);
                this.columnImpKodTranSWIFT = new global::System.Data.DataColumn("ImpKodTranSWIFT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpKodTranSWIFT);
                this.columnImpKodTranBanku = new global::System.Data.DataColumn("ImpKodTranBanku", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpKodTranBanku);
                this.columnImpStrona = new global::System.Data.DataColumn("ImpStrona", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpStrona);
                this.columnImpKwotaPLN = new global::System.Data.DataColumn("ImpKwotaPLN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpKwotaPLN);
                this.columnImpKurs = new global::System.Data.DataColumn("ImpKurs", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpKurs);
                this.columnImpKwotaWAL = new global::System.Data.DataColumn("ImpKwotaWAL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpKwotaWAL);
                this.columnImpJednPrzel = new global::System.Data.DataColumn("ImpJednPrzel", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpJednPrzel);
                this.columnImpBledy = new global::System.Data.DataColumn("ImpBledy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpBledy);
                this.columnImpBledyInfo = new global::System.Data.DataColumn("ImpBledyInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpBledyInfo);
                this.columnInfraJakKth = new global::System.Data.DataColumn("InfraJakKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraJakKth);
                this.columnSySlow = new global::System.Data.DataColumn("SySlow", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSySlow);
                this.columnSyKth = new global::System.Data.DataColumn("SyKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyKth);
                this.columnInfraOkresPrzelewu = new global::System.Data.DataColumn("InfraOkresPrzelewu", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraOkresPrzelewu);
                this.columnInfraSystemPrzelewu = new global::System.Data.DataColumn("InfraSystemPrzelewu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraSystemPrzelewu);
                this.columnInfraNrPrzelewu = new global::System.Data.DataColumn("InfraNrPrzelewu", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraNrPrzelewu);
                this.columnInfraAlgKth = new global::System.Data.DataColumn("InfraAlgKth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraAlgKth);
                this.columnInfraWeryfKth = new global::System.Data.DataColumn("InfraWeryfKth", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraWeryfKth);
                this.columnInfraAlgPary = new global::System.Data.DataColumn("InfraAlgPary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraAlgPary);
                this.columnInfraWeryfPary = new global::System.Data.DataColumn("InfraWeryfPary", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraWeryfPary);
                this.columnInfraNrPary = new global::System.Data.DataColumn("InfraNrPary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraNrPary);
                this.columnInfraRodzDokRozrach = new global::System.Data.DataColumn("InfraRodzDokRozrach", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraRodzDokRozrach);
                this.columnInfraSchemat = new global::System.Data.DataColumn("InfraSchemat", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraSchemat);
                this.columnOkresO = new global::System.Data.DataColumn("OkresO", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOkresO);
                this.columnKontoKsiegowe = new global::System.Data.DataColumn("KontoKsiegowe", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKontoKsiegowe);
                this.columnInfraStatus = new global::System.Data.DataColumn("InfraStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraStatus);
                this.columnInfraAnulowany = new global::System.Data.DataColumn("InfraAnulowany", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInfraAnulowany);
                this.columnOper = new global::System.Data.DataColumn("Oper", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOper);
                this.columnDataCzas = new global::System.Data.DataColumn("DataCzas", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataCzas);
                this.columnXSlKthXKopNazwaSkr = new global::System.Data.DataColumn("XSlKthXKopNazwaSkr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXSlKthXKopNazwaSkr);
                this.columnCzyXSlKth = new global::System.Data.DataColumn("CzyXSlKth", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyXSlKth);
                this.columnXSlKthNIP = new global::System.Data.DataColumn("XSlKthNIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXSlKthNIP);
                this.columnXSlKthSyKraj = new global::System.Data.DataColumn("XSlKthSyKraj", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXSlKthSyKraj);
                this.columnXBialeKontaRaportWynikSprawdzenia = new global::System.Data.DataColumn("XBialeKontaRaportWynikSprawdzenia", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXBialeKontaRaportWynikSprawdzenia);
                this.columnCustOpis = new global::System.Data.DataColumn("CustOpis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustOpis);
                this.columnCustKwota = new global::System.Data.DataColumn("CustKwota", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustKwota);
                this.columnCustKontrahent = new global::System.Data.DataColumn("CustKontrahent", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustKontrahent);
                this.columnCustKontoSchemat = new global::System.Data.DataColumn("CustKontoSchemat", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustKontoSchemat);
                this.columnCustDoWyjasnieniaKth = new global::System.Data.DataColumn("CustDoWyjasnieniaKth", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustDoWyjasnieniaKth);
                this.columnCustDoWyjasnieniaKontoSchemat = new global::System.Data.DataColumn("CustDoWyjasnieniaKontoSchemat", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustDoWyjasnieniaKontoSchemat);
                this.columnCustDoWyjasnieniaNrPary = new global::System.Data.DataColumn("CustDoWyjasnieniaNrPary", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustDoWyjasnieniaNrPary);
                this.columnCustNrParKwoty = new global::System.Data.DataColumn("CustNrParKwoty", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustNrParKwoty);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnRok,
                                this.columnKontoKlucz,
                                this.columnImpNrWB,
                                this.columnInfraLpWB}, true));
                this.columnRok.AllowDBNull = false;
                this.columnKontoKlucz.AllowDBNull = false;
                this.columnKontoKlucz.MaxLength = 50;
                this.columnImpNrWB.AllowDBNull = false;
                this.columnInfraLpWB.AllowDBNull = false;
                this.columnImpOpisOperacji.AllowDBNull = false;
                this.columnImpOpisOperacji.MaxLength = 60;
                this.columnImpRefKlienta.AllowDBNull = false;
                this.columnImpRefKlienta.DefaultValue = "";
                this.columnImpRefKlienta.MaxLength = 30;
                this.columnImpRefBanku.AllowDBNull = false;
                this.columnImpRefBanku.DefaultValue = "";
                this.columnImpRefBanku.MaxLength = 80;
                this.columnImpBankKTH.AllowDBNull = false;
                this.columnImpBankKTH.MaxLength = 100;
                this.columnImpRachKTH.AllowDBNull = false;
                this.columnImpRachKTH.MaxLength = 50;
                this.columnImpNazwaKth1.AllowDBNull = false;
                this.columnImpNazwaKth1.MaxLength = 60;
                this.columnImpNazwaKth2.AllowDBNull = false;
                this.columnImpNazwaKth2.MaxLength = 60;
                this.columnImpKodPocztowyKth.AllowDBNull = false;
                this.columnImpKodPocztowyKth.MaxLength = 15;
                this.columnImpMiastoKth.AllowDBNull = false;
                this.columnImpMiastoKth.MaxLength = 20;
                this.columnImpUlicaKth.AllowDBNull = false;
                this.columnImpUlicaKth.MaxLength = 30;
                this.columnImpTresc1.AllowDBNull = false;
                this.columnImpTresc1.DefaultValue = "";
                this.columnImpTresc1.MaxLength = 30;
                this.columnImpTresc2.AllowDBNull = false;
                this.columnImpTresc2.DefaultValue = "";
                this.columnImpTresc2.MaxLength = 30;
                this.columnImpSzczeg1.AllowDBNull = false;
                this.columnImpSzczeg1.DefaultValue = "";
                this.columnImpSzczeg1.MaxLength = 65;
                this.columnImpSzczeg2.AllowDBNull = false;
                this.columnImpSzczeg2.DefaultValue = "";
                this.columnImpSzczeg2.MaxLength = 65;
                this.columnImpSzczeg3.AllowDBNull = false;
                this.columnImpSzczeg3.DefaultValue = "";
                this.columnImpSzczeg3.MaxLength = 65;
                this.columnImpSzczeg4.AllowDBNull = false;
                this.columnImpSzczeg4.DefaultValue = "";
                this.columnImpSzczeg4.MaxLength = 65;
                this.columnImpSzczeg5.AllowDBNull = false;
                this.columnImpSzczeg5.DefaultValue = "";
                this.columnImpSzczeg5.MaxLength = 65;
                this.columnImpSzczeg6.AllowDBNull = false;
                this.columnImpSzczeg6.DefaultValue = "";
                this.columnImpSzczeg6.MaxLength = 65;
                this.columnImpKodOperacjiKlucz.AllowDBNull = false;
                this.columnImpKodOperacjiKlucz.MaxLength = 60;
                this.columnImpNazwaOper.AllowDBNull = false;
                this.columnImpNazwaOper.MaxLength = 60;
                this.columnImpKodTranSWIFT.AllowDBNull = false;
                this.columnImpKodTranSWIFT.DefaultValue = "";
                this.columnImpKodTranSWIFT.MaxLength = 4;
                this.columnImpKodTranBanku.AllowDBNull = false;
                this.columnImpKodTranBanku.DefaultValue = ((short)(0));
                this.columnImpStrona.AllowDBNull = false;
                this.columnImpStrona.MaxLength = 1;
                this.columnImpKwotaPLN.AllowDBNull = false;
                this.columnImpKwotaPLN.DefaultValue = ((decimal)(0));
                this.columnImpKurs.AllowDBNull = false;
                this.columnImpKurs.DefaultValue = ((decimal)(1));
                this.columnImpKwotaWAL.AllowDBNull = false;
                this.columnImpKwotaWAL.DefaultValue = ((decimal)(0));
                this.columnImpJednPrzel.AllowDBNull = false;
                this.columnImpBledy.AllowDBNull = false;
                this.columnImpBledy.DefaultValue = ((bool)(false));
                this.columnImpBledyInfo.AllowDBNull = false;
                this.columnImpBledyInfo.DefaultValue = "";
                this.columnImpBledyInfo.MaxLength = 2048;
                this.columnInfraJakKth.AllowDBNull = false;
                this.columnInfraJakKth.MaxLength = 1;
                this.columnSySlow.MaxLength = 3;
                this.columnSyKth.MaxLength = 15;
                this.columnInfraOkresPrzelewu.AllowDBNull = false;
                this.columnInfraOkresPrzelewu.DefaultValue = ((short)(0));
                this.columnInfraSystemPrzelewu.AllowDBNull = false;
                this.columnInfraSystemPrzelewu.DefaultValue = "";
                this.columnInfraSystemPrzelewu.MaxLength = 10;
                this.columnInfraNrPrzelewu.AllowDBNull = false;
                this.columnInfraNrPrzelewu.DefaultValue = 0D;
                this.columnInfraAlgKth.AllowDBNull = false;
                this.columnInfraAlgKth.DefaultValue = "";
                this.columnInfraAlgKth.MaxLength = 3;
                this.columnInfraWeryfKth.AllowDBNull = false;
                this.columnInfraWeryfKth.DefaultValue = ((bool)(false));
                this.columnInfraAlgPary.AllowDBNull = false;
                this.columnInfraAlgPary.DefaultValue = "";
                this.columnInfraAlgPary.MaxLength = 3;
                this.columnInfraWeryfPary.AllowDBNull = false;
                this.columnInfraWeryfPary.DefaultValue = ((bool)(false));
                this.columnInfraNrPary.AllowDBNull = false;
                this.columnInfraNrPary.DefaultValue = "";
                this.columnInfraNrPary.MaxLength = 30;
                this.columnInfraRodzDokRozrach.AllowDBNull = false;
                this.columnInfraRodzDokRozrach.DefaultValue = "";
                this.columnInfraRodzDokRozrach.MaxLength = 2;
                this.columnInfraSchemat.AllowDBNull = false;
                this.columnInfraSchemat.DefaultValue = "";
                this.columnInfraSchemat.MaxLength = 15;
                this.columnOkresO.AllowDBNull = false;
                this.columnKontoKsiegowe.AllowDBNull = false;
                this.columnKontoKsiegowe.DefaultValue = "";
                this.columnKontoKsiegowe.MaxLength = 50;
                this.columnInfraStatus.AllowDBNull = false;
                this.columnInfraStatus.DefaultValue = "0";
                this.columnInfraStatus.MaxLength = 1;
                this.columnInfraAnulowany.AllowDBNull = false;
                this.columnInfraAnulowany.DefaultValue = ((bool)(false));
                this.columnOper.DefaultValue = "";
                this.columnOper.MaxLength = 10;
                this.columnXSlKthXKopNazwaSkr.DefaultValue = "";
                this.columnCustOpis.DefaultValue = "";
                this.columnCustKwota.DefaultValue = ((decimal)(0));
                this.columnCustKontrahent.DefaultValue = "";
                this.columnCustKontoSchemat.DefaultValue = "";
                this.columnCustDoWyjasnieniaKth.AllowDBNull = false;
                this.columnCustDoWyjasnieniaKth.DefaultValue = ((bool)(false));
                this.columnCustDoWyjasnieniaKontoSchemat.AllowDBNull = false;
                this.columnCustDoWyjasnieniaKontoSchemat.DefaultValue = ((bool)(false));
                this.columnCustDoWyjasnieniaNrPary.AllowDBNull = false;
                this.columnCustDoWyjasnieniaNrPary.DefaultValue = ((bool)(false));
                this.columnCustNrParKwoty.DefaultValue = "0";
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public HBWBImpDetRow NewHBWBImpDetRow() {
                return ((HBWBImpDetRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new HBWBImpDetRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(HBWBImpDetRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.HBWBImpDetRowChanged != null)) {
                    this.HBWBImpDetRowChanged(this, new HBWBImpDetRowChangeEvent(((HBWBImpDetRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.HBWBImpDetRowChanging != null)) {
                    this.HBWBImpDetRowChanging(this, new HBWBImpDetRowChangeEvent(((HBWBImpDetRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.HBWBImpDetRowDeleted != null)) {
                    this.HBWBImpDetRowDeleted(this, new HBWBImpDetRowChangeEvent(((HBWBImpDetRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.HBWBImpDetRowDeleting != null)) {
                    this.HBWBImpDetRowDeleting(this, new HBWBImpDetRowChangeEvent(((HBWBImpDetRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public void RemoveHBWBImpDetRow(HBWBImpDetRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSDysponowanieWyciagow ds = new DSDysponowanieWyciagow();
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
                attribute2.FixedValue = "HBWBImpDetDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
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
        public partial class XKontaBankoweDataTable : global::System.Data.TypedTableBase<XKontaBankoweRow> {
            
            private global::System.Data.DataColumn columnSySlow;
            
            private global::System.Data.DataColumn columnSyKlucz;
            
            private global::System.Data.DataColumn columnSyKraj;
            
            private global::System.Data.DataColumn columnNrBanku;
            
            private global::System.Data.DataColumn columnNrKonta;
            
            private global::System.Data.DataColumn columnKodTytuluKonta;
            
            private global::System.Data.DataColumn columnKontoIBAN;
            
            private global::System.Data.DataColumn columnSyWaluty;
            
            private global::System.Data.DataColumn columnCzyGlowne;
            
            private global::System.Data.DataColumn columnHBProgram;
            
            private global::System.Data.DataColumn columnAktywny;
            
            private global::System.Data.DataColumn columnSyKth;
            
            private global::System.Data.DataColumn columnSyPodm;
            
            private global::System.Data.DataColumn columnDoDnia;
            
            private global::System.Data.DataColumn columnWBFormat;
            
            private global::System.Data.DataColumn columnOper;
            
            private global::System.Data.DataColumn columnDataCzas;
            
            private global::System.Data.DataColumn columnXTytulKontaOpis;
            
            private global::System.Data.DataColumn columnXSlBankNazwaSkr;
            
            private global::System.Data.DataColumn columnCustTytulKontaNazwaBanku;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public XKontaBankoweDataTable() {
                this.TableName = "XKontaBankowe";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            internal XKontaBankoweDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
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
            protected XKontaBankoweDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public global::System.Data.DataColumn SySlowColumn {
                get {
                    return this.columnSySlow;
                }
            }
        }
    }
}
