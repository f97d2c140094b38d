/*
 * Branch dish ranking row; num_amount matches the alias given to GetDishSales.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 菜品销售
    /// </summary>
    public class DishSales
    {
        public string vch_dishname { get; set; }

        public string num_amount { get; set; }
    }
}
