/*
 * Lists, adds and deletes the carousel rows of screen_advertising for one screen; int_flowid,
 * assigned by the database on insert, orders the list and keys deletion.
 */
using JALVINO.Screen.Model;
using System.Data;

namespace JALVINO.Screen.DAL
{
    public class ScreenAdvertisingDAL
    {
        public DataTable GetScreenAdvertisings(string screenNo)
        {
            return SqliteHelper.Query("SELECT * FROM screen_advertising WHERE ch_screenno = @p0 ORDER BY int_flowid", screenNo).Tables[0];
        }

        public void InsertAdvertisings(ScreenAdvertisingModel model)
        {
            SqliteHelper.Execute("INSERT INTO screen_advertising (ch_screenno, vch_url) VALUES (@p0, @p1)", model.ch_screenno, model.vch_url);
        }

        public void DelAdvertisingsById(int flowId)
        {
            SqliteHelper.Execute("DELETE FROM screen_advertising WHERE int_flowid = @p0", flowId);
        }
    }
}
