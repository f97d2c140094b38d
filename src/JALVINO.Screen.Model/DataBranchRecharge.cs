/*
 * Recharge ranking row per branch, with the amount held as text.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 门店会员充值
    /// </summary>
    public class DataBranchRecharge
    {
        public string vch_branchname { get; set; }

        public string amount_recharge { get; set; }
    }
}
