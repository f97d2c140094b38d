/*
 * Exercises the business layer end to end against a fresh SQLite database for each test. The
 * constructor points Config.Current at a uniquely named shared-cache in-memory database, keeps one
 * connection open so that database survives, and runs schema.sql plus the seed through
 * SqliteHelper; Dispose closes that connection. Assertions compare JSON written with single
 * quotes, and the expected figures are sums worked from the seed, such as 200 of total sales split
 * into 80 for B01 and 120 for B02.
 */
using JALVINO.Screen.BLL;
using JALVINO.Screen.DAL;
using JALVINO.Screen.Model;
using JALVINO.Tool.Common;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace JALVINO.Screen.Tests
{
    /// <summary>
    /// 每个测试使用由schema.sql新建的内存库及以下数据
    /// </summary>
    public class ScreenBLLTests : IDisposable
    {
        /// <summary>
        /// B01 has three sales worth 40, 25 and 15, and B02 has one worth 120; recharges total 130
        /// for B01 and 50 for B02, and only D2 starts as a special dish.
        /// </summary>
        private const string Seed = @"
INSERT INTO branch VALUES ('B01', '东门店', '华南'), ('B02', '西门店', '华北');
INSERT INTO screen_user VALUES ('admin', '123');
INSERT INTO parameter VALUES ('hq_name', '总部'), ('is_hq', '1');
INSERT INTO dish_series VALUES ('S1', '中餐'), ('S2', '西餐');
INSERT INTO dish_type VALUES ('T1', '热菜', 'S1'), ('T2', '汤品', 'S1'), ('T3', '甜品', 'S2');
INSERT INTO dish VALUES ('D1', '宫保鸡丁', 'T1'), ('D2', '鱼香肉丝', 'T1'), ('D3', '例汤', 'T2');
INSERT INTO dish_out VALUES ('D2');
INSERT INTO sales VALUES ('B01', 'D1', 2, 40, '2026-12-01'), ('B01', 'D2', 1, 25, '2026-12-02'), ('B01', 'D3', 3, 15, '2026-12-02'), ('B02', 'D1', 1, 120, '2026-12-02');
INSERT INTO member_recharge VALUES ('B01', '金卡', 100, '2026-12-01'), ('B01', '银卡', 30, '2026-12-02'), ('B02', '银卡', 50, '2026-12-02');
INSERT INTO screen_info VALUES ('P01', '东门店大厅', 'B01'), ('P02', '西门店门口', 'B02');
INSERT INTO screen_advertising (ch_screenno, vch_url) VALUES ('P01', 'a.jpg'), ('P02', 'b.jpg');";

        /// <summary>
        /// Keeps the memory database alive between SqliteHelper calls, each of which opens and
        /// closes its own connection; a shared-cache memory database is discarded when its last
        /// connection closes.
        /// </summary>
        private readonly SqliteConnection _memory;

        public ScreenBLLTests()
        {
            // A new Guid for each test instance keeps every test's database separate.
            Config.Current.ConnectionString = "Data Source=" + Guid.NewGuid() + ";Mode=Memory;Cache=Shared";
            _memory = new SqliteConnection(Config.Current.ConnectionString);
            _memory.Open();
            SqliteHelper.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")) + Seed);
        }

        public void Dispose()
        {
            _memory.Dispose();
        }

        /// <summary>
        /// 序列化为JSON，引号换成单引号便于比较
        /// </summary>
        private static string Json(object value)
        {
            return JsonConvert.SerializeObject(value).Replace('"', '\'');
        }

        [Fact]
        public void BranchListAndLogin()
        {
            BranchBLL bll = new BranchBLL();
            Assert.Equal("[{'code':'B01','name':'东门店'},{'code':'B02','name':'西门店'}]", Json(bll.GetBranchInfos()));
            Assert.True(bll.Login("admin", "123"));
            Assert.False(bll.Login("admin", "124"));
        }

        [Fact]
        public void ParameterAndSTRecordWrittenOnce()
        {
            ParameterBLL bll = new ParameterBLL();
            Assert.Equal("总部", bll.GetParameter("hq_name"));
            Assert.Null(bll.GetParameter("ST"));
            // The second call is ignored because INSERT OR IGNORE keeps the existing ST row, so
            // the first value remains.
            bll.InitializeDate("2026-12-11");
            bll.InitializeDate("2027-01-01");
            Assert.Equal("2026-12-11", bll.GetParameter("ST"));
        }

        [Fact]
        public void UnregisteredScreen()
        {
            ParameterBLL bll = new ParameterBLL();
            Assert.False(bll.CheckScreenRegister());
            Assert.Empty(bll.GetRegisterInfo());
            // A row with an empty RegisterCode still counts as unregistered, yet GetRegisterInfo
            // now returns its five columns in query order.
            SqliteHelper.Execute("INSERT INTO register VALUES ('K1', '', 'A1', 'D1', 'S1')");
            Assert.False(bll.CheckScreenRegister());
            Assert.Equal("K1,,A1,D1,S1", string.Join(",", bll.GetRegisterInfo().Values));
        }

        [Fact]
        public void ScreenSearchAddChangeDelete()
        {
            ScreenInfoBLL bll = new ScreenInfoBLL();
            // An empty key turns the pattern into '%%', which matches both seeded screens.
            Assert.Equal(2, bll.GetScreens("").Count);
            Assert.Equal("P02", Assert.Single(bll.GetScreens("门口")).ch_screenno);
            bll.Insert(new ScreenInfoModel { ch_screenno = "P03", vch_screenname = "包间", ch_branchno = "B01" });
            bll.Modify(new ScreenInfoModel { ch_screenno = "P03", vch_screenname = "宴会厅", ch_branchno = "B02" });
            Assert.Equal("B02", Assert.Single(bll.GetScreens("宴会")).ch_branchno);
            // Deleting P01 also removes its carousel row, which the last assertion checks.
            bll.Delete(new ScreenInfoModel { ch_screenno = "P01" });
            Assert.Equal(new[] { "P02", "P03" }, bll.GetScreens("").ConvertAll(s => s.ch_screenno));
            Assert.Null(bll.GetModel("P01"));
            Assert.Empty(new ScreenAdvertisingBLL().GetScreenAdvertisings("P01"));
        }

        [Fact]
        public void ScreenDetailWithAdvertisings()
        {
            ScreenInfoModel model = new ScreenInfoBLL().GetModel("P01");
            Assert.Equal("东门店大厅", model.vch_screenname);
            Assert.Equal("a.jpg", Assert.Single(model.Advertisings).vch_url);
            Assert.Null(new ScreenInfoBLL().GetModel("P09"));
        }

        [Fact]
        public void AdvertisingCarousel()
        {
            ScreenAdvertisingBLL bll = new ScreenAdvertisingBLL();
            bll.InsertAdvertisings(new ScreenAdvertisingModel { ch_screenno = "P01", vch_url = "c.mp4" });
            List<ScreenAdvertisingModel> list = bll.GetScreenAdvertisings("P01");
            Assert.Equal(new[] { "a.jpg", "c.mp4" }, list.ConvertAll(a => a.vch_url));
            // list[0] is a.jpg, the lower int_flowid, so deleting it leaves only c.mp4.
            bll.DelAdvertisingsById(list[0].int_flowid);
            Assert.Equal("c.mp4", Assert.Single(bll.GetScreenAdvertisings("P01")).vch_url);
        }

        [Fact]
        public void DishSeriesTypesAndPages()
        {
            ScreenDishOutBLL bll = new ScreenDishOutBLL();
            Assert.Equal("[{'code':'S1','name':'中餐'},{'code':'S2','name':'西餐'}]", Json(bll.GetDishSeries()));
            Assert.Equal(new[] { "T1", "T2" }, bll.GetDishType("S1").ConvertAll(t => t.code));
            // Three dishes at page size 2 give dataCount 3 and pageCount 2; page 2 skips two rows
            // and holds D3 alone, with num_qty null and Selected false because the query has no
            // such columns.
            PagedModel page = bll.GetDishs("", "", 2, 2);
            Assert.Equal(3, page.dataCount);
            Assert.Equal(2, page.pageCount);
            Assert.Equal("[{'ch_dishno':'D3','vch_dishname':'例汤','num_qty':null,'Selected':false}]", Json(page.data));
            // S1 with T1 matches D1 and D2; series S2 has type T3 but no dishes, so its count is
            // 0.
            Assert.Equal(2, bll.GetDishs("S1", "T1", 1, 10).dataCount);
            Assert.Equal(0, bll.GetDishs("S2", "", 1, 10).dataCount);
        }

        [Fact]
        public void SpecialDishesNotDoubled()
        {
            ScreenDishOutBLL bll = new ScreenDishOutBLL();
            // D2 is already special, so saving D1 and D2 adds only D1 and the list holds two
            // names.
            bll.SaveDishOut(new List<DishSpecial> { new DishSpecial { ch_dishno = "D1" }, new DishSpecial { ch_dishno = "D2" } });
            Assert.Equal(new[] { "宫保鸡丁", "鱼香肉丝" }, bll.GetDishsOut().ConvertAll(d => d.vch_dishname));
            bll.DelDishOut(new List<DishSpecial> { new DishSpecial { ch_dishno = "D2" } });
            Assert.Equal("D1", Assert.Single(bll.GetDishsOut()).ch_dishno);
        }

        [Fact]
        public void BranchNameAndAdvertising()
        {
            ScreenDataBLL bll = new ScreenDataBLL();
            Assert.Equal("东门店", bll.GetBranchName("B01"));
            Assert.Equal("", bll.GetBranchName("B09"));
            // B02's only screen is P02, which owns the second seeded carousel row, hence
            // int_flowid 2.
            Assert.Equal("[{'int_flowid':2,'ch_screenno':'P02','vch_url':'b.jpg'}]", Json(bll.GetBranchAdvertising("B02")));
        }

        [Fact]
        public void BranchDishSales()
        {
            ScreenDataBLL bll = new ScreenDataBLL();
            // B01 sold one D2, the only special dish, so num_qty is 1.0; numbers come back as text
            // such as 1.0 because rows pass through JSON into string properties.
            Assert.Equal("[{'ch_dishno':'D2','vch_dishname':'鱼香肉丝','num_qty':'1.0','Selected':false}]", Json(bll.GetBranchDishSpecial("B01", 5)));
            Assert.Equal("[{'vch_dishname':'宫保鸡丁','num_amount':'40.0'},{'vch_dishname':'鱼香肉丝','num_amount':'25.0'}]", Json(bll.GetBranchDishSales("B01", 2)));
            // The chart form lists the same top two in reverse, lowest first: 25, then 40.
            Assert.Equal("{'type':['鱼香肉丝','宫保鸡丁'],'sales':['25.0','40.0']}", Json(bll.GetBranchDishSalesChart("B01", 2)));
            // Only D2 is special, so the special ranking holds just its 25.
            Assert.Equal("[{'vch_dishname':'鱼香肉丝','num_amount':'25.0'}]", Json(bll.GetBranchSpecialDishSales("B01", 5)));
        }

        [Fact]
        public void BranchRevenueRechargeTrendStatistics()
        {
            ScreenDataBLL bll = new ScreenDataBLL();
            // For B01 the hot dishes D1 and D2 sum to 40 + 25 = 65, and the soup D3 to 15.
            Assert.Equal("{'unit':'元','type':['热菜','汤品'],'sales':['65.0','15.0']}", Json(bll.GetBranchTypeSales("B01", 5)));
            Assert.Equal("[{'vch_membertype':'金卡','amount_recharge':'100.0'},{'vch_membertype':'银卡','amount_recharge':'30.0'}]", Json(bll.GetBranchMemberTypeRecharge("B01", 5)));
            // B01 sold 40 on the first day and 25 + 15 = 40 on the second.
            Assert.Equal("{'unit':'元','x':['2026-12-01','2026-12-02'],'y':['40.0','40.0']}", Json(bll.GetBranchTrend("B01")));
            // B01 totals: sales 40 + 25 + 15 = 80, quantity 2 + 1 + 3 = 6, recharge 100 + 30 =
            // 130.
            Assert.Equal("[{'amount_sales':'80.0','num_qty':'6.0','amount_recharge':'130.0'}]", Json(bll.GetBranchStatistics("B01")));
        }

        [Fact]
        public void HeadQuartersNameAndFlag()
        {
            ScreenDataBLL bll = new ScreenDataBLL();
            Assert.Equal("总部", bll.GetHeadQuartersName());
            Assert.True(bll.GetSystemIsHQ());
        }

        [Fact]
        public void HeadQuartersDishSales()
        {
            ScreenDataBLL bll = new ScreenDataBLL();
            // D1 sums over both branches, 40 + 120 = 160, and leads; D3 at 15 falls outside the
            // limit of 2.
            Assert.Equal("[{'vch_dishname':'宫保鸡丁','amount_day_str':'160.0'},{'vch_dishname':'鱼香肉丝','amount_day_str':'25.0'}]", Json(bll.GetHeadQuartersDishSales(2)));
            Assert.Equal("{'type':['鱼香肉丝','宫保鸡丁'],'sales':['25.0','160.0']}", Json(bll.GetHeadQuartersDishSalesChart(2)));
        }

        [Fact]
        public void BranchSalesByType()
        {
            ScreenDataBLL bll = new ScreenDataBLL();
            // Type 0 gives shares of the 200 total, so 120 is 60.0 and 80 is 40.0; type 1 with
            // count 1 keeps only 120; type 2 adds recharges, giving 80 + 130 = 210 and 120 + 50 =
            // 170.
            Assert.Equal("[{'vch_branchname':'西门店','amount_branch':'60.0'},{'vch_branchname':'东门店','amount_branch':'40.0'}]", Json(bll.GetHeadQuartersBranchSales(5, 0)));
            Assert.Equal("[{'vch_branchname':'西门店','amount_branch':'120.0'}]", Json(bll.GetHeadQuartersBranchSales(1, 1)));
            Assert.Equal("[{'vch_branchname':'东门店','amount_branch':'210.0'},{'vch_branchname':'西门店','amount_branch':'170.0'}]", Json(bll.GetHeadQuartersBranchSales(5, 2)));
        }

        [Fact]
        public void HeadQuartersRevenueMakeUp()
        {
            ScreenDataBLL bll = new ScreenDataBLL();
            // Hot dishes over both branches sum to 40 + 25 + 120 = 185 while soup stays at 15;
            // count 1 keeps only the first.
            Assert.Equal("[{'typename':'热菜','amount_type':'185.0'}]", Json(bll.GetHeadQuartersTypeSales(1)));
            Assert.Equal("{'unit':'元','type':['热菜','汤品'],'sales':['185.0','15.0']}", Json(bll.GetHeadQuartersTypeSalesChart(5)));
        }

        [Fact]
        public void AreaShareAndRechargeRanking()
        {
            ScreenDataBLL bll = new ScreenDataBLL();
            // Area shares follow the branches: 120 of 200 for 华北 and 80 of 200 for 华南.
            Assert.Equal("[{'vch_areaname':'华北','amount_area':'60.0'},{'vch_areaname':'华南','amount_area':'40.0'}]", Json(bll.GetHeadQuartersAreaSales(5)));
            Assert.Equal("[{'vch_branchname':'东门店','amount_recharge':'130.0'},{'vch_branchname':'西门店','amount_recharge':'50.0'}]", Json(bll.GetHeadQuartersRecharge(5)));
        }

        [Fact]
        public void HeadQuartersTrendAndStatistics()
        {
            ScreenDataBLL bll = new ScreenDataBLL();
            // Both branches together sold 40 on the first day and 25 + 15 + 120 = 160 on the
            // second; the totals are 200 in sales, 7 items and 180 in recharge.
            Assert.Equal("{'unit':'元','x':['2026-12-01','2026-12-02'],'y':['40.0','160.0']}", Json(bll.GetHeadQuartersTrend()));
            Assert.Equal("[{'amount_sales':'200.0','num_qty':'7.0','amount_recharge':'180.0'}]", Json(bll.GetHeadQuartersStatistics()));
        }
    }
}
