/*
 * Builds a dataset of four tables. t_fee and t_holiday get typed columns from DSUser.AddTable spec
 * strings, while t_feetype and t_discount are added with no columns.
 */
using System.Data;

namespace CYBEMEX
{
	/// <summary>
	/// 费率、优惠、节假日的数据集
	/// </summary>
	public class DSFee : DataSet
	{
		public DSFee()
		{
			this.DataSetName = "DSFee";
			this.Tables.Add("t_feetype");
			DSUser.AddTable(this, new DataTable("t_fee"), "ID:i fee_code:i fee_type:i area_code area_name first_price:m first_time:i " +
				"price:m time_long:i poundage:m extra_fee:m extra_time:m discount_mode:i");
			this.Tables.Add("t_discount");
			DSUser.AddTable(this, new DataTable("t_holiday"), "fee_code:i discount:i holiday remark");
		}
	}
}
