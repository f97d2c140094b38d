/*
 * Opens or creates the SQLite file named by the first argument, then prints one indented JSON
 * document holding the figures for the branch given as the second argument beside the headquarters
 * figures.
 */
using JALVINO.Screen.BLL;
using JALVINO.Screen.DAL;
using Newtonsoft.Json;
using System;
using System.IO;

namespace JALVINO.Screen.Example
{
    /// <summary>
    /// 示例：打开命令行指定的SQLite库（不存在时按schema.sql新建），以JSON输出门店及总部大屏数据
    /// 用法：JALVINO.Screen.Example 库文件 门店编号
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Checked before any connection opens, because opening a SQLite connection in its
            // default mode creates a missing file, and the schema would then never run.
            bool create = !File.Exists(args[0]);
            Config.Current.ConnectionString = "Data Source=" + args[0];
            if (create)
            {
                // The whole schema.sql text runs as a single multi-statement Execute call.
                SqliteHelper.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            }
            string branchNo = args[1];
            ScreenDataBLL bll = new ScreenDataBLL();
            Console.WriteLine(JsonConvert.SerializeObject(new
            {
                branch = new
                {
                    name = bll.GetBranchName(branchNo),
                    dishSales = bll.GetBranchDishSales(branchNo, 10),
                    typeSales = bll.GetBranchTypeSales(branchNo, 10),
                    trend = bll.GetBranchTrend(branchNo),
                    statistics = bll.GetBranchStatistics(branchNo)
                },
                headQuarters = new
                {
                    name = bll.GetHeadQuartersName(),
                    isHQ = bll.GetSystemIsHQ(),
                    dishSales = bll.GetHeadQuartersDishSales(10),
                    typeSales = bll.GetHeadQuartersTypeSales(10),
                    trend = bll.GetHeadQuartersTrend(),
                    statistics = bll.GetHeadQuartersStatistics()
                }
            }, Formatting.Indented));
        }
    }
}
