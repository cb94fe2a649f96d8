/*
 * Tests for settings and schema repair. Each opens the test database through TestDb.Open, changes
 * it with raw SQL through CDBService and runs the call under test. Results are checked through
 * scalar queries or the static fields of CStaticManager and CSystemOptionManager.
 */
using System;
using CYBEMEX.Utility;
using Xunit;

namespace CYBEMEX.Tests
{
	public class DatabaseTests
	{
		[Fact]
		public void GetSystemOptionLoadsSeededSettings()
		{
			TestDb.Open();
			CDBService.ExecuteNonQuery("insert into t_bill_filter_rule (CodeHead,CodeLen) values ('179',5)");
			// Sentinel values go in first, so the asserts prove GetSystemOption overwrote every
			// field, including setting strIP[1] to an empty string.
			CStaticManager.strIP[0] = "x";
			CStaticManager.strIP[1] = "x";
			CStaticManager.serverPort = CStaticManager.clientPort = CStaticManager.SaveBillTime = -1;

			CSystemOptionManager.GetSystemOption();

			Assert.Equal("127.0.0.1", CStaticManager.strIP[0]);
			Assert.Equal("", CStaticManager.strIP[1]);
			Assert.Equal(6001, CStaticManager.serverPort);
			Assert.Equal(6002, CStaticManager.clientPort);
			Assert.Equal(0, CStaticManager.SaveBillTime);
			Assert.Equal(new DateTime(2015, 1, 1, 23, 59, 59), CStaticManager.SaveBillTimeDate);
			Assert.Equal("07:00:00", CStaticManager.DownDateTime);
			FilterBill rule = Assert.IsType<FilterBill>(Assert.Single(CSystemOptionManager.arrayBillFilter));
			Assert.Equal("179", rule.CodeHead);
			Assert.Equal(5, rule.CodeLen);
		}

		[Fact]
		public void SetValueInsertsThenUpdatesOneRow()
		{
			TestDb.Open();
			// The key holds a single quote, which the count query writes doubled; a count of 1
			// shows the second SetValue updated the row instead of adding one.
			CSystemOptionManager.SetValue("测试'键", "a");
			Assert.Equal("a", CSystemOptionManager.GetValue("测试'键"));
			CSystemOptionManager.SetValue("测试'键", "b");
			Assert.Equal("b", CSystemOptionManager.GetValue("测试'键"));
			Assert.Equal(1, CDBService.ExecuteScalarInt("select count(*) from t_system where id = '测试''键'"));
		}

		[Fact]
		public void CompleteTableCreatesMissingFilterRuleTable()
		{
			TestDb.Open();
			CDBService.ExecuteNonQuery("drop table t_bill_filter_rule");
			CDBService.ExecuteNonQuery("insert into t_user (user_id, user_name, dept_id, normal_id, delete_id) values (1, 'u', 0, -1, -1)");
			// Proves the table is gone before CompleteTable runs.
			Assert.ThrowsAny<Exception>(() => CDBService.ExecuteScalarPara("select count(*) from t_bill_filter_rule", true));

			CDBService.CompleteTable();

			Assert.Equal(0, CDBService.ExecuteScalarInt("select count(*) from t_bill_filter_rule"));
			// The user inserted without an is_free value must read 呼出计费 after CompleteTable.
			Assert.Equal("呼出计费", CDBService.ExecuteScalarStr("select is_free from t_user where user_id = 1"));
			CDBService.ExecuteNonQuery("insert into t_bill_filter_rule (CodeHead,CodeLen) values ('0',11)");
			CSystemOptionManager.FillarrayBillFilter();
			Assert.Equal(11, ((FilterBill)Assert.Single(CSystemOptionManager.arrayBillFilter)).CodeLen);
		}
	}
}
