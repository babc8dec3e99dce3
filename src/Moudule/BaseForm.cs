using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.UserModel;

namespace PosCommons.Moudule
{
    /// <summary>
    /// 窗体基类，提供操作日志
    /// </summary>
    public class BaseForm : Form
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 把一条操作记录写入操作日志表 SALE_POS_LOG(门店、秤号、收银员取自登录信息)
        /// </summary>
        public void saveOptLog(string msg)
        {
            try
            {
                DateTime postingDate = default(DateTime);
                DbBLL.getPostingData(UserLoginModel.PRODUCT_STORE_ID, ref postingDate);   //获取出单日期
                SalePosLog spl = new SalePosLog();
                spl.STORE_ID = UserLoginModel.PRODUCT_STORE_ID;
                spl.SERIALNO = Guid.NewGuid().ToString();
                spl.OPERAT_DATE = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                spl.POSTING_DATE = postingDate;
                spl.POS_NO = UserLoginModel.SCALE_ID;
                spl.USER_ID = UserLoginModel.USER_LOGIN_ID;
                spl.OPERAT = msg;
                spl.IS_SYNC = "0";
                spl.CREATED_STAMP = spl.OPERAT_DATE;
                ReturnBaseModel rm = DbBLL.InsertAllItemData(new List<SalePosLog> { spl });
                if (rm.flag == "F")
                {
                    logger.Error("BaseForm saveOptLog:" + rm.msg);
                }
            }
            catch (Exception ex)
            {
                logger.Error("BaseForm saveOptLog exception:" + ex.Message);
            }
        }
    }
}
