/*
 * Hosts a two-pane query screen: a tree of query names on the left and, on the right, one query
 * user control at a time, chosen by the selected node's text. On load the tree is refilled with
 * four labels and the first is selected, which raises AfterSelect and opens the first query. Each
 * new selection disposes the control shown before it and docks a new one into pnDG. A static flag
 * records whether the form has been created and not yet closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Excel;
using System.Data;
using System.Data.SqlClient;
using CYBEMEX;
using CYBEMEX.UDP;

namespace CYBEMEX
{
	/// <summary>
	/// WQuery 的摘要说明。
	/// </summary>
	public class WQuery : WWindowBase
	{
		/// <summary>
		/// Only handed on to the settlement control, so it must be set before that node is
		/// selected, or that control receives null.
		/// </summary>
		public CYBEMEX.UDP.CFrameManager cFrameManager;

		/// <summary>
		/// 储存当前的控件
		/// </summary>
		Control uCurrent;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnLeft;
		private System.Windows.Forms.Panel pnRight;
		private System.Windows.Forms.Panel pnDG;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.TreeView tvQuery;
		private DSQuery dsQuery;


		/// <summary>
		/// 判断窗体是否被创建
		/// </summary>
		static public bool isExist = false;

		public WQuery()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Static, so it is shared by every instance; each constructor sets it and
			// WQuery_Closed clears it.
			isExist = true;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("主叫话单查询");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("呼叫信息查询");
			this.pnLeft = new System.Windows.Forms.Panel();
			this.tvQuery = new System.Windows.Forms.TreeView();
			this.pnRight = new System.Windows.Forms.Panel();
			this.pnDG = new System.Windows.Forms.Panel();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.dsQuery = new DSQuery();
			this.pnLeft.SuspendLayout();
			this.pnRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).BeginInit();
			this.SuspendLayout();
			// 
			// pnLeft
			// 
			this.pnLeft.Controls.Add(this.tvQuery);
			this.pnLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnLeft.Location = new System.Drawing.Point(0, 0);
			this.pnLeft.Name = "pnLeft";
			this.pnLeft.Size = new System.Drawing.Size(152, 570);
			this.pnLeft.TabIndex = 0;
			// 
			// tvQuery
			// 
			this.tvQuery.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(159)), ((System.Byte)(205)), ((System.Byte)(247)));
			this.tvQuery.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tvQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvQuery.FullRowSelect = true;
			this.tvQuery.HideSelection = false;
			this.tvQuery.ItemHeight = 24;
			this.tvQuery.Location = new System.Drawing.Point(0, 0);
			this.tvQuery.Name = "tvQuery";
			treeNode1.Name = "";
			treeNode1.Text = "主叫话单查询";
			treeNode2.Name = "";
			treeNode2.Text = "呼叫信息查询";
			this.tvQuery.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																														 treeNode1,
																														 treeNode2});
			this.tvQuery.Size = new System.Drawing.Size(152, 570);
			this.tvQuery.TabIndex = 0;
			this.tvQuery.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvQuery_AfterSelect);
			// 
			// pnRight
			// 
			this.pnRight.Controls.Add(this.pnDG);
			this.pnRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnRight.Location = new System.Drawing.Point(152, 0);
			this.pnRight.Name = "pnRight";
			this.pnRight.Size = new System.Drawing.Size(867, 570);
			this.pnRight.TabIndex = 1;
			// 
			// pnDG
			// 
			this.pnDG.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnDG.Location = new System.Drawing.Point(0, 0);
			this.pnDG.Name = "pnDG";
			this.pnDG.Size = new System.Drawing.Size(867, 570);
			this.pnDG.TabIndex = 1;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// dsQuery
			// 
			this.dsQuery.DataSetName = "DSQuery";
			this.dsQuery.Locale = new System.Globalization.CultureInfo("zh-CN");
			this.dsQuery.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// WQuery
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(1019, 570);
			this.Controls.Add(this.pnRight);
			this.Controls.Add(this.pnLeft);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WQuery";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "WQuery";
			this.Load += new System.EventHandler(this.WQuery_Load);
			this.Closed += new System.EventHandler(this.WQuery_Closed);
			this.pnLeft.ResumeLayout(false);
			this.pnRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void WQuery_Closed(object sender, System.EventArgs e)
		{
			isExist = false;
		}

		private void tvQuery_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Matches the exact label text added in WQuery_Load; a node whose text matches no case
			// leaves the current control in place.
			switch(e.Node.Text)
			{
				case "呼出话单查询":
                {
                    this.pnDG.Show();

                    // Disposing the old control also removes it from pnDG, so the panel holds only
                    // the newly created one.
                    if (this.uCurrent != null) this.uCurrent.Dispose();

                    UQuerySend uQuery = new UQuerySend();
                    uQuery.Init();

                    uQuery.Parent = this.pnDG;
                    uQuery.Dock = DockStyle.Fill;
                    uQuery.Show();
                    this.uCurrent = uQuery;
                }
				break;

                case "呼入话单查询":
                {
                    this.pnDG.Show();

                    if (this.uCurrent != null) this.uCurrent.Dispose();

                    UQueryRecv uQuery = new UQueryRecv();
                    uQuery.Init();

                    uQuery.Parent = this.pnDG;
                    uQuery.Dock = DockStyle.Fill;
                    uQuery.Show();
                    this.uCurrent = uQuery;
                }
                break;

                case "话单结算":
                {
                    this.pnDG.Show();

                    if (this.uCurrent != null) this.uCurrent.Dispose();

                    UQueryStat uQuery = new UQueryStat();
                    uQuery.Init();

                    uQuery.Parent = this.pnDG;
                    uQuery.Dock = DockStyle.Fill;
                    uQuery.Show();
                    this.uCurrent = uQuery;

                    uQuery.cFrameManager = cFrameManager;
                }
                break;
                case "服务评价统计":
                {
                    this.pnDG.Show();

                    if (this.uCurrent != null) this.uCurrent.Dispose();

                    // Unlike the other three query controls, this one gets no Init call before it
                    // is shown.
                    UQueryFWPJ uQuery = new UQueryFWPJ();

                    uQuery.Parent = this.pnDG;
                    uQuery.Dock = DockStyle.Fill;
                    uQuery.Show();
                    this.uCurrent = uQuery;                   
                }
                break;
			}

		}

		private void WQuery_Load(object sender, System.EventArgs e)
		{
            // Clearing drops the designer-created nodes, whose labels match no case in
            // tvQuery_AfterSelect.
            tvQuery.Nodes.Clear();
            tvQuery.Nodes.Add("呼出话单查询");
			tvQuery.Nodes.Add("呼入话单查询");
			tvQuery.Nodes.Add("话单结算");
            tvQuery.Nodes.Add("服务评价统计");
			tvQuery.ShowPlusMinus=true;
			// Setting the selection raises AfterSelect, so the first query control is shown as
			// soon as the form loads.
			tvQuery.SelectedNode=tvQuery.Nodes[0];
		}
	}
}
