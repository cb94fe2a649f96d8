namespace CYBEMEX {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSQuery : global::System.Data.DataSet
    {
        public partial class t_billrecvRow : global::System.Data.DataRow
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal tel_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_billrecv.tel_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“tel_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.tel_feeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal poundage_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_billrecv.poundage_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“poundage_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.poundage_feeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal extra_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_billrecv.extra_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“extra_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.extra_feeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string fwpj {
                get {
                    try {
                        return ((string)(this[this.tablet_billrecv.fwpjColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“fwpj”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.fwpjColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdept_nameNull() {
                return this.IsNull(this.tablet_billrecv.dept_nameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdept_nameNull() {
                this[this.tablet_billrecv.dept_nameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isuser_nameNull() {
                return this.IsNull(this.tablet_billrecv.user_nameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setuser_nameNull() {
                this[this.tablet_billrecv.user_nameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isrecv_codeNull() {
                return this.IsNull(this.tablet_billrecv.recv_codeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrecv_codeNull() {
                this[this.tablet_billrecv.recv_codeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isarea_nameNull() {
                return this.IsNull(this.tablet_billrecv.area_nameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setarea_nameNull() {
                this[this.tablet_billrecv.area_nameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbill_kindNull() {
                return this.IsNull(this.tablet_billrecv.bill_kindColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbill_kindNull() {
                this[this.tablet_billrecv.bill_kindColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istime_longNull() {
                return this.IsNull(this.tablet_billrecv.time_longColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settime_longNull() {
                this[this.tablet_billrecv.time_longColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istotal_feeNull() {
                return this.IsNull(this.tablet_billrecv.total_feeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settotal_feeNull() {
                this[this.tablet_billrecv.total_feeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istel_feeNull() {
                return this.IsNull(this.tablet_billrecv.tel_feeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settel_feeNull() {
                this[this.tablet_billrecv.tel_feeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispoundage_feeNull() {
                return this.IsNull(this.tablet_billrecv.poundage_feeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpoundage_feeNull() {
                this[this.tablet_billrecv.poundage_feeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isextra_feeNull() {
                return this.IsNull(this.tablet_billrecv.extra_feeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setextra_feeNull() {
                this[this.tablet_billrecv.extra_feeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsfwpjNull() {
                return this.IsNull(this.tablet_billrecv.fwpjColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetfwpjNull() {
                this[this.tablet_billrecv.fwpjColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billstatRow : global::System.Data.DataRow {
            
            private t_billstatDataTable tablet_billstat;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_billstatRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablet_billstat = ((t_billstatDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int user_id {
                get {
                    try {
                        return ((int)(this[this.tablet_billstat.user_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“user_id”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.user_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string user_name {
                get {
                    try {
                        return ((string)(this[this.tablet_billstat.user_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“user_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.user_nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string user_phone {
                get {
                    try {
                        return ((string)(this[this.tablet_billstat.user_phoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“user_phone”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.user_phoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string start_date {
                get {
                    try {
                        return ((string)(this[this.tablet_billstat.start_dateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“start_date”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.start_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string end_date {
                get {
                    try {
                        return ((string)(this[this.tablet_billstat.end_dateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“end_date”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.end_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double total_fee {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.total_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“total_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.total_feeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double rent {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.rentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“rent”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.rentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double new_rent {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.new_rentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“new_rent”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.new_rentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double lx_rent {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.lx_rentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“lx_rent”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.lx_rentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SH {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.SHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“SH”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.SHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double JX {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.JXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“JX”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.JXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double XX {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.XXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“XX”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.XXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double YD {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.YDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“YD”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.YDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double GJ {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.GJColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“GJ”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.GJColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double GN {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.GNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“GN”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.GNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double GAT {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.GATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“GAT”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.GATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IP {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.IPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“IP”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.IPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BJ {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.BJColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“BJ”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.BJColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double HR {
                get {
                    try {
                        return ((double)(this[this.tablet_billstat.HRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“HR”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.HRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int dep_id {
                get {
                    try {
                        return ((int)(this[this.tablet_billstat.dep_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billstat”中列“dep_id”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billstat.dep_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isuser_idNull() {
                return this.IsNull(this.tablet_billstat.user_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setuser_idNull() {
                this[this.tablet_billstat.user_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isuser_nameNull() {
                return this.IsNull(this.tablet_billstat.user_nameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setuser_nameNull() {
                this[this.tablet_billstat.user_nameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isuser_phoneNull() {
                return this.IsNull(this.tablet_billstat.user_phoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setuser_phoneNull() {
                this[this.tablet_billstat.user_phoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isstart_dateNull() {
                return this.IsNull(this.tablet_billstat.start_dateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setstart_dateNull() {
                this[this.tablet_billstat.start_dateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isend_dateNull() {
                return this.IsNull(this.tablet_billstat.end_dateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setend_dateNull() {
                this[this.tablet_billstat.end_dateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istotal_feeNull() {
                return this.IsNull(this.tablet_billstat.total_feeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settotal_feeNull() {
                this[this.tablet_billstat.total_feeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsrentNull() {
                return this.IsNull(this.tablet_billstat.rentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetrentNull() {
                this[this.tablet_billstat.rentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isnew_rentNull() {
                return this.IsNull(this.tablet_billstat.new_rentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setnew_rentNull() {
                this[this.tablet_billstat.new_rentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islx_rentNull() {
                return this.IsNull(this.tablet_billstat.lx_rentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlx_rentNull() {
                this[this.tablet_billstat.lx_rentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHNull() {
                return this.IsNull(this.tablet_billstat.SHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHNull() {
                this[this.tablet_billstat.SHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJXNull() {
                return this.IsNull(this.tablet_billstat.JXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJXNull() {
                this[this.tablet_billstat.JXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsXXNull() {
                return this.IsNull(this.tablet_billstat.XXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetXXNull() {
                this[this.tablet_billstat.XXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYDNull() {
                return this.IsNull(this.tablet_billstat.YDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYDNull() {
                this[this.tablet_billstat.YDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGJNull() {
                return this.IsNull(this.tablet_billstat.GJColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGJNull() {
                this[this.tablet_billstat.GJColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGNNull() {
                return this.IsNull(this.tablet_billstat.GNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGNNull() {
                this[this.tablet_billstat.GNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGATNull() {
                return this.IsNull(this.tablet_billstat.GATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGATNull() {
                this[this.tablet_billstat.GATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPNull() {
                return this.IsNull(this.tablet_billstat.IPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPNull() {
                this[this.tablet_billstat.IPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBJNull() {
                return this.IsNull(this.tablet_billstat.BJColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBJNull() {
                this[this.tablet_billstat.BJColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHRNull() {
                return this.IsNull(this.tablet_billstat.HRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHRNull() {
                this[this.tablet_billstat.HRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdep_idNull() {
                return this.IsNull(this.tablet_billstat.dep_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdep_idNull() {
                this[this.tablet_billstat.dep_idColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billqueryRow : global::System.Data.DataRow {
            
            private t_billqueryDataTable tablet_billquery;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_billqueryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablet_billquery = ((t_billqueryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int user_id {
                get {
                    try {
                        return ((int)(this[this.tablet_billquery.user_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billquery”中列“user_id”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billquery.user_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string user_name {
                get {
                    try {
                        return ((string)(this[this.tablet_billquery.user_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billquery”中列“user_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billquery.user_nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int bill_kind {
                get {
                    try {
                        return ((int)(this[this.tablet_billquery.bill_kindColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billquery”中列“bill_kind”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billquery.bill_kindColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double total_fee {
                get {
                    try {
                        return ((double)(this[this.tablet_billquery.total_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billquery”中列“total_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billquery.total_feeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int bill_type {
                get {
                    try {
                        return ((int)(this[this.tablet_billquery.bill_typeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billquery”中列“bill_type”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billquery.bill_typeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isuser_idNull() {
                return this.IsNull(this.tablet_billquery.user_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setuser_idNull() {
                this[this.tablet_billquery.user_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isuser_nameNull() {
                return this.IsNull(this.tablet_billquery.user_nameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setuser_nameNull() {
                this[this.tablet_billquery.user_nameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbill_kindNull() {
                return this.IsNull(this.tablet_billquery.bill_kindColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbill_kindNull() {
                this[this.tablet_billquery.bill_kindColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istotal_feeNull() {
                return this.IsNull(this.tablet_billquery.total_feeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settotal_feeNull() {
                this[this.tablet_billquery.total_feeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbill_typeNull() {
                return this.IsNull(this.tablet_billquery.bill_typeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbill_typeNull() {
                this[this.tablet_billquery.bill_typeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class t_billimmeRow : global::System.Data.DataRow {
            
            private t_billimmeDataTable tablet_billimme;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_billimmeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablet_billimme = ((t_billimmeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string mod_num {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.mod_numColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“mod_num”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.mod_numColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string bill_type {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.bill_typeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“bill_type”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.bill_typeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string dept_name {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.dept_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“dept_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.dept_nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string user_name {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.user_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“user_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.user_nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string send_code {
                get {
                    return ((string)(this[this.tablet_billimme.send_codeColumn]));
                }
                set {
                    this[this.tablet_billimme.send_codeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string recv_code {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.recv_codeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“recv_code”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.recv_codeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string area_name {
                get {
                    try {
                        return ((string)(this[this.tablet_billimme.area_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“area_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.area_nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime send_date {
                get {
                    return ((global::System.DateTime)(this[this.tablet_billimme.send_dateColumn]));
                }
                set {
                    this[this.tablet_billimme.send_dateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int time_long {
                get {
                    try {
                        return ((int)(this[this.tablet_billimme.time_longColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“time_long”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.time_longColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal total_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_billimme.total_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“total_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.total_feeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal tel_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_billimme.tel_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“tel_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.tel_feeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal poundage_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_billimme.poundage_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billimme”中列“poundage_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billimme.poundage_feeColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
