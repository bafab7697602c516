namespace Infra.NFK.Wyciagi
{
    partial class DSDysponowanieWyciagow
    {
        public partial class HBWBImpDetDataTable
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public void AddHBWBImpDetRow(HBWBImpDetRow row)
            {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public HBWBImpDetRow AddHBWBImpDetRow(
                        short Rok, 
                        string KontoKlucz, 
                        long ImpNrWB, 
                        short InfraLpWB, 
                        System.DateTime ImpDataWaluty, 
                        string ImpOpisOperacji, 
                        string ImpRefKlienta, 
                        string ImpRefBanku, 
                        string ImpBankKTH, 
                        string ImpRachKTH, 
                        string ImpNazwaKth1, 
                        string ImpNazwaKth2, 
                        string ImpKodPocztowyKth, 
                        string ImpMiastoKth, 
                        string ImpUlicaKth, 
                        string ImpTresc1, 
                        string ImpTresc2, 
                        string ImpSzczeg1, 
                        string ImpSzczeg2, 
                        string ImpSzczeg3, 
                        string ImpSzczeg4, 
                        string ImpSzczeg5, 
                        string ImpSzczeg6, 
                        string ImpKodOperacjiKlucz, 
                        string ImpNazwaOper, 
                        string ImpKodTranSWIFT, 
                        short ImpKodTranBanku, 
                        string ImpStrona, 
                        decimal ImpKwotaPLN, 
                        decimal ImpKurs, 
                        decimal ImpKwotaWAL, 
                        decimal ImpJednPrzel, 
                        bool ImpBledy, 
                        string ImpBledyInfo, 
                        string InfraJakKth, 
                        string SySlow, 
                        string SyKth, 
                        short InfraOkresPrzelewu, 
                        string InfraSystemPrzelewu, 
                        double InfraNrPrzelewu, 
                        string InfraAlgKth, 
                        bool InfraWeryfKth, 
                        string InfraAlgPary, 
                        bool InfraWeryfPary, 
                        string InfraNrPary, 
                        string InfraRodzDokRozrach, 
                        string InfraSchemat, 
                        short OkresO, 
                        string KontoKsiegowe, 
                        string InfraStatus, 
                        bool InfraAnulowany, 
                        string Oper, 
                        System.DateTime DataCzas, 
                        string XSlKthXKopNazwaSkr, 
                        bool CzyXSlKth, 
                        string XSlKthNIP, 
                        string XSlKthSyKraj, 
                        string XBialeKontaRaportWynikSprawdzenia, 
                        string CustOpis, 
                        decimal CustKwota, 
                        string CustKontrahent, 
                        string CustKontoSchemat, 
                        bool CustDoWyjasnieniaKth, 
                        bool CustDoWyjasnieniaKontoSchemat, 
                        bool CustDoWyjasnieniaNrPary, 
                        string CustNrParKwoty) {
                HBWBImpDetRow rowHBWBImpDetRow = ((HBWBImpDetRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Rok,
                        KontoKlucz,
                        ImpNrWB,
                        InfraLpWB,
                        ImpDataWaluty,
                        ImpOpisOperacji,
                        ImpRefKlienta,
                        ImpRefBanku,
                        ImpBankKTH,
                        ImpRachKTH,
                        ImpNazwaKth1,
                        ImpNazwaKth2,
                        ImpKodPocztowyKth,
                        ImpMiastoKth,
                        ImpUlicaKth,
                        ImpTresc1,
                        ImpTresc2,
                        ImpSzczeg1,
                        ImpSzczeg2,
                        ImpSzczeg3,
                        ImpSzczeg4,
                        ImpSzczeg5,
                        ImpSzczeg6,
                        ImpKodOperacjiKlucz,
                        ImpNazwaOper,
                        ImpKodTranSWIFT,
                        ImpKodTranBanku,
                        ImpStrona,
                        ImpKwotaPLN,
                        ImpKurs,
                        ImpKwotaWAL,
                        ImpJednPrzel,
                        ImpBledy,
                        ImpBledyInfo,
                        InfraJakKth,
                        SySlow,
                        SyKth,
                        InfraOkresPrzelewu,
                        InfraSystemPrzelewu,
                        InfraNrPrzelewu,
                        InfraAlgKth,
                        InfraWeryfKth,
                        InfraAlgPary,
                        InfraWeryfPary,
                        InfraNrPary,
                        InfraRodzDokRozrach,
                        InfraSchemat,
                        OkresO,
                        KontoKsiegowe,
                        InfraStatus,
                        InfraAnulowany,
                        Oper,
                        DataCzas,
                        XSlKthXKopNazwaSkr,
                        CzyXSlKth,
                        XSlKthNIP,
                        XSlKthSyKraj,
                        XBialeKontaRaportWynikSprawdzenia,
                        CustOpis,
                        CustKwota,
                        CustKontrahent,
                        CustKontoSchemat,
                        CustDoWyjasnieniaKth,
                        CustDoWyjasnieniaKontoSchemat,
                        CustDoWyjasnieniaNrPary,
                        CustNrParKwoty};
                rowHBWBImpDetRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowHBWBImpDetRow);
                return rowHBWBImpDetRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public HBWBImpDetRow FindByRokKontoKluczImpNrWBInfraLpWB(short Rok, string KontoKlucz, long ImpNrWB, short InfraLpWB) {
                return ((HBWBImpDetRow)(this.Rows.Find(new object[] {
                            Rok,
                            KontoKlucz,
                            ImpNrWB,
                            InfraLpWB})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                HBWBImpDetDataTable cln = ((HBWBImpDetDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new HBWBImpDetDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            internal void InitVars() {
                this.columnRok = base.Columns["Rok"];
                this.columnKontoKlucz = base.Columns["KontoKlucz"];
                this.columnImpNrWB = base.Columns["ImpNrWB"];
                this.columnInfraLpWB = base.Columns["InfraLpWB"];
                this.columnImpDataWaluty = base.Columns["ImpDataWaluty"];
                this.columnImpOpisOperacji = base.Columns["ImpOpisOperacji"];
                this.columnImpRefKlienta = base.Columns["ImpRefKlienta"];
                this.columnImpRefBanku = base.Columns["ImpRefBanku"];
                this.columnImpBankKTH = base.Columns["ImpBankKTH"];
                this.columnImpRachKTH = base.Columns["ImpRachKTH"];
                this.columnImpNazwaKth1 = base.Columns["ImpNazwaKth1"];
                this.columnImpNazwaKth2 = base.Columns["ImpNazwaKth2"];
                this.columnImpKodPocztowyKth = base.Columns["ImpKodPocztowyKth"];
                this.columnImpMiastoKth = base.Columns["ImpMiastoKth"];
                this.columnImpUlicaKth = base.Columns["ImpUlicaKth"];
                this.columnImpTresc1 = base.Columns["ImpTresc1"];
                this.columnImpTresc2 = base.Columns["ImpTresc2"];
                this.columnImpSzczeg1 = base.Columns["ImpSzczeg1"];
                this.columnImpSzczeg2 = base.Columns["ImpSzczeg2"];
                this.columnImpSzczeg3 = base.Columns["ImpSzczeg3"];
                this.columnImpSzczeg4 = base.Columns["ImpSzczeg4"];
                this.columnImpSzczeg5 = base.Columns["ImpSzczeg5"];
                this.columnImpSzczeg6 = base.Columns["ImpSzczeg6"];
                this.columnImpKodOperacjiKlucz = base.Columns["ImpKodOperacjiKlucz"];
                this.columnImpNazwaOper = base.Columns["ImpNazwaOper"];
                this.columnImpKodTranSWIFT = base.Columns["ImpKodTranSWIFT"];
                this.columnImpKodTranBanku = base.Columns["ImpKodTranBanku"];
                this.columnImpStrona = base.Columns["ImpStrona"];
                this.columnImpKwotaPLN = base.Columns["ImpKwotaPLN"];
                this.columnImpKurs = base.Columns["ImpKurs"];
                this.columnImpKwotaWAL = base.Columns["ImpKwotaWAL"];
                this.columnImpJednPrzel = base.Columns["ImpJednPrzel"];
                this.columnImpBledy = base.Columns["ImpBledy"];
                this.columnImpBledyInfo = base.Columns["ImpBledyInfo"];
                this.columnInfraJakKth = base.Columns["InfraJakKth"];
                this.columnSySlow = base.Columns["SySlow"];
                this.columnSyKth = base.Columns["SyKth"];
                this.columnInfraOkresPrzelewu = base.Columns["InfraOkresPrzelewu"];
                this.columnInfraSystemPrzelewu = base.Columns["InfraSystemPrzelewu"];
                this.columnInfraNrPrzelewu = base.Columns["InfraNrPrzelewu"];
                this.columnInfraAlgKth = base.Columns["InfraAlgKth"];
                this.columnInfraWeryfKth = base.Columns["InfraWeryfKth"];
                this.columnInfraAlgPary = base.Columns["InfraAlgPary"];
                this.columnInfraWeryfPary = base.Columns["InfraWeryfPary"];
                this.columnInfraNrPary = base.Columns["InfraNrPary"];
                this.columnInfraRodzDokRozrach = base.Columns["InfraRodzDokRozrach"];
                this.columnInfraSchemat = base.Columns["InfraSchemat"];
                this.columnOkresO = base.Columns["OkresO"];
                this.columnKontoKsiegowe = base.Columns["KontoKsiegowe"];
                this.columnInfraStatus = base.Columns["InfraStatus"];
                this.columnInfraAnulowany = base.Columns["InfraAnulowany"];
                this.columnOper = base.Columns["Oper"];
                this.columnDataCzas = base.Columns["DataCzas"];
                this.columnXSlKthXKopNazwaSkr = base.Columns["XSlKthXKopNazwaSkr"];
                this.columnCzyXSlKth = base.Columns["CzyXSlKth"];
                this.columnXSlKthNIP = base.Columns["XSlKthNIP"];
                this.columnXSlKthSyKraj = base.Columns["XSlKthSyKraj"];
                this.columnXBialeKontaRaportWynikSprawdzenia = base.Columns["XBialeKontaRaportWynikSprawdzenia"];
                this.columnCustOpis = base.Columns["CustOpis"];
                this.columnCustKwota = base.Columns["CustKwota"];
                this.columnCustKontrahent = base.Columns["CustKontrahent"];
                this.columnCustKontoSchemat = base.Columns["CustKontoSchemat"];
                this.columnCustDoWyjasnieniaKth = base.Columns["CustDoWyjasnieniaKth"];
                this.columnCustDoWyjasnieniaKontoSchemat = base.Columns["CustDoWyjasnieniaKontoSchemat"];
                this.columnCustDoWyjasnieniaNrPary = base.Columns["CustDoWyjasnieniaNrPary"];
                this.columnCustNrParKwoty = base.Columns["CustNrParKwoty"];
            }
        }
    }
}

#pragma warning restore 1591
