/*
 * One day of the revenue trend: the day text and its rounded sum.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 营收趋势（按日）
    /// </summary>
    public class DataTrend
    {
        public string timestr { get; set; }

        public string amount_trend { get; set; }
    }
}
