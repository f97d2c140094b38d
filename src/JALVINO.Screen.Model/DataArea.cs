/*
 * Area share row; amount_area holds the rounded percentage as text.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 地区营收占比
    /// </summary>
    public class DataArea
    {
        public string vch_areaname { get; set; }

        public string amount_area { get; set; }
    }
}
