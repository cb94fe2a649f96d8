namespace CYBEMEX {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSQuery : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class t_YJDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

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
                if ((this.bn != null)) {
                    this.bn(this, new t_YJRowChangeEvent(((t_YJRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.bm != null)) {
                    this.bm(this, new t_YJRowChangeEvent(((t_YJRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.bp != null)) {
                    this.bp(this, new t_YJRowChangeEvent(((t_YJRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.bo != null)) {
                    this.bo(this, new t_YJRowChangeEvent(((t_YJRow)(e.Row)), e.Action));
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
        }
    }
}

#pragma warning restore 1591
