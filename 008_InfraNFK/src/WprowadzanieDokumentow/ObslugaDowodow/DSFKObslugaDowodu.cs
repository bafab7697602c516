/*
 * Reads and rebuilds a typed ADO.NET DataSet of 25 named tables that the names tie to ledger
 * entries, documents, currencies, VAT and presentation sums. XML deserialization enters through
 * ReadXmlSerializable, which fills Tables by one of two paths and then calls InitVars. InitVars is
 * the single place that binds the typed table and relation fields to whatever Tables and Relations
 * hold by name. Any code that adds, removes or replaces tables or relations has to call InitVars
 * afterwards, or those fields keep pointing at stale objects or at null. GetSchemaSerializable
 * supplies the schema side of the same round trip.
 */
namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow {
    
    
    public partial class DSFKObslugaDowodu : global::System.Data.DataSet {

        /// <summary>
        /// Restores this set from XML, choosing its path by whether the stream carries an inline
        /// schema. Both paths end in InitVars, so the typed fields match the tables actually
        /// present once reading is done.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            // The inline-schema path builds the typed tables first and then merges data into them;
            // the other path lets ReadXml read straight into the existing typed tables.
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                // Clears the current tables and relations so that the tables added below are the
                // only ones the merge can find by name.
                this.Reset();
                // A plain DataSet reads the XML first, so the stream's own schema and rows can be
                // inspected table by table before anything reaches this set.
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                // Each known table name is tested on its own, and a name absent from the XML is
                // skipped. If only FKDowNag and FKDekrety were read, just those two typed tables
                // are added and the other 23 typed fields end up null after InitVars.
                if ((ds.Tables["FKRejestryCntrl"] != null)) {
                    // An instance of the matching typed table class, constructed from the read
                    // table, goes into Tables before the merge, so the merge fills this instance
                    // instead of creating a plain DataTable under the same name.
                    base.Tables.Add(new FKRejestryCntrlDataTable(ds.Tables["FKRejestryCntrl"]));
                }
                if ((ds.Tables["FKOkresySprawozdawczeCntrl"] != null)) {
                    base.Tables.Add(new FKOkresySprawozdawczeCntrlDataTable(ds.Tables["FKOkresySprawozdawczeCntrl"]));
                }
                if ((ds.Tables["FKDokumentyCntrl"] != null)) {
                    base.Tables.Add(new FKDokumentyCntrlDataTable(ds.Tables["FKDokumentyCntrl"]));
                }
                if ((ds.Tables["FKObiektyDowodu"] != null)) {
                    base.Tables.Add(new FKObiektyDowoduDataTable(ds.Tables["FKObiektyDowodu"]));
                }
                if ((ds.Tables["FKFakturyDowodu"] != null)) {
                    base.Tables.Add(new FKFakturyDowoduDataTable(ds.Tables["FKFakturyDowodu"]));
                }
                if ((ds.Tables["FKDekrety"] != null)) {
                    base.Tables.Add(new FKDekretyDataTable(ds.Tables["FKDekrety"]));
                }
                if ((ds.Tables["FKRDekrety"] != null)) {
                    base.Tables.Add(new FKRDekretyDataTable(ds.Tables["FKRDekrety"]));
                }
                if ((ds.Tables["FKDowNag"] != null)) {
                    base.Tables.Add(new FKDowNagDataTable(ds.Tables["FKDowNag"]));
                }
                if ((ds.Tables["FKDowObEw"] != null)) {
                    base.Tables.Add(new FKDowObEwDataTable(ds.Tables["FKDowObEw"]));
                }
                if ((ds.Tables["FKDokNag"] != null)) {
                    base.Tables.Add(new FKDokNagDataTable(ds.Tables["FKDokNag"]));
                }
                if ((ds.Tables["FKDokNagWaluta"] != null)) {
                    base.Tables.Add(new FKDokNagWalutaDataTable(ds.Tables["FKDokNagWaluta"]));
                }
                if ((ds.Tables["FKDokKontrahenci"] != null)) {
                    base.Tables.Add(new FKDokKontrahenciDataTable(ds.Tables["FKDokKontrahenci"]));
                }
                if ((ds.Tables["FKDekretyWaluta"] != null)) {
                    base.Tables.Add(new FKDekretyWalutaDataTable(ds.Tables["FKDekretyWaluta"]));
                }
                if ((ds.Tables["DekretyPrezentacja"] != null)) {
                    base.Tables.Add(new DekretyPrezentacjaDataTable(ds.Tables["DekretyPrezentacja"]));
                }
                if ((ds.Tables["DekretyPrezentacjaSumy"] != null)) {
                    base.Tables.Add(new DekretyPrezentacjaSumyDataTable(ds.Tables["DekretyPrezentacjaSumy"]));
                }
                if ((ds.Tables["DekretyPrezentacjaBilans"] != null)) {
                    base.Tables.Add(new DekretyPrezentacjaBilansDataTable(ds.Tables["DekretyPrezentacjaBilans"]));
                }
                if ((ds.Tables["DekretyPrezentacjaObrotyWN"] != null)) {
                    base.Tables.Add(new DekretyPrezentacjaObrotyWNDataTable(ds.Tables["DekretyPrezentacjaObrotyWN"]));
                }
                if ((ds.Tables["DekretyPrezentacjaObrotyMA"] != null)) {
                    base.Tables.Add(new DekretyPrezentacjaObrotyMADataTable(ds.Tables["DekretyPrezentacjaObrotyMA"]));
                }
                if ((ds.Tables["FKDokVat"] != null)) {
                    base.Tables.Add(new FKDokVatDataTable(ds.Tables["FKDokVat"]));
                }
                if ((ds.Tables["FKDokPoz"] != null)) {
                    base.Tables.Add(new FKDokPozDataTable(ds.Tables["FKDokPoz"]));
                }
                if ((ds.Tables["FKDokPozWaluta"] != null)) {
                    base.Tables.Add(new FKDokPozWalutaDataTable(ds.Tables["FKDokPozWaluta"]));
                }
                if ((ds.Tables["FKDokPozDodatkowe"] != null)) {
                    base.Tables.Add(new FKDokPozDodatkoweDataTable(ds.Tables["FKDokPozDodatkowe"]));
                }
                if ((ds.Tables["FKDokPozObEw"] != null)) {
                    base.Tables.Add(new FKDokPozObEwDataTable(ds.Tables["FKDokPozObEw"]));
                }
                if ((ds.Tables["FKDokZnaczniki"] != null)) {
                    base.Tables.Add(new FKDokZnacznikiDataTable(ds.Tables["FKDokZnaczniki"]));
                }
                // This is the last name checked. A table in the XML whose name is none of the 25
                // has no typed class and only reaches this set through the merge below.
                if ((ds.Tables["FKRDekretyRozliczenia"] != null)) {
                    base.Tables.Add(new FKRDekretyRozliczeniaDataTable(ds.Tables["FKRDekretyRozliczenia"]));
                }
                // Set-level settings are copied from the read set so that this set carries the
                // same name, prefix, namespace, locale and case rule as the XML.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                // EnforceConstraints is copied before the merge, so constraint checking during the
                // merge follows the setting that came with the XML.
                this.EnforceConstraints = ds.EnforceConstraints;
                // With preserveChanges false, incoming values overwrite what is already there.
                // MissingSchemaAction.Add lets tables and columns that exist only in the XML be
                // added instead of dropped.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                // Must come after the merge, because only then do Tables and Relations hold their
                // final objects for the typed fields to bind to.
                this.InitVars();
            }
            else {
                // Without an inline schema, the rows are read against the schema this set already
                // has, so no typed table is replaced here.
                this.ReadXml(reader);
                // Rebinds the typed fields even though no table was replaced, which keeps them in
                // step with whatever ReadXml added to Tables.
                this.InitVars();
            }
        }

        /// <summary>
        /// Produces the schema for XML serialization by writing this set's own schema to memory and
        /// parsing it back as an XmlSchema object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            // The in-memory stream is written and then read in the same call, so the schema never
            // touches a file.
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            // A null encoding argument is passed to the XmlTextWriter.
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            // Rewinding is required: after writing, the position sits at the end of the stream,
            // and a reader starting there would find no schema to parse.
            stream.Position = 0;
            // A null validation handler is passed, so no callback is registered for errors raised
            // while the schema text is read.
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        /// <summary>
        /// Shorthand for the full rebind, which also tells each present typed table to run its own
        /// InitVars.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        /// <summary>
        /// Binds every typed table field, then every relation field, by looking up the fixed name
        /// in Tables or Relations. With initTable false only the fields of this set are reassigned
        /// and the tables' own InitVars calls are skipped. A name that is not found leaves its
        /// field null; a table found under the name but not of the typed class makes the explicit
        /// cast throw InvalidCastException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        internal void InitVars(bool initTable) {
            // The lookup is by name only, so a table renamed elsewhere binds as null here rather
            // than failing.
            this.tableFKRejestryCntrl = ((FKRejestryCntrlDataTable)(base.Tables["FKRejestryCntrl"]));
            // Checked separately for every table, because a table that is absent yields null and
            // must not be told to run its InitVars.
            if ((initTable == true)) {
                if ((this.tableFKRejestryCntrl != null)) {
                    this.tableFKRejestryCntrl.InitVars();
                }
            }
            this.tableFKOkresySprawozdawczeCntrl = ((FKOkresySprawozdawczeCntrlDataTable)(base.Tables["FKOkresySprawozdawczeCntrl"]));
            if ((initTable == true)) {
                if ((this.tableFKOkresySprawozdawczeCntrl != null)) {
                    this.tableFKOkresySprawozdawczeCntrl.InitVars();
                }
            }
            this.tableFKDokumentyCntrl = ((FKDokumentyCntrlDataTable)(base.Tables["FKDokumentyCntrl"]));
            if ((initTable == true)) {
                if ((this.tableFKDokumentyCntrl != null)) {
                    this.tableFKDokumentyCntrl.InitVars();
                }
            }
            this.tableFKObiektyDowodu = ((FKObiektyDowoduDataTable)(base.Tables["FKObiektyDowodu"]));
            if ((initTable == true)) {
                if ((this.tableFKObiektyDowodu != null)) {
                    this.tableFKObiektyDowodu.InitVars();
                }
            }
            this.tableFKFakturyDowodu = ((FKFakturyDowoduDataTable)(base.Tables["FKFakturyDowodu"]));
            if ((initTable == true)) {
                if ((this.tableFKFakturyDowodu != null)) {
                    this.tableFKFakturyDowodu.InitVars();
                }
            }
            this.tableFKDekrety = ((FKDekretyDataTable)(base.Tables["FKDekrety"]));
            if ((initTable == true)) {
                if ((this.tableFKDekrety != null)) {
                    this.tableFKDekrety.InitVars();
                }
            }
            this.tableFKRDekrety = ((FKRDekretyDataTable)(base.Tables["FKRDekrety"]));
            if ((initTable == true)) {
                if ((this.tableFKRDekrety != null)) {
                    this.tableFKRDekrety.InitVars();
                }
            }
            this.tableFKDowNag = ((FKDowNagDataTable)(base.Tables["FKDowNag"]));
            if ((initTable == true)) {
                if ((this.tableFKDowNag != null)) {
                    this.tableFKDowNag.InitVars();
                }
            }
            this.tableFKDowObEw = ((FKDowObEwDataTable)(base.Tables["FKDowObEw"]));
            if ((initTable == true)) {
                if ((this.tableFKDowObEw != null)) {
                    this.tableFKDowObEw.InitVars();
                }
            }
            this.tableFKDokNag = ((FKDokNagDataTable)(base.Tables["FKDokNag"]));
            if ((initTable == true)) {
                if ((this.tableFKDokNag != null)) {
                    this.tableFKDokNag.InitVars();
                }
            }
            this.tableFKDokNagWaluta = ((FKDokNagWalutaDataTable)(base.Tables["FKDokNagWaluta"]));
            if ((initTable == true)) {
                if ((this.tableFKDokNagWaluta != null)) {
                    this.tableFKDokNagWaluta.InitVars();
                }
            }
            this.tableFKDokKontrahenci = ((FKDokKontrahenciDataTable)(base.Tables["FKDokKontrahenci"]));
            if ((initTable == true)) {
                if ((this.tableFKDokKontrahenci != null)) {
                    this.tableFKDokKontrahenci.InitVars();
                }
            }
            this.tableFKDekretyWaluta = ((FKDekretyWalutaDataTable)(base.Tables["FKDekretyWaluta"]));
            if ((initTable == true)) {
                if ((this.tableFKDekretyWaluta != null)) {
                    this.tableFKDekretyWaluta.InitVars();
                }
            }
            // From here on the names mark presentation tables (Prezentacja), which are bound the
            // same way as the ledger and document tables above them.
            this.tableDekretyPrezentacja = ((DekretyPrezentacjaDataTable)(base.Tables["DekretyPrezentacja"]));
            if ((initTable == true)) {
                if ((this.tableDekretyPrezentacja != null)) {
                    this.tableDekretyPrezentacja.InitVars();
                }
            }
            this.tableDekretyPrezentacjaSumy = ((DekretyPrezentacjaSumyDataTable)(base.Tables["DekretyPrezentacjaSumy"]));
            if ((initTable == true)) {
                if ((this.tableDekretyPrezentacjaSumy != null)) {
                    this.tableDekretyPrezentacjaSumy.InitVars();
                }
            }
            this.tableDekretyPrezentacjaBilans = ((DekretyPrezentacjaBilansDataTable)(base.Tables["DekretyPrezentacjaBilans"]));
            if ((initTable == true)) {
                if ((this.tableDekretyPrezentacjaBilans != null)) {
                    this.tableDekretyPrezentacjaBilans.InitVars();
                }
            }
            this.tableDekretyPrezentacjaObrotyWN = ((DekretyPrezentacjaObrotyWNDataTable)(base.Tables["DekretyPrezentacjaObrotyWN"]));
            if ((initTable == true)) {
                if ((this.tableDekretyPrezentacjaObrotyWN != null)) {
                    this.tableDekretyPrezentacjaObrotyWN.InitVars();
                }
            }
            this.tableDekretyPrezentacjaObrotyMA = ((DekretyPrezentacjaObrotyMADataTable)(base.Tables["DekretyPrezentacjaObrotyMA"]));
            if ((initTable == true)) {
                if ((this.tableDekretyPrezentacjaObrotyMA != null)) {
                    this.tableDekretyPrezentacjaObrotyMA.InitVars();
                }
            }
            this.tableFKDokVat = ((FKDokVatDataTable)(base.Tables["FKDokVat"]));
            if ((initTable == true)) {
                if ((this.tableFKDokVat != null)) {
                    this.tableFKDokVat.InitVars();
                }
            }
            this.tableFKDokPoz = ((FKDokPozDataTable)(base.Tables["FKDokPoz"]));
            if ((initTable == true)) {
                if ((this.tableFKDokPoz != null)) {
                    this.tableFKDokPoz.InitVars();
                }
            }
            this.tableFKDokPozWaluta = ((FKDokPozWalutaDataTable)(base.Tables["FKDokPozWaluta"]));
            if ((initTable == true)) {
                if ((this.tableFKDokPozWaluta != null)) {
                    this.tableFKDokPozWaluta.InitVars();
                }
            }
            this.tableFKDokPozDodatkowe = ((FKDokPozDodatkoweDataTable)(base.Tables["FKDokPozDodatkowe"]));
            if ((initTable == true)) {
                if ((this.tableFKDokPozDodatkowe != null)) {
                    this.tableFKDokPozDodatkowe.InitVars();
                }
            }
            this.tableFKDokPozObEw = ((FKDokPozObEwDataTable)(base.Tables["FKDokPozObEw"]));
            if ((initTable == true)) {
                if ((this.tableFKDokPozObEw != null)) {
                    this.tableFKDokPozObEw.InitVars();
                }
            }
            this.tableFKDokZnaczniki = ((FKDokZnacznikiDataTable)(base.Tables["FKDokZnaczniki"]));
            if ((initTable == true)) {
                if ((this.tableFKDokZnaczniki != null)) {
                    this.tableFKDokZnaczniki.InitVars();
                }
            }
            // Last of the 25 table bindings, which follow the same order as the table checks in
            // ReadXmlSerializable. FKRDekretyRozliczenia, the Cntrl tables, FKObiektyDowodu and
            // FKFakturyDowodu appear in none of the relation names looked up below.
            this.tableFKRDekretyRozliczenia = ((FKRDekretyRozliczeniaDataTable)(base.Tables["FKRDekretyRozliczenia"]));
            if ((initTable == true)) {
                if ((this.tableFKRDekretyRozliczenia != null)) {
                    this.tableFKRDekretyRozliczenia.InitVars();
                }
            }
            // The 17 relation fields are bound after the tables. A relation name missing from
            // Relations leaves its field null and throws nothing here.
            this.relationFK_FKDowNag_FKDekrety = base.Relations["FK_FKDowNag_FKDekrety"];
            this.relationFK_FKDekrety_FKRDekrety = base.Relations["FK_FKDekrety_FKRDekrety"];
            this.relationFK_FKDowNag_FKDowObEw = base.Relations["FK_FKDowNag_FKDowObEw"];
            // By name, FKDowNag pairs with FKDekrety, FKDowObEw and FKDokNag, and FKDokNag in turn
            // pairs with eight document tables in the lines that follow.
            this.relationFK_FKDowNag_FKDokNag = base.Relations["FK_FKDowNag_FKDokNag"];
            this.relationFK_FKDokNag_FKDokNagWaluta = base.Relations["FK_FKDokNag_FKDokNagWaluta"];
            this.relationFK_FKDokNag_FKDokKontrahenci = base.Relations["FK_FKDokNag_FKDokKontrahenci"];
            this.relationFK_FKDekrety_FKDekretyWaluta = base.Relations["FK_FKDekrety_FKDekretyWaluta"];
            // By name, DekretyPrezentacja pairs with Sumy here and with ObrotyWN, ObrotyMA and
            // Bilans, the last of which is bound at the end of this method.
            this.relationFK_DekretyPrezentacja_DekretyPrezentacjaSumy = base.Relations["FK_DekretyPrezentacja_DekretyPrezentacjaSumy"];
            this.relationDekretyPrezentacja_DekretyPrezentacjaObrotyWN = base.Relations["DekretyPrezentacja_DekretyPrezentacjaObrotyWN"];
            this.relationDekretyPrezentacja_DekretyPrezentacjaObrotyMA = base.Relations["DekretyPrezentacja_DekretyPrezentacjaObrotyMA"];
            this.relationFK_FKDokNag_FKDokVat = base.Relations["FK_FKDokNag_FKDokVat"];
            this.relationFK_FKDokNag_FKDokPoz = base.Relations["FK_FKDokNag_FKDokPoz"];
            // Three relation names here drop the FK_ prefix used by most others, so the lookup
            // string has to be kept exactly as written or the field binds as null.
            this.relationFKDokNag_FKDokPozWaluta = base.Relations["FKDokNag_FKDokPozWaluta"];
            this.relationFKDokNag_FKDokPozDodatkowe_FK1 = base.Relations["FKDokNag_FKDokPozDodatkowe_FK1"];
            this.relationFK_FKDokNag_FKDokPozObEw = base.Relations["FK_FKDokNag_FKDokPozObEw"];
            this.relationFKDokNag_FKDokZnaczniki = base.Relations["FKDokNag_FKDokZnaczniki"];
            // Last binding. Any table or relation added to this set must also get a matching
            // assignment in this method to have a usable typed field.
            this.relationFK_DekretyPrezentacja_DekretyPrezentacjaBilans = base.Relations["FK_DekretyPrezentacja_DekretyPrezentacjaBilans"];
        }
    }
}
