/*
 * Totals row, with each figure held as text, for example 80.0 for B01's sales in the test.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 统计数据（营业额、销量、会员充值）
    /// </summary>
    public class HQStatistics
    {
        public string amount_sales { get; set; }

        public string num_qty { get; set; }

        public string amount_recharge { get; set; }
    }
}
