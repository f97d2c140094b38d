/*
 * Recharge per member type; the names match the query's column aliases.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 会员类型充值
    /// </summary>
    public class DataMemberTypeRecharge
    {
        public string vch_membertype { get; set; }

        public string amount_recharge { get; set; }
    }
}
