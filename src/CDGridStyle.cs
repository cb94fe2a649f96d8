/*
 * Describes a grid's columns as data. RegisterCol appends one CDGColStyle per column to arrayCol,
 * and the SetCol methods later find that entry by name and change its validation and protection
 * settings. Key column names are kept apart in arrayKey. Getters read entries by name or by
 * position, so registration order is the column order.
 */
using System.Collections;
using System.Data;
using C1.Win.C1FlexGrid;

namespace CYBEMEX
{
	/// <summary>
	/// CDGridStyle 的摘要说明。
	/// </summary>
	public class CDGridStyle
	{
		// 变量区；
		public string strTableName;//提供数据源的表格名称
		/// <summary>
		/// Stays null until a RegisterColKey overload is called.
		/// </summary>
		public string[] arrayKey;//保存grid的关键字；
		/// <summary>
		/// CDGColStyle entries in registration order; the int-based getters index into this list.
		/// </summary>
		public ArrayList arrayCol;//每个字段的属性

		// 方法区：
		// 构造方法区
		public CDGridStyle()
		{
			arrayCol=new ArrayList();			
		}		

		/// <summary>
		/// Replaces any key set registered earlier instead of adding to it.
		/// </summary>
		public void RegisterColKey(string[] key)
		{
			arrayKey=key;
		}

		public void RegisterColKey(string key)
		{
			RegisterColKey(new string[]{key});
		}

		public void RegisterColKey(string key,string key1)
		{
			RegisterColKey(new string[]{key,key1});
		}


		/// <summary>
		/// The new entry starts with CDGColStyle's defaults. Registering a name twice adds a second
		/// entry that name lookups never reach, because GetColStyle returns the first match.
		/// </summary>
		public void RegisterCol(string colName,string colHeader,int colWidth,EColDataType eColDataType)
		{
			CDGColStyle cDGColStyle=new CDGColStyle();
			cDGColStyle.strColName=colName;
			cDGColStyle.strColHeader=colHeader;
			cDGColStyle.iColWidth=colWidth;
			cDGColStyle.eColDataType=eColDataType;
			arrayCol.Add(cDGColStyle);
		}


		/// <summary>
		/// The column must be registered first: GetColStyle returns null for an unknown name, and
		/// the field assignment then throws NullReferenceException.
		/// </summary>
		public void SetColNullDuplicate(string colName,bool allowNull,bool allowDuplicate)
		{
			// 设置能否空，是否允许重复；
			CDGColStyle cDGColStyle=GetColStyle(colName);
			cDGColStyle.bAllowNull=allowNull;
			cDGColStyle.bAllowDuplicate=allowDuplicate;
		}

		public void SetColProtectType(string colName,EColProtectType eColProtectType)
		{
			// 设置保护类型；
			CDGColStyle cDGColStyle=GetColStyle(colName);
			cDGColStyle.eColProtectType=eColProtectType;			
		}

		/// <summary>
		/// 设置取值范围
		/// </summary>
		/// <param name="minValue">最小值</param>
		/// <param name="maxValue">最大值</param>
		/// <param name="allowSpeCha">是否允许数值为负数</param>
		public void SetColNumRange(string colName,int minValue,int maxValue,bool allowSpeCha)
		{
			CDGColStyle cDGColStyle=GetColStyle(colName);
			cDGColStyle.iMaxNum=maxValue;
			cDGColStyle.iMinNum=minValue;
			cDGColStyle.bAllowSpeCha=allowSpeCha;
			// Length comes from the digit count of the maximum; for example, maxValue 99999 gives
			// iLength 5. A later SetColLength call replaces it.
			cDGColStyle.iLength=maxValue.ToString().Length;
		}

		/// <summary>
		/// 设置取值范围
		/// </summary>
		/// <param name="minValue">最小值</param>
		/// <param name="maxValue">最大值</param>
		public void SetColNumRange(string colName,int minValue,int maxValue)
		{
			SetColNumRange(colName,minValue,maxValue,false);
		}

		public void SetColLength(string colName,int length)
		{
			CDGColStyle cDGColStyle=GetColStyle(colName);
			cDGColStyle.iLength=length;
		}

		public void SetColValueCol(string colName,string valueCol)
		{
			CDGColStyle cDGColStyle=GetColStyle(colName);
			cDGColStyle.strValueCol=valueCol;
		}

		public void SetColDtTable(string colName,DataTable dtTable)
		{
			CDGColStyle cDGColStyle=GetColStyle(colName);
			cDGColStyle.dtTable=dtTable;
		}
		
		public CDGColStyle GetColStyle(string colName)
		{
			// Linear search using case-sensitive string equality; the first match wins.
			for(int i=0;i<arrayCol.Count;i++)
			{
				CDGColStyle cDGColStyle=(CDGColStyle)arrayCol[i];
				if(cDGColStyle.strColName==colName)
				{
					return cDGColStyle;
				}
			}
			return null;
		}

		public CDGColStyle GetColStyle(int colNum)
		{
			// -1 means no column and yields null; any other index outside arrayCol makes ArrayList
			// throw ArgumentOutOfRangeException.
			if(colNum==-1)return null;
			return (CDGColStyle)arrayCol[colNum];//返回第i个属性
		}

		public string GetColHeader(int i)
		{
			CDGColStyle cDGColStyle=(CDGColStyle)arrayCol[i];
			return cDGColStyle.strColHeader;
		}

		public string GetColName(int i)
		{
			CDGColStyle cDGColStyle=(CDGColStyle)arrayCol[i];
			return cDGColStyle.strColName;
		}

	}

	/// <summary>
	/// 列格式
	/// </summary>
	public class CDGFormat
	{
		public CDGFormat()
		{
		}
		
		public string strFormat;
		public string strNullText;
	}

	public class CDGColStyle
	{
		public string strColName;
		public string strColHeader;
		public int iColWidth;

		/// <summary>
		/// These defaults apply to each column no setter changes: text type, nulls and duplicates
		/// allowed, unprotected, length 50, range 0 to 99999999.
		/// </summary>
		public EColDataType eColDataType=EColDataType.Text;
		public string strValueCol;//代码对应的文本字段名，如果不一致则赋值
		public bool bAllowNull=true;
		public bool bAllowDuplicate=true;
		public EColProtectType eColProtectType=EColProtectType.None;

		public CDGFormat cDGFormat=null;
		public int iLength = 50;
		public int iMaxNum = 99999999;//数值最大值
		public int iMinNum = 0;//  数值最小值
		public bool bAllowSpeCha = false;
		public DataTable dtTable=null;
	}
}
