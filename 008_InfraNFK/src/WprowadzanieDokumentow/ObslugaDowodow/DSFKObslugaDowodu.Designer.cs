namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSFKObslugaDowodu : global::System.Data.DataSet {
        
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCode]
        private void InitClass() {
            this.DataSetName = "DSFKObslugaDowodu";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSFKObslugaDowodu.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableFKRejestryCntrl = new FKRejestryCntrlDataTable();
            base.Tables.Add(this.tableFKRejestryCntrl);
            this.tableFKOkresySprawozdawczeCntrl = new FKOkresySprawozdawczeCntrlDataTable();
            base.Tables.Add(this.tableFKOkresySprawozdawczeCntrl);
            this.tableFKDokumentyCntrl = new FKDokumentyCntrlDataTable();
            base.Tables.Add(this.tableFKDokumentyCntrl);
            this.tableFKObiektyDowodu = new FKObiektyDowoduDataTable();
            base.Tables.Add(this.tableFKObiektyDowodu);
            this.tableFKFakturyDowodu = new FKFakturyDowoduDataTable();
            base.Tables.Add(this.tableFKFakturyDowodu);
            this.tableFKDekrety = new FKDekretyDataTable();
            base.Tables.Add(this.tableFKDekrety);
            this.tableFKRDekrety = new FKRDekretyDataTable();
            base.Tables.Add(this.tableFKRDekrety);
            this.tableFKDowNag = new FKDowNagDataTable();
            base.Tables.Add(this.tableFKDowNag);
            this.tableFKDowObEw = new FKDowObEwDataTable();
            base.Tables.Add(this.tableFKDowObEw);
            this.tableFKDokNag = new FKDokNagDataTable();
            base.Tables.Add(this.tableFKDokNag);
            this.tableFKDokNagWaluta = new FKDokNagWalutaDataTable();
            base.Tables.Add(this.tableFKDokNagWaluta);
            this.tableFKDokKontrahenci = new FKDokKontrahenciDataTable();
            base.Tables.Add(this.tableFKDokKontrahenci);
            this.tableFKDekretyWaluta = new FKDekretyWalutaDataTable();
            base.Tables.Add(this.tableFKDekretyWaluta);
            this.tableDekretyPrezentacja = new DekretyPrezentacjaDataTable();
            base.Tables.Add(this.tableDekretyPrezentacja);
            this.tableDekretyPrezentacjaSumy = new DekretyPrezentacjaSumyDataTable();
            base.Tables.Add(this.tableDekretyPrezentacjaSumy);
            this.tableDekretyPrezentacjaBilans = new DekretyPrezentacjaBilansDataTable();
            base.Tables.Add(this.tableDekretyPrezentacjaBilans);
            this.tableDekretyPrezentacjaObrotyWN = new DekretyPrezentacjaObrotyWNDataTable();
            base.Tables.Add(this.tableDekretyPrezentacjaObrotyWN);
            this.tableDekretyPrezentacjaObrotyMA = new DekretyPrezentacjaObrotyMADataTable();
            base.Tables.Add(this.tableDekretyPrezentacjaObrotyMA);
            this.tableFKDokVat = new FKDokVatDataTable();
            base.Tables.Add(this.tableFKDokVat);
            this.tableFKDokPoz = new FKDokPozDataTable();
            base.Tables.Add(this.tableFKDokPoz);
            this.tableFKDokPozWaluta = new FKDokPozWalutaDataTable();
            base.Tables.Add(this.tableFKDokPozWaluta);
            this.tableFKDokPozDodatkowe = new FKDokPozDodatkoweDataTable();
            base.Tables.Add(this.tableFKDokPozDodatkowe);
            this.tableFKDokPozObEw = new FKDokPozObEwDataTable();
            base.Tables.Add(this.tableFKDokPozObEw);
            this.tableFKDokZnaczniki = new FKDokZnacznikiDataTable();
            base.Tables.Add(this.tableFKDokZnaczniki);
            this.tableFKRDekretyRozliczenia = new FKRDekretyRozliczeniaDataTable();
            base.Tables.Add(this.tableFKRDekretyRozliczenia);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDowNag_FKDekrety", new global::System.Data.DataColumn[] {
                        this.tableFKDowNag.OkresOColumn,
                        this.tableFKDowNag.RokColumn,
                        this.tableFKDowNag.MiesColumn,
                        this.tableFKDowNag.DowodNrColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDekrety.OkresOColumn,
                        this.tableFKDekrety.RokColumn,
                        this.tableFKDekrety.MiesColumn,
                        this.tableFKDekrety.DowodNrColumn});
            this.tableFKDekrety.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDekrety_FKRDekrety", new global::System.Data.DataColumn[] {
                        this.tableFKDekrety.OkresOColumn,
                        this.tableFKDekrety.RokColumn,
                        this.tableFKDekrety.MiesColumn,
                        this.tableFKDekrety.DowodNrColumn,
                        this.tableFKDekrety.NrPozycjiKsColumn,
                        this.tableFKDekrety.NrDekretuColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKRDekrety.OkresOColumn,
                        this.tableFKRDekrety.RokColumn,
                        this.tableFKRDekrety.MiesColumn,
                        this.tableFKRDekrety.DowodNrColumn,
                        this.tableFKRDekrety.NrPozycjiKsColumn,
                        this.tableFKRDekrety.NrDekretuColumn});
            this.tableFKRDekrety.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDowNag_FKDowObEw", new global::System.Data.DataColumn[] {
                        this.tableFKDowNag.OkresOColumn,
                        this.tableFKDowNag.RokColumn,
                        this.tableFKDowNag.MiesColumn,
                        this.tableFKDowNag.DowodNrColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDowObEw.OkresOColumn,
                        this.tableFKDowObEw.RokColumn,
                        this.tableFKDowObEw.MiesColumn,
                        this.tableFKDowObEw.DowodNrColumn});
            this.tableFKDowObEw.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDowNag_FKDokNag", new global::System.Data.DataColumn[] {
                        this.tableFKDowNag.OkresOColumn,
                        this.tableFKDowNag.RokColumn,
                        this.tableFKDowNag.MiesColumn,
                        this.tableFKDowNag.DowodNrColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn});
            this.tableFKDokNag.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDokNag_FKDokNagWaluta", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokNagWaluta.OkresOColumn,
                        this.tableFKDokNagWaluta.RokColumn,
                        this.tableFKDokNagWaluta.MiesColumn,
                        this.tableFKDokNagWaluta.DowodNrColumn,
                        this.tableFKDokNagWaluta.DokLpColumn});
            this.tableFKDokNagWaluta.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDokNag_FKDokKontrahenci", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokKontrahenci.OkresOColumn,
                        this.tableFKDokKontrahenci.RokColumn,
                        this.tableFKDokKontrahenci.MiesColumn,
                        this.tableFKDokKontrahenci.DowodNrColumn,
                        this.tableFKDokKontrahenci.DokLpColumn});
            this.tableFKDokKontrahenci.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDekrety_FKDekretyWaluta", new global::System.Data.DataColumn[] {
                        this.tableFKDekrety.OkresOColumn,
                        this.tableFKDekrety.RokColumn,
                        this.tableFKDekrety.MiesColumn,
                        this.tableFKDekrety.DowodNrColumn,
                        this.tableFKDekrety.NrPozycjiKsColumn,
                        this.tableFKDekrety.NrDekretuColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDekretyWaluta.OkresOColumn,
                        this.tableFKDekretyWaluta.RokColumn,
                        this.tableFKDekretyWaluta.MiesColumn,
                        this.tableFKDekretyWaluta.DowodNrColumn,
                        this.tableFKDekretyWaluta.NrPozycjiKsColumn,
                        this.tableFKDekretyWaluta.NrDekretuColumn});
            this.tableFKDekretyWaluta.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_DekretyPrezentacja_DekretyPrezentacjaSumy", new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacja.NrPozColumn,
                        this.tableDekretyPrezentacja.NrDekColumn}, new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacjaSumy.NrPozColumn,
                        this.tableDekretyPrezentacjaSumy.NrDekColumn});
            this.tableDekretyPrezentacjaSumy.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("DekretyPrezentacja_DekretyPrezentacjaObrotyWN", new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacja.NrPozColumn,
                        this.tableDekretyPrezentacja.NrDekColumn}, new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacjaObrotyWN.NrPozColumn,
                        this.tableDekretyPrezentacjaObrotyWN.NrDekColumn});
            this.tableDekretyPrezentacjaObrotyWN.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("DekretyPrezentacja_DekretyPrezentacjaObrotyMA", new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacja.NrPozColumn,
                        this.tableDekretyPrezentacja.NrDekColumn}, new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacjaObrotyMA.NrPozColumn,
                        this.tableDekretyPrezentacjaObrotyMA.NrDekColumn});
            this.tableDekretyPrezentacjaObrotyMA.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDokNag_FKDokVat", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokVat.OkresOColumn,
                        this.tableFKDokVat.RokColumn,
                        this.tableFKDokVat.MiesColumn,
                        this.tableFKDokVat.DowodNrColumn,
                        this.tableFKDokVat.DokLpColumn});
            this.tableFKDokVat.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDokNag_FKDokPoz", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokPoz.OkresOColumn,
                        this.tableFKDokPoz.RokColumn,
                        this.tableFKDokPoz.MiesColumn,
                        this.tableFKDokPoz.DowodNrColumn,
                        this.tableFKDokPoz.DokLpColumn});
            this.tableFKDokPoz.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FKDokNag_FKDokPozWaluta", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokPozWaluta.OkresOColumn,
                        this.tableFKDokPozWaluta.RokColumn,
                        this.tableFKDokPozWaluta.MiesColumn,
                        this.tableFKDokPozWaluta.DowodNrColumn,
                        this.tableFKDokPozWaluta.DokLpColumn});
            this.tableFKDokPozWaluta.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FKDokNag_FKDokPozDodatkowe_FK1", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokPozDodatkowe.OkresOColumn,
                        this.tableFKDokPozDodatkowe.RokColumn,
                        this.tableFKDokPozDodatkowe.MiesColumn,
                        this.tableFKDokPozDodatkowe.DowodNrColumn,
                        this.tableFKDokPozDodatkowe.DokLpColumn});
            this.tableFKDokPozDodatkowe.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_FKDokNag_FKDokPozObEw", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokPozObEw.OkresOColumn,
                        this.tableFKDokPozObEw.RokColumn,
                        this.tableFKDokPozObEw.MiesColumn,
                        this.tableFKDokPozObEw.DowodNrColumn,
                        this.tableFKDokPozObEw.DokLpColumn});
            this.tableFKDokPozObEw.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FKDokNag_FKDokZnaczniki", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokZnaczniki.OkresOColumn,
                        this.tableFKDokZnaczniki.RokColumn,
                        this.tableFKDokZnaczniki.MiesColumn,
                        this.tableFKDokZnaczniki.DowodNrColumn,
                        this.tableFKDokZnaczniki.DokLpColumn});
            this.tableFKDokZnaczniki.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK_FKDowNag_FKDekrety = new global::System.Data.DataRelation("FK_FKDowNag_FKDekrety", new global::System.Data.DataColumn[] {
                        this.tableFKDowNag.OkresOColumn,
                        this.tableFKDowNag.RokColumn,
                        this.tableFKDowNag.MiesColumn,
                        this.tableFKDowNag.DowodNrColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDekrety.OkresOColumn,
                        this.tableFKDekrety.RokColumn,
                        this.tableFKDekrety.MiesColumn,
                        this.tableFKDekrety.DowodNrColumn}, false);
            this.Relations.Add(this.relationFK_FKDowNag_FKDekrety);
            this.relationFK_FKDekrety_FKRDekrety = new global::System.Data.DataRelation("FK_FKDekrety_FKRDekrety", new global::System.Data.DataColumn[] {
                        this.tableFKDekrety.OkresOColumn,
                        this.tableFKDekrety.RokColumn,
                        this.tableFKDekrety.MiesColumn,
                        this.tableFKDekrety.DowodNrColumn,
                        this.tableFKDekrety.NrPozycjiKsColumn,
                        this.tableFKDekrety.NrDekretuColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKRDekrety.OkresOColumn,
                        this.tableFKRDekrety.RokColumn,
                        this.tableFKRDekrety.MiesColumn,
                        this.tableFKRDekrety.DowodNrColumn,
                        this.tableFKRDekrety.NrPozycjiKsColumn,
                        this.tableFKRDekrety.NrDekretuColumn}, false);
            this.Relations.Add(this.relationFK_FKDekrety_FKRDekrety);
            this.relationFK_FKDowNag_FKDowObEw = new global::System.Data.DataRelation("FK_FKDowNag_FKDowObEw", new global::System.Data.DataColumn[] {
                        this.tableFKDowNag.OkresOColumn,
                        this.tableFKDowNag.RokColumn,
                        this.tableFKDowNag.MiesColumn,
                        this.tableFKDowNag.DowodNrColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDowObEw.OkresOColumn,
                        this.tableFKDowObEw.RokColumn,
                        this.tableFKDowObEw.MiesColumn,
                        this.tableFKDowObEw.DowodNrColumn}, false);
            this.Relations.Add(this.relationFK_FKDowNag_FKDowObEw);
            this.relationFK_FKDowNag_FKDokNag = new global::System.Data.DataRelation("FK_FKDowNag_FKDokNag", new global::System.Data.DataColumn[] {
                        this.tableFKDowNag.OkresOColumn,
                        this.tableFKDowNag.RokColumn,
                        this.tableFKDowNag.MiesColumn,
                        this.tableFKDowNag.DowodNrColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn}, false);
            this.Relations.Add(this.relationFK_FKDowNag_FKDokNag);
            this.relationFK_FKDokNag_FKDokNagWaluta = new global::System.Data.DataRelation("FK_FKDokNag_FKDokNagWaluta", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokNagWaluta.OkresOColumn,
                        this.tableFKDokNagWaluta.RokColumn,
                        this.tableFKDokNagWaluta.MiesColumn,
                        this.tableFKDokNagWaluta.DowodNrColumn,
                        this.tableFKDokNagWaluta.DokLpColumn}, false);
            this.Relations.Add(this.relationFK_FKDokNag_FKDokNagWaluta);
            this.relationFK_FKDokNag_FKDokKontrahenci = new global::System.Data.DataRelation("FK_FKDokNag_FKDokKontrahenci", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokKontrahenci.OkresOColumn,
                        this.tableFKDokKontrahenci.RokColumn,
                        this.tableFKDokKontrahenci.MiesColumn,
                        this.tableFKDokKontrahenci.DowodNrColumn,
                        this.tableFKDokKontrahenci.DokLpColumn}, false);
            this.Relations.Add(this.relationFK_FKDokNag_FKDokKontrahenci);
            this.relationFK_FKDekrety_FKDekretyWaluta = new global::System.Data.DataRelation("FK_FKDekrety_FKDekretyWaluta", new global::System.Data.DataColumn[] {
                        this.tableFKDekrety.OkresOColumn,
                        this.tableFKDekrety.RokColumn,
                        this.tableFKDekrety.MiesColumn,
                        this.tableFKDekrety.DowodNrColumn,
                        this.tableFKDekrety.NrPozycjiKsColumn,
                        this.tableFKDekrety.NrDekretuColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDekretyWaluta.OkresOColumn,
                        this.tableFKDekretyWaluta.RokColumn,
                        this.tableFKDekretyWaluta.MiesColumn,
                        this.tableFKDekretyWaluta.DowodNrColumn,
                        this.tableFKDekretyWaluta.NrPozycjiKsColumn,
                        this.tableFKDekretyWaluta.NrDekretuColumn}, false);
            this.Relations.Add(this.relationFK_FKDekrety_FKDekretyWaluta);
            this.relationFK_DekretyPrezentacja_DekretyPrezentacjaSumy = new global::System.Data.DataRelation("FK_DekretyPrezentacja_DekretyPrezentacjaSumy", new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacja.NrPozColumn,
                        this.tableDekretyPrezentacja.NrDekColumn}, new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacjaSumy.NrPozColumn,
                        this.tableDekretyPrezentacjaSumy.NrDekColumn}, false);
            this.Relations.Add(this.relationFK_DekretyPrezentacja_DekretyPrezentacjaSumy);
            this.relationDekretyPrezentacja_DekretyPrezentacjaObrotyWN = new global::System.Data.DataRelation("DekretyPrezentacja_DekretyPrezentacjaObrotyWN", new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacja.NrPozColumn,
                        this.tableDekretyPrezentacja.NrDekColumn}, new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacjaObrotyWN.NrPozColumn,
                        this.tableDekretyPrezentacjaObrotyWN.NrDekColumn}, false);
            this.Relations.Add(this.relationDekretyPrezentacja_DekretyPrezentacjaObrotyWN);
            this.relationDekretyPrezentacja_DekretyPrezentacjaObrotyMA = new global::System.Data.DataRelation("DekretyPrezentacja_DekretyPrezentacjaObrotyMA", new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacja.NrPozColumn,
                        this.tableDekretyPrezentacja.NrDekColumn}, new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacjaObrotyMA.NrPozColumn,
                        this.tableDekretyPrezentacjaObrotyMA.NrDekColumn}, false);
            this.Relations.Add(this.relationDekretyPrezentacja_DekretyPrezentacjaObrotyMA);
            this.relationFK_FKDokNag_FKDokVat = new global::System.Data.DataRelation("FK_FKDokNag_FKDokVat", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokVat.OkresOColumn,
                        this.tableFKDokVat.RokColumn,
                        this.tableFKDokVat.MiesColumn,
                        this.tableFKDokVat.DowodNrColumn,
                        this.tableFKDokVat.DokLpColumn}, false);
            this.Relations.Add(this.relationFK_FKDokNag_FKDokVat);
            this.relationFK_FKDokNag_FKDokPoz = new global::System.Data.DataRelation("FK_FKDokNag_FKDokPoz", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokPoz.OkresOColumn,
                        this.tableFKDokPoz.RokColumn,
                        this.tableFKDokPoz.MiesColumn,
                        this.tableFKDokPoz.DowodNrColumn,
                        this.tableFKDokPoz.DokLpColumn}, false);
            this.Relations.Add(this.relationFK_FKDokNag_FKDokPoz);
            this.relationFKDokNag_FKDokPozWaluta = new global::System.Data.DataRelation("FKDokNag_FKDokPozWaluta", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokPozWaluta.OkresOColumn,
                        this.tableFKDokPozWaluta.RokColumn,
                        this.tableFKDokPozWaluta.MiesColumn,
                        this.tableFKDokPozWaluta.DowodNrColumn,
                        this.tableFKDokPozWaluta.DokLpColumn}, false);
            this.Relations.Add(this.relationFKDokNag_FKDokPozWaluta);
            this.relationFKDokNag_FKDokPozDodatkowe_FK1 = new global::System.Data.DataRelation("FKDokNag_FKDokPozDodatkowe_FK1", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokPozDodatkowe.OkresOColumn,
                        this.tableFKDokPozDodatkowe.RokColumn,
                        this.tableFKDokPozDodatkowe.MiesColumn,
                        this.tableFKDokPozDodatkowe.DowodNrColumn,
                        this.tableFKDokPozDodatkowe.DokLpColumn}, false);
            this.Relations.Add(this.relationFKDokNag_FKDokPozDodatkowe_FK1);
            this.relationFK_FKDokNag_FKDokPozObEw = new global::System.Data.DataRelation("FK_FKDokNag_FKDokPozObEw", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokPozObEw.OkresOColumn,
                        this.tableFKDokPozObEw.RokColumn,
                        this.tableFKDokPozObEw.MiesColumn,
                        this.tableFKDokPozObEw.DowodNrColumn,
                        this.tableFKDokPozObEw.DokLpColumn}, false);
            this.Relations.Add(this.relationFK_FKDokNag_FKDokPozObEw);
            this.relationFKDokNag_FKDokZnaczniki = new global::System.Data.DataRelation("FKDokNag_FKDokZnaczniki", new global::System.Data.DataColumn[] {
                        this.tableFKDokNag.OkresOColumn,
                        this.tableFKDokNag.RokColumn,
                        this.tableFKDokNag.MiesColumn,
                        this.tableFKDokNag.DowodNrColumn,
                        this.tableFKDokNag.DokLpColumn}, new global::System.Data.DataColumn[] {
                        this.tableFKDokZnaczniki.OkresOColumn,
                        this.tableFKDokZnaczniki.RokColumn,
                        this.tableFKDokZnaczniki.MiesColumn,
                        this.tableFKDokZnaczniki.DowodNrColumn,
                        this.tableFKDokZnaczniki.DokLpColumn}, false);
            this.Relations.Add(this.relationFKDokNag_FKDokZnaczniki);
            this.relationFK_DekretyPrezentacja_DekretyPrezentacjaBilans = new global::System.Data.DataRelation("FK_DekretyPrezentacja_DekretyPrezentacjaBilans", new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacja.NrPozColumn}, new global::System.Data.DataColumn[] {
                        this.tableDekretyPrezentacjaBilans.NrPozColumn}, false);
            this.Relations.Add(this.relationFK_DekretyPrezentacja_DekretyPrezentacjaBilans);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        private bool ShouldSerializeFKRejestryCntrl() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        private bool ShouldSerializeFKOkresySprawozdawczeCntrl() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        private bool ShouldSerializeFKDokumentyCntrl() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        private bool ShouldSerializeFKObiektyDowodu() {
            return false;
        }
    }
}
