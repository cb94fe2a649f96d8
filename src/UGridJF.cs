/*
 * Shows one DataTable of a DataSet in a C1FlexGrid and edits it cell by cell through floating
 * editor controls laid over the grid. InitControl builds an OLE DB or SqlClient adapter from a
 * select string, chosen by CDBService.UseDBType, binds the named table, and applies captions and
 * widths from a column-style list that subclasses fill in InitGridStyle. A mouse-down records the
 * cell, and a double-click or Edit then places a text, numeric, combo or hour-minute editor over
 * it. Leaving the editor writes the value into the table row; the text editor also calls Save,
 * which validates, runs the adapter's Update and accepts changes. Virtual Pre/Post hooks let
 * subclasses veto or react to saving, retrieving, adding, deleting and modifying. Grid row r is
 * table row r-1, and grid column c uses column style c-1, because row 0 and column 0 are fixed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace CYBEMEX
{
	public class UGridJF : System.Windows.Forms.UserControl
	{
		public bool bAllowAdd=false;
		/// <summary>
		/// Zero or less means no limit; otherwise PreAddRow refuses a new row when the table
		/// already holds exactly this many rows.
		/// </summary>
		public int  MaxRowCount=0;
		/// <summary>
		/// InitControl creates only one of the two adapters, following CDBService.UseDBType, and
		/// every query and update branches on the same test to pick it.
		/// </summary>
		public OleDbDataAdapter odbcDataAdapter;
		public System.Data.SqlClient.SqlDataAdapter odbcDataAdapterSQL;
		/// <summary>
		/// Base select text; Retrieve(string) appends a where clause and strOrderBy to it.
		/// </summary>
		public string strOriginalSql;
		/// <summary>
		/// Only the four-argument InitControl sets this, so after the three-argument overload it
		/// keeps its earlier value; a null value concatenates as empty.
		/// </summary>
		public string strOrderBy;
		public DataSet dsDataSet;
		public DataTable dtDataTable;
		public CYBEMEX.UDP.CFrameManager cFrameManager;
		public CDGridStyle cDGridStyle;
		public CBindTableManager	cBindTableManager=new CBindTableManager();
		public CDGDataColorManager  cDGDataColorManager=new CDGDataColorManager();
		/// <summary>
		/// Grid coordinates of the last mouse-down, or of the cell passed to Edit(row,col); every
		/// editor and Leave handler reads it and subtracts 1 to reach the table row and the style
		/// index.
		/// </summary>
		protected Cell	cLastCell=new Cell();
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public C1.Win.C1FlexGrid.C1FlexGrid fgGrid;
		/// <summary>
		/// Row last reported to rowChangeDelegate, so moving between columns of one row does not
		/// report it again; -1 means nothing has been reported yet.
		/// </summary>
		public int lastRow=-1;
		private System.Windows.Forms.ComboBox cboList;
		private System.Windows.Forms.TextBox txtText;
		private CustomControlLibrary.TimeHMTextBox txtHMTime;
		private C1.Win.C1Input.C1NumericEdit numText;
		public System.Windows.Forms.ContextMenu menuModify;
		private System.Windows.Forms.MenuItem miModify;
		public delegate void RowChangeDelegate();
		/// <summary>
		/// Optional callback, called from fgGrid_AfterRowColChange whenever the current grid row
		/// changes.
		/// </summary>
		public RowChangeDelegate rowChangeDelegate=null;

		public UGridJF()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			//
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

			#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UGridJF));
			this.fgGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.cboList = new System.Windows.Forms.ComboBox();
			this.txtText = new System.Windows.Forms.TextBox();
			this.txtHMTime = new CustomControlLibrary.TimeHMTextBox();
			this.numText = new C1.Win.C1Input.C1NumericEdit();
			this.menuModify = new System.Windows.Forms.ContextMenu();
			this.miModify = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.fgGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numText)).BeginInit();
			this.SuspendLayout();
			// 
			// fgGrid
			// 
			this.fgGrid.AllowEditing = false;
			this.fgGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.fgGrid.ColumnInfo = "10,1,0,0,0,85,Columns:";
			this.fgGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fgGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.fgGrid.Location = new System.Drawing.Point(0, 0);
			this.fgGrid.Name = "fgGrid";
			this.fgGrid.Size = new System.Drawing.Size(240, 208);
			this.fgGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgGrid.Styles"));
			this.fgGrid.TabIndex = 0;
			this.fgGrid.Click += new System.EventHandler(this.fgGrid_Click);
			this.fgGrid.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgGrid_AfterRowColChange);
			this.fgGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fgGrid_MouseDown);
			this.fgGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fgGrid_OwnerDrawCell);
			this.fgGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fgGrid_MouseUp);
			this.fgGrid.DoubleClick += new System.EventHandler(this.fgGrid_DoubleClick);
			// 
			// cboList
			// 
			this.cboList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboList.Items.AddRange(new object[] {
															"1",
															"2",
															"3",
															"4",
															"5",
															"6"});
			this.cboList.Location = new System.Drawing.Point(87, 65);
			this.cboList.Name = "cboList";
			this.cboList.Size = new System.Drawing.Size(64, 20);
			this.cboList.TabIndex = 7;
			this.cboList.Visible = false;
			this.cboList.Leave += new System.EventHandler(this.cboList_Leave);
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(-1, 65);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(80, 21);
			this.txtText.TabIndex = 6;
			this.txtText.Visible = false;
			this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			this.txtText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtText_KeyDown);
			this.txtText.Leave += new System.EventHandler(this.txtText_Leave);
			this.txtText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtText_KeyPress);
			this.txtText.Enter += new System.EventHandler(this.txtText_Enter);
			// 
			// txtHMTime
			// 
			this.txtHMTime.Location = new System.Drawing.Point(24, 88);
			this.txtHMTime.MaxLength = 5;
			this.txtHMTime.Multiline = false;
			this.txtHMTime.Name = "txtHMTime";
			this.txtHMTime.Size = new System.Drawing.Size(56, 16);
			this.txtHMTime.TabIndex = 9;
			this.txtHMTime.Text = "__:__";
			this.txtHMTime.Visible = false;
			this.txtHMTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHMTime_KeyDown);
			this.txtHMTime.Enter += new System.EventHandler(this.txtHMTime_Enter);
			this.txtHMTime.Leave += new System.EventHandler(this.txtHMTime_Leave);
			// 
			// numText
			// 
			this.numText.Location = new System.Drawing.Point(104, 112);
			this.numText.Name = "numText";
			this.numText.Size = new System.Drawing.Size(64, 21);
			this.numText.TabIndex = 10;
			this.numText.Tag = null;
			this.numText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numText.Value = new decimal(new int[] {
														   0,
														   0,
														   0,
														   0});
			this.numText.Visible = false;
			this.numText.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			this.numText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numText_KeyPress);
			this.numText.Leave += new System.EventHandler(this.numText_Leave);
			// 
			// menuModify
			// 
			this.menuModify.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.miModify});
			// 
			// miModify
			// 
			this.miModify.Index = 0;
			this.miModify.Text = "修改";
			this.miModify.Click += new System.EventHandler(this.miModify_Click);
			// 
			// UGridJF
			// 
			this.Controls.Add(this.numText);
			this.Controls.Add(this.txtHMTime);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.cboList);
			this.Controls.Add(this.fgGrid);
			this.Name = "UGridJF";
			this.Size = new System.Drawing.Size(240, 208);
			((System.ComponentModel.ISupportInitialize)(this.fgGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numText)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The command builder is created only for its effect on the adapter it is given: it
		/// generates the insert, update and delete commands that Update needs, so the local is
		/// never read again.
		/// </summary>
		public virtual void InitControl(string strSql,string strOrderBy,DataSet dataSet,string strTableName)
		{
			strOriginalSql			=strSql;
			this.strOrderBy			=strOrderBy;
			// The comparison is case-sensitive; any value other than exactly "access" selects
			// SqlClient.
			if (CDBService.UseDBType == "access")
			{
				odbcDataAdapter			= new OleDbDataAdapter(strSql ,CDBService.oleDbConnectionPara);
				OleDbCommandBuilder odbcBuilder=new OleDbCommandBuilder(odbcDataAdapter);
			}
			else
			{
				odbcDataAdapterSQL      = new System.Data.SqlClient.SqlDataAdapter(strSql ,CDBService.connectString);
				System.Data.SqlClient.SqlCommandBuilder odbcBuilder=new System.Data.SqlClient.SqlCommandBuilder(odbcDataAdapterSQL);
			}
			dsDataSet				= dataSet;
			dtDataTable				= dataSet.Tables[strTableName];
			fgGrid.DataSource		= dtDataTable;
			cDGridStyle				= new CDGridStyle();
			// InitGridStyle must run before LoadGridStyle, because subclasses fill the fresh
			// cDGridStyle there and LoadGridStyle reads it.
			InitGridStyle();
			LoadGridStyle();
			// The loop starts at 1, so header text is centred on every data column but not on the
			// fixed row-header column.
			for (int i=1;i<fgGrid.Cols.Count;i++) fgGrid.Cols[i].TextAlignFixed=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			fgGrid.Styles.Normal.WordWrap=true;
			// Rows are auto-sized after word wrap is turned on, so each row grows to fit its
			// wrapped text.
			fgGrid.AutoSizeRows ();
			fgGrid.Styles.Alternate.BackColor=Color.FromArgb(197, 204, 102);
			fgGrid.Styles.EmptyArea.BackColor=CStaticManager.colorBackground;
		}

		/// <summary>
		/// Same steps as the four-argument overload, except that strOrderBy and the empty-area
		/// colour are left unchanged.
		/// </summary>
		public virtual void InitControl(string strSql,DataSet dataSet,string strTableName)
		{
			strOriginalSql			=strSql;
			if (CDBService.UseDBType == "access")
			{
				odbcDataAdapter			= new OleDbDataAdapter(strSql ,CDBService.oleDbConnectionPara);
				OleDbCommandBuilder odbcBuilder=new OleDbCommandBuilder(odbcDataAdapter);
			}
			else
			{
				odbcDataAdapterSQL      = new System.Data.SqlClient.SqlDataAdapter(strSql ,CDBService.connectString);
				System.Data.SqlClient.SqlCommandBuilder odbcBuilder=new System.Data.SqlClient.SqlCommandBuilder(odbcDataAdapterSQL);
			}
			dsDataSet				= dataSet;
			dtDataTable				= dataSet.Tables[strTableName];
			fgGrid.DataSource		= dtDataTable;
			cDGridStyle				= new CDGridStyle();
			InitGridStyle();
			LoadGridStyle();
			for (int i=1;i<fgGrid.Cols.Count;i++) fgGrid.Cols[i].TextAlignFixed=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			fgGrid.Styles.Normal.WordWrap=true;
			fgGrid.AutoSizeRows ();
			fgGrid.Styles.Alternate.BackColor=Color.FromArgb(197, 204, 102);
		}

		public virtual void InitGridStyle()
		{
		}

		/// <summary>
		/// Style entry i describes grid column i+1, because column 0 is the fixed row-header
		/// column, set here to 20 pixels. For example, two entries set the captions and widths of
		/// columns 1 and 2, and a width of 0 hides that column.
		/// </summary>
		private void LoadGridStyle()
		{
			fgGrid.Cols[0].WidthDisplay=20;
			for (int i=0;i<cDGridStyle.arrayCol.Count;i++)
			{
				CDGColStyle cDGColStyle=(CDGColStyle)cDGridStyle.arrayCol[i];
				fgGrid.Cols[i+1].Caption	=cDGColStyle.strColHeader;
				fgGrid.Cols[i+1].WidthDisplay=cDGColStyle.iColWidth;
				if (cDGColStyle.iColWidth==0)
				{
					fgGrid.Cols[i+1].Visible=false;
				}
			}
		}
		
		/// <summary>
		/// Return a value below 1 to stop Save before the database is touched.
		/// </summary>
		protected virtual int PreSave()
		{
			return 1;
		}

		protected virtual void PostSave()
		{
		}

		/// <summary>
		/// Entry i is checked against table column i, since CheckNullText reads row values by that
		/// ordinal. The first result below 1 is returned; otherwise the result is 1.
		/// </summary>
		public int ValidationCommon()
		{
			for (int i=0;i<cDGridStyle.arrayCol.Count;i++)
			{
				CDGColStyle cDGColStyle=cDGridStyle.arrayCol[i] as CDGColStyle;
				if (!cDGColStyle.bAllowNull)
				{
					int iResult=CheckNullText(i);
					if (iResult<1) return iResult;
				}
			}
			return 1;
		}

		/// <summary>
		/// Subclasses can add their own checks here; the base turns any failure from
		/// ValidationCommon into -1.
		/// </summary>
		public virtual int Validation()
		{
			if (ValidationCommon()<1) return -1;
			return 1;
		}

		/// <summary>
		/// Validation runs only when the table has pending changes, but PreSave runs on every call.
		/// On an exception, RejectChanges drops every pending edit in the table, not only the one
		/// that failed, and PostSave is skipped. Returns 1 when there was nothing to send.
		/// </summary>
		public int Save()
		{
			DataTable dtChanged=dtDataTable.GetChanges();
			if (dtChanged!=null)
			{
				if (Validation()<1) 
				{
					return -1;
				}
			}
			if (PreSave()<1) 
			{
				return -1;
			}
			try
			{
				// HasChanges looks at the whole data set, while Update sends only this table's
				// rows.
				if (dsDataSet.HasChanges())
				{
					if (CDBService.UseDBType == "access")
						odbcDataAdapter.Update(dsDataSet,dtDataTable.TableName);
					else
						odbcDataAdapterSQL.Update(dsDataSet,dtDataTable.TableName);
					dtDataTable.AcceptChanges();
				}
				PostSave();
				return 1;
			}
			catch (Exception eError)
			{
				dtDataTable.RejectChanges();
				CErrorService.ProcessDBError(eError.Message);
				return -1;
			}
		}

		/// <summary>
		/// Compares every ordered pair of rows by the trimmed text of the column and stops at the
		/// first match with 1-based row numbers. For example, rows "A ", "B", "A" match at i=0,
		/// j=2, and the message names rows 1 and 3. DBNull reads as empty text, so two blank cells
		/// also count as duplicates.
		/// </summary>
		public int CheckDuplicate(int col)
		{
			for (int i=0;i<dtDataTable.Rows.Count;i++)
			{
				for (int j=0;j<dtDataTable.Rows.Count;j++)
				{
					if (i==j) continue;
					if (dtDataTable.Rows[i][col].ToString().Trim()==dtDataTable.Rows[j][col].ToString().Trim())
					{
						MessageBox.Show("第"+(i+1)+"行和第"+(j+1)+"行的"+cDGridStyle.GetColHeader(col)+"重复!");
						return -1;
					}
				}
			}
			return 1;
		}

		/// <summary>
		/// A cell fails when its trimmed text is empty, "*" or "(空)"; DBNull fails too, because it
		/// reads as empty text. The same index picks both the table column and the header used in
		/// the message.
		/// </summary>
		public int CheckNullText(int col)
		{
			string strText="";
			for (int i=0;i<dtDataTable.Rows.Count;i++)
			{
				strText=dtDataTable.Rows[i][col].ToString();
				if (strText==null)
				{
					MessageBox.Show("第"+(i+1)+"行的"+cDGridStyle.GetColHeader(col)+"不能为空值!");
					return -1;
				}
				if (strText.Trim()=="")
				{
					MessageBox.Show("第"+(i+1)+"行的"+cDGridStyle.GetColHeader(col)+"不能为空值!");
					return -1;
				}
				if (strText.Trim()=="*")
				{
					MessageBox.Show("第"+(i+1)+"行的"+cDGridStyle.GetColHeader(col)+"不能为空值!");
					return -1;
				}
				if (strText.Trim()=="(空)")
				{
					MessageBox.Show("第"+(i+1)+"行的"+cDGridStyle.GetColHeader(col)+"不能为空值!");
					return -1;
				}
			}
			return 1;
		}

		/// <summary>
		/// col indexes the table column and actcol picks the header for the message, so the two can
		/// differ. nullValue is compared with the untrimmed text, unlike the empty check.
		/// </summary>
		public int CheckNullText(int col,int actcol,string nullValue)
		{
			string strText="";
			for (int i=0;i<dtDataTable.Rows.Count;i++)
			{
				strText=dtDataTable.Rows[i][col].ToString();
				if (strText==null)
				{
					MessageBox.Show("第"+(i+1)+"行的"+cDGridStyle.GetColHeader(actcol)+"不能为空值!");
					return -1;
				}
				if (strText.Trim()=="" || strText==nullValue)
				{
					MessageBox.Show("第"+(i+1)+"行的"+cDGridStyle.GetColHeader(actcol)+"不能为空值!");
					return -1;
				}
			}
			return 1;
		}

		public int Retrieve()
		{
			// Hides any open editor first. Clear then drops unsaved edits without sending them.
			fgGrid_Click(this,new EventArgs());
			try
			{
				dtDataTable.Clear();
				// Reuses the adapter's current CommandText, so a where clause set by an earlier
				// Retrieve(string) still applies here.
				if (CDBService.UseDBType == "access")
					odbcDataAdapter.Fill(dsDataSet,dtDataTable.TableName);
				else
					odbcDataAdapterSQL.Fill(dsDataSet,dtDataTable.TableName);
			}
			catch (Exception eError)
			{
				CErrorService.ProcessDBError(eError.Message);
				return -1;
			}
			PostRetrieve();
			return 1;
		}

		/// <summary>
		/// The text is joined without separators, so strWhere must carry its own spacing and
		/// keyword. For example, "select * from t" + " where a=1" + " order by a" gives "select *
		/// from t where a=1 order by a". The changed command text stays for later calls to
		/// Retrieve().
		/// </summary>
		public int Retrieve(string strWhere)
		{
			fgGrid_Click(this,new EventArgs());
			try
			{
				if (CDBService.UseDBType == "access")
				{
					odbcDataAdapter.SelectCommand.CommandText=strOriginalSql+strWhere+strOrderBy;
					dtDataTable.Clear();
					odbcDataAdapter.Fill(dsDataSet,dtDataTable.TableName);
				}
				else
				{
					odbcDataAdapterSQL.SelectCommand.CommandText=strOriginalSql+strWhere+strOrderBy;
					dtDataTable.Clear();
					odbcDataAdapterSQL.Fill(dsDataSet,dtDataTable.TableName);
				}
			}
			catch (Exception eError)
			{
				CErrorService.ProcessDBError(eError.Message);
				return -1;
			}
			PostRetrieve();
			return 1;
		}

		public virtual void PostRetrieve()
		{
		}

		public void AddRow()
		{
			// PreAddRow can cancel the add; by default it first saves pending edits. PrepareNewRow
			// sets values before Rows.Add, so constraints checked by Add already see them.
			if (PreAddRow()<1) return;
			DataRow drNewRow=dtDataTable.NewRow();
			PrepareNewRow(drNewRow);
			try
			{
				dtDataTable.Rows.Add(drNewRow);
			}
			catch (Exception eError)
			{
				CErrorService.ProcessDBError(eError.Message);
			}
			// Runs whether or not the Add above succeeded.
			PostAddRow(drNewRow);
		}

		public virtual void PrepareNewRow(DataRow newRow)
		{
		}

		public virtual void PostAddRow(DataRow newRow)
		{
		}

		/// <summary>
		/// For example, with MaxRowCount 3 and 3 rows the add is refused. Otherwise Save's result
		/// is returned, so a failed save also blocks the add.
		/// </summary>
		public virtual int PreAddRow()
		{
			if (MaxRowCount>0)
			{
				if (dtDataTable.Rows.Count==MaxRowCount)
				{
					MessageBox.Show("数据最大数量为"+MaxRowCount);
					return -1;
				}
			}
			return Save();
		}

		public virtual int PreDeleteRow()
		{
			return 1;
		}

		/// <summary>
		/// A Row below 1 means no selection or the header row. The row is removed through the bound
		/// grid, and Update then sends all of the table's pending changes at once; on failure
		/// RejectChanges restores them.
		/// </summary>
		public void DeleteRow()
		{
			if (fgGrid.Row<1) return;
			DialogResult result=MessageBox.Show("确认要删除该行吗？","",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
			if (result==DialogResult.No) return;
			if (PreDeleteRow()<1) return;
			try
			{
				int currentRow=fgGrid.Row;
				fgGrid.Rows.Remove(currentRow);
                if (CDBService.UseDBType == "access")
					odbcDataAdapter.Update(dsDataSet,dtDataTable.TableName);
				else
					odbcDataAdapterSQL.Update(dsDataSet,dtDataTable.TableName);
				dtDataTable.AcceptChanges();
			}
			catch (Exception eError)
			{
				dtDataTable.RejectChanges();
				CErrorService.ProcessDBError(eError.Message);
			}
		}

		/// <summary>
		/// Removes grid row 1 once per table row, since the next data row moves up after each
		/// removal. No confirmation is asked, and any other pending edits go out in the same
		/// Update.
		/// </summary>
		public void DeleteAllRow()
		{
			for (int i=dtDataTable.Rows.Count-1;i>=0;i-- )
			{
				fgGrid.Rows.Remove(1);
			}
			try
			{
				if (CDBService.UseDBType == "access")
					odbcDataAdapter.Update(dsDataSet,dtDataTable.TableName);
				else
					odbcDataAdapterSQL.Update(dsDataSet,dtDataTable.TableName);
				dtDataTable.AcceptChanges();
			}
			catch (Exception eError)
			{
				dtDataTable.RejectChanges();
				CErrorService.ProcessDBError(eError.Message);
			}

		}

		/// <summary>
		/// Turns the selection into ordered table indices, whichever direction it was dragged. For
		/// example, Row=5 and RowSel=2 give startRow 1 and endRow 4. Returns -1 when either end is
		/// at or above the header row.
		/// </summary>
		public int GetSelectRow(ref int startRow,ref int endRow)
		{
			startRow=Math.Min(fgGrid.RowSel,fgGrid.Row)-1;
			endRow=Math.Max(fgGrid.RowSel,fgGrid.Row)-1;
			if (startRow<0 || endRow<0)
				return -1;
			else return 1;
		}

		/// <summary>
		/// Reads, as text, the value of each column listed in cDGridStyle.arrayKey from table row
		/// rowNum, in that order.
		/// </summary>
		private string[] GetKeyValue(int rowNum)
		{
			string[] strKeyValues=new string[cDGridStyle.arrayKey.Length];
			for (int i=0;i<cDGridStyle.arrayKey.Length;i++)
			{
				strKeyValues[i]=dtDataTable.Rows[rowNum][cDGridStyle.arrayKey[i]].ToString();
			}
			return strKeyValues;
		}

		/// <summary>
		/// Lets a subclass refill a combo column's lookup table for a given table row before it is
		/// shown; both the double-click editor and the bulk-modify menu call it.
		/// </summary>
		protected virtual void PrepareDataTable(int row,string colName,DataTable dataTable)
		{
		}

		/// <summary>
		/// Called after the text editor is placed and before the cell's text is loaded into it.
		/// </summary>
		protected virtual void PrepareTextBox(int row,string colName,TextBox textBox)
		{
		}

		protected void fgGrid_DoubleClick(object sender,System.EventArgs e)
		{
			C1.Win.C1FlexGrid.ColumnCollection cCol=fgGrid.Cols;
			C1.Win.C1FlexGrid.RowCollection rRow=fgGrid.Rows;
			// Uses the cell recorded at mouse-down rather than the grid's current cell, so
			// Edit(row,col) can aim the editor by setting cLastCell first.
			int currentRow=cLastCell.row;
			int currentCol=cLastCell.column;

			if (currentRow<1) return;
			if (currentCol<1) return;
			CDGColStyle cDGColStyle=cDGridStyle.GetColStyle(currentCol-1);
			// AlwaysProtect columns are never editable; Protect columns are editable only in rows
			// added since the last AcceptChanges.
			if (cDGColStyle.eColProtectType==EColProtectType.AlwaysProtect) return;
			if (cDGColStyle.eColProtectType==EColProtectType.Protect)
			{
				if (dtDataTable.Rows[currentRow-1].RowState!=DataRowState.Added) return;
			}
			Point ScrollPos=fgGrid.ScrollPosition;
			// The editor is placed from the cell's column and row offsets, the grid's own offset
			// and its scroll position, so it lands over the visible cell.
			Point tempPoint=new Point(cCol[currentCol].Left+fgGrid.Left+ScrollPos.X,rRow[currentRow].Top+fgGrid.Top+ScrollPos.Y);
			Size tempSize=new Size(cCol[currentCol].WidthDisplay,rRow[currentRow].HeightDisplay);
			// Text and SpeCha share txtText with the Password type, so PasswordChar is reset here
			// and MaxLength comes from the style's iLength.
			if (cDGColStyle.eColDataType==EColDataType.Text || cDGColStyle.eColDataType==EColDataType.SpeCha)
			{
				txtText.Location=tempPoint;
				txtText.Size=tempSize;
				txtText.MaxLength=cDGColStyle.iLength;
				txtText.Tag=cDGColStyle;
				txtText.PasswordChar='\0';
				txtText.Visible=true;
				txtText.BringToFront();
				PrepareTextBox(currentRow-1,cDGColStyle.strColName,txtText);
				if (dtDataTable.Rows[currentRow-1][cDGColStyle.strColName]==null) 
				{
					txtText.Text="";
				}
				else
				{
					txtText.Text=dtDataTable.Rows[currentRow-1][cDGColStyle.strColName].ToString();
				}
				txtText.Focus();
			}
			else if (cDGColStyle.eColDataType==EColDataType.Number || cDGColStyle.eColDataType==EColDataType.Decimal)
			{
				numText.Location=tempPoint;
				numText.Size=tempSize;
				numText.Tag=cDGColStyle;
				numText.Visible=true;
				numText.BringToFront();
				// Number columns edit as Int32 and Decimal columns as Decimal; an empty cell
				// starts at 0.
				if (cDGColStyle.eColDataType==EColDataType.Number)
				{
					numText.DataType=Type.GetType("System.Int32");
				}
				else
				{
					numText.DataType=Type.GetType("System.Decimal");
				}
				if (dtDataTable.Rows[currentRow-1][cDGColStyle.strColName]==null || dtDataTable.Rows[currentRow-1][cDGColStyle.strColName].ToString()=="") 
				{
					numText.Value=0;
				}
				else
				{
					// Decimal.Parse uses the current culture, and text that does not parse throws
					// here.
					numText.Value=Decimal.Parse(dtDataTable.Rows[currentRow-1][cDGColStyle.strColName].ToString());
				}
				numText.Focus();
			}
			else if (cDGColStyle.eColDataType==EColDataType.Combo)
			{
				// With exactly two lookup rows the value toggles in place without showing a list.
				// With rows "Yes","No": "Yes" becomes "No", and any other value, including empty,
				// becomes "Yes". No save or PostModifyRow call follows.
				if (cDGColStyle.dtTable.Rows.Count==2)
				{
					if (cDGColStyle.dtTable.Rows[0]["name"].ToString()==dtDataTable.Rows[currentRow-1][cDGColStyle.strColName].ToString())
					{
						dtDataTable.Rows[currentRow-1][cDGColStyle.strColName]=cDGColStyle.dtTable.Rows[1]["name"];
					}
					else
					{
						dtDataTable.Rows[currentRow-1][cDGColStyle.strColName]=cDGColStyle.dtTable.Rows[0]["name"];
					}
				}
				else
				{
					// The lookup table's "name" column serves as both display and value; an empty
					// cell opens with no selection.
					cboList.Location=tempPoint;
					cboList.Size=tempSize;
					cboList.Tag=cDGColStyle;
					PrepareDataTable(currentRow-1,cDGColStyle.strColName,cDGColStyle.dtTable);
					cboList.DataSource=cDGColStyle.dtTable;
					cboList.DisplayMember="name";
					cboList.ValueMember="name";
					cboList.Visible=true;
					cboList.BringToFront();
					if (dtDataTable.Rows[currentRow-1][cDGColStyle.strColName].ToString()=="") 
					{
						cboList.SelectedIndex=-1;
					}
					else
					{
						cboList.Text=dtDataTable.Rows[currentRow-1][cDGColStyle.strColName].ToString();
					}
					cboList.Focus();
				}
			}
			else if (cDGColStyle.eColDataType==EColDataType.Password)
			{
				// The Password editor reads and writes strValueCol instead of strColName, so the
				// stored value can live in a column other than the one shown.
				txtText.Location=tempPoint;
				txtText.Size=tempSize;
				txtText.Visible=true;
				txtText.BringToFront();
				txtText.MaxLength=cDGColStyle.iLength;
				txtText.Tag=cDGColStyle;
				txtText.PasswordChar='*';
				if (dtDataTable.Rows[currentRow-1][cDGColStyle.strValueCol]==null) 
				{
					txtText.Text="";
				}
				else
				{
					txtText.Text=dtDataTable.Rows[currentRow-1][cDGColStyle.strValueCol].ToString();
				}
				txtText.Focus();
			}
			else if (cDGColStyle.eColDataType==EColDataType.HM)
			{
				// The "__:__" mask is the empty state; it is kept when the cell is empty.
				txtHMTime.Location=tempPoint;
				txtHMTime.Size=tempSize;
				txtHMTime.Visible=true;
				txtHMTime.BringToFront();
				txtHMTime.Tag=cDGColStyle;
				txtHMTime.Text="__:__";
				if (dtDataTable.Rows[currentRow-1][cDGColStyle.strColName]!=null)
				{
					if (dtDataTable.Rows[currentRow-1][cDGColStyle.strColName].ToString()!="") 
					{
						txtHMTime.Text=dtDataTable.Rows[currentRow-1][cDGColStyle.strColName].ToString();
					}
				}
				txtHMTime.Focus();
			}
		}

		/// <summary>
		/// Only hides the editors; any write to the table happens in their Leave handlers.
		/// </summary>
		private void fgGrid_Click(object sender, System.EventArgs e)
		{
			txtText.Visible=false;
			cboList.Visible=false;
			numText.Visible=false;
			txtHMTime.Visible=false;
		}

		/// <summary>
		/// Recorded before Click and DoubleClick run; a hit on a header or the empty area gives a
		/// row or column below 1, which the double-click handler ignores.
		/// </summary>
		private void fgGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			C1.Win.C1FlexGrid.HitTestInfo hitInfo=fgGrid.HitTest(e.X,e.Y);
			cLastCell.row=hitInfo.Row;
			cLastCell.column=hitInfo.Column;
		}
		/// <summary>
		/// Per-cell hook: a result below 1 rejects the value before it is written.
		/// </summary>
		public virtual int ValidationData(int row,string colName,string dataValue)
		{
			return 1;
		}

		private void txtText_Enter(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Also called directly when Enter is pressed in the editor. PostModifyRow receives "" as
		/// its value on this path, and the IME mode set by the hour-minute editor is cleared here.
		/// </summary>
		private void txtText_Leave(object sender, System.EventArgs e)
		{
			CDGColStyle cDGColStyle=txtText.Tag as CDGColStyle;	
			txtTextLeave(sender,e);
			// 将修改的数据通知订阅此事件的用户类，由他们来处理
			PostModifyRow(cLastCell.row-1,cDGColStyle.strColName,"");
			this.ImeMode=ImeMode.NoControl;
			txtText.Visible=false;
		}
		/// <summary>
		/// data arrives already trimmed and is compared with the trimmed text of every other row;
		/// empty data always passes. For example, entering "A" in row 2 when row 0 holds "A " gives
		/// -1.
		/// </summary>
		private int GetIfDuplicate(int row,string colName,string data)
		{
			if (data=="") return 1;
			for (int i=0;i<dtDataTable.Rows.Count;i++)
			{
				if (i==row) continue;
				if (dtDataTable.Rows[i][colName].ToString().Trim()==data)
				{
					return -1;
				}
			}
			return 1;
		}
		
		/// <summary>
		/// The ValidationData hook runs first, then the type-specific checks, then the write, then
		/// Save. Rows added since the last AcceptChanges have no Original version, and reading it
		/// would throw, which is why oldValue is read from the current value for them.
		/// </summary>
		private void txtTextLeave(object sender, System.EventArgs e)
		{
			CDGColStyle cDGColStyle=txtText.Tag as CDGColStyle;	
			if (ValidationData(cLastCell.row-1,cDGColStyle.strColName,txtText.Text)<1)
			{
				txtText.Undo();
				return;
			}
			string oldValue="";
			// 由于存储原始数据的是副本，故要根据该数据行的状态来进行存储
			if (dtDataTable.Rows[cLastCell.row-1].RowState==DataRowState.Added)
			{
				oldValue=dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName].ToString();
			}
			else
			{
				oldValue=dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName,DataRowVersion.Original].ToString();
			}
			// The pattern matches any CJK unified ideograph from U+4E00 to U+9FA5; any such
			// character undoes the last edit.
			if (cDGColStyle.eColDataType==EColDataType.SpeCha)
			{
				string spec1="[\\u4e00-\\u9fa5]";
				System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(spec1);
				System.Text.RegularExpressions.Match match1 = reg1.Match(txtText.Text);		
				if (match1.Success)
				{
					txtText.Undo();
					return;
				}
				if (cDGColStyle.eColDataType==EColDataType.Number)
				{
					if (int.Parse(txtText.Text.Trim())<cDGColStyle.iMinNum)
					{
						txtText.Text=cDGColStyle.iMinNum.ToString();
					}
					if (int.Parse(txtText.Text.Trim())>cDGColStyle.iMaxNum)
					{
						txtText.Text=cDGColStyle.iMaxNum.ToString();
					}
				}
				dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName]=txtText.Text;
			}
			else if (cDGColStyle.eColDataType==EColDataType.Text)
			{
				if (txtText.Text.Trim()=="")
				{
					if (!cDGColStyle.bAllowNull)
					{
						txtText.Undo();
						return;
					}
				}
				if (!cDGColStyle.bAllowDuplicate)
				{
					if (GetIfDuplicate(cLastCell.row-1,cDGColStyle.strColName,txtText.Text.Trim())<1)
					{
						txtText.Undo();
						return;
					}
				}
				dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName]=txtText.Text;
			}
			else if (cDGColStyle.eColDataType==EColDataType.Password)
			{
				string spec1="[\\u4e00-\\u9fa5]";
				System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(spec1);
				System.Text.RegularExpressions.Match match1 = reg1.Match(txtText.Text);		
				if (match1.Success)
				{
					txtText.Undo();
					return;
				}
				dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strValueCol]=txtText.Text;
				// 由于存储原始数据的是副本，故要根据该数据行的状态来进行存储
				if (dtDataTable.Rows[cLastCell.row-1].RowState==DataRowState.Added)
				{
					oldValue=dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strValueCol].ToString();
				}
				else
				{
					oldValue=dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strValueCol,DataRowVersion.Original].ToString();
				}
			}
			// Saves at once after every accepted edit, so a save failure rolls back all of the
			// table's pending changes.
			Save();			
		}

		/// <summary>
		/// For these types, Ctrl+V empties the clipboard before the paste runs, so nothing is
		/// pasted and the clipboard content is gone.
		/// </summary>
		private void txtText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CDGColStyle cDGColStyle=txtText.Tag as CDGColStyle;	
			if (cDGColStyle.eColDataType==EColDataType.Number || cDGColStyle.eColDataType==EColDataType.SpeCha || cDGColStyle.eColDataType==EColDataType.Password)
			{
				if (e.KeyCode==Keys.V && e.Control) Clipboard.SetDataObject("");
			}
		}

		/// <summary>
		/// Every key is blocked first, then allowed back by type. For Number, Password and Text,
		/// Enter commits through txtText_Leave and is not inserted, and digits and backspace (8)
		/// pass. SpeCha also passes carriage return (13), plus '*' and '#' when bAllowSpeCha is
		/// set. Text finally allows every key. For example, 'a' is blocked in a Password column but
		/// accepted in a Text column.
		/// </summary>
		private void txtText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled=true;
			CDGColStyle cDGColStyle=txtText.Tag as CDGColStyle;	
			if (cDGColStyle.eColDataType==EColDataType.Number || cDGColStyle.eColDataType==EColDataType.Password || cDGColStyle.eColDataType==EColDataType.Text)
			{
				if (e.KeyChar=='\r') 
				{
					txtText_Leave(this,new EventArgs());
					return;
				}
				if ((e.KeyChar>='0' && e.KeyChar<='9') || e.KeyChar==(char)8)
				{
					e.Handled=false;
				}
			}
			if (cDGColStyle.eColDataType==EColDataType.SpeCha)
			{
				if ((e.KeyChar>='0' && e.KeyChar<='9') || e.KeyChar==(char)8 || e.KeyChar==(char)13)
				{
					e.Handled=false;
				}
				if (cDGColStyle.bAllowSpeCha)
				{
					if (e.KeyChar=='*' || e.KeyChar=='#')
					{
						e.Handled=false;
					}
				}
			}
			if (cDGColStyle.eColDataType==EColDataType.Text)
			{
				e.Handled=false;
			}

		}

		/// <summary>
		/// Undoes any change that brings in a CJK ideograph, covering text that reaches the box
		/// without passing the KeyPress filter.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			CDGColStyle cDGColStyle=txtText.Tag as CDGColStyle;	
			if (cDGColStyle.eColDataType==EColDataType.Number || cDGColStyle.eColDataType==EColDataType.SpeCha || cDGColStyle.eColDataType==EColDataType.Password)
			{
				string spec1="[\\u4e00-\\u9fa5]";
				System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(spec1);
				System.Text.RegularExpressions.Match match1 = reg1.Match(txtText.Text);		
				if (match1.Success)
				{
					txtText.Undo();
				}
			}
		}

		/// <summary>
		/// Uses the same Added/Original rule for the old value and writes the first column of the
		/// selected lookup row, Row[0]. That is the "name" column only if it comes first. No save
		/// follows, and PostModifyRow receives the old value.
		/// </summary>
		private void cboList_Leave(object sender, System.EventArgs e)
		{
			CDGColStyle cDGColStyle=cboList.Tag as CDGColStyle;	
			string oldValue="";
			// 由于存储原始数据的是副本，故要根据该数据行的状态来进行存储
			if (dtDataTable.Rows[cLastCell.row-1].RowState==DataRowState.Added)
			{
				oldValue=dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName].ToString();
			}
			else
			{
				oldValue=dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName,DataRowVersion.Original].ToString();
			}
			if (oldValue==null) oldValue="";
			if (cboList.SelectedItem!=null) dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName]=((DataRowView)cboList.SelectedItem).Row[0].ToString();
			cboList.Visible=false;
			// 将修改的数据通知订阅此事件的用户类，由他们来处理
			PostModifyRow(cLastCell.row-1,cDGColStyle.strColName,oldValue);
		}

		/// <summary>
		/// strValue differs by caller: the old value from the combo, the new value from the numeric
		/// editor and bulk modify, and "" from the text editor.
		/// </summary>
		protected virtual void PostModifyRow(int row,string colName,string strValue)
		{
		}

		/// <summary>
		/// The untouched mask "__:__" is stored as an empty string; no save or PostModifyRow call
		/// follows.
		/// </summary>
		private void txtHMTime_Leave(object sender, System.EventArgs e)
		{
			CDGColStyle cDGColStyle=txtHMTime.Tag as CDGColStyle;	
			string spec1="[\\u4e00-\\u9fa5]";
			System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(spec1);
			System.Text.RegularExpressions.Match match1 = reg1.Match(txtHMTime.Text);		
			if (match1.Success)
			{
				txtHMTime.Undo();
			}
			dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName]=txtHMTime.Text=="__:__" ? "" : txtHMTime.Text;		
			txtHMTime.Visible=false;
		}

		/// <summary>
		/// Turns the IME off for the whole control while the time is typed; txtText_Leave sets it
		/// back to NoControl.
		/// </summary>
		private void txtHMTime_Enter(object sender, System.EventArgs e)
		{
			this.ImeMode=ImeMode.Disable;
		}

		private void txtHMTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.V && e.Control) Clipboard.SetDataObject("");
		}

		/// <summary>
		/// ValidationData runs before and after clamping to [iMinNum, iMaxNum]. For example, with
		/// bounds 1..10, 15 becomes 10. decimal.Round uses banker's rounding, so 2.345 becomes 2.34
		/// and 2.355 becomes 2.36. If the second check fails, the method returns with the editor
		/// still shown and nothing written; no save follows.
		/// </summary>
		private void numText_Leave(object sender, System.EventArgs e)
		{
			CDGColStyle cDGColStyle=numText.Tag as CDGColStyle;	
			if (ValidationData(cLastCell.row-1,cDGColStyle.strColName,numText.Value.ToString())<1)
			{
				numText.Undo();
				return;
			}
			string oldValue="";
			// 由于存储原始数据的是副本，故要根据该数据行的状态来进行存储
			if (dtDataTable.Rows[cLastCell.row-1].RowState==DataRowState.Added)
			{
				oldValue=dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName].ToString();
			}
			else
			{
				oldValue=dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName,DataRowVersion.Original].ToString();
			}
			if (cDGColStyle.eColDataType==EColDataType.Number || cDGColStyle.eColDataType==EColDataType.Decimal)
			{
				if (Decimal.Parse(numText.Value.ToString())<cDGColStyle.iMinNum)
				{
					numText.Value=cDGColStyle.iMinNum;
				}
				if (Decimal.Parse(numText.Value.ToString())>cDGColStyle.iMaxNum)
				{
					numText.Value=cDGColStyle.iMaxNum;
				}
				if (ValidationData(cLastCell.row-1,cDGColStyle.strColName,numText.Value.ToString())<1) 
				{
					return ;
				}
				// 如果是实数的话，处理一下
				if (cDGColStyle.eColDataType==EColDataType.Decimal)
				{
					decimal value=Decimal.Parse(numText.Value.ToString());
					value=decimal.Round(value,2);
					dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName]=value;
				}
				else
				{
					dtDataTable.Rows[cLastCell.row-1][cDGColStyle.strColName]=numText.Value;
				}
			}
			PostModifyRow(cLastCell.row-1,cDGColStyle.strColName,numText.Value.ToString());
			numText.Visible=false;			
		}

		/// <summary>
		/// Opens the editor for the cell of the last mouse-down.
		/// </summary>
		public void Edit()
		{
			fgGrid_DoubleClick(this,new EventArgs());
		}

		private void fgGrid_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
		}

		/// <summary>
		/// Enter commits through numText_Leave; the key is not marked handled.
		/// </summary>
		private void numText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				numText_Leave(this,new EventArgs());
			}
		}

		private void fgGrid_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// The first change away from -1 always reports.
			if (fgGrid.Row==lastRow)
				return;
			lastRow=fgGrid.Row;
			if (rowChangeDelegate==null) return;
			rowChangeDelegate();
		}

		private void miModify_Click(object sender, System.EventArgs e)
		{
			// The column comes from the last mouse-down, which a right-click also records, and the
			// rows from the current selection. A null rtnObj means the dialog returned nothing; no
			// save follows the writes.
			CDGColStyle cDGColStyle=cDGridStyle.GetColStyle(cLastCell.column-1);
			int startRow=0;
			int endRow=0;
			if (GetSelectRow(ref startRow,ref endRow)<1) return;
			PrepareDataTable(startRow,cDGColStyle.strColName,cDGColStyle.dtTable);
			WParaModify wModify=new WParaModify (cDGColStyle);
			wModify.ShowDialog(this);
			if (wModify.rtnObj==null) return;
			// The dialog value is written to every selected row in the right-clicked column.
			// PostModifyRow is called once per row.
			for (int i=startRow;i<=endRow ;i++ )
			{
				if (cDGColStyle.eColDataType==EColDataType.Password)
				{
					dtDataTable.Rows[i][cDGColStyle.strValueCol]=wModify.rtnObj;
				}
				else
				{
					dtDataTable.Rows[i][cDGColStyle.strColName]=wModify.rtnObj;
				}
				PostModifyRow(i,cDGColStyle.strColName,wModify.rtnObj.ToString());
			}
		}

		private void fgGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The base GetModifyContextMenu returns null, so no menu appears unless a subclass
			// supplies one. Column 0 and misses (-1) are ignored.
			if (e.Button==MouseButtons.Right)
			{
				int column=fgGrid.HitTest(new Point(e.X,e.Y)).Column;
				if (column>0)
				{
					CDGColStyle cDGColStyle=cDGridStyle.GetColStyle(column-1);
					ContextMenu cSelectionPopMenu=GetModifyContextMenu(cDGColStyle.strColName);
					if (cSelectionPopMenu==null) return;
					cSelectionPopMenu.Show(this,new Point(e.X,e.Y));
				}
			}
		}

		/// <summary>
		/// Return the menu to show for a right-click on colName, or null for no menu.
		/// </summary>
		public virtual ContextMenu GetModifyContextMenu(string colName)
		{
			return null;
		}

		/// <summary>
		/// row and col are grid coordinates, so Edit(1,1) edits the first data row with the first
		/// column style.
		/// </summary>
		public void Edit(int row,int col)
		{
			cLastCell.column=col;
			cLastCell.row=row;
			fgGrid_DoubleClick(this,new EventArgs());
		}

		/// <summary>
		/// Both fields start at 0, so a double-click before any mouse-down or Edit(row,col) does
		/// nothing.
		/// </summary>
		public class Cell
		{
			public int row;
			public int column;
		}
	}

}
