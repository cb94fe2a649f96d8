/*
 * Part of a typed DataSet: row classes that give typed access to the columns of t_billimme and
 * t_YJ, event-argument classes that carry a changed row with its DataRowAction, and one handler
 * delegate per table. Column getters read through the row indexer and cast the value to the
 * column's .NET type. The row reaches each column object through the typed table it keeps a
 * reference to. Nullable columns come with an IsXNull/SetXNull pair, and where a getter is wrapped
 * in try/catch, a DBNull cell makes it throw, so callers test IsXNull first.
 */
namespace CYBEMEX {
    public partial class DSQuery {
        public partial class t_billimmeRow : global::System.Data.DataRow {
            /// <summary>
            /// A DBNull cell fails the decimal cast with InvalidCastException, which is rethrown as
            /// StrongTypingException naming the table and column, with the original as inner
            /// exception. The setter takes only a decimal, so clearing goes through
            /// Setextra_feeNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal extra_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_billimme.extra_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“extra_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.extra_feeColumn] = value;
                }
            }
            /// <summary>
            /// Same pattern as extra_fee for a string column: a DBNull cell makes the getter throw
            /// StrongTypingException rather than return null; Issend_portnoNull tells the two cases
            /// apart.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string send_portno {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.send_portnoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“send_portno”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.send_portnoColumn] = value;
                }
            }
            /// <summary>
            /// String column read like send_portno; assigning a value replaces any DBNull written
            /// by Setrecv_portnoNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string recv_portno {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.recv_portnoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“recv_portno”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.recv_portnoColumn] = value;
                }
            }
            /// <summary>
            /// The getter succeeds only when the cell holds a string; DBNull becomes
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string fwpj {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.fwpjColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“fwpj”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.fwpjColumn] = value;
                }
            }
            /// <summary>
            /// String column; check IscardNoNull before reading, because a DBNull cell throws
            /// instead of yielding null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string cardNo {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.cardNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“cardNo”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.cardNoColumn] = value;
                }
            }
            /// <summary>
            /// Last typed column accessor of this row, with the same
            /// DBNull-to-StrongTypingException conversion as the others.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PBXIP {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.PBXIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“PBXIP”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.PBXIPColumn] = value;
                }
            }
            
            /// <summary>
            /// Each Is/Set pair below works on one nullable column: IsXNull asks DataRow.IsNull
            /// about that column object, and SetXNull writes Convert.DBNull into it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ismod_numNull() {
                return this.IsNull(this.tablet_billimme.mod_numColumn);
            }
            
            /// <summary>
            /// Writing DBNull goes through the row indexer, so it counts as an ordinary value
            /// change on the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setmod_numNull() {
                this[this.tablet_billimme.mod_numColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True only when bill_type holds DBNull; an empty value is not DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbill_typeNull() {
                return this.IsNull(this.tablet_billimme.bill_typeColumn);
            }
            
            /// <summary>
            /// Stores DBNull in bill_type, the value Isbill_typeNull tests for.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbill_typeNull() {
                this[this.tablet_billimme.bill_typeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for dept_name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdept_nameNull() {
                return this.IsNull(this.tablet_billimme.dept_nameColumn);
            }
            
            /// <summary>
            /// Clears dept_name to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdept_nameNull() {
                this[this.tablet_billimme.dept_nameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for user_name; DBNull is distinct from an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isuser_nameNull() {
                return this.IsNull(this.tablet_billimme.user_nameColumn);
            }
            
            /// <summary>
            /// Clears user_name to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setuser_nameNull() {
                this[this.tablet_billimme.user_nameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for recv_code.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isrecv_codeNull() {
                return this.IsNull(this.tablet_billimme.recv_codeColumn);
            }
            
            /// <summary>
            /// Clears recv_code to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrecv_codeNull() {
                this[this.tablet_billimme.recv_codeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for area_name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isarea_nameNull() {
                return this.IsNull(this.tablet_billimme.area_nameColumn);
            }
            
            /// <summary>
            /// Clears area_name to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setarea_nameNull() {
                this[this.tablet_billimme.area_nameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True means time_long holds DBNull, which is not the same as a duration of 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istime_longNull() {
                return this.IsNull(this.tablet_billimme.time_longColumn);
            }
            
            /// <summary>
            /// Clears time_long to DBNull rather than setting it to 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settime_longNull() {
                this[this.tablet_billimme.time_longColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull in total_fee is distinct from a fee of 0, and only this test tells them
            /// apart.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istotal_feeNull() {
                return this.IsNull(this.tablet_billimme.total_feeColumn);
            }
            
            /// <summary>
            /// Leaves total_fee as DBNull, not as a zero amount.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settotal_feeNull() {
                this[this.tablet_billimme.total_feeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for tel_fee; a 0 fee returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istel_feeNull() {
                return this.IsNull(this.tablet_billimme.tel_feeColumn);
            }
            
            /// <summary>
            /// Clears tel_fee to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settel_feeNull() {
                this[this.tablet_billimme.tel_feeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for poundage_fee; a 0 fee returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispoundage_feeNull() {
                return this.IsNull(this.tablet_billimme.poundage_feeColumn);
            }
            
            /// <summary>
            /// Clears poundage_fee to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpoundage_feeNull() {
                this[this.tablet_billimme.poundage_feeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the extra_fee getter, which throws StrongTypingException when this returns
            /// true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isextra_feeNull() {
                return this.IsNull(this.tablet_billimme.extra_feeColumn);
            }
            
            /// <summary>
            /// After this call, reading extra_fee throws until a decimal is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setextra_feeNull() {
                this[this.tablet_billimme.extra_feeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the send_portno getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Issend_portnoNull() {
                return this.IsNull(this.tablet_billimme.send_portnoColumn);
            }
            
            /// <summary>
            /// After this call, reading send_portno throws until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setsend_portnoNull() {
                this[this.tablet_billimme.send_portnoColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the recv_portno getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isrecv_portnoNull() {
                return this.IsNull(this.tablet_billimme.recv_portnoColumn);
            }
            
            /// <summary>
            /// After this call, reading recv_portno throws until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrecv_portnoNull() {
                this[this.tablet_billimme.recv_portnoColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the fwpj getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsfwpjNull() {
                return this.IsNull(this.tablet_billimme.fwpjColumn);
            }
            
            /// <summary>
            /// After this call, reading fwpj throws until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetfwpjNull() {
                this[this.tablet_billimme.fwpjColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the cardNo getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscardNoNull() {
                return this.IsNull(this.tablet_billimme.cardNoColumn);
            }
            
            /// <summary>
            /// After this call, reading cardNo throws until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcardNoNull() {
                this[this.tablet_billimme.cardNoColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the PBXIP getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPBXIPNull() {
                return this.IsNull(this.tablet_billimme.PBXIPColumn);
            }
            
            /// <summary>
            /// After this call, reading PBXIP throws until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPBXIPNull() {
                this[this.tablet_billimme.PBXIPColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        /// Row type for t_YJ; its constructor is internal and needs a DataRowBuilder, which
        /// System.Data supplies when the owning table creates a row.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_YJRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owner table, cached so each accessor can reach its column object.
            /// </summary>
            private t_YJDataTable tablet_YJ;
    
            /// <summary>
            /// Casts Table to t_YJDataTable once at construction; a row whose table is not of that
            /// type fails here with InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_YJRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablet_YJ = ((t_YJDataTable)(this.Table));
            }
            /// <summary>
            /// No try/catch here, unlike userID, so a DBNull cell surfaces as a plain
            /// InvalidCastException, and there is no IsuserNameNull pair to test first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string userName {
                get {
                    return ((string)(this[this.tablet_YJ.userNameColumn]));
                }
                set {
                    this[this.tablet_YJ.userNameColumn] = value;
                }
            }
            /// <summary>
            /// Decimal read without DBNull handling; it fails the same way as userName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal befpay_amount {
                get {
                    return ((decimal)(this[this.tablet_YJ.befpay_amountColumn]));
                }
                set {
                    this[this.tablet_YJ.befpay_amountColumn] = value;
                }
            }
            
            /// <summary>
            /// Decimal read without DBNull handling; a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal pay_amount {
                get {
                    return ((decimal)(this[this.tablet_YJ.pay_amountColumn]));
                }
                set {
                    this[this.tablet_YJ.pay_amountColumn] = value;
                }
            }
            
            /// <summary>
            /// String read without DBNull handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pay_way {
                get {
                    return ((string)(this[this.tablet_YJ.pay_wayColumn]));
                }
                set {
                    this[this.tablet_YJ.pay_wayColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes the cell to DateTime; a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime pay_time {
                get {
                    return ((System.DateTime)(this[this.tablet_YJ.pay_timeColumn]));
                }
                set {
                    this[this.tablet_YJ.pay_timeColumn] = value;
                }
            }
            /// <summary>
            /// The only t_YJ column shown with DBNull wrapped into StrongTypingException; check
            /// IsuserIDNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string userID {
                get {
                    try {
                        return ((string)(this[this.tablet_YJ.userIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_YJ”中列“userID”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_YJ.userIDColumn] = value;
                }
            }
            
            /// <summary>
            /// True when userID holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsuserIDNull() {
                return this.IsNull(this.tablet_YJ.userIDColumn);
            }
            
            /// <summary>
            /// Clears userID; the userID getter then throws until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetuserIDNull() {
                this[this.tablet_YJ.userIDColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///表示 t_bill DataRow 的强类型行更改事件。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Row and action are set once in the constructor and then exposed read-only through
            /// Row and Action.
            /// </summary>
            private t_billRow eventRow;

            /// <summary>
            /// What was done to the row, as a System.Data.DataRowAction value such as Add, Change
            /// or Delete.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores both arguments as given; a null row is not rejected.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billRowChangeEvent(t_billRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Lets a handler branch on the kind of change without inspecting the row's state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///表示 t_billsum DataRow 的强类型行更改事件。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billsumRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Fixed at construction, like the t_bill event's row.
            /// </summary>
            private t_billsumRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores the t_billsum row and its action without checking either.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billsumRowChangeEvent(t_billsumRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billsumRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Kind of change that happened to Row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///表示 t_billrecv DataRow 的强类型行更改事件。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billrecvRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Fixed at construction; handlers get it back through Row.
            /// </summary>
            private t_billrecvRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores the t_billrecv row and its action as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billrecvRowChangeEvent(t_billrecvRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billrecvRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Kind of change that happened to Row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///表示 t_billstat DataRow 的强类型行更改事件。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billstatRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Fixed at construction; handlers get it back through Row.
            /// </summary>
            private t_billstatRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores the t_billstat row and its action as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billstatRowChangeEvent(t_billstatRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billstatRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Kind of change that happened to Row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///表示 t_billquery DataRow 的强类型行更改事件。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billqueryRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Fixed at construction; handlers get it back through Row.
            /// </summary>
            private t_billqueryRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores the t_billquery row and its action as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billqueryRowChangeEvent(t_billqueryRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billqueryRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Kind of change that happened to Row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///表示 t_billimme DataRow 的强类型行更改事件。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billimmeRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Holds a t_billimmeRow, so handlers can use its typed accessors and IsXNull checks
            /// directly.
            /// </summary>
            private t_billimmeRow eventRow;

            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Stores the t_billimme row and its action as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billimmeRowChangeEvent(t_billimmeRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billimmeRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Kind of change that happened to Row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///表示 t_YJ DataRow 的强类型行更改事件。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_YJRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Holds a t_YJRow, so handlers can read userID and the payment columns as typed
            /// values.
            /// </summary>
            private t_YJRow eventRow;

            private global::System.Data.DataRowAction eventAction;
            /// <summary>
            /// Stores the t_YJ row and its action as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_YJRowChangeEvent(t_YJRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_YJRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Kind of change that happened to Row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        /// Handler signature for t_YJ row events, taking the sender and a t_YJRowChangeEvent.
        /// </summary>
        public delegate void t_YJRowChangeEventHandler(object sender, t_YJRowChangeEvent e);
        
        /// <summary>
        /// Handler signature for t_bill row events.
        /// </summary>
        public delegate void t_billRowChangeEventHandler(object sender, t_billRowChangeEvent e);
        
        /// <summary>
        /// Handler signature for t_billimme row events.
        /// </summary>
        public delegate void t_billimmeRowChangeEventHandler(object sender, t_billimmeRowChangeEvent e);
        
        /// <summary>
        /// Handler signature for t_billquery row events.
        /// </summary>
        public delegate void t_billqueryRowChangeEventHandler(object sender, t_billqueryRowChangeEvent e);
        
        /// <summary>
        /// Handler signature for t_billrecv row events.
        /// </summary>
        public delegate void t_billrecvRowChangeEventHandler(object sender, t_billrecvRowChangeEvent e);
        
        /// <summary>
        /// Handler signature for t_billstat row events.
        /// </summary>
        public delegate void t_billstatRowChangeEventHandler(object sender, t_billstatRowChangeEvent e);
        
        /// <summary>
        /// Handler signature for t_billsum row events.
        /// </summary>
        public delegate void t_billsumRowChangeEventHandler(object sender, t_billsumRowChangeEvent e);
    }
}
