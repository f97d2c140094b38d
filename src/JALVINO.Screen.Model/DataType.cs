/*
 * Revenue by dish type; typename and amount_type match the SQL aliases.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 营收构成（菜品类型）
    /// </summary>
    public class DataType
    {
        public string typename { get; set; }

        public string amount_type { get; set; }
    }
}
