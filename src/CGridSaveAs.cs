/*
 * Exports a DataTable to a new .xls file by driving Excel through COM interop. Each SaveAs method
 * first asks for a file name with GetFileName and returns at once on cancel. It then records the
 * running EXCEL processes, starts a hidden Excel, writes a header row and the data rows, saves a
 * copy, quits Excel, and calls KillProcess to end only the Excel processes that were not in that
 * record. SaveAsSend, SaveAsSendCid, SaveAsRecv and SaveAsRecvCid share one eleven-column layout
 * and differ only in captions. SaveAsSum writes a single summary row, and SaveAsStat writes a
 * per-user layout whose width depends on containBj.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace CYBEMEX
{
	/// <summary>
	/// 数据表到Excel
	/// </summary>
	public class CGridSaveAs
	{
        /// <summary>
        /// Read only by SaveAsStat. When true, the header gains one more caption and each row one
        /// more amount, taken from source column 18, so the table then needs at least 19 columns
        /// instead of 18.
        /// </summary>
        public bool containBj = false;
		public CGridSaveAs()
		{
		}

        /// <summary>
        /// Ends the running processes with this name that are not in oldProcs, the ones that ran
        /// before this class started its own, so Excel windows the user has open are left alone.
        /// Each process is first asked to close its main window and is killed only when
        /// CloseMainWindow returns false. The first exception shows a message and leaves the
        /// remaining processes as they are.
        /// </summary>
        private void KillProcess(string processName, System.Diagnostics.Process[] oldProcs)  
        {  
            System.Diagnostics.Process myproc=new System.Diagnostics.Process();  
            try  
            {  
                // Processes are matched by Id, not by object, because GetProcessesByName returns
                // new Process objects on each call. Only an Id found in the snapshot marks a
                // process as already running.
                foreach(System.Diagnostics.Process thisproc in System.Diagnostics.Process.GetProcessesByName(processName))  
                    if(Array.Find(oldProcs, p => p.Id == thisproc.Id) == null && !thisproc.CloseMainWindow())  
                    {  
                        // CloseMainWindow returns false when the process has no main window or
                        // that window is disabled, so such processes are ended outright.
                        thisproc.Kill();  
                    }  
            }  
            catch(Exception Exc)  
            {  
                // Reached, for example, when a process exits between the lookup and Kill, or when
                // access to it is refused.
                MessageBox.Show("结束"+ processName + "失败！");  
            }  
        } 

        /// <summary>
        /// 提示保存文件名
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            // Returns "" when the dialog is cancelled or no name is given. Otherwise ".xls" is
            // appended to a chosen name without it, so "report" becomes "report.xls".
            SaveFileDialog fDlg = new SaveFileDialog();
            // The filter shows all files under an xls label. The extension is therefore enforced
            // by the checks below, not by the dialog.
            fDlg.Filter = "excel files (*.xls)|*.*";
            fDlg.FilterIndex = 1;
            // Resets the process's current directory after the dialog closes, so relative paths
            // used elsewhere keep their meaning.
            fDlg.RestoreDirectory = true;
            if(fDlg.ShowDialog() == DialogResult.OK)
            {
                if(fDlg.FileName=="")return "";
                // The check ignores case, so "Data.XLS" is returned unchanged rather than becoming
                // "Data.XLS.xls".
                if(fDlg.FileName.ToLower().EndsWith(".xls"))return fDlg.FileName;
                return fDlg.FileName + ".xls";
            }
            else
                return "";

        }

        /// <summary>
        /// 保存发话信息
        /// </summary>
        /// <param name="dtTable"></param>
        public void SaveAsSend(DataTable  dtTable )
        {
            string sFileName = GetFileName();
            // Returning here happens before Excel is started, so a cancelled dialog leaves nothing
            // to clean up.
            if( sFileName=="" )return;

            // The snapshot must be taken before Excel is started. Taken afterwards, it would
            // include the new instance and KillProcess would leave it running.
            System.Diagnostics.Process[] oldProcs = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            Excel.Application excelApp = new  Excel.ApplicationClass();
            // Any exception while filling or saving is shown to the user, and KillProcess still runs.
            try
            {
                if (excelApp == null)
                {
                    CErrorService.ProcessError("Excel启动失败!"); 
                }
                excelApp.Visible = false;
                Excel.Workbooks wbs = excelApp.Workbooks;
                // xlWBATWorksheet creates a workbook with a single worksheet. Sheets is 1-based,
                // so index 1 is that sheet.
                Excel._Workbook wb = wbs.Add( Excel.XlWBATemplate.xlWBATWorksheet );//模板类型。
                Excel.Worksheet ws = (Excel.Worksheet)wb.Sheets[1];
                if (ws == null)
                {
                    CErrorService.ProcessError("工作表获得失败!"); 
                }
                // Eleven captions for columns A to K. The first six head the text columns and the
                // last five head the amount columns.
                string[] sHead = new String[] { "部门名称", "用户名称", "主叫号码", "被叫号码", "地名",  "起始时间" ,"时长(秒)" ,"话费" , "通话费" , "手续费" , "附加费" };
                // The range is given by its two corner cells. A one-dimensional array assigned to
                // a one-row range fills it left to right.
                Excel.Range range = ws.get_Range(ws.Cells[1,1],ws.Cells[1,11]);
                range.set_Value(Type.Missing, sHead);

                // Data row k goes to sheet row k+2 because row 1 holds the header, so row 0 lands
                // in row 2. An empty table yields a file with the header only.
                for(int k=0;k<dtTable.Rows.Count;k ++ )
                {
                    string[] textCells = new string[7];
                    range = ws.get_Range(ws.Cells[k+2,1],ws.Cells[k+2,6]);
                    for(int j =0; j < 5; j ++)
                    {
                        // Source columns 0 to 4 are copied through ToString, so DBNull becomes an
                        // empty string. Source column 5 is never read, and column F takes source
                        // column 6 instead.
                        textCells[j] = dtTable.Rows[k][j].ToString();
                    }
                    // Source column 6 must hold a DateTime. DBNull or any other type throws
                    // InvalidCastException and aborts the export with a message.
                    textCells[5] = ((DateTime)dtTable.Rows[k][6]).ToString("yyyy-MM-dd HH:mm:ss"); 
                    range.set_Value(Type.Missing, textCells);

                    double[] numberCells = new double[5];
                    // Source columns 7 to 11 fill columns G to K.
                    range = ws.get_Range(ws.Cells[k+2,7],ws.Cells[k+2,11]);
                    for(int j = 7; j < 12; j ++)
                    {
                        try
                        {
                            // Parsing uses the current culture. "3.14159" becomes 3.14 after
                            // rounding below. A DBNull cell gives "", which throws FormatException
                            // and is caught as 0.
                            numberCells[j-7] = double.Parse(dtTable.Rows[k][j].ToString());
                        }
                        catch
                        {
                            numberCells[j-7] = 0;
                        }
                        numberCells[j-7] = Math.Round(numberCells[j-7],2);//保留2位小数
                    }
                    // The amounts are passed as doubles, not strings, so Excel receives them as
                    // numbers.
                    range.set_Value(Type.Missing, numberCells);
                }
           
                // SaveCopyAs writes the workbook to sFileName without making it the workbook's own
                // file. Setting Saved to true then marks it unchanged, so Quit does not prompt to
                // save.
                wb.SaveCopyAs(sFileName);
                wb.Saved=true;
                excelApp.UserControl = false;
                excelApp.UserControl=false;
                excelApp.Quit();
                excelApp.Quit();
            }
            catch(Exception Exc)
            {
                // The exception text is appended to the message. KillProcess below still runs
                // afterwards.
                CErrorService.ProcessError("保存Excel文件失败! " + Exc.Message);
            }
            // Runs whether or not the save succeeded, and ends only the processes named EXCEL
            // that were not running before this export started its own.
            KillProcess("EXCEL", oldProcs);
        }

        /// <summary>
        /// 保存发话信息
        /// </summary>
        /// <param name="dtTable"></param>
        public void SaveAsSendCid(DataTable  dtTable )
        {
            string sFileName = GetFileName();
            if( sFileName=="" )return;

            System.Diagnostics.Process[] oldProcs = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            Excel.Application excelApp = new  Excel.ApplicationClass();
            try
            {
                if (excelApp == null)
                {
                    CErrorService.ProcessError("Excel启动失败!"); 
                }
                excelApp.Visible = false;
                Excel.Workbooks wbs = excelApp.Workbooks;
                Excel._Workbook wb = wbs.Add( Excel.XlWBATemplate.xlWBATWorksheet );//模板类型。
                Excel.Worksheet ws = (Excel.Worksheet)wb.Sheets[1];
                if (ws == null)
                {
                    CErrorService.ProcessError("工作表获得失败!"); 
                }
                // Same layout and column mapping as SaveAsSend. Only the first two captions
                // differ.
                string[] sHead = new String[] { "用户名称", "电路号", "主叫号码", "被叫号码", "地名",  "起始时间" ,"时长(秒)" ,"话费" , "通话费" , "手续费" , "附加费" };
                Excel.Range range = ws.get_Range(ws.Cells[1,1],ws.Cells[1,11]);
                range.set_Value(Type.Missing, sHead);

                for(int k=0;k<dtTable.Rows.Count;k ++ )
                {
                    string[] textCells = new string[7];
                    range = ws.get_Range(ws.Cells[k+2,1],ws.Cells[k+2,6]);
                    for(int j =0; j < 5; j ++)
                    {
                        textCells[j] = dtTable.Rows[k][j].ToString();
                    }
                    textCells[5] = ((DateTime)dtTable.Rows[k][6]).ToString("yyyy-MM-dd HH:mm:ss"); 
                    range.set_Value(Type.Missing, textCells);

                    double[] numberCells = new double[5];
                    range = ws.get_Range(ws.Cells[k+2,7],ws.Cells[k+2,11]);
                    for(int j = 7; j < 12; j ++)
                    {
                        try
                        {
                            numberCells[j-7] = double.Parse(dtTable.Rows[k][j].ToString());
                        }
                        catch
                        {
                            numberCells[j-7] = 0;
                        }
                        numberCells[j-7] = Math.Round(numberCells[j-7],2);//保留2位小数
                    }
                    range.set_Value(Type.Missing, numberCells);
                }
           
                wb.SaveCopyAs(sFileName);
                wb.Saved=true;
                excelApp.UserControl = false;
                excelApp.UserControl=false;
                excelApp.Quit();
                excelApp.Quit();
            }
            catch(Exception Exc)
            {
                CErrorService.ProcessError("保存Excel文件失败! " + Exc.Message);
            }
            KillProcess("EXCEL", oldProcs);
        }

        /// <summary>
        /// Writes a 13-column summary to A1:M2: the captions, then only the first table row's
        /// columns 0 to 12. Any further rows are ignored.
        /// </summary>
        public void SaveAsSum(DataTable  dtTable )
        {
            string sFileName = GetFileName();
            if( sFileName=="" )return;

            System.Diagnostics.Process[] oldProcs = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            Excel.Application excelApp = new  Excel.ApplicationClass();
            try
            {
                if (excelApp == null)
                {
                    CErrorService.ProcessError("Excel启动失败!"); 
                }
                excelApp.Visible = false;
                Excel.Workbooks wbs = excelApp.Workbooks;
                Excel._Workbook wb = wbs.Add( Excel.XlWBATemplate.xlWBATWorksheet );//模板类型。
                Excel.Worksheet ws = (Excel.Worksheet)wb.Sheets[1];
                if (ws == null)
                {
                    CErrorService.ProcessError("工作表获得失败!"); 
                }
                string[] sHead = new String[13] { "国际长途", "国内长途", "港澳台", "市话", "郊县",  "信息台" ,"移动" ,"IP" , "本局" , "通话费" , "手续费" , "其它费","合计"  };
                Excel.Range range = ws.get_Range(ws.Cells[1,1],ws.Cells[1,13]);
                range.set_Value(Type.Missing, sHead);

                Excel.Range myRange = ws.get_Range(ws.Cells[2,1],ws.Cells[2,13]);
                // Unlike the row exports, these values are passed as strings with no parsing or
                // rounding, and DBNull becomes an empty string.
                string[]  sumCells = new string[13] ;
                for(int j = 0; j < 13; j ++)
                {
                    // On an empty table Rows[0] throws IndexOutOfRangeException, after Excel has
                    // already been started; the message is shown and Excel is still ended.
                    sumCells[j] = dtTable.Rows[0][j].ToString();
                }
                myRange.set_Value(Type.Missing, sumCells);
                wb.SaveCopyAs(sFileName);
                wb.Saved=true;
                excelApp.UserControl = false;
                excelApp.UserControl=false;
                excelApp.Quit();
                excelApp.Quit();
            }
            catch(Exception Exc)
            {
                CErrorService.ProcessError("保存Excel文件失败! " + Exc.Message);
            }
            KillProcess("EXCEL", oldProcs);
        }

        /// <summary>
        /// 保存接续信息
        /// </summary>
        /// <param name="dtTable"></param>
        public void SaveAsRecv(DataTable  dtTable )
        {
            string sFileName = GetFileName();
            if( sFileName=="" )return;

            System.Diagnostics.Process[] oldProcs = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            Excel.Application excelApp = new  Excel.ApplicationClass();
            try
            {
                if (excelApp == null)
                {
                    CErrorService.ProcessError("Excel启动失败!"); 
                }
                excelApp.Visible = false;
                Excel.Workbooks wbs = excelApp.Workbooks;
                Excel._Workbook wb = wbs.Add( Excel.XlWBATemplate.xlWBATWorksheet );//模板类型。
                Excel.Worksheet ws = (Excel.Worksheet)wb.Sheets[1];
                if (ws == null)
                {
                    CErrorService.ProcessError("工作表获得失败!"); 
                }
                // Same layout as SaveAsSend. Only the third caption differs.
                string[] sHead = new String[] { "部门名称", "用户名称", "来电号码", "被叫号码", "地名",  "起始时间" ,"时长(秒)" ,"话费" , "通话费" , "手续费" , "附加费" };
                Excel.Range range = ws.get_Range(ws.Cells[1,1],ws.Cells[1,11]);
                range.set_Value(Type.Missing, sHead);

                for(int k=0;k<dtTable.Rows.Count;k ++ )
                {
                    string[] textCells = new string[7];
                    range = ws.get_Range(ws.Cells[k+2,1],ws.Cells[k+2,6]);
                    for(int j =0; j < 5; j ++)
                    {
                        textCells[j] = dtTable.Rows[k][j].ToString();
                    }
                    textCells[5] = ((DateTime)dtTable.Rows[k][6]).ToString("yyyy-MM-dd HH:mm:ss"); 
                    range.set_Value(Type.Missing, textCells);

                    double[] numberCells = new double[5];
                    range = ws.get_Range(ws.Cells[k+2,7],ws.Cells[k+2,11]);
                    for(int j = 7; j < 12; j ++)
                    {
                        try
                        {
                            numberCells[j-7] = double.Parse(dtTable.Rows[k][j].ToString());
                        }
                        catch
                        {
                            numberCells[j-7] = 0;
                        }
                        numberCells[j-7] = Math.Round(numberCells[j-7],2);//保留2位小数
                    }
                    range.set_Value(Type.Missing, numberCells);
                }
           
                wb.SaveCopyAs(sFileName);
                wb.Saved=true;
                excelApp.UserControl = false;
                excelApp.UserControl=false;
                excelApp.Quit();
                excelApp.Quit();
            }
            catch(Exception Exc)
            {
                CErrorService.ProcessError("保存Excel文件失败! " + Exc.Message);
            }
            KillProcess("EXCEL", oldProcs);
        }

        /// <summary>
        /// 保存接续信息
        /// </summary>
        /// <param name="dtTable"></param>
        public void SaveAsRecvCid(DataTable  dtTable )
        {
            string sFileName = GetFileName();
            if( sFileName=="" )return;

            System.Diagnostics.Process[] oldProcs = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            Excel.Application excelApp = new  Excel.ApplicationClass();
            try
            {
                if (excelApp == null)
                {
                    CErrorService.ProcessError("Excel启动失败!"); 
                }
                excelApp.Visible = false;
                Excel.Workbooks wbs = excelApp.Workbooks;
                Excel._Workbook wb = wbs.Add( Excel.XlWBATemplate.xlWBATWorksheet );//模板类型。
                Excel.Worksheet ws = (Excel.Worksheet)wb.Sheets[1];
                if (ws == null)
                {
                    CErrorService.ProcessError("工作表获得失败!"); 
                }
                // Same layout as SaveAsSendCid. Only the third caption differs.
                string[] sHead = new String[] { "用户名称", "电路号", "来电号码", "被叫号码", "地名",  "起始时间" ,"时长(秒)" ,"话费" , "通话费" , "手续费" , "附加费" };
                Excel.Range range = ws.get_Range(ws.Cells[1,1],ws.Cells[1,11]);
                range.set_Value(Type.Missing, sHead);

                for(int k=0;k<dtTable.Rows.Count;k ++ )
                {
                    string[] textCells = new string[7];
                    range = ws.get_Range(ws.Cells[k+2,1],ws.Cells[k+2,6]);
                    for(int j =0; j < 5; j ++)
                    {
                        textCells[j] = dtTable.Rows[k][j].ToString();
                    }
                    textCells[5] = ((DateTime)dtTable.Rows[k][6]).ToString("yyyy-MM-dd HH:mm:ss"); 
                    range.set_Value(Type.Missing, textCells);

                    double[] numberCells = new double[5];
                    range = ws.get_Range(ws.Cells[k+2,7],ws.Cells[k+2,11]);
                    for(int j = 7; j < 12; j ++)
                    {
                        try
                        {
                            numberCells[j-7] = double.Parse(dtTable.Rows[k][j].ToString());
                        }
                        catch
                        {
                            numberCells[j-7] = 0;
                        }
                        numberCells[j-7] = Math.Round(numberCells[j-7],2);//保留2位小数
                    }
                    range.set_Value(Type.Missing, numberCells);
                }
           
                wb.SaveCopyAs(sFileName);
                wb.Saved=true;
                excelApp.UserControl = false;
                excelApp.UserControl=false;
                excelApp.Quit();
                excelApp.Quit();
            }
            catch(Exception Exc)
            {
                CErrorService.ProcessError("保存Excel文件失败! " + Exc.Message);
            }
            KillProcess("EXCEL", oldProcs);
        }

        /// <summary>
        /// 保存统计数据
        /// </summary>
        /// <param name="dtTable"></param>
        public void SaveAsStat(DataTable  dtTable )
        {
            string sFileName = GetFileName();
            if( sFileName=="" )return;

            System.Diagnostics.Process[] oldProcs = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            Excel.Application excelApp = new  Excel.ApplicationClass();
            try
            {
                if (excelApp == null)
                {
                    CErrorService.ProcessError("Excel启动失败!"); 
                }
                excelApp.Visible = false;
                Excel.Workbooks wbs = excelApp.Workbooks;
                Excel._Workbook wb = wbs.Add( Excel.XlWBATemplate.xlWBATWorksheet );//模板类型。
                Excel.Worksheet ws = (Excel.Worksheet)wb.Sheets[1];
                if (ws == null)
                {
                    CErrorService.ProcessError("工作表获得失败!"); 
                }
                // iCount shifts the captions after the first eight. With 2, the captions written
                // at 6+iCount and later start at index 8, so those at 6 and 7 are not overwritten.
                // The header then spans 17 columns (A to Q), or 18 (A to R) when containBj is set.
                int iCount =2;
                string[] sHead = new String[16+iCount];
                sHead[0] ="用户名称" ;
                sHead[1] ="用户号码" ;
                sHead[2] ="起始日期" ;
                sHead[3] ="终了日期" ;
                sHead[4] ="总话费" ;
                sHead[5] ="月租费" ;
                sHead[6] ="彩铃费" ;
                sHead[7] ="来电显示费" ;
                sHead[6+iCount] ="市话" ;
                sHead[7+iCount] ="郊县" ;
                sHead[8+iCount] ="信息台" ;
                sHead[9+iCount] ="移动" ;
                sHead[10+iCount] ="国际" ;
                sHead[11+iCount] ="国内" ;
                sHead[12+iCount] ="港澳台" ;
                sHead[13+iCount] ="IP电话" ;
                sHead[14+iCount] ="本局" ;

                Excel.Range range;
                if( containBj )
                {
                    sHead[15+iCount] ="被叫" ;
                    range = ws.get_Range(ws.Cells[1,1],ws.Cells[1,16+iCount]);
                    range.set_Value(Type.Missing, sHead);
                }
                else
                {
                    // Without containBj, the last array entry is left null and lies outside the
                    // range, which ends at column Q.
                    range = ws.get_Range(ws.Cells[1,1],ws.Cells[1,15+iCount]);
                    range.set_Value(Type.Missing, sHead);
                }

                for(int k=0;k<dtTable.Rows.Count;k ++ )
                {
                    string[] textCells = new string[4];
                    range = ws.get_Range(ws.Cells[k+2,1],ws.Cells[k+2,4]);
                    for(int j =0; j < 4; j ++)
                    {
                        // Source column 0 is skipped. Source columns 1 to 4 fill columns A to D as
                        // text.
                        textCells[j] = dtTable.Rows[k][j+1].ToString();
                    }
                    range.set_Value(Type.Missing, textCells);

                    double[] numberCells;
                    if( containBj )
                    {
                        // Fourteen amounts, from source columns 5 to 18, fill columns E to R.
                        numberCells = new double[12+iCount];
                        range = ws.get_Range(ws.Cells[k+2,5],ws.Cells[k+2,16+iCount]);
                        for(int j = 4; j < 16+iCount; j ++)
                        {
                            try
                            {
                                numberCells[j-4] = double.Parse(dtTable.Rows[k][j+1].ToString());
                            }
                            catch
                            {
                                numberCells[j-4] = 0;
                            }
                            numberCells[j-4] = Math.Round(numberCells[j-4],2);//保留2位小数
                        }
                    }
                    else
                    {
                        // Thirteen amounts, from source columns 5 to 17, fill columns E to Q.
                        numberCells = new double[11+iCount];
                        range = ws.get_Range(ws.Cells[k+2,5],ws.Cells[k+2,15+iCount]);
                        for(int j = 4; j < 15+iCount; j ++)
                        {
                            try
                            {
                                numberCells[j-4] = double.Parse(dtTable.Rows[k][j+1].ToString());
                            }
                            catch
                            {
                                numberCells[j-4] = 0;
                            }
                            numberCells[j-4] = Math.Round(numberCells[j-4],2);//保留2位小数
                        }
                    }
                    range.set_Value(Type.Missing, numberCells);
                }
           
                wb.SaveCopyAs(sFileName);
                wb.Saved=true;
                excelApp.UserControl = false;
                excelApp.UserControl=false;
                excelApp.Quit();
                excelApp.Quit();
            }
            catch(Exception Exc)
            {
                CErrorService.ProcessError("保存Excel文件失败! " + Exc.Message);
            }
            KillProcess("EXCEL", oldProcs);
        }
	}
}
