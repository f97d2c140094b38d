/*
 * Thin business wrapper over a shared static branch data layer: it lists branches as items and
 * turns a login query's result into a yes/no answer.
 */
using JALVINO.Screen.DAL;
using JALVINO.Tool.Common;
using System;
using System.Collections.Generic;
using System.Data;

namespace JALVINO.Screen.BLL
{
    public class BranchBLL
    {

        private static BranchDAL _dal;

        public BranchBLL()
        {
            if (_dal == null)
            {
                _dal = new BranchDAL();
            }
        }

        public List<ItemModel> GetBranchInfos()
        {
            DataSet ds = _dal.GetBranchInfos();

            return JsonHelper.DataTableToList<ItemModel>(ds.Tables[0]);
        }

        public bool Login(string username, string password)
        {
            DataSet ds = _dal.Login(username, password);
            // Expects at least one row; the result is true only when the first cell converts to
            // exactly 1.
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]) == 1;
        }
    }
}
