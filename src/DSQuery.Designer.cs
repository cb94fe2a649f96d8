namespace CYBEMEX {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSQuery : global::System.Data.DataSet {

        private t_billDataTable tablet_bill;
        private t_billsumDataTable tablet_billsum;
        private t_billrecvDataTable tablet_billrecv;
        private t_billstatDataTable tablet_billstat;
        private t_billqueryDataTable tablet_billquery;
        private t_billimmeDataTable tablet_billimme;
        private t_YJDataTable tablet_YJ;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DSQuery() {
            this.InitClass();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public t_billDataTable t_bill {
            get {
                return this.tablet_bill;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public t_billsumDataTable t_billsum {
            get {
                return this.tablet_billsum;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public t_billrecvDataTable t_billrecv {
            get {
                return this.tablet_billrecv;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public t_billstatDataTable t_billstat {
            get {
                return this.tablet_billstat;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public t_billqueryDataTable t_billquery {
            get {
                return this.tablet_billquery;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public t_billimmeDataTable t_billimme {
            get {
                return this.tablet_billimme;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public t_YJDataTable t_YJ {
            get {
                return this.tablet_YJ;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DSQuery";
            this.tablet_bill = new t_billDataTable();
            base.Tables.Add(this.tablet_bill);
            this.tablet_billsum = new t_billsumDataTable();
            base.Tables.Add(this.tablet_billsum);
            this.tablet_billrecv = new t_billrecvDataTable();
            base.Tables.Add(this.tablet_billrecv);
            this.tablet_billstat = new t_billstatDataTable();
            base.Tables.Add(this.tablet_billstat);
            this.tablet_billquery = new t_billqueryDataTable();
            base.Tables.Add(this.tablet_billquery);
            this.tablet_billimme = new t_billimmeDataTable();
            base.Tables.Add(this.tablet_billimme);
            this.tablet_YJ = new t_YJDataTable();
            base.Tables.Add(this.tablet_YJ);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public class t_billDataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columndept_name;
            private global::System.Data.DataColumn columnuser_name;
            private global::System.Data.DataColumn columnsend_code;
            private global::System.Data.DataColumn columnrecv_code;
            private global::System.Data.DataColumn columnarea_name;
            private global::System.Data.DataColumn columnbill_kind;
            private global::System.Data.DataColumn columnsend_date;
            private global::System.Data.DataColumn columntime_long;
            private global::System.Data.DataColumn columntotal_fee;
            private global::System.Data.DataColumn columntel_fee;
            private global::System.Data.DataColumn columnpoundage_fee;
            private global::System.Data.DataColumn columnextra_fee;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billDataTable() {
                this.TableName = "t_bill";
                this.InitClass();
            }

            public global::System.Data.DataColumn dept_nameColumn { get { return this.columndept_name; } }
            public global::System.Data.DataColumn user_nameColumn { get { return this.columnuser_name; } }
            public global::System.Data.DataColumn send_codeColumn { get { return this.columnsend_code; } }
            public global::System.Data.DataColumn recv_codeColumn { get { return this.columnrecv_code; } }
            public global::System.Data.DataColumn area_nameColumn { get { return this.columnarea_name; } }
            public global::System.Data.DataColumn bill_kindColumn { get { return this.columnbill_kind; } }
            public global::System.Data.DataColumn send_dateColumn { get { return this.columnsend_date; } }
            public global::System.Data.DataColumn time_longColumn { get { return this.columntime_long; } }
            public global::System.Data.DataColumn total_feeColumn { get { return this.columntotal_fee; } }
            public global::System.Data.DataColumn tel_feeColumn { get { return this.columntel_fee; } }
            public global::System.Data.DataColumn poundage_feeColumn { get { return this.columnpoundage_fee; } }
            public global::System.Data.DataColumn extra_feeColumn { get { return this.columnextra_fee; } }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columndept_name = base.Columns.Add("dept_name", typeof(string));
                this.columnuser_name = base.Columns.Add("user_name", typeof(string));
                this.columnsend_code = base.Columns.Add("send_code", typeof(string));
                this.columnrecv_code = base.Columns.Add("recv_code", typeof(string));
                this.columnarea_name = base.Columns.Add("area_name", typeof(string));
                this.columnbill_kind = base.Columns.Add("bill_kind", typeof(int));
                this.columnsend_date = base.Columns.Add("send_date", typeof(global::System.DateTime));
                this.columntime_long = base.Columns.Add("time_long", typeof(int));
                this.columntotal_fee = base.Columns.Add("total_fee", typeof(decimal));
                this.columntel_fee = base.Columns.Add("tel_fee", typeof(decimal));
                this.columnpoundage_fee = base.Columns.Add("poundage_fee", typeof(decimal));
                this.columnextra_fee = base.Columns.Add("extra_fee", typeof(decimal));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new t_billRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(t_billRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public class t_billsumDataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnGJ;
            private global::System.Data.DataColumn columnGN;
            private global::System.Data.DataColumn columnGAT;
            private global::System.Data.DataColumn columnSH;
            private global::System.Data.DataColumn columnJX;
            private global::System.Data.DataColumn columnXX;
            private global::System.Data.DataColumn columnYD;
            private global::System.Data.DataColumn columnIP;
            private global::System.Data.DataColumn columnBJ;
            private global::System.Data.DataColumn columntel_fee;
            private global::System.Data.DataColumn columnpoundage_fee;
            private global::System.Data.DataColumn columnextra_fee;
            private global::System.Data.DataColumn columntotal_fee;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billsumDataTable() {
                this.TableName = "t_billsum";
                this.InitClass();
            }

            public global::System.Data.DataColumn GJColumn { get { return this.columnGJ; } }
            public global::System.Data.DataColumn GNColumn { get { return this.columnGN; } }
            public global::System.Data.DataColumn GATColumn { get { return this.columnGAT; } }
            public global::System.Data.DataColumn SHColumn { get { return this.columnSH; } }
            public global::System.Data.DataColumn JXColumn { get { return this.columnJX; } }
            public global::System.Data.DataColumn XXColumn { get { return this.columnXX; } }
            public global::System.Data.DataColumn YDColumn { get { return this.columnYD; } }
            public global::System.Data.DataColumn IPColumn { get { return this.columnIP; } }
            public global::System.Data.DataColumn BJColumn { get { return this.columnBJ; } }
            public global::System.Data.DataColumn tel_feeColumn { get { return this.columntel_fee; } }
            public global::System.Data.DataColumn poundage_feeColumn { get { return this.columnpoundage_fee; } }
            public global::System.Data.DataColumn extra_feeColumn { get { return this.columnextra_fee; } }
            public global::System.Data.DataColumn total_feeColumn { get { return this.columntotal_fee; } }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGJ = base.Columns.Add("GJ", typeof(string));
                this.columnGN = base.Columns.Add("GN", typeof(string));
                this.columnGAT = base.Columns.Add("GAT", typeof(string));
                this.columnSH = base.Columns.Add("SH", typeof(string));
                this.columnJX = base.Columns.Add("JX", typeof(string));
                this.columnXX = base.Columns.Add("XX", typeof(string));
                this.columnYD = base.Columns.Add("YD", typeof(string));
                this.columnIP = base.Columns.Add("IP", typeof(string));
                this.columnBJ = base.Columns.Add("BJ", typeof(string));
                this.columntel_fee = base.Columns.Add("tel_fee", typeof(string));
                this.columnpoundage_fee = base.Columns.Add("poundage_fee", typeof(string));
                this.columnextra_fee = base.Columns.Add("extra_fee", typeof(string));
                this.columntotal_fee = base.Columns.Add("total_fee", typeof(string));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new t_billsumRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(t_billsumRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public class t_billrecvDataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columndept_name;
            private global::System.Data.DataColumn columnuser_name;
            private global::System.Data.DataColumn columnsend_code;
            private global::System.Data.DataColumn columnrecv_code;
            private global::System.Data.DataColumn columnarea_name;
            private global::System.Data.DataColumn columnbill_kind;
            private global::System.Data.DataColumn columnsend_date;
            private global::System.Data.DataColumn columntime_long;
            private global::System.Data.DataColumn columntotal_fee;
            private global::System.Data.DataColumn columntel_fee;
            private global::System.Data.DataColumn columnpoundage_fee;
            private global::System.Data.DataColumn columnextra_fee;
            private global::System.Data.DataColumn columnfwpj;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billrecvDataTable() {
                this.TableName = "t_billrecv";
                this.InitClass();
            }

            public global::System.Data.DataColumn dept_nameColumn { get { return this.columndept_name; } }
            public global::System.Data.DataColumn user_nameColumn { get { return this.columnuser_name; } }
            public global::System.Data.DataColumn send_codeColumn { get { return this.columnsend_code; } }
            public global::System.Data.DataColumn recv_codeColumn { get { return this.columnrecv_code; } }
            public global::System.Data.DataColumn area_nameColumn { get { return this.columnarea_name; } }
            public global::System.Data.DataColumn bill_kindColumn { get { return this.columnbill_kind; } }
            public global::System.Data.DataColumn send_dateColumn { get { return this.columnsend_date; } }
            public global::System.Data.DataColumn time_longColumn { get { return this.columntime_long; } }
            public global::System.Data.DataColumn total_feeColumn { get { return this.columntotal_fee; } }
            public global::System.Data.DataColumn tel_feeColumn { get { return this.columntel_fee; } }
            public global::System.Data.DataColumn poundage_feeColumn { get { return this.columnpoundage_fee; } }
            public global::System.Data.DataColumn extra_feeColumn { get { return this.columnextra_fee; } }
            public global::System.Data.DataColumn fwpjColumn { get { return this.columnfwpj; } }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columndept_name = base.Columns.Add("dept_name", typeof(string));
                this.columnuser_name = base.Columns.Add("user_name", typeof(string));
                this.columnsend_code = base.Columns.Add("send_code", typeof(string));
                this.columnrecv_code = base.Columns.Add("recv_code", typeof(string));
                this.columnarea_name = base.Columns.Add("area_name", typeof(string));
                this.columnbill_kind = base.Columns.Add("bill_kind", typeof(int));
                this.columnsend_date = base.Columns.Add("send_date", typeof(global::System.DateTime));
                this.columntime_long = base.Columns.Add("time_long", typeof(int));
                this.columntotal_fee = base.Columns.Add("total_fee", typeof(decimal));
                this.columntel_fee = base.Columns.Add("tel_fee", typeof(decimal));
                this.columnpoundage_fee = base.Columns.Add("poundage_fee", typeof(decimal));
                this.columnextra_fee = base.Columns.Add("extra_fee", typeof(decimal));
                this.columnfwpj = base.Columns.Add("fwpj", typeof(string));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new t_billrecvRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(t_billrecvRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public class t_billstatDataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnuser_id;
            private global::System.Data.DataColumn columnuser_name;
            private global::System.Data.DataColumn columnuser_phone;
            private global::System.Data.DataColumn columnstart_date;
            private global::System.Data.DataColumn columnend_date;
            private global::System.Data.DataColumn columntotal_fee;
            private global::System.Data.DataColumn columnrent;
            private global::System.Data.DataColumn columnnew_rent;
            private global::System.Data.DataColumn columnlx_rent;
            private global::System.Data.DataColumn columnSH;
            private global::System.Data.DataColumn columnJX;
            private global::System.Data.DataColumn columnXX;
            private global::System.Data.DataColumn columnYD;
            private global::System.Data.DataColumn columnGJ;
            private global::System.Data.DataColumn columnGN;
            private global::System.Data.DataColumn columnGAT;
            private global::System.Data.DataColumn columnIP;
            private global::System.Data.DataColumn columnBJ;
            private global::System.Data.DataColumn columnHR;
            private global::System.Data.DataColumn columndep_id;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billstatDataTable() {
                this.TableName = "t_billstat";
                this.InitClass();
            }

            public global::System.Data.DataColumn user_idColumn { get { return this.columnuser_id; } }
            public global::System.Data.DataColumn user_nameColumn { get { return this.columnuser_name; } }
            public global::System.Data.DataColumn user_phoneColumn { get { return this.columnuser_phone; } }
            public global::System.Data.DataColumn start_dateColumn { get { return this.columnstart_date; } }
            public global::System.Data.DataColumn end_dateColumn { get { return this.columnend_date; } }
            public global::System.Data.DataColumn total_feeColumn { get { return this.columntotal_fee; } }
            public global::System.Data.DataColumn rentColumn { get { return this.columnrent; } }
            public global::System.Data.DataColumn new_rentColumn { get { return this.columnnew_rent; } }
            public global::System.Data.DataColumn lx_rentColumn { get { return this.columnlx_rent; } }
            public global::System.Data.DataColumn SHColumn { get { return this.columnSH; } }
            public global::System.Data.DataColumn JXColumn { get { return this.columnJX; } }
            public global::System.Data.DataColumn XXColumn { get { return this.columnXX; } }
            public global::System.Data.DataColumn YDColumn { get { return this.columnYD; } }
            public global::System.Data.DataColumn GJColumn { get { return this.columnGJ; } }
            public global::System.Data.DataColumn GNColumn { get { return this.columnGN; } }
            public global::System.Data.DataColumn GATColumn { get { return this.columnGAT; } }
            public global::System.Data.DataColumn IPColumn { get { return this.columnIP; } }
            public global::System.Data.DataColumn BJColumn { get { return this.columnBJ; } }
            public global::System.Data.DataColumn HRColumn { get { return this.columnHR; } }
            public global::System.Data.DataColumn dep_idColumn { get { return this.columndep_id; } }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnuser_id = base.Columns.Add("user_id", typeof(int));
                this.columnuser_name = base.Columns.Add("user_name", typeof(string));
                this.columnuser_phone = base.Columns.Add("user_phone", typeof(string));
                this.columnstart_date = base.Columns.Add("start_date", typeof(string));
                this.columnend_date = base.Columns.Add("end_date", typeof(string));
                this.columntotal_fee = base.Columns.Add("total_fee", typeof(double));
                this.columnrent = base.Columns.Add("rent", typeof(double));
                this.columnnew_rent = base.Columns.Add("new_rent", typeof(double));
                this.columnlx_rent = base.Columns.Add("lx_rent", typeof(double));
                this.columnSH = base.Columns.Add("SH", typeof(double));
                this.columnJX = base.Columns.Add("JX", typeof(double));
                this.columnXX = base.Columns.Add("XX", typeof(double));
                this.columnYD = base.Columns.Add("YD", typeof(double));
                this.columnGJ = base.Columns.Add("GJ", typeof(double));
                this.columnGN = base.Columns.Add("GN", typeof(double));
                this.columnGAT = base.Columns.Add("GAT", typeof(double));
                this.columnIP = base.Columns.Add("IP", typeof(double));
                this.columnBJ = base.Columns.Add("BJ", typeof(double));
                this.columnHR = base.Columns.Add("HR", typeof(double));
                this.columndep_id = base.Columns.Add("dep_id", typeof(int));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new t_billstatRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(t_billstatRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public class t_billqueryDataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnuser_id;
            private global::System.Data.DataColumn columnuser_name;
            private global::System.Data.DataColumn columnbill_kind;
            private global::System.Data.DataColumn columntotal_fee;
            private global::System.Data.DataColumn columnbill_type;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billqueryDataTable() {
                this.TableName = "t_billquery";
                this.InitClass();
            }

            public global::System.Data.DataColumn user_idColumn { get { return this.columnuser_id; } }
            public global::System.Data.DataColumn user_nameColumn { get { return this.columnuser_name; } }
            public global::System.Data.DataColumn bill_kindColumn { get { return this.columnbill_kind; } }
            public global::System.Data.DataColumn total_feeColumn { get { return this.columntotal_fee; } }
            public global::System.Data.DataColumn bill_typeColumn { get { return this.columnbill_type; } }

            [global::System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public t_billqueryRow this[int index] { get { return ((t_billqueryRow)(this.Rows[index])); } }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnuser_id = base.Columns.Add("user_id", typeof(int));
                this.columnuser_name = base.Columns.Add("user_name", typeof(string));
                this.columnbill_kind = base.Columns.Add("bill_kind", typeof(int));
                this.columntotal_fee = base.Columns.Add("total_fee", typeof(double));
                this.columnbill_type = base.Columns.Add("bill_type", typeof(int));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new t_billqueryRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(t_billqueryRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public class t_billimmeDataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnmod_num;
            private global::System.Data.DataColumn columnbill_type;
            private global::System.Data.DataColumn columndept_name;
            private global::System.Data.DataColumn columnuser_name;
            private global::System.Data.DataColumn columnsend_code;
            private global::System.Data.DataColumn columnrecv_code;
            private global::System.Data.DataColumn columnarea_name;
            private global::System.Data.DataColumn columnsend_date;
            private global::System.Data.DataColumn columntime_long;
            private global::System.Data.DataColumn columntotal_fee;
            private global::System.Data.DataColumn columntel_fee;
            private global::System.Data.DataColumn columnpoundage_fee;
            private global::System.Data.DataColumn columnextra_fee;
            private global::System.Data.DataColumn columnsend_portno;
            private global::System.Data.DataColumn columnrecv_portno;
            private global::System.Data.DataColumn columnfwpj;
            private global::System.Data.DataColumn columncardNo;
            private global::System.Data.DataColumn columnPBXIP;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_billimmeDataTable() {
                this.TableName = "t_billimme";
                this.InitClass();
            }

            public global::System.Data.DataColumn mod_numColumn { get { return this.columnmod_num; } }
            public global::System.Data.DataColumn bill_typeColumn { get { return this.columnbill_type; } }
            public global::System.Data.DataColumn dept_nameColumn { get { return this.columndept_name; } }
            public global::System.Data.DataColumn user_nameColumn { get { return this.columnuser_name; } }
            public global::System.Data.DataColumn send_codeColumn { get { return this.columnsend_code; } }
            public global::System.Data.DataColumn recv_codeColumn { get { return this.columnrecv_code; } }
            public global::System.Data.DataColumn area_nameColumn { get { return this.columnarea_name; } }
            public global::System.Data.DataColumn send_dateColumn { get { return this.columnsend_date; } }
            public global::System.Data.DataColumn time_longColumn { get { return this.columntime_long; } }
            public global::System.Data.DataColumn total_feeColumn { get { return this.columntotal_fee; } }
            public global::System.Data.DataColumn tel_feeColumn { get { return this.columntel_fee; } }
            public global::System.Data.DataColumn poundage_feeColumn { get { return this.columnpoundage_fee; } }
            public global::System.Data.DataColumn extra_feeColumn { get { return this.columnextra_fee; } }
            public global::System.Data.DataColumn send_portnoColumn { get { return this.columnsend_portno; } }
            public global::System.Data.DataColumn recv_portnoColumn { get { return this.columnrecv_portno; } }
            public global::System.Data.DataColumn fwpjColumn { get { return this.columnfwpj; } }
            public global::System.Data.DataColumn cardNoColumn { get { return this.columncardNo; } }
            public global::System.Data.DataColumn PBXIPColumn { get { return this.columnPBXIP; } }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnmod_num = base.Columns.Add("mod_num", typeof(string));
                this.columnbill_type = base.Columns.Add("bill_type", typeof(string));
                this.columndept_name = base.Columns.Add("dept_name", typeof(string));
                this.columnuser_name = base.Columns.Add("user_name", typeof(string));
                this.columnsend_code = base.Columns.Add("send_code", typeof(string));
                this.columnrecv_code = base.Columns.Add("recv_code", typeof(string));
                this.columnarea_name = base.Columns.Add("area_name", typeof(string));
                this.columnsend_date = base.Columns.Add("send_date", typeof(global::System.DateTime));
                this.columntime_long = base.Columns.Add("time_long", typeof(int));
                this.columntotal_fee = base.Columns.Add("total_fee", typeof(decimal));
                this.columntel_fee = base.Columns.Add("tel_fee", typeof(decimal));
                this.columnpoundage_fee = base.Columns.Add("poundage_fee", typeof(decimal));
                this.columnextra_fee = base.Columns.Add("extra_fee", typeof(decimal));
                this.columnsend_portno = base.Columns.Add("send_portno", typeof(string));
                this.columnrecv_portno = base.Columns.Add("recv_portno", typeof(string));
                this.columnfwpj = base.Columns.Add("fwpj", typeof(string));
                this.columncardNo = base.Columns.Add("cardNo", typeof(string));
                this.columnPBXIP = base.Columns.Add("PBXIP", typeof(string));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new t_billimmeRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(t_billimmeRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class t_YJDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnuserName;
            private global::System.Data.DataColumn columnbefpay_amount;
            private global::System.Data.DataColumn columnpay_amount;
            private global::System.Data.DataColumn columnpay_way;
            private global::System.Data.DataColumn columnpay_time;
            private global::System.Data.DataColumn columnuserID;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_YJDataTable() {
                this.TableName = "t_YJ";
                this.InitClass();
            }

            public global::System.Data.DataColumn userNameColumn { get { return this.columnuserName; } }
            public global::System.Data.DataColumn befpay_amountColumn { get { return this.columnbefpay_amount; } }
            public global::System.Data.DataColumn pay_amountColumn { get { return this.columnpay_amount; } }
            public global::System.Data.DataColumn pay_wayColumn { get { return this.columnpay_way; } }
            public global::System.Data.DataColumn pay_timeColumn { get { return this.columnpay_time; } }
            public global::System.Data.DataColumn userIDColumn { get { return this.columnuserID; } }

            [global::System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public t_YJRow this[int index] { get { return ((t_YJRow)(this.Rows[index])); } }

            public event t_YJRowChangeEventHandler t_YJRowChanging;
            public event t_YJRowChangeEventHandler t_YJRowChanged;
            public event t_YJRowChangeEventHandler t_YJRowDeleting;
            public event t_YJRowChangeEventHandler t_YJRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_YJRow Addt_YJRow(string userName, decimal befpay_amount, decimal pay_amount, string pay_way, System.DateTime pay_time, string userID) {
                t_YJRow rowt_YJRow = ((t_YJRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        userName,
                        befpay_amount,
                        pay_amount,
                        pay_way,
                        pay_time,
                        userID};
                rowt_YJRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowt_YJRow);
                return rowt_YJRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                t_YJDataTable cln = ((t_YJDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new t_YJDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnuserName = base.Columns["userName"];
                this.columnbefpay_amount = base.Columns["befpay_amount"];
                this.columnpay_amount = base.Columns["pay_amount"];
                this.columnpay_way = base.Columns["pay_way"];
                this.columnpay_time = base.Columns["pay_time"];
                this.columnuserID = base.Columns["userID"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnuserName = new global::System.Data.DataColumn("userName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnuserName);
                this.columnbefpay_amount = new global::System.Data.DataColumn("befpay_amount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbefpay_amount);
                this.columnpay_amount = new global::System.Data.DataColumn("pay_amount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpay_amount);
                this.columnpay_way = new global::System.Data.DataColumn("pay_way", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpay_way);
                this.columnpay_time = new global::System.Data.DataColumn("pay_time", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpay_time);
                this.columnuserID = new global::System.Data.DataColumn("userID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnuserID);
                this.columnuserName.AllowDBNull = false;
                this.columnbefpay_amount.AllowDBNull = false;
                this.columnpay_amount.AllowDBNull = false;
                this.columnpay_way.AllowDBNull = false;
                this.columnpay_time.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_YJRow Newt_YJRow() {
                return ((t_YJRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new t_YJRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(t_YJRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.t_YJRowChanged != null)) {
                    this.t_YJRowChanged(this, new t_YJRowChangeEvent(((t_YJRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.t_YJRowChanging != null)) {
                    this.t_YJRowChanging(this, new t_YJRowChangeEvent(((t_YJRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.t_YJRowDeleted != null)) {
                    this.t_YJRowDeleted(this, new t_YJRowChangeEvent(((t_YJRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.t_YJRowDeleting != null)) {
                    this.t_YJRowDeleting(this, new t_YJRowChangeEvent(((t_YJRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removet_YJRow(t_YJRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSQuery ds = new DSQuery();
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
                attribute2.FixedValue = "t_YJDataTable";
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
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billRow : global::System.Data.DataRow {
            
            private t_billDataTable tablet_bill;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_billRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablet_bill = ((t_billDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string dept_name {
                get {
                    try {
                        return ((string)(this[this.tablet_bill.dept_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_bill”中列“dept_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_bill.dept_nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string user_name {
                get {
                    try {
                        return ((string)(this[this.tablet_bill.user_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_bill”中列“user_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_bill.user_nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string send_code {
                get {
                    return ((string)(this[this.tablet_bill.send_codeColumn]));
                }
                set {
                    this[this.tablet_bill.send_codeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string recv_code {
                get {
                    return ((string)(this[this.tablet_bill.recv_codeColumn]));
                }
                set {
                    this[this.tablet_bill.recv_codeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string area_name {
                get {
                    try {
                        return ((string)(this[this.tablet_bill.area_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_bill”中列“area_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_bill.area_nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int bill_kind {
                get {
                    try {
                        return ((int)(this[this.tablet_bill.bill_kindColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_bill”中列“bill_kind”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_bill.bill_kindColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime send_date {
                get {
                    return ((global::System.DateTime)(this[this.tablet_bill.send_dateColumn]));
                }
                set {
                    this[this.tablet_bill.send_dateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int time_long {
                get {
                    try {
                        return ((int)(this[this.tablet_bill.time_longColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_bill”中列“time_long”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_bill.time_longColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal total_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_bill.total_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_bill”中列“total_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_bill.total_feeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal tel_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_bill.tel_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_bill”中列“tel_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_bill.tel_feeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal poundage_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_bill.poundage_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_bill”中列“poundage_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_bill.poundage_feeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal extra_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_bill.extra_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_bill”中列“extra_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_bill.extra_feeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdept_nameNull() {
                return this.IsNull(this.tablet_bill.dept_nameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdept_nameNull() {
                this[this.tablet_bill.dept_nameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isuser_nameNull() {
                return this.IsNull(this.tablet_bill.user_nameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setuser_nameNull() {
                this[this.tablet_bill.user_nameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isarea_nameNull() {
                return this.IsNull(this.tablet_bill.area_nameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setarea_nameNull() {
                this[this.tablet_bill.area_nameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbill_kindNull() {
                return this.IsNull(this.tablet_bill.bill_kindColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbill_kindNull() {
                this[this.tablet_bill.bill_kindColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istime_longNull() {
                return this.IsNull(this.tablet_bill.time_longColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settime_longNull() {
                this[this.tablet_bill.time_longColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istotal_feeNull() {
                return this.IsNull(this.tablet_bill.total_feeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settotal_feeNull() {
                this[this.tablet_bill.total_feeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istel_feeNull() {
                return this.IsNull(this.tablet_bill.tel_feeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settel_feeNull() {
                this[this.tablet_bill.tel_feeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispoundage_feeNull() {
                return this.IsNull(this.tablet_bill.poundage_feeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpoundage_feeNull() {
                this[this.tablet_bill.poundage_feeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isextra_feeNull() {
                return this.IsNull(this.tablet_bill.extra_feeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setextra_feeNull() {
                this[this.tablet_bill.extra_feeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_billsumRow : global::System.Data.DataRow {
            
            private t_billsumDataTable tablet_billsum;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_billsumRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablet_billsum = ((t_billsumDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GJ {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.GJColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“GJ”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.GJColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GN {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.GNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“GN”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.GNColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GAT {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.GATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“GAT”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.GATColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SH {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.SHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“SH”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.SHColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JX {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.JXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“JX”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.JXColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string XX {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.XXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“XX”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.XXColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string YD {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.YDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“YD”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.YDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IP {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.IPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“IP”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.IPColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BJ {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.BJColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“BJ”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.BJColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tel_fee {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.tel_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“tel_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.tel_feeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string poundage_fee {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.poundage_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“poundage_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.poundage_feeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string extra_fee {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.extra_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“extra_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.extra_feeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string total_fee {
                get {
                    try {
                        return ((string)(this[this.tablet_billsum.total_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billsum”中列“total_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billsum.total_feeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGJNull() {
                return this.IsNull(this.tablet_billsum.GJColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGJNull() {
                this[this.tablet_billsum.GJColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGNNull() {
                return this.IsNull(this.tablet_billsum.GNColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGNNull() {
                this[this.tablet_billsum.GNColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGATNull() {
                return this.IsNull(this.tablet_billsum.GATColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGATNull() {
                this[this.tablet_billsum.GATColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSHNull() {
                return this.IsNull(this.tablet_billsum.SHColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSHNull() {
                this[this.tablet_billsum.SHColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJXNull() {
                return this.IsNull(this.tablet_billsum.JXColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJXNull() {
                this[this.tablet_billsum.JXColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsXXNull() {
                return this.IsNull(this.tablet_billsum.XXColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetXXNull() {
                this[this.tablet_billsum.XXColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYDNull() {
                return this.IsNull(this.tablet_billsum.YDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYDNull() {
                this[this.tablet_billsum.YDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPNull() {
                return this.IsNull(this.tablet_billsum.IPColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPNull() {
                this[this.tablet_billsum.IPColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBJNull() {
                return this.IsNull(this.tablet_billsum.BJColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBJNull() {
                this[this.tablet_billsum.BJColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istel_feeNull() {
                return this.IsNull(this.tablet_billsum.tel_feeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settel_feeNull() {
                this[this.tablet_billsum.tel_feeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispoundage_feeNull() {
                return this.IsNull(this.tablet_billsum.poundage_feeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpoundage_feeNull() {
                this[this.tablet_billsum.poundage_feeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isextra_feeNull() {
                return this.IsNull(this.tablet_billsum.extra_feeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setextra_feeNull() {
                this[this.tablet_billsum.extra_feeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istotal_feeNull() {
                return this.IsNull(this.tablet_billsum.total_feeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settotal_feeNull() {
                this[this.tablet_billsum.total_feeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class t_billrecvRow : global::System.Data.DataRow {
            
            private t_billrecvDataTable tablet_billrecv;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_billrecvRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablet_billrecv = ((t_billrecvDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string dept_name {
                get {
                    try {
                        return ((string)(this[this.tablet_billrecv.dept_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“dept_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.dept_nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string user_name {
                get {
                    try {
                        return ((string)(this[this.tablet_billrecv.user_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“user_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.user_nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string send_code {
                get {
                    return ((string)(this[this.tablet_billrecv.send_codeColumn]));
                }
                set {
                    this[this.tablet_billrecv.send_codeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string recv_code {
                get {
                    try {
                        return ((string)(this[this.tablet_billrecv.recv_codeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“recv_code”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.recv_codeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string area_name {
                get {
                    try {
                        return ((string)(this[this.tablet_billrecv.area_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“area_name”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.area_nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int bill_kind {
                get {
                    try {
                        return ((int)(this[this.tablet_billrecv.bill_kindColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“bill_kind”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.bill_kindColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime send_date {
                get {
                    return ((global::System.DateTime)(this[this.tablet_billrecv.send_dateColumn]));
                }
                set {
                    this[this.tablet_billrecv.send_dateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int time_long {
                get {
                    try {
                        return ((int)(this[this.tablet_billrecv.time_longColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“time_long”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.time_longColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal total_fee {
                get {
                    try {
                        return ((decimal)(this[this.tablet_billrecv.total_feeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“t_billrecv”中列“total_fee”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_billrecv.total_feeColumn] = value;
                }
            }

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
