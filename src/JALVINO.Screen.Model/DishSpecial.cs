/*
 * Dish row for lists and saves; columns a query lacks stay null, and Selected stays false.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 菜品（专供菜品、销量）
    /// </summary>
    public class DishSpecial
    {
        public string ch_dishno { get; set; }

        public string vch_dishname { get; set; }

        public string num_qty { get; set; }

        public bool Selected { get; set; }
    }
}
