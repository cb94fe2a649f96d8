/*
 * Records which grid cells have been modified or verified, and returns a background color for each
 * cell. Each cell is named by a lowercase string made from the row's key column values in the
 * parent grid's data table plus the column name. Entries therefore follow the row's key values,
 * not its position in the table. GetDisplayColor checks the modified list before the verified
 * list, so a cell in both shows as modified. uParent must be assigned before any other call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;  

namespace CYBEMEX
{
	public class CDGDataColorManager
	{
		public UGridJF uParent;
		/// <summary>
		/// Holds the cell strings marked verified, each stored once.
		/// </summary>
		private ArrayList arrayVerifyData=new ArrayList();
		private ArrayList arrayModifyData=new ArrayList();
		public CDGDataColorManager()
		{
		}
		public void AddModifyData(int rowNum,string columnName)
		{
			string key=GetKeyValue(rowNum); 
			// Contains is case-sensitive, so both parts are lowered to match the form GetValue
			// builds.
			if (!arrayModifyData.Contains(key.ToLower()+columnName.ToLower()))
			{	
				arrayModifyData.Add(key.ToLower()+columnName.ToLower());
			}
		}

		public void DeleteModifyData(int rowNum)
		{
			string key=GetKeyValue(rowNum);
			// An empty key is a prefix of every entry, so returning here avoids clearing the whole
			// list.
			if (key=="") return;
			for (int i=0;i<arrayModifyData.Count;i++)
			{
				// Every entry for this row begins with its key, so this prefix match removes all
				// of the row's columns at once.
				if  (arrayModifyData[i].ToString().IndexOf(key)==0)
				{
					arrayModifyData.RemoveAt(i);
					// Stepping back after RemoveAt rechecks the entry that shifted into slot i.
					i--;
				}
			}
		}
		public void AddVerifyData(int rowNum,string columnName)
		{
			string key=GetKeyValue(rowNum); 
			if (!arrayVerifyData.Contains(key.ToLower()+columnName.ToLower()))
			{	
				arrayVerifyData.Add(key.ToLower()+columnName.ToLower());
			}
		}

		public void DeleteVerifyData(int rowNum)
		{
			string key=GetKeyValue(rowNum);
			if (key=="") return;
			for (int i=0;i<arrayVerifyData.Count;i++)
			{
				if  (arrayVerifyData[i].ToString().IndexOf(key)==0)
				{
					arrayVerifyData.RemoveAt(i);
					i--;
				}
			}
		}

		public void DeleteVerifyData(int rowNum,string columnName)
		{
			string key=GetKeyValue(rowNum);
			// Removes only this one cell's mark, and does nothing if the mark is absent.
			arrayVerifyData.Remove(key.ToLower()+columnName.ToLower()); 
		}
		public void DeleteModifyData(int rowNum,string columnName)
		{
			string key=GetKeyValue(rowNum);
			arrayModifyData.Remove(key.ToLower()+columnName.ToLower());
		}

		/// <summary>
		/// Key values 12 and AB give "-12-ab-"; column Fee then makes "-12-ab-fee". The closing "-"
		/// keeps key 1 from being a prefix of key 12. uParent must be set first.
		/// </summary>
		private string GetKeyValue(int rowNum)
		{
			try
			{
				string key="";
				for (int i=0;i<uParent.cDGridStyle.arrayKey.Length;i++)
				{
					key=key+"-"+uParent.dtDataTable.Rows[rowNum][uParent.cDGridStyle.arrayKey[i]].ToString();
				}
				return (key+"-").ToLower();
			}
			catch(Exception ex)
			{
				// Any error, such as a row number out of range, is reported, and an empty key is
				// returned.
				CErrorService.ProcessError("GetKeyValue"+ex.ToString());
				return "";
			}
			
		}
		private string GetValue(int rowNum,string colName)
		{
			string str=GetKeyValue(rowNum);
			str+=colName;
			return str.ToLower();
		}
		public Color GetDisplayColor(int rowNum,string colName)
		{
			string cellKey=GetValue(rowNum, colName);
			// A cell found in neither list gets Color.Empty.
			if (arrayModifyData.Contains(cellKey))
				return Color.Aqua;
			else if (arrayVerifyData.Contains(cellKey))
				return Color.Wheat;
			else
				return Color.Empty;
		}
	}
}
