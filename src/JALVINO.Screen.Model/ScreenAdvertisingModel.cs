/*
 * Carousel row; int_flowid comes from the database and orders the carousel.
 */
namespace JALVINO.Screen.Model
{
    /// <summary>
    /// 大屏广告轮播
    /// </summary>
    public class ScreenAdvertisingModel
    {
        public int int_flowid { get; set; }

        public string ch_screenno { get; set; }

        public string vch_url { get; set; }
    }
}
