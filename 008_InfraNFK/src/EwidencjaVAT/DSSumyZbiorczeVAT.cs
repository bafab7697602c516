/*
 * Supplies the typed dataset's row-change event payloads and their handler delegates, one
 * EventArgs class and one delegate per table. Each payload takes a typed row and the DataRowAction
 * applied to it in its constructor and exposes both read-only, so a handler can see which row
 * changed and how; for example, an inserted row arrives with DataRowAction.Add. Warning 1591, for
 * missing XML comments on public members, is switched off for these declarations and restored at
 * the end.
 */
#pragma warning disable 1591

namespace Infra.NFK.EwidencjaVAT {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSSumyZbiorczeVAT : global::System.Data.DataSet {
        public partial class FKVatSumyRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Stores the row and action exactly as passed. Neither argument is checked, so a null
            /// row reaches handlers unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public FKVatSumyRowChangeEvent(FKVatSumyRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// Returns the row given at construction. No setter is exposed, so handlers cannot swap
            /// the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public FKVatSumyRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Tells which change the row went through, such as Add, Change or Delete, so one
            /// handler can branch on it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Handler shape for FKVatSumy row events: the sender comes as object and the typed payload
        /// as e.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void FKVatSumyRowChangeEventHandler(object sender, FKVatSumyRowChangeEvent e);

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class DaneDokumentyRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The typed row the event is about; it is assigned only in the constructor.
            /// </summary>
            private DaneDokumentyRow eventRow;

            /// <summary>
            /// The kind of change, assigned only in the constructor together with eventRow.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Follows the same pattern as the FKVatSumy payload: both values are stored without
            /// checks.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DaneDokumentyRowChangeEvent(DaneDokumentyRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// Read-only access to the row captured at construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DaneDokumentyRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Lets a handler tell an added, changed or deleted DaneDokumenty row apart.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Handler shape for DaneDokumenty row events, pairing a sender with the payload declared
        /// above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void DaneDokumentyRowChangeEventHandler(object sender, DaneDokumentyRowChangeEvent e);

        /// <summary>
        /// Handler shape for FKVatSumyWzorzec row events, in the same sender-plus-payload form as
        /// the other delegates.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void FKVatSumyWzorzecRowChangeEventHandler(object sender, FKVatSumyWzorzecRowChangeEvent e);

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class ZrodlaDanychRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The ZrodlaDanych row the event refers to; it is set once by the constructor.
            /// </summary>
            private ZrodlaDanychRow eventRow;

            /// <summary>
            /// The change applied to eventRow; it is set once by the constructor.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Keeps the row and action exactly as passed, matching the other payload constructors.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public ZrodlaDanychRowChangeEvent(ZrodlaDanychRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public ZrodlaDanychRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Returns the action recorded with the row, which handlers use to decide what to do.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Handler shape for ZrodlaDanych row events.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void ZrodlaDanychRowChangeEventHandler(object sender, ZrodlaDanychRowChangeEvent e);
    }
}

#pragma warning restore 1591
