/*
 * Headquarters dish ranking row; amount_day_str matches the alias given to GetDishSales.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 总部菜品销售
    /// </summary>
    public class DataSalesSum
    {
        public string vch_dishname { get; set; }

        public string amount_day_str { get; set; }
    }
}
