namespace CYBEMEX
{
	/// <summary>
	/// 表格列的数据类型
	/// </summary>
	public enum EColDataType
	{
		Text,
		Number,
		Decimal,
		Combo,
		Password,
		SpeCha,
		HM
	}

	/// <summary>
	/// 表格列的保护类型
	/// </summary>
	public enum EColProtectType
	{
		None,
		Protect,
		AlwaysProtect
	}
}
