/*
 * A Windows Forms user control that shows one DataTable of a DataSet in a C1FlexGrid and edits it
 * in place. InitControl must run first: it builds an OleDb or SQL Server adapter based on
 * CDBService.UseDBType, binds the grid and applies the column styles. A double click or Edit opens
 * a text, numeric, combo or time editor over the cell last pressed, whose row and column are kept
 * in cLastCell. Leaving that editor writes its value back to the table, calls PostModifyRow and,
 * when isImmediateSave is set, calls Save. Save validates, then pushes all pending changes through
 * the adapter. Subclasses customise behaviour through the virtual hooks, whose base versions do
 * nothing or return 1.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CustomControlLibrary;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using Excel = Microsoft.Office.Interop.Excel;

namespace CYBEMEX
{
	/// <summary>
	/// UGrid 的摘要说明。
	/// </summary>
	public class UGridFL : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Built and used only when CDBService.UseDBType is "access". Every data method branches on
		/// that same setting, so only this adapter or odbcDataAdapterSQL is set after InitControl.
		/// </summary>
		public OleDbDataAdapter		odbcDataAdapter = null;
		public SqlDataAdapter       odbcDataAdapterSQL = null;
		/// <summary>
		/// Base select kept so Retrieve(string) can rebuild the command text as this text, then the
		/// where clause, then strOrderBy.
		/// </summary>
		public string				strOriginalSql;
		public string strOrderBy;
		public DataSet				dsDataSet = null;
		/// <summary>
		/// The table named in InitControl, taken from dsDataSet and bound to fgGrid. All edits and
		/// validations read and write it directly.
		/// </summary>
		public DataTable			dtDataTable = null;
		public bool					bAllowAdd = false;
		/// <summary>
		/// Entry i of arrayCol describes grid column i + 1, because grid column 0 is the fixed
		/// row-header column. The validations also use i as the DataTable column index.
		/// </summary>
		public CDGridStyle			cDGridStyle = null;

		private ComboBox	cboList;
		private TextBox	txtText = null;
		private TimeHMTextBox txtHMTime = null;
		private C1.Win.C1Input.C1NumericEdit		numText = null;
		public ContextMenu menuModify;
		private MenuItem miModify;

		public CBindTableManager cBindTableManager = new CBindTableManager();
    
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Grid coordinates of the last mouse press, or of the cell passed to Edit(row, col). Grid
		/// row 0 is the header, so the matching data row is row - 1 in every editor handler.
		/// </summary>
		protected Cell cLastCell = new Cell();

        public delegate void RowChangeDelegate();
        /// <summary>
        /// Starts at -1 so that the first row change always reaches rowChangeDelegate.
        /// </summary>
        public int lastRow = -1;
        public RowChangeDelegate rowChangeDelegate = null;

		public class Cell
		{
			public int row;
			public int column;
		}

		public C1FlexGrid fgGrid;
		/// <summary>
		/// When true, every committed cell edit, combo toggle and bulk modify calls Save at once.
		/// </summary>
		public bool isImmediateSave = true;
		/// <summary>
		/// A value of 0 means no limit. PreAddRow refuses a new row once the table holds exactly
		/// this many rows.
		/// </summary>
		public int					MaxRowCount = 0;
		
		public UGridFL()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.cboList = new System.Windows.Forms.ComboBox();
            this.txtText = new System.Windows.Forms.TextBox();
            this.txtHMTime = new CustomControlLibrary.TimeHMTextBox();
            this.numText = new C1.Win.C1Input.C1NumericEdit();
            this.menuModify = new System.Windows.Forms.ContextMenu();
            this.miModify = new System.Windows.Forms.MenuItem();
            this.fgGrid = new C1.Win.C1FlexGrid.C1FlexGrid();

            ((System.ComponentModel.ISupportInitialize)(this.numText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgGrid)).BeginInit();
            this.SuspendLayout();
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
            this.txtText.Text = "";
            this.txtText.Visible = false;
            this.txtText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtText_KeyDown);
            this.txtText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtText_KeyPress);
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            this.txtText.Leave += new System.EventHandler(this.txtText_Leave);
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
            this.txtHMTime.Leave += new System.EventHandler(this.txtHMTime_Leave);
            this.txtHMTime.Enter += new System.EventHandler(this.txtHMTime_Enter);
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
            // fgGrid
            // 
            this.fgGrid.AllowEditing = false;
            this.fgGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.fgGrid.ColumnInfo = "10,1,0,0,0,0,Columns:";
            this.fgGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fgGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fgGrid.ExtendLastCol = true;
            this.fgGrid.Location = new System.Drawing.Point(0, 0);
            this.fgGrid.Name = "fgGrid";
            this.fgGrid.ShowCursor = true;
            this.fgGrid.Size = new System.Drawing.Size(240, 208);
            this.fgGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.fgGrid.TabIndex = 11;
            this.fgGrid.Click += new System.EventHandler(this.fgGrid_Click);
            this.fgGrid.DoubleClick += new System.EventHandler(this.fgGrid_DoubleClick);
            this.fgGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fgGrid_MouseDown);
            this.fgGrid.BeforeScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgGrid_BeforeScroll);
            this.fgGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fgGrid_MouseUp);
            this.fgGrid.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgGrid_AfterRowColChange);
            // 
            // UGridFL
            // 
            this.Controls.Add(this.numText);
            this.Controls.Add(this.txtHMTime);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.cboList);
            this.Controls.Add(this.fgGrid);
            this.Name = "UGridFL";
            this.Size = new System.Drawing.Size(240, 208);

            ((System.ComponentModel.ISupportInitialize)(this.numText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgGrid)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// 初始化DataWindow控件。
		/// </summary>
		/// <param name="strSql">初始化所使用的SQL语句</param>
		/// <param name="dataSet">数据表所存在的DataSet</param>
		/// <param name="strTableName">显示在界面上的DataTable的名字</param>
		/// <remarks>该函数只会在界面初始化过程执行一次</remarks>
		public virtual void InitControl(string strSql,string strOrderBy,DataSet dataSet,string strTableName)
		{
            
			// The command builder is created only for its side effect. It attaches to the adapter
			// so that Update can generate insert, update and delete commands from the select text.
			strOriginalSql = strSql;
			this.strOrderBy = strOrderBy;
			if(CDBService.UseDBType == "access")
			{
				odbcDataAdapter = new OleDbDataAdapter(strSql,CDBService.oleDbConnectionPara);
				OleDbCommandBuilder cmdBuilder = new OleDbCommandBuilder(odbcDataAdapter);
			}
			else
			{
				odbcDataAdapterSQL = new SqlDataAdapter(strSql,CDBService.connectString);
				SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(odbcDataAdapterSQL);
			}

			dsDataSet = dataSet;
			// The table must already exist in dataSet under strTableName. It is bound before the
			// styles are applied, so LoadGridStyle works on the bound columns.
			dtDataTable = dataSet.Tables[strTableName];

			fgGrid.DataSource = dtDataTable;

			// A fresh, empty style is created here. The base InitGridStyle does nothing, so a
			// subclass fills cDGridStyle in its override, and LoadGridStyle then applies it to the
			// grid.
			cDGridStyle = new CDGridStyle();

            InitGridStyle();

            LoadGridStyle();
            // The loop starts at 1 so that the row-header column keeps its own alignment.
            for (int i = 1; i < fgGrid.Cols.Count; i++)
                fgGrid.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
            fgGrid.Styles.Normal.WordWrap = true;
            // Word wrap is switched on before AutoSizeRows, so the row heights fit the wrapped
            // text.
            fgGrid.AutoSizeRows();
            fgGrid.Styles.Alternate.BackColor = Color.FromArgb(197, 204, 102);
            fgGrid.Styles.EmptyArea.BackColor = CStaticManager.colorBackground;
		}

		public virtual void SetUpdateSql()
		{
		}

        public virtual void InitGridStyle()
        {
        }

        /// <summary>
        /// 读取用户配置文件,设置各个字段类型
        /// </summary>
        protected void LoadGridStyle()
        {
            // Column 0 is the narrow row-header column. Each style entry i then sets the caption
            // and width of column i + 1.
            fgGrid.Cols[0].WidthDisplay = 20;
            CDGColStyle cDGColStyle;
            for (int i = 0; i < cDGridStyle.arrayCol.Count; i++)
            {
                cDGColStyle = (CDGColStyle)cDGridStyle.arrayCol[i];
                fgGrid.Cols[i + 1].Caption = cDGColStyle.strColHeader;
                fgGrid.Cols[i + 1].WidthDisplay = cDGColStyle.iColWidth;
                // A configured width of 0 hides the column instead of drawing it zero pixels wide.
                if (cDGColStyle.iColWidth == 0)
                {
                    fgGrid.Cols[i + 1].Visible = false;
                }
            }
        }

		/// <summary>
		/// 更新前,数据合法性的检验
		///		1.保证不重复
		///		2.输入项为数字
		///		3.不能有"非法"字符
		/// </summary>
		/// <returns></returns>
		protected virtual int PreSave()
		{
			// Base hook that always lets Save continue. An override returns less than 1 to cancel
			// the save before anything is written.
			return 1;
		}

		/// <summary>
		///  检查数据是否为空
		/// </summary>
		/// <returns></returns>
		public int ValidationCommon()
		{
			// Only columns whose style sets bAllowNull to false are checked. The first failing
			// column stops the scan, and its negative result is returned after CheckNullText has
			// shown its message.
			for (int i = 0;i < cDGridStyle.arrayCol.Count;i++)
			{
				CDGColStyle cDGColStyle = cDGridStyle.arrayCol[i] as CDGColStyle;
				if (!cDGColStyle.bAllowNull) 
				{
					int result = CheckNullText(i);
					if (result<1)
						return result;
				}
			}

			return 1;
		}

        public virtual int Validation()
        {
            // Any failure collapses to -1. Overrides can add checks after calling this.
            if (ValidationCommon() < 1)
                return -1;
            return 1;
        }
        
		/// <summary>
		/// 将修改的内容统一提交
		/// </summary>
		/// <returns></returns>
		public int Save()
		{
			// Validation runs only when the table has pending changes. PreSave runs every time.
			// With no changes at all, Save still returns 1.
			if (dtDataTable.GetChanges()!= null) 
			{
				if (Validation() < 1) 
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
				if (dsDataSet.HasChanges()) 
				{
                    if (CDBService.UseDBType == "access")
                        odbcDataAdapter.Update(dsDataSet, dtDataTable.TableName);
                    else
                        odbcDataAdapterSQL.Update(dsDataSet, dtDataTable.TableName);

					// AcceptChanges marks the written rows as unchanged, so the next Update does
					// not send them again.
					dtDataTable.AcceptChanges();
				}
				return 1;
			} 
			catch (Exception ex) 
			{
				// On failure every pending edit in the table is reverted, not just the row that
				// failed. The database error is then shown.
				dtDataTable.RejectChanges();
				CErrorService.ProcessDBError(ex.Message);
				return -1;
			}
		}
		
		/// <summary>
		/// 判断指定字段是否有重复
		/// </summary>
		/// <param name="col">字段位置</param>
		/// <returns>-1 为有重复数据,超过两行数据的重复文本相同</returns>
		public int CheckDuplicate(int col)
		{
			// Compares every ordered pair of rows by trimmed text, so the work grows with the
			// square of the row count. For example, if rows 0 and 2 hold "A " and "A", the message
			// names rows 1 and 3 and the method returns -1. An empty or one-row table returns 1.
			for (int i = 0; i < dtDataTable.Rows.Count;i++)
			{
				for (int j = 0;j < dtDataTable.Rows.Count;j++)
				{
					if (i == j) continue;
					if (dtDataTable.Rows[i][col].ToString().Trim() == dtDataTable.Rows[j][col].ToString().Trim())
					{
                        MessageBox.Show("第" + (i + 1) + "行和第" + (j + 1) + "行的" + cDGridStyle.GetColHeader(col) + "重复!");
						return -1;
					}
				}
			}

			return 1;
		}

		/// <summary>
		/// 检查指定行的指定字段是否为空
		/// </summary>
		/// <param name="col">字段位置</param>
		/// <returns>1行和字段来计算</returns>
		public int CheckNullText(int col)
		{
			// A DBNull value becomes "" through ToString, so the Trim check catches database
			// nulls. The markers "*" and "(空)" also count as empty. Only the first offending row
			// is reported.
			string strValue;

			for (int i = 0; i < dtDataTable.Rows.Count;i++)
			{
				strValue = dtDataTable.Rows[i][col].ToString();
				if (strValue == null)
				{
                    MessageBox.Show("第" + (i + 1) + "行的" + cDGridStyle.GetColHeader(col) + "不能为空值!");
					return -1;
				}
				if (strValue.Trim()=="")
				{
                    MessageBox.Show("第" + (i + 1) + "行的" + cDGridStyle.GetColHeader(col) + "不能为空值!");
					return -1;
				}
				if (strValue.Trim() == "*")
				{
                    MessageBox.Show("第" + (i + 1) + "行的" + cDGridStyle.GetColHeader(col) + "不能为空值!");
					return -1;
				}
				if (strValue.Trim()=="(空)")
				{
                    MessageBox.Show("第" + (i + 1) + "行的" + cDGridStyle.GetColHeader(col) + "不能为空值!");
					return -1;
				}
			}
			return 1;
		}
		
		/// <summary>
		/// 检查指定行的指定字段是否为空
		/// </summary>
		/// <param name="col">字段位置</param>
		/// <returns>1行和字段来计算</returns>
		public int CheckNullText(int col, int actcol, string nullValue)
		{
			// col is the column that is read, while actcol picks the header used in the message.
			// nullValue is an extra empty marker that is compared without trimming.
			string strValue;

			for (int i = 0; i < dtDataTable.Rows.Count;i++)
			{
				strValue = dtDataTable.Rows[i][col].ToString();
				if (strValue == null)
				{
                    MessageBox.Show("第" + (i + 1) + "行的" + cDGridStyle.GetColHeader(actcol) + "不能为空值!");
					return -1;
				}
				if (strValue.Trim()=="" || strValue == nullValue)
				{
                    MessageBox.Show("第" + (i + 1) + "行的" + cDGridStyle.GetColHeader(actcol) + "不能为空值!");
					return -1;
				}				
			}
			return 1;
		}

		/// <summary>
		/// 数据查询
		/// </summary>
		/// 
		/// <returns></returns>
		public int Retrieve()
		{
			// Open editors are hidden first so that none stays over a row that the refill
			// replaces. PostRetrieve runs only after a successful fill.
			HideTextBox();

			try 
			{
				// The table is cleared before Fill so that the fresh rows replace the old ones
				// instead of merging with them. This overload reuses whatever select text the
				// adapter holds, including a where clause set by an earlier Retrieve(string).
				dtDataTable.Clear();
                if (CDBService.UseDBType == "access") 
					odbcDataAdapter.Fill(dsDataSet,dtDataTable.TableName);
				else 
					odbcDataAdapterSQL.Fill(dsDataSet,dtDataTable.TableName);
			} 
			catch (Exception ex) 
			{
				CErrorService.ProcessDBError(ex.Message);
				return -1;
			} 

			PostRetrieve();

			return 1;
		}

		/// <summary>
		/// 数据查询
		/// </summary>
		/// 
		/// <returns></returns>
		public int Retrieve(string strWhere)
		{
			HideTextBox();

			try 
			{
				if (CDBService.UseDBType == "access") 
				{
					// The parts are joined with no separator, so strWhere and strOrderBy must
					// carry their own leading spaces and keywords. For example, "select * from t"
					// + " where a=1" + " order by a".
					odbcDataAdapter.SelectCommand.CommandText = strOriginalSql + strWhere + strOrderBy;
					dtDataTable.Clear();
					odbcDataAdapter.Fill(dsDataSet,dtDataTable.TableName);
				} 
				else 
				{
					odbcDataAdapterSQL.SelectCommand.CommandText = strOriginalSql + strWhere + strOrderBy;
					dtDataTable.Clear();
					odbcDataAdapterSQL.Fill(dsDataSet,dtDataTable.TableName);
				}
			} 
			catch (Exception ex) 
			{
				CErrorService.ProcessDBError(ex.Message);
				return -1;
			}

			PostRetrieve();

			return 1;
		}

		/// <summary>
		/// Hook that runs after each successful Retrieve, for example to adjust the freshly filled
		/// rows.
		/// </summary>
		public virtual void PostRetrieve()
		{
		}
		

		/// <summary>
		/// 增加新行
		/// </summary>
		public void AddRow() 
		{
			// The default PreAddRow also saves pending changes, so a failed save or a full table
			// stops the add. PrepareNewRow can set defaults before the row joins the table.
			if (PreAddRow()<1) return;

			DataRow newRow = dtDataTable.NewRow();

			PrepareNewRow(newRow);

			try 
			{
				// If Add throws, the error is shown, but PostAddRow below still runs with the
				// detached row.
				dtDataTable.Rows.Add(newRow);
			} 
			catch (Exception ex) 
			{
				CErrorService.ProcessDBError(ex.Message);
			}

			PostAddRow(newRow);
		}

        public virtual void PrepareNewRow(DataRow newRow)
        {
        }

        public virtual void PostAddRow(DataRow newRow)
        {
        }
		/// <summary>
		/// 将内容保存到数据库之前的检验和初始化
		/// </summary>
		/// <returns></returns>
		public virtual int PreAddRow()
		{
			// The count uses equality. With MaxRowCount 5 and 5 rows, the user sees the limit
			// message and the method returns -1.
			if (MaxRowCount > 0)
			{
				if (dtDataTable.Rows.Count == MaxRowCount)
				{
                    MessageBox.Show("数据最大数量为" + MaxRowCount);
					return -1;
				}
			}

			// Saving before the add means the new row starts from a table with no other pending
			// changes.
			return Save();
		}

		/// <summary>
		/// 将内容保存到数据库之前的检验和初始化
		/// </summary>
		/// <returns></returns>
		public virtual int PreDeleteRow()
		{
			// Base hook that always allows the delete. An override returns less than 1 to cancel
			// it after the user has confirmed.
			return 1;
		}

		/// <summary>
		/// 删除当前行
		/// </summary>
		public int DeleteRow()
		{
			// fgGrid.Row below 1 means the header row or no current row, so nothing is deleted.
			if (fgGrid.Row < 1) return -1;

			HideTextBox();

			DialogResult result = MessageBox.Show("确认要删除该行吗？","",MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1);

			if (result == DialogResult.No) return -1;

			if (PreDeleteRow()<1) return -1;
			
			try 
			{
				int row = fgGrid.Row;

				// The row is removed through the grid. Update then writes every pending change in
				// the table, not only this deletion, and skips Validation and PreSave.
				fgGrid.Rows.Remove(row);
				if (CDBService.UseDBType == "access") 
					odbcDataAdapter.Update(dsDataSet,dtDataTable.TableName);
				else 
					odbcDataAdapterSQL.Update(dsDataSet,dtDataTable.TableName);

				dtDataTable.AcceptChanges();
			} 
			catch (Exception ex) 
			{
				dtDataTable.RejectChanges();
				CErrorService.ProcessDBError(ex.Message);
				return -1;
			}

			return 1;
		}

        /// <summary>
        /// Same flow as DeleteRow, but with no confirmation dialog and no PreDeleteRow check.
        /// </summary>
        public int DeleteRowNoDialog()
        {
            if (fgGrid.Row < 1) return -1;

            HideTextBox();

            try
            {
                int row = fgGrid.Row;

                fgGrid.Rows.Remove(row);
                if (CDBService.UseDBType == "access")
                    odbcDataAdapter.Update(dsDataSet, dtDataTable.TableName);
                else
                    odbcDataAdapterSQL.Update(dsDataSet, dtDataTable.TableName);

                dtDataTable.AcceptChanges();
            }
            catch (Exception ex)
            {
                dtDataTable.RejectChanges();
                CErrorService.ProcessDBError(ex.Message);
                return -1;
            }

            return 1;
        }

        public void DeleteAllRow()
        {
            try
            {
                // The loop runs backwards because Delete removes rows in the Added state outright,
                // which would shift the indexes of the rows after them.
                for (int i = dtDataTable.Rows.Count - 1; i >= 0; i--)
                {
                    dtDataTable.Rows[i].Delete();
                }
                // All the deletions are sent in one Update. On failure every row is restored by
                // RejectChanges, and the caller gets no return value.
                if (CDBService.UseDBType == "access")
                    odbcDataAdapter.Update(dsDataSet, dtDataTable.TableName);
                else
                    odbcDataAdapterSQL.Update(dsDataSet, dtDataTable.TableName);

                dtDataTable.AcceptChanges();
            }
            catch (Exception ex)
            {
                dtDataTable.RejectChanges();
                CErrorService.ProcessDBError(ex.Message);
            }
        }


		/// <summary>
		/// Turns the grid selection into 0-based data row indexes, whichever end the user started
		/// from. For example, Row 5 and RowSel 2 give startRow 1 and endRow 4. A selection that
		/// touches the header row, or no selection, returns -1.
		/// </summary>
		public int GetSelectRow(ref int startRow, ref int endRow)
		{
			startRow = Math.Min(fgGrid.RowSel, fgGrid.Row)-1;
			endRow = Math.Max(fgGrid.RowSel, fgGrid.Row)-1;
			if (startRow < 0 || endRow < 0) return -1;
			return 1;
		}
		
		/// <summary>
		/// 根据指定的行,找到该行的主键内容
		/// </summary>
		/// <param name="rowNum"></param>
		string[] GetKeyValue(int rowNum)
		{
			// Returns the values of the key columns named in cDGridStyle.arrayKey for one data
			// row, as strings in arrayKey order.
			string[] strValue = new string[cDGridStyle.arrayKey.Length];

			for (int i=0;i<cDGridStyle.arrayKey.Length;i++)
			{
				strValue[i] =  dtDataTable.Rows[rowNum][cDGridStyle.arrayKey[i]].ToString();
			}
            return strValue;
		}

        /// <summary>
        /// 准备DataTable,其他的表的数据
        /// </summary>
        /// <param name="dataTable"></param>
        protected virtual void PrepareDataTable(int row, string colName, ref DataTable dataTable)
        {
        }

        /// <summary>
        /// 准备内容框
        /// </summary>
        /// <param name="textBox"></param>
        protected virtual void PrepareTextBox(int row, string colName, TextBox textBox)
        {
        }

		/// <summary>
		/// Opens the editor for cLastCell. AlwaysProtect columns are never editable. Protect
		/// columns can be edited only in rows that were added and not yet saved.
		/// </summary>
		protected void fgGrid_DoubleClick(object sender, System.EventArgs e)
		{
			ColumnCollection cols = fgGrid.Cols;
			RowCollection rows = fgGrid.Rows;
			int row = cLastCell.row;
			int column = cLastCell.column;

			if (row < 1) return;
            if (column < 1) return;

			CDGColStyle cDGColStyle = cDGridStyle.GetColStyle(column-1);

            if (cDGColStyle.eColProtectType == EColProtectType.AlwaysProtect)
                return;
            if (cDGColStyle.eColProtectType == EColProtectType.Protect &&
                dtDataTable.Rows[row-1].RowState != DataRowState.Added)
                return;

			// The scroll position is added so that the editor, a child of this control, lands on
			// the cell as it is currently drawn.
			Point ptScroll = fgGrid.ScrollPosition;
			Point ptLocation = new Point(cols[column].Left+this.fgGrid.Left+ptScroll.X, 
				rows[row].Top+this.fgGrid.Top+ptScroll.Y);
			Size szSize = new Size(cols[column].WidthDisplay,rows[row].HeightDisplay);
            // ExtendLastCol stretches the last column to the grid edge, so the editor takes that
            // drawn width instead of the column's nominal width.
            if (column == fgGrid.Cols.Count - 1)
            {
                szSize = new Size(fgGrid.Width - cols[column].Left - 2, rows[row].HeightDisplay);
            }

			// Text and SpeCha share txtText. PasswordChar is reset because the same box is also
			// used, masked, for Password columns.
			if (cDGColStyle.eColDataType == EColDataType.Text || 
                cDGColStyle.eColDataType == EColDataType.SpeCha )
			{
				this.txtText.Location = ptLocation;
				this.txtText.Size = szSize;
				this.txtText.MaxLength = cDGColStyle.iLength;
				this.txtText.Tag = cDGColStyle;
				this.txtText.PasswordChar = '\0';
				this.txtText.Visible = true;
				this.txtText.BringToFront();

				// The hook runs after sizing. The value loaded below overwrites any Text it sets.
				PrepareTextBox(row-1,cDGColStyle.strColName,txtText);
			
                // A database null comes back as DBNull, not null, so it takes the else branch and
                // ToString yields "".
                if (dtDataTable.Rows[row - 1][cDGColStyle.strColName] == null)
                {
                    txtText.Text = "";
                }
                else
                {

                    this.txtText.Text = dtDataTable.Rows[row - 1][cDGColStyle.strColName].ToString();
                }
				this.txtText.Focus();

			}

			else if (cDGColStyle.eColDataType == EColDataType.Number || cDGColStyle.eColDataType == EColDataType.Decimal)
			{
				numText.Location = ptLocation;
				numText.Size = szSize;
				
				// The value is reset before DataType changes, so the old value is not carried into
				// the new type.
				numText.Value = 0;

				numText.Tag = cDGColStyle;
				numText.Visible = true;
				numText.BringToFront();

                // Number columns edit Int32 values, and Decimal columns edit Decimal values.
                if (cDGColStyle.eColDataType == EColDataType.Number)
                {
                    numText.DataType = System.Type.GetType("System.Int32");
                }
                else
                {
                    numText.DataType = System.Type.GetType("System.Decimal");
                }
				
                if (dtDataTable.Rows[row - 1][cDGColStyle.strColName] == DBNull.Value)
                {
                    numText.Value = 0;
                }
                else
                {

                    // An empty (DBNull) cell starts at 0; any other value is parsed as a decimal.
                    numText.Value = decimal.Parse(dtDataTable.Rows[row - 1][cDGColStyle.strColName].ToString());
                }
				this.numText.Focus();
			}

			else if (cDGColStyle.eColDataType == EColDataType.Combo)
			{
                // A combo with exactly two options toggles without opening the list. For options
                // "A" and "B", a cell holding "A" becomes "B", and "B" or any other value becomes
                // "A". The change is saved at once when isImmediateSave is set.
                if (cDGColStyle.dtTable != null && cDGColStyle.dtTable.Rows.Count == 2)
                {
                    if (cDGColStyle.dtTable.Rows[0]["name"].ToString() == dtDataTable.Rows[row - 1][cDGColStyle.strColName].ToString())
                    {
                        dtDataTable.Rows[row - 1][cDGColStyle.strColName] = cDGColStyle.dtTable.Rows[1]["name"];
                    }
                    else
                    {
                        dtDataTable.Rows[row - 1][cDGColStyle.strColName] = cDGColStyle.dtTable.Rows[0]["name"];
                    }
                    if (isImmediateSave) Save();
                    return;
                }


				this.cboList.Location = ptLocation;
				this.cboList.Size = szSize;
				this.cboList.Tag = cDGColStyle;

				// The hook may replace the option table before it is bound. The list both shows
				// and matches on a "name" column, so every option table needs one.
				PrepareDataTable(row-1,cDGColStyle.strColName,ref cDGColStyle.dtTable);
				this.cboList.DataSource = cDGColStyle.dtTable;
				this.cboList.DisplayMember = "name";
				this.cboList.ValueMember = "name";

                
				this.cboList.Visible = true;
				this.cboList.BringToFront();

                // An empty cell clears the selection so the list does not preselect its first
                // option. Otherwise, setting Text selects the option whose name matches.
                if (dtDataTable.Rows[row - 1][cDGColStyle.strColName].ToString() == "")
                {
                    cboList.SelectedIndex = -1;
                }
                else
                {
                    this.cboList.Text = dtDataTable.Rows[row - 1][cDGColStyle.strColName].ToString();
                }
                

				this.cboList.Focus();
			}

            else if (cDGColStyle.eColDataType == EColDataType.Password)
            {
                // Password columns edit strValueCol rather than strColName, and the box masks the
                // input with '*'.
                this.txtText.Location = ptLocation;
                this.txtText.Size = szSize;
                this.txtText.Visible = true;
                this.txtText.BringToFront();
                this.txtText.MaxLength = cDGColStyle.iLength;
                this.txtText.Tag = cDGColStyle;
                this.txtText.PasswordChar = '*';
                if (dtDataTable.Rows[row - 1][cDGColStyle.strValueCol] == null)
                {
                    txtText.Text = "";
                }
                else
                {

                    this.txtText.Text = dtDataTable.Rows[row - 1][cDGColStyle.strValueCol].ToString();
                }
                this.txtText.Focus();

            }
            else if (cDGColStyle.eColDataType == EColDataType.HM)
            {
                // "__:__" is the empty mask. A stored value replaces it only when it is non-empty.
                this.txtHMTime.Location = ptLocation;
                this.txtHMTime.Size = szSize;
                this.txtHMTime.Visible = true;
                this.txtHMTime.BringToFront();
                this.txtHMTime.Tag = cDGColStyle;
                this.txtHMTime.Text = "__:__";
                if (dtDataTable.Rows[row - 1][cDGColStyle.strColName] != null)
                {
                    if (dtDataTable.Rows[row - 1][cDGColStyle.strColName].ToString() != "")
                    {

                        this.txtHMTime.Text = dtDataTable.Rows[row - 1][cDGColStyle.strColName].ToString();
                    }
                }
                this.txtHMTime.Focus();

            }


		}

		/// <summary>
		/// Only hides the editors and writes nothing. Values are committed by the editors' Leave
		/// handlers.
		/// </summary>
		public void HideTextBox()
		{
			txtText.Visible = false;
			cboList.Visible = false;
			numText.Visible = false;
            txtHMTime.Visible = false;
		}

		public void	fgGrid_Click(object sender, System.EventArgs e)
		{
			HideTextBox();
		}

		#region 检查函数

		/// <summary>
		/// Remembers the pressed cell for the double-click editor, the context menu and the Leave
		/// handlers. A press outside any cell yields a negative row or column, which the editor
		/// checks reject.
		/// </summary>
		void fgGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			HitTestInfo cellInfo = fgGrid.HitTest(e.X, e.Y);
			cLastCell.row = cellInfo.Row;
			cLastCell.column = cellInfo.Column;
		}

        /// <summary>
        /// Base hook that accepts every value. An override returns less than 1 to reject the
        /// proposed text for a 0-based row and a column name.
        /// </summary>
        public virtual int ValidationData(int row, string colName, string dataValue)
        {
            return 1;
        }
		/// <summary>
		/// A rejected value is undone and the editor stays open. An accepted one is written,
		/// reported to PostModifyRow and then saved when isImmediateSave is set.
		/// </summary>
		private void txtText_Leave(object sender, System.EventArgs e)
		{	
            
			CDGColStyle cDGColStyle = txtText.Tag as CDGColStyle;
            if (ValidationData(cLastCell.row - 1, cDGColStyle.strColName, txtText.Text) < 1)
            {
                txtText.Undo();
                return;
            }

            // Rows in the Added state have no Original version, so their current value is read
            // instead.
            object oldValue;
            if (dtDataTable.Rows[cLastCell.row - 1].RowState == DataRowState.Added)
                oldValue = dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName].ToString();
            else
                oldValue = dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName,
                DataRowVersion.Original].ToString();

			if ( cDGColStyle.eColDataType == EColDataType.SpeCha )
			{
				// The pattern matches CJK ideographs. If one is found, the last edit is undone
				// before the text is stored.
				string strPattern ="[\\u4e00-\\u9fa5]";
				System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(strPattern);
				System.Text.RegularExpressions.Match match = reg.Match(txtText.Text);

				if (match.Success)
				{
					txtText.Undo();
				}

				if (cDGColStyle.eColDataType == EColDataType.Number)
				{
					if( int.Parse (txtText.Text.Trim ()) < cDGColStyle.iMinNum)
					{
						txtText.Text = cDGColStyle.iMinNum.ToString ();
					}
					if (int.Parse (txtText.Text.Trim ()) > cDGColStyle.iMaxNum)
					{
						txtText.Text = cDGColStyle.iMaxNum.ToString ();
					}
				}

                dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName] = txtText.Text;
				
			}
			else if (cDGColStyle.eColDataType == EColDataType.Text)
			{
                // For a non-nullable column, blank text triggers Undo. Whatever text remains after
                // the Undo is then written.
                if (txtText.Text.Trim() == "")
                {
                    if (!cDGColStyle.bAllowNull)
                    {
                        txtText.Undo();
                    }
                }
                
                dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName] = txtText.Text;
			}
            else if (cDGColStyle.eColDataType == EColDataType.Password)
            {

                string strPattern = "[\\u4e00-\\u9fa5]";
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(strPattern);
                System.Text.RegularExpressions.Match match = reg.Match(txtText.Text);

                if (match.Success)
                {
                    txtText.Undo();
                }
                // Password text goes into strValueCol, matching the column the editor was loaded
                // from.
                dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strValueCol] = txtText.Text;
                if (dtDataTable.Rows[cLastCell.row - 1].RowState == DataRowState.Added)
                    oldValue = dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strValueCol].ToString();
                else
                    oldValue = dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strValueCol,
                    DataRowVersion.Original].ToString();
            }

            // PostModifyRow gets strColName for every type, including Password, whose value went
            // to strValueCol.
            PostModifyRow(cLastCell.row-1, cDGColStyle.strColName);

			this.txtText.Visible = false;
			if (isImmediateSave) Save();

		}
		/// <summary>
		/// For filtered types, Ctrl+V first replaces the clipboard with an empty string. The paste
		/// then inserts nothing, and the previous clipboard content is lost.
		/// </summary>
		private void txtText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CDGColStyle cDGColStyle = txtText.Tag as CDGColStyle;
            if (cDGColStyle.eColDataType == EColDataType.Number || cDGColStyle.eColDataType == EColDataType.SpeCha ||
                cDGColStyle.eColDataType == EColDataType.Password)
			{
				if ( e.KeyCode == Keys.V && e.Control == true)
					Clipboard.SetDataObject ("");
			}
		}

		private void txtText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every key is blocked unless a rule below allows it: digits, backspace 8 and
			// Enter 13 for the filtered types, and any key for Text.
			e.Handled = true;
			CDGColStyle cDGColStyle = txtText.Tag as CDGColStyle;
            if (cDGColStyle.eColDataType == EColDataType.Number || cDGColStyle.eColDataType == EColDataType.Password)
			{
				if ( (e.KeyChar >= '0' && e.KeyChar <= '9')||e.KeyChar==8||e.KeyChar==13)
				{
					e.Handled = false;
				}
			}

			// SpeCha accepts digits, backspace and Enter. It also accepts '*' and '#' when
			// bAllowSpeCha is set.
			if (cDGColStyle.eColDataType == EColDataType.SpeCha)
			{
				if ( (e.KeyChar >= '0' && e.KeyChar <= '9')||e.KeyChar==8||e.KeyChar==13)
				{
					e.Handled = false;
				}
				if (cDGColStyle.bAllowSpeCha)
				{
					if (e.KeyChar == '*' || e.KeyChar=='#' )
					{
						e.Handled = false;
					}
				}
			}

		
			if (cDGColStyle.eColDataType == EColDataType.Text)
			{
				e.Handled = false;
			}

            // Enter commits at once by calling the Leave handler directly, which hides the editor
            // and may save.
            if (e.KeyChar == 13) txtText_Leave(null, null);	

		}


		/// <summary>
		/// Catches CJK text that arrives without passing the KeyPress filter, such as pasted text,
		/// and undoes it.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			CDGColStyle cDGColStyle = txtText.Tag as CDGColStyle;
            if (cDGColStyle.eColDataType == EColDataType.Number || cDGColStyle.eColDataType == EColDataType.SpeCha ||
                cDGColStyle.eColDataType == EColDataType.Password)
			{
				string strPattern ="[\\u4e00-\\u9fa5]";
				System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(strPattern);
				System.Text.RegularExpressions.Match match = reg.Match(txtText.Text);

				if (match.Success)
				{
					txtText.Undo();
				}
			}
        }

        private void cboList_Leave(object sender, System.EventArgs e)
        {
            CDGColStyle cDGColStyle = cboList.Tag as CDGColStyle;

            object oldValue;
            // Rows in the Added state have no Original version, so their current value is read
            // instead.
            if (dtDataTable.Rows[cLastCell.row - 1].RowState == DataRowState.Added)
                oldValue = dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName].ToString();
            else
                oldValue = dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName,
                DataRowVersion.Original].ToString();

            if (oldValue == null) oldValue = "";


            // The stored value is the first column of the selected option row, while the list
            // shows and matches on "name". With no item selected the cell keeps its value.
            if (cboList.SelectedItem != null)
                dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName] = ((DataRowView)cboList.SelectedItem).Row[0].ToString();

            // The combo is hidden before PostModifyRow and Save, so those steps run with the
            // editor already closed.
            cboList.Visible = false;
            PostModifyRow(cLastCell.row - 1, cDGColStyle.strColName);
            if (isImmediateSave) Save();
        }


        /// <summary>
        /// Hook called after each committed edit with the 0-based row and the column name. It runs
        /// before any immediate Save.
        /// </summary>
        protected virtual void PostModifyRow(int row, string colName)
        {
        }

        /// <summary>
        /// Unlike the other editors, this one skips ValidationData and PostModifyRow.
        /// </summary>
        private void txtHMTime_Leave(object sender, EventArgs e)
        {
            CDGColStyle cDGColStyle = txtHMTime.Tag as CDGColStyle;
            string strPattern = "[\\u4e00-\\u9fa5]";
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(strPattern);
            System.Text.RegularExpressions.Match match = reg.Match(txtHMTime.Text);

            if (match.Success)
            {
                txtHMTime.Undo();
            }
            // The bare mask "__:__" is stored as an empty string. A partly typed value such as
            // "12:__" is stored as it is.
            dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName] = txtHMTime.Text == "__:__" ? "" : txtHMTime.Text;


            txtHMTime.Visible = false;
            if (isImmediateSave) Save();
        }

        private void txtHMTime_Enter(object sender, EventArgs e)
        {
            // The IME is disabled on this whole control, not only on the time box.
            this.ImeMode = ImeMode.Disable;
        }



        private void txtHMTime_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V replaces the clipboard with an empty string, so pasting into the time box
            // inserts nothing.
            if (e.KeyCode == Keys.V && e.Control == true)
                Clipboard.SetDataObject("");
        }



		/// <summary>
		/// The value is validated twice: once as entered, and again after clamping. A rejection on
		/// the first check undoes the edit. A rejection on the second leaves the editor open with
		/// the clamped value.
		/// </summary>
		private void numText_Leave(object sender, System.EventArgs e)
		{
			
			CDGColStyle cDGColStyle = numText.Tag as CDGColStyle;
            if (ValidationData(cLastCell.row - 1, cDGColStyle.strColName, numText.Value.ToString()) < 1)
            {
                numText.Undo();
                return;
            }

            object oldValue;
            if (dtDataTable.Rows[cLastCell.row - 1].RowState == DataRowState.Added)
                oldValue = dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName].ToString();
            else
                oldValue = dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName,
                DataRowVersion.Original].ToString();

            if (cDGColStyle.eColDataType == EColDataType.Number ||
                cDGColStyle.eColDataType == EColDataType.Decimal)
            {
                // The value is clamped to iMinNum through iMaxNum. With a range of 0 to 100, an
                // entry of 150 becomes 100.
                if (decimal.Parse(numText.Value.ToString()) < cDGColStyle.iMinNum)
                {
                    numText.Value = cDGColStyle.iMinNum;
                }
                if (decimal.Parse(numText.Value.ToString()) > cDGColStyle.iMaxNum)
                {
                    numText.Value = cDGColStyle.iMaxNum;
                }

                if (ValidationData(cLastCell.row - 1, cDGColStyle.strColName, numText.Value.ToString()) < 1)
                {
                    return;
                }

                if (cDGColStyle.eColDataType == EColDataType.Decimal)
                {
                    // Decimal values are rounded to two places with decimal.Round's default
                    // to-even rule. For example, 3.14159 becomes 3.14 and 2.345 becomes 2.34.
                    decimal d = decimal.Parse(numText.Value.ToString());
                    d = decimal.Round(d, 2);
                    dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName] = d;
                }
                else
                {
                    dtDataTable.Rows[cLastCell.row - 1][cDGColStyle.strColName] = numText.Value;
                }
            }

            PostModifyRow(cLastCell.row - 1, cDGColStyle.strColName);

			this.numText.Visible = false;
			if (isImmediateSave) Save();

		}

		#endregion

		/// <summary>
		/// Opens the editor for the cell last pressed, as a double click would.
		/// </summary>
		public void Edit()
		{
			fgGrid_DoubleClick(this,new System.EventArgs());
		}

		private void fgGrid_BeforeScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// The editors sit at fixed positions on this control, so after a scroll they would no
			// longer cover their cell. They are hidden instead.
			txtText.Visible = false;
			cboList.Visible = false;
			numText.Visible = false;
            txtHMTime.Visible = false;
		}

        private void fgGrid_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Column moves within the same row are ignored. The delegate fires only when the
            // current row changes.
            if (fgGrid.Row == lastRow) return;
            lastRow = fgGrid.Row;
            if (rowChangeDelegate == null)
                return;
            rowChangeDelegate();
        }

        public void miModify_Click(object sender, System.EventArgs e)
        {
            // The style comes from the column last pressed, the one whose menu was shown, and every
            // row in the selected range receives the same value.
            CDGColStyle cDGColStyle = cDGridStyle.GetColStyle(cLastCell.column - 1);
            int startRow = 0, endRow = 0;
            // The bulk modify does nothing unless the selection covers data rows only.
            if (GetSelectRow(ref startRow, ref endRow) < 1) return;

            PrepareDataTable(startRow, cDGColStyle.strColName, ref cDGColStyle.dtTable);

            WParaModify fParaModify = new WParaModify(cDGColStyle);
            fParaModify.ShowDialog(this);
            // A null rtnObj means the dialog closed without a value, so no rows change.
            if (fParaModify.rtnObj == null) return;

            for (int i = startRow; i <= endRow; i++)
            {
                if (cDGColStyle.eColDataType == EColDataType.Password)
                {
                    dtDataTable.Rows[i][cDGColStyle.strValueCol] = fParaModify.rtnObj;
                }
                else
                {
                    dtDataTable.Rows[i][cDGColStyle.strColName] = fParaModify.rtnObj;
                }
                PostModifyRow(i, cDGColStyle.strColName);
            }
            if (isImmediateSave) Save();

        }

        void fgGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {

                // A right click on a data column passes that column's name. A click on column 0 or
                // outside the columns passes "". The base GetModifyContextMenu returns null, so no
                // menu appears unless a subclass supplies one.
                if ((fgGrid.HitTest(new Point(e.X, e.Y))).Column > 0)
                {
                    CDGColStyle cDGColStyle = cDGridStyle.GetColStyle(fgGrid.HitTest(new Point(e.X, e.Y)).Column - 1);
                    ContextMenu menu = GetModifyContextMenu(cDGColStyle.strColName);
                    if (menu == null) return;
                    menu.Show(this, new Point(e.X, e.Y));
                }
                else
                {
                    ContextMenu menu = GetModifyContextMenu("");
                    if (menu == null) return;
                    menu.Show(this, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Base hook that returns no menu. A subclass returns a menu for the given column name, or
        /// for "" outside the data columns.
        /// </summary>
        public virtual System.Windows.Forms.ContextMenu GetModifyContextMenu(string colName)
        {
            return null;
        }

        public void Edit(int row, int col)
        {
            // row and col are grid coordinates, so Edit(1, 1) opens the editor for the first data
            // row and the first styled column.
            cLastCell.column = col;
            cLastCell.row = row;
            fgGrid_DoubleClick(this, new System.EventArgs());
        }
	}
}
