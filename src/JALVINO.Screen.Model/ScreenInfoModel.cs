/*
 * Screen row plus Advertisings, which is not a screen_info column; the test expects GetModel to
 * fill it from the carousel rows.
 */
using System.Collections.Generic;

namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 大屏信息
    /// </summary>
    public class ScreenInfoModel
    {
        public string ch_screenno { get; set; }

        public string vch_screenname { get; set; }

        public string ch_branchno { get; set; }

        public List<ScreenAdvertisingModel> Advertisings { get; set; }
    }
}
