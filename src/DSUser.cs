/*
 * Builds the department, user and t_right tables from compact column specs that AddTable parses,
 * and DSFee reuses the same helper. t_dept and t_user are kept in fields for typed access, while
 * t_right is reachable only through Tables.
 */
using System.Data;

namespace CYBEMEX
{
	/// <summary>
	/// 部门、用户、级别的数据集
	/// </summary>
	public class DSUser : DataSet
	{
		public class t_userDataTable : DataTable
		{
			public t_userDataTable() : base("t_user")
			{
			}

			public int Count
			{
				get { return this.Rows.Count; }
			}
		}

		private DataTable tablet_dept;
		private t_userDataTable tablet_user;

		public DSUser()
		{
			this.DataSetName = "DSUser";
			tablet_dept = AddTable(this, new DataTable("t_dept"), "dept_id:i dept_name parent_dept:i remark");
			// The t_userDataTable subclass is passed in so the returned, typed table keeps its
			// Count shortcut through the t_user accessor.
			tablet_user = AddTable(this, new t_userDataTable(), "user_id:i user_name dept_id:i tel1 tel2 tel3 tel4 deposit_amount:m allow_amount:m " +
				"pay_type rent:m new_rent:m lx_rent:m normal_id:i normal_level delete_id:i delete_level last_paydate is_free remark");
			AddTable(this, new DataTable("t_right"), "right_id:i right_name right00 right01 right10 right11 right20 right21 right30 right31 " +
				"right40 right41 right50 right51 right60 right61 right70 right71");
		}

		public DataTable t_dept
		{
			get { return tablet_dept; }
		}

		public t_userDataTable t_user
		{
			get { return tablet_user; }
		}

		// 按 "列名[:类型] ..." 建列后加入数据集：i 为 int，m 为 money(decimal)，不写为文本
		internal static T AddTable<T>(DataSet ds, T table, string columns) where T : DataTable
		{
			foreach (string col in columns.Split(' '))
			{
				string[] p = col.Split(':');
				// For example, "deposit_amount:m" splits into ["deposit_amount","m"] and becomes a
				// decimal column. A bare name gives string, and any suffix other than "i" also
				// gives decimal.
				table.Columns.Add(p[0], p.Length == 1 ? typeof(string) : p[1] == "i" ? typeof(int) : typeof(decimal));
			}
			ds.Tables.Add(table);
			return table;
		}
	}
}
