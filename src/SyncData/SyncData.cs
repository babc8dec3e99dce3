/*
 * Moves POS data between the local database and JSON in both directions. For upload, getUploadData
 * reads XML\SyncConfig.xml, queries the unsynced rows of each configured table through uploadSql
 * and turns each configured group into one JSON string; it also records the group's Description in
 * tranNames at the same index. After a group is sent, the matching update*IsSync method reads the
 * same JSON back, compares each header row's timestamp with the stored one, and sets IS_SYNC to 1
 * on matching headers and, by their ids, on their child rows. For download, each insert* method
 * maps rows whose columns carry the incoming field names onto a model, then updates the local row
 * with the same key or inserts a new one through DbBLL and DataBase. Static lists carry ids from
 * one table to the next, so the order of tables in the config and in each DataSet decides which
 * child rows are found.
 */
using System;
using System.Collections.Generic;
using PosCommons.Database;
using System.Xml;
using System.Data;
using System.Text;
using PosCommons.UUID;
using PosCommons.CommonMethod;
using Newtonsoft.Json;
using System.Data.SqlClient;
using PosCommons.Database.BLL;
using PosCommons.Model.SyncModel;
using PosCommons.Model;
using PosCommons.NetWork;
using System.Linq;

namespace PosCommons.SyncData
{
    /// <summary>
    /// 数据提交/下载的方法
    /// </summary>
    public class SyncData
    {
        //为了集中程序集中处理事物，将上次数据的每个事物单独处理数据分开上传
        //名字集合
        public static List<String> tranNames = new List<string>();
        //要处理的数据id集合
        public static List<String> orderIdList = new List<string>();
        /// <summary>
        /// The three static lists are shared by every caller in the process. getUploadData appends
        /// to tranNames and refills orderIdList and payIdList so that child tables can be queried
        /// by their parents' ids. payIdList holds the PAYMENT_ID values of the PAYMENT rows just
        /// read, and it is used only to select MIYA_PAYMENT rows. Because the lists are static,
        /// values from one call stay in place until a later call clears or refills them.
        /// </summary>
        public static List<String> payIdList = new List<string>();

        /// <summary>
        /// One shared DataBase instance serves getUploadData and uploadSql. The update and insert
        /// methods each create their own local variable named db, which hides this field inside
        /// those methods.
        /// </summary>
        private static DataBase db = new DataBase();

        /// <summary>
        /// Set at the start of every getUploadData call, replacing the previous value. Every row of
        /// a non-order table in that upload gets this value in its added id column, so all such
        /// rows from one call share a single sync id.
        /// </summary>
        public static string uuid = null;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">要拼入SQL的值</param>
        /// <returns></returns>
        private static string escapeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal; for
            // example O'Neil becomes O''Neil. A null value comes back as null, and when a caller
            // places it between two quotes the result is the literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 订单提交
        /// <summary>
        /// 数据提交
        /// </summary>
        /// <param name="nodeName">xml节点上传的节点</param>
        /// <returns></returns>
        public static List<string> getUploadData(string nodeName)
        {
            // Any exception below is shown in a message box and makes the method return null
            // instead of a list. This covers a missing SqlString node, a missing upload node and a
            // database error. Callers therefore have to tell null (failure) apart from an empty
            // list (nothing to send).
            try
            {
                //生成的UUID
                uuid = PosCommons.UUID.SetUpUUID.getSyncId();
                //获得PosId
                string posId = SystemCommon.getStringSystemParam("PRODUCT_STORE_ID");
                //待上传或提交的数据集合
                List<string> uploadData = new List<string>();

                // The config path is built from the application's base directory plus a fixed
                // relative path.
                string configFile = AppDomain.CurrentDomain.BaseDirectory + "XML\\SyncConfig.xml";
                // If the config file is absent, no query runs and the method returns an empty
                // list, not null.
                if (System.IO.File.Exists(configFile))
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(configFile);
                    // The element named by nodeName picks which set of groups is uploaded. Its
                    // direct children are the groups, and their children name the tables. If no
                    // such element exists, orderNode is null and reading ChildNodes throws, which
                    // ends in the catch and returns null.
                    XmlNode orderNode = xDoc.SelectSingleNode("//" + nodeName);        //Order节点
                    // SqlString1 and SqlString2 are the fixed pieces that uploadSql puts before
                    // and after each table name. They are read once and reused for every table of
                    // every group.
                    string sqlString1 = xDoc.SelectSingleNode("//SqlString1").InnerText;    //SqlString1节点
                    string sqlString2 = xDoc.SelectSingleNode("//SqlString2").InnerText;    //SqlString2节点
                    // An extra filter appended after SqlString2. It stays empty except for an
                    // INVENTORY_TRANSFER table, which reads it from the SqlString4 node.
                    string sqlString4 = "";
                    XmlNodeList tables = orderNode.ChildNodes;                      //SQL语句的子节点
                    // With no child groups under the upload node, the loop is skipped and an empty
                    // list is returned.
                    if (tables.Count > 0)                                           
                    {
                        //查询单表的语句
                        foreach (XmlElement table in tables)
                        {
                            // Each group gets its own DataSet, so one group becomes at most one
                            // JSON string. The foreach casts every child to XmlElement, so a
                            // comment or text node placed under the upload node throws
                            // InvalidCastException and lands in the catch.
                            DataSet dataSet = new DataSet();
                            // A group named Order is handled as linked tables: header ids decide
                            // which item and payment rows are read. Any other group name reads
                            // each of its tables on its own, using only the configured SQL pieces.
                            if (table.Name == "Order")                              //如果为订单类型数据
                            {
                                // Each child element's text is a table name. Inside an Order group
                                // only the four exact names below are handled; any other name is
                                // ignored.
                                XmlNodeList tableName = table.ChildNodes;
                                if (tableName.Count > 0)                            //判空
                                {
                                    // Children are read in document order, and the linked id lists
                                    // fill as they go. ORDER_HEADER must come before ORDER_ITEM
                                    // and PAYMENT, and PAYMENT before MIYA_PAYMENT. Otherwise the
                                    // later tables use ids left from an earlier call, or none at
                                    // all.
                                    foreach (XmlElement t in tableName)             //取出节点名封装成SQL语句
                                    {
                                        if (t.InnerText == "ORDER_HEADER")          //取订单表
                                        {
                                            // This is the only place the list is cleared. Ids from
                                            // a previous call therefore stay in the static list
                                            // until an ORDER_HEADER element is reached again.
                                            orderIdList.Clear();
                                            // This query is written in code and not built from
                                            // SqlString1/SqlString2. It treats '0', NULL and an
                                            // empty string alike as not yet synced, and takes
                                            // every such header with no store filter.
                                            DataTable orderTable=db.GetDataTable("SELECT * FROM ORDER_HEADER WHERE IS_SYNC = '0' OR IS_SYNC IS NULL OR IS_SYNC = ''");
                                            
                                            // When no header is pending, no table is added and
                                            // orderIdList stays empty. The item and payment
                                            // branches then skip their queries.
                                            if (orderTable.Rows.Count > 0 && orderTable != null)
                                            {
                                                foreach (DataRow item in orderTable.Rows)
                                                {
                                                    // Ids are kept as strings from ToString, and
                                                    // uploadSql later writes them into the IN list as
                                                    // quoted, escaped literals.
                                                    orderIdList.Add(item["ORDER_ID"].ToString());       //将提交的订单头ID加入List
                                                }
                                                // The DataTable name becomes this table's JSON key.
                                                // updateOrderIsSync looks for exactly this name, so
                                                // it has to stay equal to the database table name.
                                                orderTable.TableName = t.InnerText;
                                                dataSet.Tables.Add(orderTable);
                                            }
                                        }

                                        if (t.InnerText == "ORDER_ITEM")            //取订单行
                                        {
                                            // Items are read only for the headers collected just
                                            // above. For example, with ids H1 and H2 the query
                                            // ends in AND ORDER_ID IN ('H1', 'H2').
                                            if (orderIdList != null && orderIdList.Count > 0)
                                            {
                                                // The prefix passed as sql3 opens the IN list, and
                                                // uploadSql closes it after the ids. The list is
                                                // non-empty here, so the parenthesis is always
                                                // closed.
                                                DataTable dataTable1 = uploadSql(t.InnerText, sqlString1, sqlString2, " AND ORDER_ID IN (", orderIdList);
                                                if (dataTable1.Rows.Count > 0 && dataTable1 != null)
                                                {
                                                    dataTable1.TableName = t.InnerText;
                                                    dataSet.Tables.Add(dataTable1);
                                                }
                                            }
                                        }

                                        if (t.InnerText == "PAYMENT")               //取订单支付行
                                        {
                                            // payIdList is cleared even when there are no headers.
                                            // A MIYA_PAYMENT element after this then finds no
                                            // payment ids and reads nothing.
                                            payIdList.Clear();
                                            // With no pending headers, PAYMENT is skipped and
                                            // payIdList stays empty for this call.
                                            if (orderIdList != null && orderIdList.Count > 0)
                                            {
                                                // Payments are selected by the same header ids as
                                                // the items.
                                                DataTable paymentTable = uploadSql(t.InnerText, sqlString1, sqlString2, " AND ORDER_ID IN (", orderIdList);
                                                if (paymentTable.Rows.Count > 0 && paymentTable != null)
                                                {
                                                    paymentTable.TableName = t.InnerText;
                                                    dataSet.Tables.Add(paymentTable);
                                                    foreach (DataRow item in paymentTable.Rows)
                                                    {
                                                        // Every payment id read here is kept for the
                                                        // MIYA_PAYMENT table that follows in the same group.
                                                        payIdList.Add(item["PAYMENT_ID"].ToString());       //将提交的支付ID加入List
                                                    }
                                                }
                                            }
                                        }

                                        if (t.InnerText == "MIYA_PAYMENT")          //取米雅支付表
                                        {
                                            // Relies on payIdList filled by a PAYMENT element
                                            // earlier in this group. Without such an element
                                            // before it, this uses whatever an earlier call left
                                            // in the static list.
                                            if (payIdList != null && payIdList.Count > 0)
                                            {
                                                // Selects MIYA_PAYMENT rows by PAYMENT_ID. For
                                                // example, payments P1 and P2 give AND PAYMENT_ID IN
                                                // ('P1', 'P2').
                                                DataTable paymentTable = uploadSql(t.InnerText, sqlString1, sqlString2, " AND PAYMENT_ID IN (", payIdList);
                                                if (paymentTable.Rows.Count > 0 && paymentTable != null)
                                                {
                                                    paymentTable.TableName = t.InnerText;
                                                    dataSet.Tables.Add(paymentTable);
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            else
                            {
                                // Groups other than Order: each table element becomes one
                                // independent query, with no parent ids involved.
                                XmlNodeList tableName = table.ChildNodes;               //查询出单条数据
                                if (tableName.Count > 0)
                                {
                                    foreach (XmlElement t in tableName)
                                    {
                                        // Only INVENTORY_TRANSFER takes the SqlString4 filter. The
                                        // else branch resets it, so the filter is not carried into
                                        // the next table in the loop.
                                        if (t.InnerText == "INVENTORY_TRANSFER")            //如果是库存转移，单独拼接sql
                                            sqlString4 = xDoc.SelectSingleNode("//SqlString4").InnerText;
                                        else sqlString4 = "";
                                        // Passing null as the list makes uploadSql append only
                                        // sqlString4, so no IN clause is built.
                                        DataTable dataTable = uploadSql(t.InnerText, sqlString1, sqlString2, sqlString4, null);        //每次循环只取一种数据
                                        if (dataTable.Rows.Count > 0 && dataTable != null)
                                        {
                                            // Two text columns are added and moved to ordinals 0
                                            // and 1. A row with columns (A, B) becomes (id,
                                            // productStoreId, A, B). Tables in the Order group do
                                            // not get these columns.
                                            dataTable.Columns.Add("id");
                                            dataTable.Columns.Add("productStoreId");
                                            dataTable.Columns["id"].SetOrdinal(0);
                                            dataTable.Columns["productStoreId"].SetOrdinal(1);

                                            // Every row gets the same uuid and store id, which
                                            // ties all non-order rows of this call to one sync id.
                                            foreach (DataRow item in dataTable.Rows)
                                            {
                                                item["id"] = uuid;
                                                item["productStoreId"] = posId;
                                            }

                                            // The table name becomes the JSON key that the
                                            // matching update method looks for when marking rows
                                            // as synced.
                                            dataTable.TableName = t.InnerText;

                                            dataSet.Tables.Add(dataTable);
                                        }
                                    }
                                }
                            }
                            // A group whose tables all returned zero rows adds nothing to either
                            // list. Empty groups therefore produce no JSON and no Description
                            // entry.
                            if (dataSet != null && dataSet.Tables.Count > 0)
                            {
                                // Serialization is done per group, so each JSON string holds only
                                // that group's tables, keyed by table name.
                                uploadData.Add(datasetToJson(dataSet));         //如果有数据则转换成JSON加入到集合中上传需要的数据
                                // XmlElement.GetAttribute returns an empty string when Description
                                // is absent. An entry is therefore still added, and the index
                                // alignment with uploadData is kept.
                                tranNames.Add(table.GetAttribute("Description"));   //将入到事物名的Description属性值加入列表中
                            }
                        }
                    }
                }

                // Returns one JSON string per group that had data, in config order, and possibly
                // an empty list.
                return uploadData;
            }
            catch (Exception ex)
            {
                // Only the exception's Message is shown; the caller receives null with no details.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return null;
            }
        }
        #endregion

        #region 上传的SQL
        /// <summary>
        /// 组装上传的Sql
        /// </summary>
        /// <param name="tableName">取出数据的节点名就是表名</param>
        /// <param name="sql1">xml配置的语句1(包含select *)</param>
        /// <param name="sql2">xml配置的语句2(查询条件开头入WHERE IS_SYNC = '0')</param>
        /// <param name="sql3">附加的查询条件</param>
        /// <param name="list">用来存储在处理近来订单List集合，需要依据之前提交的信息进行查询</param>
        /// <returns></returns>
        public static DataTable uploadSql(string tableName, string sql1, string sql2, string sql3,List<string> list)
        {
            // Builds the query by plain concatenation: sql1, then the table name, then sql2, then
            // the optional sql3, then the optional quoted id list and a closing parenthesis. For
            // example, sql1 "SELECT * FROM ", sql2 " WHERE IS_SYNC = '0'", sql3 " AND ORDER_ID IN
            // (" and ids A1 and B'2 give SELECT * FROM ORDER_ITEM WHERE IS_SYNC = '0' AND ORDER_ID
            // IN ('A1', 'B''2').
            StringBuilder sql = new StringBuilder();
            sql.Append(sql1);
            // The table name goes in as raw text between the two configured pieces. sql1 must
            // therefore end, and sql2 begin, with whatever spacing the SQL needs.
            sql.Append(tableName);
            sql.Append(sql2);
  
            // sql3 must bring its own leading space. When a list follows, sql3 must also bring the
            // opening "IN (" that the parenthesis added below closes.
            if (sql3 != null && sql3.Length > 0)
                sql.Append(sql3);

            // The closing parenthesis is added only together with the ids. An empty or null list
            // therefore leaves sql3 exactly as given.
            if (list != null && list.Count > 0)
            {
                StringBuilder ids = new StringBuilder();
                foreach (var id in list)
                {
                    // The first id gets no comma and each later id is preceded by ", ", so three
                    // ids give 'A', 'B', 'C'. Every id passes through escapeSql first.
                    if (ids.Length > 0)
                        ids.Append(", '" + escapeSql(id) + "'");
                    else ids.Append("'" + escapeSql(id) + "'");
                }
                // The joined ids and the closing parenthesis finish the IN clause that sql3
                // opened.
                sql.Append(ids);
                sql.Append(")");
            }

            // The query runs once to check for null. If that result is null, this empty DataTable
            // is returned, so callers never receive null. Otherwise the query runs a second time
            // and that second result is returned.
            DataTable dt = new DataTable();
            if (db.GetDataTable(sql.ToString()) != null)
                dt= db.GetDataTable(sql.ToString());
            return dt;
        }
        #endregion

        #region 更新数据(提交成功后将数据的是否同步字段变为1)
        /// <summary>
        /// 更新订单数据是否同步上次字段
        /// </summary>
        /// <param name="uploadData">提交到数据</param>
        /// <returns></returns>
        public static ReturnBaseModel updateOrderIsSync(string uploadData)
        {
            // Marks uploaded order data as synced, using JSON in the shape getUploadData produces.
            // Header and payment rows are marked one at a time, and only when the stored timestamp
            // still equals the one in the JSON. Item and MIYA_PAYMENT rows are then marked in bulk
            // by the collected ids. The method returns at the first failed update with flag F;
            // otherwise it returns the flag and message left by the last update.
            ReturnBaseModel rb = new ReturnBaseModel();
            try
            {
                // This local db hides the static field, so every query in this method uses a new
                // DataBase instance.
                DataBase db = new DataBase();

                //将需要更新的ID加入到list里面然后进行更新
                List<String> orderIdList = new List<string>();

                // Newtonsoft rebuilds a DataSet with one table per JSON key, in the key order of
                // the JSON. That order is the order in which getUploadData added the tables. If
                // the JSON is the literal null, the result is null and nothing is marked.
                DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(uploadData);
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    // Tables are handled in DataSet order. ORDER_ITEM needs ORDER_HEADER before it
                    // and MIYA_PAYMENT needs PAYMENT before it, because each child branch reads
                    // the local list filled by its parent branch.
                    foreach (DataTable dt in dataSet.Tables)
                    {
                        if (dt.TableName == "ORDER_HEADER")
                        {
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // Cleared so that ORDER_ITEM is matched only against headers
                                // marked in this table.
                                orderIdList.Clear();
                                foreach (DataRow row in dt.Rows)
                                {
                                    String orderId = row["ORDER_ID"].ToString();
                                    // Both statements use the parameter @orderId, and one
                                    // dictionary with key orderId serves the select and the
                                    // update.
                                    String sql1 = "SELECT LAST_UPDATED_STAMP FROM ORDER_HEADER WHERE ORDER_ID = @orderId";
                                    String updateSql = "UPDATE ORDER_HEADER SET IS_SYNC = 1 WHERE ORDER_ID = @orderId";
                                    Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
                                    dictionary.Add("orderId", orderId);
                                    // Reads the header's current stamp from the local database so
                                    // that edits made after the upload snapshot can be detected.
                                    DataRow dataRow = db.GetDataRow(sql1, dictionary);

                                    // The row is marked only when the stored LAST_UPDATED_STAMP
                                    // equals the uploaded one exactly. For example, uploaded
                                    // 10:00:00.000 and stored 10:00:05.000 after a later edit are
                                    // unequal: the header stays unsynced, its id is not recorded,
                                    // and its items are not marked either. A DBNull stamp makes
                                    // Convert.ToDateTime throw, which ends in the catch.
                                    if (Convert.ToDateTime(dataRow["LAST_UPDATED_STAMP"]).CompareTo(Convert.ToDateTime(row["LAST_UPDATED_STAMP"])) == 0)
                                    {
                                        // The id is recorded before the result is checked. Any
                                        // result other than 1 returns at once, so the recorded ids
                                        // are used only after every header update in this table
                                        // has succeeded.
                                        int result = db.update(updateSql,dictionary);
                                        orderIdList.Add(orderId);
                                        if (result == 1)
                                        {
                                            rb.flag = "S";
                                            rb.msg = "更新订单同步字段成功!";
                                        }
                                        else
                                        {
                                            rb.flag = "F";
                                            rb.msg = "更新订单头同步字段失败!";
                                            return rb;
                                        }
                                    }

                                }
                            }

                        }
                        // One UPDATE covers the items of all headers marked above. For example,
                        // ids H1 and H2 give UPDATE ORDER_ITEM SET IS_SYNC = 1 WHERE ORDER_ID IN
                        // ('H1', 'H2').
                        if (dt.TableName == "ORDER_ITEM")
                        {
                            //拼写Sql然后更新
                            StringBuilder upSql = new StringBuilder();
                            StringBuilder ids = new StringBuilder();
                            // Items are updated by ORDER_ID without checking their own stamps.
                            // Every item of a marked header is set to 1, whatever its current
                            // value.
                            upSql.Append("UPDATE ORDER_ITEM SET IS_SYNC = 1 WHERE ORDER_ID IN (");
                            foreach (var id in orderIdList)
                            {
                                if (ids.Length > 0)
                                    ids.Append(", '" + escapeSql(id) + "'");
                                else ids.Append("'" + escapeSql(id) + "'");
                            }
                            // With no marked headers there is nothing to update. continue moves to
                            // the next table and leaves rb unchanged.
                            if (ids.Length == 0)
                                continue;
                            upSql.Append(ids);
                            upSql.Append(")");
                            // The quoted ids go into the text through escapeSql, the same way
                            // uploadSql builds its IN lists.
                            int result = db.update(upSql.ToString());
                            // Success needs at least one changed row. A count of zero returns F at
                            // once, and the remaining tables are not processed.
                            if (result > 0)
                            {
                                rb.flag = "S";
                                rb.msg = "更新订单同步字段成功!";
                            }
                            else
                            {
                                rb.flag = "F";
                                rb.msg = "更新订单行同步字段失败!";
                                return rb;
                            }
                        }

                        if (dt.TableName == "PAYMENT")
                        {
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // The list is cleared and from here on holds payment ids. Any
                                // ORDER_ITEM table after this point would be matched against
                                // payment ids instead of header ids.
                                orderIdList.Clear();
                                foreach (DataRow row in dt.Rows)
                                {
                                    String paymentId = row["PAYMENT_ID"].ToString();
                                    // Same parameter pattern as the headers, with key paymentId.
                                    String sql1 = "SELECT LAST_UPDATED_STAMP FROM PAYMENT WHERE PAYMENT_ID = @paymentId";
                                    String updateSql = "UPDATE PAYMENT SET IS_SYNC = 1 WHERE PAYMENT_ID = @paymentId";
                                    Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
                                    dictionary.Add("paymentId", paymentId);
                                    DataRow dataRow = db.GetDataRow(sql1, dictionary);


                                    // Same exact-timestamp check as for headers, using PAYMENT's
                                    // LAST_UPDATED_STAMP. A payment that does not match is
                                    // skipped, and its MIYA_PAYMENT rows stay unsynced.
                                    if (Convert.ToDateTime(dataRow["LAST_UPDATED_STAMP"]).CompareTo(Convert.ToDateTime(row["LAST_UPDATED_STAMP"])) == 0)
                                    {
                                        int result = db.update(updateSql, dictionary);
                                        // Only payments that passed the timestamp check are
                                        // recorded for the MIYA_PAYMENT update below.
                                        orderIdList.Add(paymentId);
                                        if (result == 1)
                                        {
                                            rb.flag = "S";
                                            rb.msg = "更新订单同步字段成功!";
                                        }
                                        else
                                        {
                                            rb.flag = "F";
                                            rb.msg = "更新支付同步字段失败!";
                                            return rb;
                                        }
                                    }

                                }
                            }
                        }

                        // MIYA_PAYMENT rows are marked by PAYMENT_ID, using the ids recorded in
                        // the PAYMENT branch.
                        if (dt.TableName == "MIYA_PAYMENT")             //拼写Sql然后更新
                        {
                            StringBuilder upSql = new StringBuilder();
                            StringBuilder ids = new StringBuilder();
                            upSql.Append("UPDATE MIYA_PAYMENT SET IS_SYNC = 1 WHERE PAYMENT_ID IN (");
                            foreach (var id in orderIdList)
                            {
                                if (ids.Length > 0)
                                    ids.Append(", '" + escapeSql(id) + "'");
                                else ids.Append("'" + escapeSql(id) + "'");
                            }
                            if (ids.Length == 0)
                                continue;
                            upSql.Append(ids);
                            upSql.Append(")");
                            // Same rule as the items: zero changed rows returns F.
                            int result = db.update(upSql.ToString());
                            if (result > 0)
                            {
                                rb.flag = "S";
                                rb.msg = "更新订单字段成功!";
                            }
                            else
                            {
                                rb.flag = "F";
                                rb.msg = "更新米雅支付同步字段失败!";
                                return rb;
                            }
                        }

                    }
                }

                // Returns the flag and message of the last update. If no table matched, or every
                // row failed the timestamp check, rb keeps the values ReturnBaseModel starts with.
                return rb;
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes to a message box;
                // rb.msg gets only the Message.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                rb.flag = "F";
                rb.msg = ex.Message;
                return rb;
            }
        }


        /// <summary>
        /// 更新入库数据是否同步上次字段
        /// </summary>
        /// <param name="uploadData">提交到数据</param>
        /// <returns></returns>
        public static ReturnBaseModel updateReceiveIsSync(string uploadData)
        {
            // Marks receipt data as synced in the same way as orders. RECEIVE_HEADER rows are
            // marked one at a time when UPDATED_STAMP matches, then RECEIVE_ITEM and RECEIVE_BOX
            // rows are marked in bulk by DOC_ID. Here the input must first pass the JSON check,
            // and failures are not shown in a message box.
            ReturnBaseModel rb = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();

                //将需要更新的ID加入到list里面然后进行更新
                List<String> docIdList = new List<string>();

                // JsonTools.IsJson gates all of the work. When it returns false, nothing is
                // updated and rb is returned as constructed.
                var isSucc = JsonTools.IsJson(uploadData);
                if (isSucc)
                {
                    DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(uploadData);
                    if (dataSet != null && dataSet.Tables.Count > 0)
                    {
                        foreach (DataTable dt in dataSet.Tables)
                        {
                            // docIdList is not cleared between tables, so every header marked in
                            // this JSON feeds both RECEIVE_ITEM and RECEIVE_BOX. Both child tables
                            // must come after RECEIVE_HEADER.
                            if (dt.TableName == "RECEIVE_HEADER")
                            {
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    // Each header row is checked and updated with its own
                                    // parameterized statements, keyed by DOC_ID.
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        String docId = row["DOC_ID"].ToString();
                                        String sql1 = "SELECT UPDATED_STAMP FROM RECEIVE_HEADER WHERE DOC_ID = @docId";
                                        String updateSql = "UPDATE RECEIVE_HEADER SET IS_SYNC = 1 WHERE DOC_ID = @docId";
                                        Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
                                        dictionary.Add("docId", docId);
                                        DataRow dataRow = db.GetDataRow(sql1, dictionary);
                                        // Receipts compare UPDATED_STAMP, not LAST_UPDATED_STAMP.
                                        // A mismatch leaves the header, its items and its boxes
                                        // unsynced in this pass.
                                        if (Convert.ToDateTime(dataRow["UPDATED_STAMP"]).CompareTo(Convert.ToDateTime(row["UPDATED_STAMP"])) == 0)
                                        {
                                            int result = db.update(updateSql, dictionary);
                                            // Recorded only after the timestamp check; a failed
                                            // update returns before the list is used.
                                            docIdList.Add(docId);
                                            if (result == 1)
                                            {
                                                rb.flag = "S";
                                                rb.msg = "更新入库同步字段成功!";
                                            }
                                            else
                                            {
                                                rb.flag = "F";
                                                rb.msg = "更新入库单头同步字段失败!";
                                                return rb;
                                            }
                                        }
                                    }
                                }

                            }
                            // Lines are marked by DOC_ID for every header recorded above, in a
                            // single statement.
                            if (dt.TableName == "RECEIVE_ITEM")
                            {
                                //拼写Sql然后更新
                                StringBuilder upSql = new StringBuilder();
                                StringBuilder ids = new StringBuilder();
                                upSql.Append("UPDATE RECEIVE_ITEM SET IS_SYNC = 1 WHERE DOC_ID IN (");
                                foreach (var id in docIdList)
                                {
                                    if (ids.Length > 0)
                                        ids.Append(", '" + escapeSql(id) + "'");
                                    else ids.Append("'" + escapeSql(id) + "'");
                                }
                                // No recorded headers means no line update. continue skips to the
                                // next table.
                                if (ids.Length == 0)
                                    continue;
                                upSql.Append(ids);
                                upSql.Append(")");
                                // At least one changed row counts as success; zero rows returns F
                                // and stops processing.
                                int result = db.update(upSql.ToString());
                                if (result > 0)
                                {
                                    rb.flag = "S";
                                    rb.msg = "更新入库同步字段成功!";
                                }
                                else
                                {
                                    rb.flag = "F";
                                    rb.msg = "更新入库单行同步字段失败!";
                                    return rb;
                                }
                            }

                            // Boxes are marked by the same DOC_ID list, so a receipt with no box
                            // rows gives a zero count and returns F here.
                            if (dt.TableName == "RECEIVE_BOX")             //拼写Sql然后更新
                            {
                                StringBuilder upSql = new StringBuilder();
                                StringBuilder ids = new StringBuilder();
                                upSql.Append("UPDATE RECEIVE_BOX SET IS_SYNC = 1 WHERE DOC_ID IN (");
                                foreach (var id in docIdList)
                                {
                                    if (ids.Length > 0)
                                        ids.Append(", '" + escapeSql(id) + "'");
                                    else ids.Append("'" + escapeSql(id) + "'");
                                }
                                if (ids.Length == 0)
                                    continue;
                                upSql.Append(ids);
                                upSql.Append(")");
                                int result = db.update(upSql.ToString());
                                if (result > 0)
                                {
                                    rb.flag = "S";
                                    rb.msg = "更新入库单同步字段成功!";
                                }
                                else
                                {
                                    rb.flag = "F";
                                    rb.msg = "更新入库单箱号同步字段失败!";
                                    return rb;
                                }
                            }

                        }
                    }
                }


                // Returns the last flag and message, or rb as constructed when nothing was
                // updated.
                return rb;
            }
            catch (Exception ex)
            {
                // No message box in this method; the exception surfaces only through rb.msg.
                rb.flag = "F";
                rb.msg = ex.Message;
                return rb;
            }
        }

        /// <summary>
        /// 更新出库数据是否同步上次字段
        /// </summary>
        /// <param name="uploadData">提交到数据</param>
        /// <returns></returns>
        public static ReturnBaseModel updateDeliveryIsSync(string uploadData)
        {
            // Marks delivery data as synced: DELIVERY_HEADER rows by matching UPDATED_STAMP, then
            // DELIVERY_ITEM and DELIVERY_BOX rows by the DOC_ID values of the marked headers. Like
            // the order version, it shows exceptions in a message box.
            ReturnBaseModel rb = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();

                //将需要更新的ID加入到list里面然后进行更新
                List<String> docIdList = new List<string>();

                // A payload that fails JsonTools.IsJson returns rb untouched and makes no change.
                var isSucc = JsonTools.IsJson(uploadData);
                if (isSucc)
                {
                    DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(uploadData);
                    if (dataSet != null && dataSet.Tables.Count > 0)
                    {
                        foreach (DataTable dt in dataSet.Tables)
                        {
                            // DELIVERY_HEADER must come before both child tables, because they
                            // read docIdList filled here.
                            if (dt.TableName == "DELIVERY_HEADER")
                            {
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        String docId = row["DOC_ID"].ToString();
                                        String sql1 = "SELECT UPDATED_STAMP FROM DELIVERY_HEADER WHERE DOC_ID = @docId";
                                        String updateSql = "UPDATE DELIVERY_HEADER SET IS_SYNC = 1 WHERE DOC_ID = @docId";
                                        Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
                                        dictionary.Add("docId", docId);
                                        DataRow dataRow = db.GetDataRow(sql1, dictionary);
                                        // The stored UPDATED_STAMP must equal the uploaded value
                                        // exactly, or the document stays unsynced.
                                        if (Convert.ToDateTime(dataRow["UPDATED_STAMP"]).CompareTo(Convert.ToDateTime(row["UPDATED_STAMP"])) == 0)
                                        {
                                            int result = db.update(updateSql, dictionary);
                                            docIdList.Add(docId);
                                            if (result == 1)
                                            {
                                                rb.flag = "S";
                                                rb.msg = "更新出库单同步字段成功!";
                                            }
                                            else
                                            {
                                                rb.flag = "F";
                                                rb.msg = "更新出库单头同步字段失败!";
                                                return rb;
                                            }
                                        }
                                    }
                                }

                            }
                            // One statement marks the lines of all recorded deliveries. For
                            // example, ids D1 and D2 give WHERE DOC_ID IN ('D1', 'D2').
                            if (dt.TableName == "DELIVERY_ITEM")
                            {
                                //拼写Sql然后更新
                                StringBuilder upSql = new StringBuilder();
                                StringBuilder ids = new StringBuilder();
                                upSql.Append("UPDATE DELIVERY_ITEM SET IS_SYNC = 1 WHERE DOC_ID IN (");
                                foreach (var id in docIdList)
                                {
                                    if (ids.Length > 0)
                                        ids.Append(", '" + escapeSql(id) + "'");
                                    else ids.Append("'" + escapeSql(id) + "'");
                                }
                                if (ids.Length == 0)
                                    continue;
                                upSql.Append(ids);
                                upSql.Append(")");
                                int result = db.update(upSql.ToString());
                                if (result > 0)
                                {
                                    rb.flag = "S";
                                    rb.msg = "更新出库单同步字段成功!";
                                }
                                else
                                {
                                    rb.flag = "F";
                                    rb.msg = "更新出库单行同步字段失败!";
                                    return rb;
                                }
                            }

                            // Box rows are marked by the same list. Zero changed rows is reported
                            // as a failure of the box update.
                            if (dt.TableName == "DELIVERY_BOX")             //拼写Sql然后更新
                            {
                                StringBuilder upSql = new StringBuilder();
                                StringBuilder ids = new StringBuilder();
                                upSql.Append("UPDATE DELIVERY_BOX SET IS_SYNC = 1 WHERE DOC_ID IN (");
                                foreach (var id in docIdList)
                                {
                                    if (ids.Length > 0)
                                        ids.Append(", '" + escapeSql(id) + "'");
                                    else ids.Append("'" + escapeSql(id) + "'");
                                }
                                if (ids.Length == 0)
                                    continue;
                                upSql.Append(ids);
                                upSql.Append(")");
                                int result = db.update(upSql.ToString());
                                if (result > 0)
                                {
                                    rb.flag = "S";
                                    rb.msg = "更新出库单同步字段成功!";
                                }
                                else
                                {
                                    rb.flag = "F";
                                    rb.msg = "更新出库箱号同步字段失败!";
                                    return rb;
                                }
                            }

                        }
                    }
                }


                // Returns the last flag and message set, or rb as constructed if no table matched.
                return rb;
            }
            catch (Exception ex)
            {
                // The whole exception text is shown to the user before rb carries its Message
                // back.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                rb.flag = "F";
                rb.msg = ex.Message;
                return rb;
            }
        }

        /// <summary>
        /// 更新库存转移数据是否同步上次字段
        /// </summary>
        /// <param name="uploadData">提交到数据</param>
        /// <returns></returns>
        public static ReturnBaseModel updateInvenTranIsSync(string uploadData)
        {
            // Marks inventory transfer rows as synced. This table has no child tables, so no id
            // list is collected. Each row is updated on its own when UPDATED_STAMP matches.
            ReturnBaseModel rb = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();

                // If JsonTools.IsJson reports false, nothing is updated.
                var isSucc = JsonTools.IsJson(uploadData);
                if (isSucc)
                {
                    DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(uploadData);
                    if (dataSet != null && dataSet.Tables.Count > 0)
                    {
                        foreach (DataTable dt in dataSet.Tables)
                        {
                            // Only the INVENTORY_TRANSFER table is handled; any other table in the
                            // JSON is ignored.
                            if (dt.TableName == "INVENTORY_TRANSFER")
                            {
                                if (dt != null && dt.Rows.Count > 0)
                                {

                                    foreach (DataRow row in dt.Rows)
                                    {
                                        String invenTranId = row["INVENTORY_TRANSFER_ID"].ToString();
                                        String sql1 = "SELECT UPDATED_STAMP FROM INVENTORY_TRANSFER WHERE INVENTORY_TRANSFER_ID = @invenTranId";
                                        String updateSql = "UPDATE INVENTORY_TRANSFER SET IS_SYNC = 1 WHERE INVENTORY_TRANSFER_ID = @invenTranId";
                                        Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
                                        dictionary.Add("invenTranId", invenTranId);
                                        DataRow dataRow = db.GetDataRow(sql1, dictionary);
                                        // A row edited locally after the upload has a different
                                        // stamp, is skipped, and is uploaded again on a later run.
                                        if (Convert.ToDateTime(dataRow["UPDATED_STAMP"]).CompareTo(Convert.ToDateTime(row["UPDATED_STAMP"])) == 0)
                                        {
                                            // Exactly one updated row counts as success; any other
                                            // count returns F at once.
                                            int result = db.update(updateSql, dictionary);
                                            if (result == 1)
                                            {
                                                rb.flag = "S";
                                                rb.msg = "更库存转移同步字段成功!";
                                            }
                                            else
                                            {
                                                rb.flag = "F";
                                                rb.msg = "更新库存转移同步字段失败!";
                                                return rb;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }


                // If every row was skipped, rb comes back as constructed.
                return rb;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                rb.flag = "F";
                rb.msg = ex.Message;
                return rb;
            }
        }

        /// <summary>
        /// 更新退货数据是否同步上次字段
        /// </summary>
        /// <param name="uploadData">提交到数据</param>
        /// <returns></returns>
        public static ReturnBaseModel updateReturnIsSync(string uploadData)
        {
            // Marks return data as synced: RETURN_ORDER_HEAD rows by matching LAST_UPDATED_STAMP,
            // then RETURN_ORDER_ITEM and REFUND_ORDER rows by the DOC_ID values of the marked
            // heads.
            ReturnBaseModel rb = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();

                //将需要更新的ID加入到list里面然后进行更新
                List<String> docIdList = new List<string>();

                var isSucc = JsonTools.IsJson(uploadData);
                if (isSucc)
                {
                    DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(uploadData);
                    if (dataSet != null && dataSet.Tables.Count > 0)
                    {
                        foreach (DataTable dt in dataSet.Tables)
                        {
                            // The head table must come before both child tables, because they read
                            // docIdList filled here.
                            if (dt.TableName == "RETURN_ORDER_HEAD")
                            {
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        String docId = row["DOC_ID"].ToString();
                                        String sql1 = "SELECT LAST_UPDATED_STAMP FROM RETURN_ORDER_HEAD WHERE DOC_ID = @docId";
                                        String updateSql = "UPDATE RETURN_ORDER_HEAD SET IS_SYNC = 1 WHERE DOC_ID = @docId";
                                        Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
                                        dictionary.Add("docId", docId);
                                        DataRow dataRow = db.GetDataRow(sql1, dictionary);
                                        // Return heads compare LAST_UPDATED_STAMP, like orders;
                                        // receipts and deliveries compare UPDATED_STAMP.
                                        if (Convert.ToDateTime(dataRow["LAST_UPDATED_STAMP"]).CompareTo(Convert.ToDateTime(row["LAST_UPDATED_STAMP"])) == 0)
                                        {
                                            int result = db.update(updateSql, dictionary);
                                            docIdList.Add(docId);
                                            if (result == 1)
                                            {
                                                rb.flag = "S";
                                                rb.msg = "更新退货单同步字段成功!";
                                            }
                                            else
                                            {
                                                rb.flag = "F";
                                                rb.msg = "更新退货单头同步字段失败!";
                                                return rb;
                                            }
                                        }
                                    }
                                }

                            }
                            // Lines of all marked return documents are set in one statement keyed
                            // by DOC_ID.
                            if (dt.TableName == "RETURN_ORDER_ITEM")
                            {
                                //拼写Sql然后更新
                                StringBuilder upSql = new StringBuilder();
                                StringBuilder ids = new StringBuilder();
                                upSql.Append("UPDATE RETURN_ORDER_ITEM SET IS_SYNC = 1 WHERE DOC_ID IN (");
                                foreach (var id in docIdList)
                                {
                                    if (ids.Length > 0)
                                        ids.Append(", '" + escapeSql(id) + "'");
                                    else ids.Append("'" + escapeSql(id) + "'");
                                }
                                if (ids.Length == 0)
                                    continue;
                                upSql.Append(ids);
                                upSql.Append(")");
                                int result = db.update(upSql.ToString());
                                if (result > 0)
                                {
                                    rb.flag = "S";
                                    rb.msg = "更新退货单同步字段成功!";
                                }
                                else
                                {
                                    rb.flag = "F";
                                    rb.msg = "更新退货单行同步字段失败!";
                                    return rb;
                                }
                            }

                            // REFUND_ORDER is keyed by the same DOC_ID list. A document with no
                            // refund row gives a zero count and returns F.
                            if (dt.TableName == "REFUND_ORDER")             //拼写Sql然后更新
                            {
                                StringBuilder upSql = new StringBuilder();
                                StringBuilder ids = new StringBuilder();
                                upSql.Append("UPDATE REFUND_ORDER SET IS_SYNC = 1 WHERE DOC_ID IN (");
                                foreach (var id in docIdList)
                                {
                                    if (ids.Length > 0)
                                        ids.Append(", '" + escapeSql(id) + "'");
                                    else ids.Append("'" + escapeSql(id) + "'");
                                }
                                if (ids.Length == 0)
                                    continue;
                                upSql.Append(ids);
                                upSql.Append(")");
                                int result = db.update(upSql.ToString());
                                if (result > 0)
                                {
                                    rb.flag = "S";
                                    rb.msg = "更新退货单同步字段成功!";
                                }
                                else
                                {
                                    rb.flag = "F";
                                    rb.msg = "更新退款单同步字段失败!";
                                    return rb;
                                }
                            }

                        }
                    }
                }


                return rb;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                rb.flag = "F";
                rb.msg = ex.Message;
                return rb;
            }
        }

        /// <summary>
        /// 更新出库指令数据是否同步上次字段
        /// </summary>
        /// <param name="uploadData">提交到数据</param>
        /// <returns></returns>
        public static ReturnBaseModel updateDeliCommIsSync(string uploadData)
        {
            // Marks delivery command data as synced: DELIVERY_COMMAND_HEADER rows by matching
            // UPDATED_STAMP, then DELIVERY_COMMAND_ITEM rows by DOC_ID. There is no box table and
            // no message box.
            ReturnBaseModel rb = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();

                //将需要更新的ID加入到list里面然后进行更新
                List<String> docIdList = new List<string>();

                var isSucc = JsonTools.IsJson(uploadData);
                if (isSucc)
                {
                    DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(uploadData);
                    if (dataSet != null && dataSet.Tables.Count > 0)
                    {
                        foreach (DataTable dt in dataSet.Tables)
                        {
                            // DELIVERY_COMMAND_HEADER must come before the item table for its ids
                            // to be used.
                            if (dt.TableName == "DELIVERY_COMMAND_HEADER")
                            {
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        String docId = row["DOC_ID"].ToString();
                                        String sql1 = "SELECT UPDATED_STAMP FROM DELIVERY_COMMAND_HEADER WHERE DOC_ID = @docId";
                                        String updateSql = "UPDATE DELIVERY_COMMAND_HEADER SET IS_SYNC = 1 WHERE DOC_ID = @docId";
                                        Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
                                        dictionary.Add("docId", docId);
                                        DataRow dataRow = db.GetDataRow(sql1, dictionary);
                                        // The exact-stamp comparison decides whether a header and
                                        // its lines are marked in this pass.
                                        if (Convert.ToDateTime(dataRow["UPDATED_STAMP"]).CompareTo(Convert.ToDateTime(row["UPDATED_STAMP"])) == 0)
                                        {
                                            int result = db.update(updateSql, dictionary);
                                            docIdList.Add(docId);
                                            if (result == 1)
                                            {
                                                rb.flag = "S";
                                                rb.msg = "更新出库指令同步字段成功!";
                                            }
                                            else
                                            {
                                                rb.flag = "F";
                                                rb.msg = "更新出库指令单头同步字段失败!";
                                                return rb;
                                            }
                                        }
                                    }
                                }

                            }
                            // Items are marked in one statement for all recorded headers; zero
                            // changed rows returns F.
                            if (dt.TableName == "DELIVERY_COMMAND_ITEM")
                            {
                                //拼写Sql然后更新
                                StringBuilder upSql = new StringBuilder();
                                StringBuilder ids = new StringBuilder();
                                upSql.Append("UPDATE DELIVERY_COMMAND_ITEM SET IS_SYNC = 1 WHERE DOC_ID IN (");
                                foreach (var id in docIdList)
                                {
                                    if (ids.Length > 0)
                                        ids.Append(", '" + escapeSql(id) + "'");
                                    else ids.Append("'" + escapeSql(id) + "'");
                                }
                                if (ids.Length == 0)
                                    continue;
                                upSql.Append(ids);
                                upSql.Append(")");
                                int result = db.update(upSql.ToString());
                                if (result > 0)
                                {
                                    rb.flag = "S";
                                    rb.msg = "更新出库指令同步字段成功!";
                                }
                                else
                                {
                                    rb.flag = "F";
                                    rb.msg = "更新出库指令单头同步字段失败!";
                                    return rb;
                                }
                            }
                        }
                    }
                }
                // Returns the last flag and message, or rb as constructed.
                return rb;
            }
            catch (Exception ex)
            {
                rb.flag = "F";
                rb.msg = ex.Message;
                return rb;
            }
        }

        /// <summary>
        /// 更新入库指令数据是否同步上次字段
        /// </summary>
        /// <param name="uploadData">提交到数据</param>
        /// <returns></returns>
        public static ReturnBaseModel updateReceiCommIsSync(string uploadData)
        {
            // Marks receive command data as synced: RECEIVE_COMMAND_HEADER rows by matching
            // UPDATED_STAMP, then RECEIVE_COMMAND_ITEM and RECEIVE_COMMAND_BOX rows by DOC_ID.
            // Exceptions come back only through rb.
            ReturnBaseModel rb = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();

                //将需要更新的ID加入到list里面然后进行更新
                List<String> docIdList = new List<string>();

                var isSucc = JsonTools.IsJson(uploadData);
                if (isSucc)
                {
                    DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(uploadData);
                    if (dataSet != null && dataSet.Tables.Count > 0)
                    {
                        foreach (DataTable dt in dataSet.Tables)
                        {
                            // The header table must come before both child tables in the JSON.
                            if (dt.TableName == "RECEIVE_COMMAND_HEADER")
                            {
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        String docId = row["DOC_ID"].ToString();
                                        String sql1 = "SELECT UPDATED_STAMP FROM RECEIVE_COMMAND_HEADER WHERE DOC_ID = @docId";
                                        String updateSql = "UPDATE RECEIVE_COMMAND_HEADER SET IS_SYNC = 1 WHERE DOC_ID = @docId";
                                        Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
                                        dictionary.Add("docId", docId);
                                        DataRow dataRow = db.GetDataRow(sql1, dictionary);
                                        // Only headers whose stored stamp equals the uploaded one
                                        // are recorded for the child updates.
                                        if (Convert.ToDateTime(dataRow["UPDATED_STAMP"]).CompareTo(Convert.ToDateTime(row["UPDATED_STAMP"])) == 0)
                                        {
                                            int result = db.update(updateSql, dictionary);
                                            docIdList.Add(docId);
                                            if (result == 1)
                                            {
                                                rb.flag = "S";
                                                rb.msg = "更新入库指令同步字段成功!";
                                            }
                                            else
                                            {
                                                rb.flag = "F";
                                                rb.msg = "更新入库指令单头同步字段失败!";
                                                return rb;
                                            }
                                        }
                                    }
                                }

                            }
                            // One statement marks the lines of all recorded headers.
                            if (dt.TableName == "RECEIVE_COMMAND_ITEM")
                            {
                                //拼写Sql然后更新
                                StringBuilder upSql = new StringBuilder();
                                StringBuilder ids = new StringBuilder();
                                upSql.Append("UPDATE RECEIVE_COMMAND_ITEM SET IS_SYNC = 1 WHERE DOC_ID IN (");
                                foreach (var id in docIdList)
                                {
                                    if (ids.Length > 0)
                                        ids.Append(", '" + escapeSql(id) + "'");
                                    else ids.Append("'" + escapeSql(id) + "'");
                                }
                                if (ids.Length == 0)
                                    continue;
                                upSql.Append(ids);
                                upSql.Append(")");
                                int result = db.update(upSql.ToString());
                                if (result > 0)
                                {
                                    rb.flag = "S";
                                    rb.msg = "更新入库指令同步字段成功!";
                                }
                                else
                                {
                                    rb.flag = "F";
                                    rb.msg = "更新入库指令单行同步字段失败!";
                                    return rb;
                                }
                            }

                            // Boxes use the same list; zero changed rows returns F with the box
                            // failure message.
                            if (dt.TableName == "RECEIVE_COMMAND_BOX")             //拼写Sql然后更新
                            {
                                StringBuilder upSql = new StringBuilder();
                                StringBuilder ids = new StringBuilder();
                                upSql.Append("UPDATE RECEIVE_COMMAND_BOX SET IS_SYNC = 1 WHERE DOC_ID IN (");
                                foreach (var id in docIdList)
                                {
                                    if (ids.Length > 0)
                                        ids.Append(", '" + escapeSql(id) + "'");
                                    else ids.Append("'" + escapeSql(id) + "'");
                                }
                                if (ids.Length == 0)
                                    continue;
                                upSql.Append(ids);
                                upSql.Append(")");
                                int result = db.update(upSql.ToString());
                                if (result > 0)
                                {
                                    rb.flag = "S";
                                    rb.msg = "更新出库指令同步字段成功!";
                                }
                                else
                                {
                                    rb.flag = "F";
                                    rb.msg = "更新入库指令箱号同步字段失败!";
                                    return rb;
                                }
                            }
                        }
                    }
                }
                // Returns the last flag and message set, or rb as constructed.
                return rb;
            }
            catch (Exception ex)
            {
                rb.flag = "F";
                rb.msg = ex.Message;
                return rb;
            }
        }
        #endregion


        #region DataSet转JSON
        /// <summary>
        /// 将Dataset转化成为Json
        /// </summary>
        /// <param name="dataSet">dataSet(订单信息订单行信息订单支付信息)</param>
        /// <returns></returns>
        public static string datasetToJson(DataSet dataSet)
        {
            // Newtonsoft writes a DataSet as one JSON object keyed by table name, each key holding
            // an array of row objects, e.g. {"ORDER_HEADER":[{"ORDER_ID":"H1",...}]}. The update
            // methods read this same shape back with DeserializeObject<DataSet>.
            return JsonConvert.SerializeObject(dataSet);
        }
        #endregion

        #region 将下载下来的数据插入POS
        /// <summary>
        /// 更新POS商品信息
        /// </summary>
        /// <param name="ds"></param>
        public static ReturnBaseModel insertProductData(DataSet ds)
        {
            // Applies downloaded product master data to four tables: PRODUCT, PRODUCT_ASSOC,
            // PRODUCT_CATEGORY and CATEGORY_PRODUCT_REF. Each incoming row is mapped onto a model,
            // then the local row with the same key is updated, or a new row is inserted when none
            // exists. The first failed row returns F. Rows written by earlier iterations are not
            // undone here.
            ReturnBaseModel result = new ReturnBaseModel();
            try
            {
                 DataBase db = new DataBase();

                // A null or empty DataSet skips all work and still returns the success message,
                // with the flag as constructed.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataTable item in ds.Tables)
                    {
                        #region 商品
                        if (item.TableName == "PRODUCT")
                        {
                            // All local product ids are loaded once per PRODUCT table, so
                            // existence is checked in memory instead of with one query per row.
                            // The match is an ordinal, case-sensitive string comparison.
                            string sqlSearch = "SELECT PRODUCT_ID FROM PRODUCT";
                            DataTable dt = db.GetDataTable(sqlSearch);
                            List<string> ls = new List<string>();
                            // An empty local table leaves ls empty, so every incoming product
                            // takes the insert path.
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                    ls.Add(dr["PRODUCT_ID"].ToString());
                            }
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 商品参数
                                    SyncProductModel info = new SyncProductModel();
                                    // Text fields take the cell's ToString value, so a DBNull cell
                                    // becomes an empty string. A column name missing from the
                                    // incoming table makes the DataRow indexer throw, which ends
                                    // in the catch.
                                    info.PRODUCT_ID = dr["productId"].ToString()==null?"":dr["productId"].ToString();
                                    info.PRODUCT_BARCODE = dr["productBarCode"].ToString() == null ? "" : dr["productBarCode"].ToString();
                                    info.IS_OVER_SALE = dr["isOverSale"].ToString() == null ? "" : dr["isOverSale"].ToString();
                                    info.PRODUCT_NAME = dr["productName"].ToString() == null ? "" : dr["productName"].ToString();
                                    info.PRODUCT_TYPE_ID = dr["productTypeId"].ToString() == null ? "" : dr["productTypeId"].ToString();
                                    info.REQUIRE_INVENTORY = dr["requireInventory"].ToString() == null ? "" : dr["requireInventory"].ToString();
                                    // Convert.ToDecimal throws on DBNull or on text that is not a
                                    // number, and that fails the whole download.
                                    info.SALE_PRICE = Convert.ToDecimal(dr["productPrice"]);
                                    info.SALE_UNIT = dr["saleUnit"].ToString() == null ? "" : dr["saleUnit"].ToString();
                                    #region 设置时间
                                    // Incoming stamps are milliseconds since 1970-01-01 UTC;
                                    // Convert.ToInt64 throws on DBNull.
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["lastUpdatedStamp"]);//修改时间
                                    // ToLocalTime treats this DateTime of unspecified kind as UTC
                                    // and shifts it to the machine's zone, so adding milliseconds
                                    // gives a local time. For example, on a UTC+8 machine 86400000
                                    // ms becomes 1970-01-02 08:00.
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // The cell is passed as object, so the LINQ Contains overload
                                    // compares it with object equality. A string cell matches an
                                    // equal stored id; a cell of another type, such as a number,
                                    // never matches and that row takes the insert path.
                                    if(ls.Contains(dr["productId"]))
                                    {
                                        // The update's WHERE condition goes to DataUpdate as text,
                                        // with the key escaped.
                                        string sql1 = "PRODUCT_ID = '" + escapeSql(dr["productId"].ToString()) + "'";
                                        // DataUpdate receives the model, the table name and the
                                        // condition; upsql is passed by reference. Its boolean
                                        // return alone decides whether this row counts as written.
                                        bool bStatus = DbBLL.DataUpdate<SyncProductModel>(info, ref  upsql, "PRODUCT", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载商品数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        // DataConvert fills sql and param with an insert for the
                                        // model. The row counts as written only when updateData
                                        // reports exactly one affected row.
                                        bool bStatus = DbBLL.DataConvert<SyncProductModel>(info, ref sql, ref param, "PRODUCT");
                                        // Any count other than 1 returns F right away, and later
                                        // rows are not processed.
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载商品数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                        #region 商品关联关系
                        if (item.TableName == "PRODUCT_ASSOC")
                        {
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    // This table's key is a pair, so a single-id list cannot be
                                    // used. A per-row SELECT on PRODUCT_ID and PRODUCT_ID_TO
                                    // decides between update and insert.
                                    string stdrSql = "SELECT * FROM PRODUCT_ASSOC WHERE PRODUCT_ID ='" + escapeSql(dr["productId"].ToString()) + "' AND PRODUCT_ID_TO = '" + escapeSql(dr["productIdTo"].ToString()) + "'";
                                    // A non-null row means the pair already exists locally, and
                                    // the update path is taken.
                                    DataRow stdr = db.GetDataRow(stdrSql);
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    ProductAssocModel info = new ProductAssocModel();
                                    info.PRODUCT_ID = dr["productId"].ToString();
                                    info.PRODUCT_ASSOC_TYPE_ID = dr["productAssocTypeId"].ToString();
                                    info.PRODUCT_ID_TO = dr["productIdTo"].ToString();
                                    info.QUANTITY = Convert.ToDecimal(dr["quantity"].ToString());
                                    // SCRAP_FACTOR and SEQUENCE_NUM go through Convert.ToInt32 on
                                    // text, so a value such as 1.0 throws FormatException and ends
                                    // the download.
                                    info.SCRAP_FACTOR = Convert.ToInt32(dr["scrapFactor"].ToString());
                                    info.SEQUENCE_NUM = Convert.ToInt32(dr["sequenceNum"].ToString());
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["lastUpdatedStamp"]);//修改时间
                                    // fromDate uses the same epoch-millisecond encoding and local
                                    // base as the created and updated stamps.
                                    long fDate = Convert.ToInt64(dr["fromDate"]);
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP= startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    info.FROM_DATE = startTime.AddMilliseconds(fDate);
                                    #endregion
                                    // The update condition repeats the two-column key used in the
                                    // lookup, both parts escaped.
                                    if(stdr!=null)
                                    {
                                        string sql1 = "PRODUCT_ID = '" + escapeSql(dr["productId"].ToString()) + "' AND PRODUCT_ID_TO = '" + escapeSql(dr["productIdTo"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<ProductAssocModel>(info, ref  upsql, "PRODUCT_ASSOC", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载商品关联关系数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<ProductAssocModel>(info, ref sql, ref param, "PRODUCT_ASSOC");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载商品关联关系数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                        #region 商品分类
                        if (item.TableName == "PRODUCT_CATEGORY")
                        {
                            // Category ids are preloaded the same way as product ids. Category
                            // rows carry no timestamps, so only name, type and id are mapped.
                            string sqlSearch = "SELECT PRODUCT_CATEGORY_ID FROM PRODUCT_CATEGORY";
                            DataTable dt = db.GetDataTable(sqlSearch);
                            List<string> ls = new List<string>();
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                    ls.Add(dr["PRODUCT_CATEGORY_ID"].ToString());
                            }
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    // Only three fields are mapped. Any other incoming column is
                                    // ignored.
                                    ProductCategoryModel info = new ProductCategoryModel();
                                    info.CATEGORY_NAME = dr["categoryName"].ToString();
                                    info.CATEGORY_TYPE = dr["categoryType"].ToString();
                                    info.PRODUCT_CATEGORY_ID = dr["productCategoryId"].ToString();
                                    // Same object-equality check as for products: a string id
                                    // already stored locally leads to an update.
                                    if (ls.Contains(dr["productCategoryId"]))
                                    {
                                        string sql1 = "PRODUCT_CATEGORY_ID = '" + escapeSql(dr["productCategoryId"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<ProductCategoryModel>(info, ref  upsql, "PRODUCT_CATEGORY", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载商品分类数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<ProductCategoryModel>(info, ref sql, ref param, "PRODUCT_CATEGORY");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载商品分类数据出错!";
                                            return result;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region 商品分类关系
                        if (item.TableName == "CATEGORY_PRODUCT_REF")
                        {
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    // Existence is checked on the pair PRODUCT_ID and
                                    // PRODUCT_CATEGORY_ID, one query per incoming row.
                                    string stdrSql = "SELECT * FROM CATEGORY_PRODUCT_REF WHERE PRODUCT_ID ='" + escapeSql(dr["productId"].ToString()) + "' AND PRODUCT_CATEGORY_ID = '" + escapeSql(dr["productCategoryId"].ToString()) + "'";
                                    DataRow stdr = db.GetDataRow(stdrSql);
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    ProductCategoryRef info = new ProductCategoryRef();
                                    info.PRODUCT_ID = dr["productId"].ToString();
                                    info.PRODUCT_CATEGORY_ID = dr["productCategoryId"].ToString();
                                    // sequenceNum is converted straight from the cell object;
                                    // DBNull throws and ends the download.
                                    info.PRODUCT_SEQUENCE = Convert.ToInt32(dr["sequenceNum"]);
                                    if(stdr!=null)
                                    {
                                        string sql1 = "PRODUCT_ID = '" + escapeSql(dr["productId"].ToString()) + "' AND PRODUCT_CATEGORY_ID = '" + escapeSql(dr["productCategoryId"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<ProductCategoryRef>(info, ref  upsql, "CATEGORY_PRODUCT_REF", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载商品分类关系数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<ProductCategoryRef>(info, ref sql, ref param, "CATEGORY_PRODUCT_REF");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载商品分类关系数据出错!";
                                            return result;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                result.flag = "F";
                // This catch stores ex.ToString(), stack trace included, in msg; the other insert
                // methods store only ex.Message.
                result.msg = ex.ToString();
                return result;
            }
            // Reached after every table. msg is set to success, while flag keeps the value from
            // the last row, or its initial value if there were no rows.
            result.msg = "下载商品主数据成功!";
            return result;
        }

        /// <summary>
        /// 更新POS门店仓库信息
        /// </summary>
        /// <param name="ds"></param>
        public static ReturnBaseModel insertStoreSetting(DataSet ds)
        {
            // Applies downloaded store and facility data for people, store payment settings,
            // stores, store roles, store-facility links and facilities. It uses the same pattern:
            // map each row, update on a key match, insert otherwise, and return F at the first
            // failure.
            ReturnBaseModel result = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();

                if (ds != null && ds.Tables.Count > 0)
                {
                    // Tables are visited by index in DataSet order. Each name branch is
                    // independent, so the order of tables does not change the result.
                    for(int i=0;i<ds.Tables.Count;i++)
                    {
                        #region 人员信息
                        if (ds.Tables[i].TableName == "PARTY")
                        {
                            // Party ids are loaded once for the in-memory existence check.
                            string sqlSearch = "SELECT PARTY_ID FROM PARTY";
                            DataTable dt = db.GetDataTable(sqlSearch);
                            List<string> ls = new List<string>();
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                    ls.Add(dr["PARTY_ID"].ToString());
                            }
                            if (ds.Tables[i] != null && ds.Tables[i].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables[i].Rows)
                                {
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 人员参数
                                    SyncParty info = new SyncParty();
                                    // Fields are copied as text; a DBNull cell becomes an empty
                                    // string through ToString.
                                    info.CURRENT_PASSWORD = dr["currentPassword"].ToString();
                                    info.ENABLED = dr["enabled"] != null ? dr["enabled"].ToString() : "";
                                    info.PARTY_ID = dr["partyId"].ToString();
                                    info.PARTY_TYPE_ID = dr["partyTypeId"].ToString();
                                    info.USER_LOGIN_ID = dr["userLoginId"].ToString();
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["lastUpdatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // A string partyId already stored locally sends the row to
                                    // DataUpdate; anything else is inserted.
                                    if (ls.Contains(dr["partyId"]))
                                    {
                                        string sql1 = "PARTY_ID = '" + escapeSql(dr["partyId"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<SyncParty>(info, ref  upsql, "PARTY", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载人员数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<SyncParty>(info, ref sql, ref param, "PARTY");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载人员数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                        #region 店铺支付配置
                        if (ds.Tables[i].TableName == "PRODUCT_STORE_PAYMMENT_SETTING")
                        {
                            if (ds.Tables[i] != null && ds.Tables[i].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables[i].Rows)
                                {
                                    // A payment setting is identified by store id plus payment
                                    // method type, with one lookup query per row.
                                    string stdrSql = "SELECT * FROM PRODUCT_STORE_PAYMMENT_SETTING WHERE PRODUCT_STORE_ID ='" + escapeSql(dr["productStoreId"].ToString()) + "' AND PAYMENT_METHOD_TYPE_ID = '" + escapeSql(dr["paymentMethodTypeId"].ToString()) + "'";
                                    DataRow stdr = db.GetDataRow(stdrSql);
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 支付配置参数
                                    SyncStorePay info = new SyncStorePay();
                                    info.PRODUCT_STORE_ID = dr["productStoreId"].ToString();
                                    info.PAYMENT_METHOD_TYPE_ID= dr["paymentMethodTypeId"].ToString();
                                    info.PAYMENT_SERVICE_TYPE_ENUM_ID = dr["paymentServiceTypeEnumId"].ToString();
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["lastUpdatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // An existing pair is updated under a condition on the same
                                    // two escaped columns.
                                    if(stdr!=null)
                                    {
                                        string sql1 = "PRODUCT_STORE_ID = '" + escapeSql(dr["productStoreId"].ToString()) + "' AND PAYMENT_METHOD_TYPE_ID = '" + escapeSql(dr["paymentMethodTypeId"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<SyncStorePay>(info, ref  upsql, "PRODUCT_STORE_PAYMMENT_SETTING", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载店铺支付数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<SyncStorePay>(info, ref sql, ref param, "PRODUCT_STORE_PAYMMENT_SETTING");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载店铺支付数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                        #region 店铺配置
                        if (ds.Tables[i].TableName == "PRODUCT_STORE")
                        {
                            // Store ids are preloaded so each incoming store is checked in memory.
                            string sqlSearch = "SELECT PRODUCT_STORE_ID FROM PRODUCT_STORE";
                            DataTable dt = db.GetDataTable(sqlSearch);
                            List<string> ls = new List<string>();
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                    ls.Add(dr["PRODUCT_STORE_ID"].ToString());
                            }
                            if (ds.Tables[i] != null && ds.Tables[i].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables[i].Rows)
                                {
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 店铺参数
                                    SyncStoreModel info = new SyncStoreModel();
                                    // ADDRESS is always written as an empty string, whatever the
                                    // incoming data holds.
                                    info.ADDRESS = "";
                                    info.OWNER_PARTY_ID =dr["ownerPartyId"].ToString();
                                    info.PRODUCT_STORE_ID=dr["productStoreId"].ToString();
                                    info.STORE_NAME=dr["storeName"].ToString();
                                    info.STORE_STATUS_ID = dr["storeStatusId"].ToString();
                                    info.TELEPHONE = dr["telephone"].ToString();
                                    info.IS_PEELING= dr["isPeeling"].ToString();
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    // Stores read their modified time from a column named
                                    // updatedStamp, not lastUpdatedStamp. The incoming table must
                                    // use that spelling, or the indexer throws.
                                    long updateTime = Convert.ToInt64(dr["updatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // The existence check uses the same object-equality lookup as
                                    // the other preloaded tables.
                                    if (ls.Contains(dr["productStoreId"]))
                                    {
                                        string sql1 = "PRODUCT_STORE_ID = '" + escapeSql(dr["productStoreId"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<SyncStoreModel>(info, ref  upsql, "PRODUCT_STORE", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载门店数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<SyncStoreModel>(info, ref sql, ref param, "PRODUCT_STORE");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载门店数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                        #region 店铺与人员角色关系表
                        if (ds.Tables[i].TableName == "PRODUCT_STORE_ROLE")
                        {
                            if (ds.Tables[i] != null && ds.Tables[i].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables[i].Rows)
                                {
                                    // The lookup uses PARTY_ID and ROLE_TYPE_ID only. The same
                                    // party and role under two different stores therefore map to
                                    // one local row, and the second store's row updates it.
                                    string stdrSql = "SELECT * FROM PRODUCT_STORE_ROLE WHERE PARTY_ID ='" + escapeSql(dr["partyId"].ToString()) + "' AND ROLE_TYPE_ID = '" + escapeSql(dr["roleTypeId"].ToString()) + "'";
                                    DataRow stdr = db.GetDataRow(stdrSql);
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 人员角色参数
                                    SyncProductStoreRole info = new SyncProductStoreRole();
                                    info.PARTY_ID=dr["partyId"].ToString();
                                    // PRODUCT_STORE_ID is stored as a field but is not part of the
                                    // lookup key above.
                                    info.PRODUCT_STORE_ID=dr["productStoreId"].ToString();
                                    info.ROLE_TYPE_ID=dr["roleTypeId"].ToString();
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["lastUpdatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // The update condition matches the lookup: PARTY_ID and
                                    // ROLE_TYPE_ID, both escaped.
                                    if (stdr != null)
                                    {
                                        string sql1 = "PARTY_ID = '" + escapeSql(dr["partyId"].ToString()) + "' AND ROLE_TYPE_ID = '" + escapeSql(dr["roleTypeId"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<SyncProductStoreRole>(info, ref  upsql, "PRODUCT_STORE_ROLE", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载店铺人员角色数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<SyncProductStoreRole>(info, ref sql, ref param, "PRODUCT_STORE_ROLE");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载店铺人员角色数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                        #region 店铺与仓库关系
                        if (ds.Tables[i].TableName == "PRODUCT_STORE_FACILITY")
                        {
                            if (ds.Tables[i] != null && ds.Tables[i].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables[i].Rows)
                                {
                                    // A store-facility link is identified by store id plus
                                    // facility id, with one lookup per row.
                                    string stdrSql = "SELECT * FROM PRODUCT_STORE_FACILITY WHERE PRODUCT_STORE_ID ='" + escapeSql(dr["productStoreId"].ToString()) + "' AND FACILITY_ID = '" + escapeSql(dr["facilityId"].ToString()) + "'";
                                    DataRow stdr = db.GetDataRow(stdrSql);
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 店铺仓库参数
                                    SyncStoreFacility info = new SyncStoreFacility();
                                    info.FACILITY_ID = dr["facilityId"].ToString();
                                    // FACILITY_SECQUENCE_ID is always written as an empty string.
                                    info.FACILITY_SECQUENCE_ID = "";
                                    info.PRODUCT_STORE_ID = dr["productStoreId"].ToString();
                                    // The sequence number is kept as a decimal parsed from text,
                                    // so fractional values are accepted here.
                                    info.SEQUENCE_NUM = Convert.ToDecimal(dr["sequenceNum"].ToString());
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["updatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    if(stdr!=null)
                                    {
                                        string sql1 = "PRODUCT_STORE_ID = '" + escapeSql(dr["productStoreId"].ToString()) + "' AND FACILITY_ID = '" + escapeSql(dr["facilityId"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<SyncStoreFacility>(info, ref  upsql, "PRODUCT_STORE_FACILITY", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载店铺与仓库关系数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<SyncStoreFacility>(info, ref sql, ref param, "PRODUCT_STORE_FACILITY");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载店铺与仓库关系数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                        #region 门店仓库
                        if (ds.Tables[i].TableName == "FACILITY")
                        {
                            // Facility ids are preloaded for the in-memory existence check.
                            string sqlSearch = "SELECT FACILITY_ID FROM FACILITY";
                            DataTable dt = db.GetDataTable(sqlSearch);
                            List<string> ls = new List<string>();
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                    ls.Add(dr["FACILITY_ID"].ToString());
                            }
                            if (ds.Tables[i] != null && ds.Tables[i].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables[i].Rows)
                                {
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 仓库参数
                                    SyncFacilityModel info = new SyncFacilityModel();
                                    info.FACILITY_ID = dr["facilityId"].ToString();
                                    info.FACILITY_NAME = dr["facilityName"].ToString();
                                    info.FACILITY_TYPE_ID = dr["facilityTypeId"].ToString();
                                    info.OWNER_PARTY_ID = dr["ownerPartyId"].ToString();
                                    // Both the owner party and the owner store come from the
                                    // incoming row as text.
                                    info.OWNER_STORE_ID = dr["ownerStoreId"].ToString();
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["updatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    if (ls.Contains(dr["facilityId"]))
                                    {
                                        string sql1 = "FACILITY_ID = '" + escapeSql(dr["facilityId"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<SyncFacilityModel>(info, ref  upsql, "FACILITY", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载门店仓库数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<SyncFacilityModel>(info, ref sql, ref param, "FACILITY");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载门店仓库数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                    }
                   
                }
            }
            catch (Exception ex)
            {
                result.flag = "F";
                result.msg = ex.Message;
                return result;
            }
            // Reached after every table; msg is set to success and flag keeps the last row's
            // value.
            result.msg = "下载门店仓库数据成功！";
            return result;
        }

        /// <summary>
        /// 更新POS菜单信息
        /// </summary>
        /// <param name="ds"></param>
        public static ReturnBaseModel insertMenuData(DataSet ds)
        {
            // Applies downloaded POS menus, fixed store tare records and menu-role links, using
            // the same update-or-insert pattern. Here DataConvert builds the insert SQL before the
            // existence check, and that SQL is used only on the insert path.
            ReturnBaseModel result = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataTable item in ds.Tables)
                    {
                        #region POS菜单
                        if (item.TableName == "MENU_POS")
                        {
                            // Menu ids are preloaded so each incoming menu is checked in memory.
                            string sqlSearch = "SELECT MENU_ID FROM MENU_POS";
                            DataTable dt = db.GetDataTable(sqlSearch);
                            List<string> ls = new List<string>();
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                    ls.Add(dr["MENU_ID"].ToString());
                            }
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 菜单参数
                                    SyncMenuPos info = new SyncMenuPos();
                                    info.MENU_ID = dr["menuId"].ToString()==null?"":dr["menuId"].ToString();
                                    info.MENU_CLASS = dr["menuClass"].ToString();
                                    info.MENU_DLL = dr["menuDll"].ToString();
                                    // Level and sort order go through Convert.ToInt32 on the cell,
                                    // so DBNull or non-numeric text throws and ends the download.
                                    info.MENU_LEVEL = Convert.ToInt32(dr["menuLevel"]);
                                    info.MENU_METHOD = dr["menuMethod"].ToString();
                                    info.MENU_NAME = dr["menuName"].ToString();
                                    info.MENU_PIC = dr["menuPic"].ToString();
                                    info.MENU_SHORTCUTS = dr["menuShortcuts"].ToString();
                                    info.MENU_SORT = Convert.ToInt32(dr["menuSort"]);
                                    info.PARENT_MENU_ID = dr["parentMenuId"].ToString();
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["lastUpdatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // The insert SQL and parameters are built for every row, but
                                    // only the else branch below executes them.
                                    bool bStatus = DbBLL.DataConvert<SyncMenuPos>(info, ref sql, ref param, "MENU_POS");
                                    // bStatus is overwritten by DataUpdate on the update path, so
                                    // only DataUpdate's result counts there.
                                    if (ls.Contains(dr["menuId"]))
                                    {
                                        string sql1 = "MENU_ID = '" + escapeSql(dr["menuId"].ToString()) + "'";
                                        bStatus = DbBLL.DataUpdate<SyncMenuPos>(info, ref  upsql, "MENU_POS", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载菜单数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载菜单数据出错!";
                                            return result;
                                        }
                                    }
                                    
                                }
                            }
                        }
                        #endregion
                        #region 门店固定母容器
                        if (item.TableName == "PRODUCT_STORE_TARE")
                        {
                            // Tare records are keyed on PRODUCT_ID alone, so one product has at
                            // most one local tare row, whatever its store id.
                            string sqlSearch = "SELECT PRODUCT_ID FROM PRODUCT_STORE_TARE";
                            DataTable dt = db.GetDataTable(sqlSearch);
                            List<string> ls = new List<string>();
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                    ls.Add(dr["PRODUCT_ID"].ToString());
                            }
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 皮重参数
                                    SyncTareModel info = new SyncTareModel();
                                    info.PRODUCT_ID = dr["productId"].ToString();
                                    info.PRODUCT_STORE_ID = dr["productStoreId"].ToString();
                                    // Quantity is parsed from its text form with
                                    // Convert.ToDecimal.
                                    info.QUANTITY = Convert.ToDecimal(dr["quantity"].ToString());
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["updatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    bool bStatus = DbBLL.DataConvert<SyncTareModel>(info, ref sql, ref param, "PRODUCT_STORE_TARE");
                                    if (ls.Contains(dr["productId"]))
                                    {
                                        string sql1 = "PRODUCT_ID = '" + escapeSql(dr["productId"].ToString()) + "'";
                                        bStatus = DbBLL.DataUpdate<SyncTareModel>(info, ref  upsql, "PRODUCT_STORE_TARE", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载门店固定皮重数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载门店固定皮重数据出错!";
                                            return result;
                                        }
                                    }
                                    
                                }
                            }
                        }
                        #endregion
                        #region 菜单角色关联表
                        if (item.TableName == "MENU_ROLE")
                        {
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    // A menu-role link is identified by menu id plus role type,
                                    // with one lookup query per row.
                                    string stdrSql = "SELECT * FROM MENU_ROLE WHERE MENU_ID ='" + escapeSql(dr["menuId"].ToString()) + "' AND ROLE_TYPE_ID = '" + escapeSql(dr["roleTypeId"].ToString()) + "'";
                                    DataRow stdr = db.GetDataRow(stdrSql);
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 菜单角色参数
                                    SyncMenuRole info = new SyncMenuRole();
                                    // The incoming column is read under the name isVsible, exactly
                                    // as written here.
                                    info.IS_VISBLE = dr["isVsible"].ToString();
                                    info.MENU_ID=dr["menuId"].ToString();
                                    info.ROLE_TYPE_ID=dr["roleTypeId"].ToString();
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["lastUpdatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // As for menus, the insert SQL is prepared before the
                                    // existence check and used only when no local row exists.
                                    bool bStatus = DbBLL.DataConvert<SyncMenuRole>(info, ref sql, ref param, "MENU_ROLE");
                                    if (stdr != null)
                                    {
                                        string sql1 = "MENU_ID = '" + escapeSql(dr["menuId"].ToString()) + "' AND ROLE_TYPE_ID = '" + escapeSql(dr["roleTypeId"].ToString()) + "'";
                                        bStatus = DbBLL.DataUpdate<SyncMenuRole>(info, ref  upsql, "MENU_ROLE", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载菜单人员关系数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载菜单人员关系数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                result.flag = "F";
                result.msg = ex.Message;
                return result;
            }
            // Reached after all tables: msg is set to success and flag keeps the last row's value.
            result.msg = "下载pos菜单主数据成功！";
            return result;
        }
        /// <summary>
        /// 更新门店相关数据
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static ReturnBaseModel insertStoreData(DataSet ds)
        {
            // Applies only PRODUCT_STORE_TARE rows, with the same mapping and update-or-insert
            // logic as the tare branch of insertMenuData.
            ReturnBaseModel result = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataTable item in ds.Tables)
                    {
                        #region 门店固定母容器
                        // Any table with another name in the DataSet is ignored.
                        if (item.TableName == "PRODUCT_STORE_TARE")
                        {
                            string sqlSearch = "SELECT PRODUCT_ID FROM PRODUCT_STORE_TARE";
                            DataTable dt = db.GetDataTable(sqlSearch);
                            List<string> ls = new List<string>();
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                    ls.Add(dr["PRODUCT_ID"].ToString());
                            }
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 皮重参数
                                    SyncTareModel info = new SyncTareModel();
                                    info.PRODUCT_ID = dr["productId"].ToString();
                                    info.PRODUCT_STORE_ID = dr["productStoreId"].ToString();
                                    info.QUANTITY = Convert.ToDecimal(dr["quantity"].ToString());
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["createdStamp"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["updatedStamp"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // The insert SQL is built up front and executed only when the
                                    // product id is not already stored.
                                    bool bStatus = DbBLL.DataConvert<SyncTareModel>(info, ref sql, ref param, "PRODUCT_STORE_TARE");
                                    if (ls.Contains(dr["productId"]))
                                    {
                                        string sql1 = "PRODUCT_ID = '" + escapeSql(dr["productId"].ToString()) + "'";
                                        bStatus = DbBLL.DataUpdate<SyncTareModel>(info, ref  upsql, "PRODUCT_STORE_TARE", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载门店固定皮重数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载门店固定皮重数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                result.flag = "F";
                result.msg = ex.Message;
                return result;
            }
            // Unlike the other insert methods, no success message is set. The caller gets the last
            // row's flag and an unset msg.
            return result;
            
        }

        /// <summary>
        /// 下载出库指令相关数据插入数据库
        /// </summary>
        public static ReturnBaseModel insertDeliCommData(DataSet ds)
        {
            // Applies downloaded delivery command headers and items. The incoming columns are
            // named with a lowercase first letter followed by the upper-case database name, such
            // as dOC_ID. Headers are matched by DOC_ID in memory; items are matched by DOC_ID plus
            // LINE_NO through a per-row query.
            ReturnBaseModel result = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataTable item in ds.Tables)
                    {
                        #region 出库指令头
                        if (item.TableName == "DELIVERY_COMMAND_HEADER")
                        {
                            // Header ids are preloaded once per header table.
                            string sqlSearch = "SELECT DOC_ID FROM DELIVERY_COMMAND_HEADER";
                            DataTable dt = db.GetDataTable(sqlSearch);
                            List<string> ls = new List<string>();
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                    ls.Add(dr["DOC_ID"].ToString());
                            }
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 出库指令头参数
                                    SyncDeliCommHeader info = new SyncDeliCommHeader();
                                    // Amount and print count are parsed from their text form;
                                    // DBNull becomes empty text, and Convert.ToDecimal throws on
                                    // it.
                                    info.AMOUNT = Convert.ToDecimal(dr["aMOUNT"].ToString());
                                    info.DOC_ID = dr["dOC_ID"].ToString();
                                    info.DOC_STATUS = dr["dOC_STATUS"].ToString();
                                    // IS_SYNC is taken from the incoming row as it stands, not set
                                    // locally.
                                    info.IS_SYNC = dr["iS_SYNC"].ToString();
                                    info.MOVEMENT_TYPE_ID = dr["mOVEMENT_TYPE_ID"].ToString();
                                    info.PRINT_NUM = Convert.ToDecimal(dr["pRINT_NUM"].ToString());
                                    info.PRODUCT_STORE_ID = dr["pRODUCT_STORE_ID"].ToString();
                                    info.PRODUCT_STORE_ID_TO = dr["pRODUCT_STORE_ID_TO"].ToString();
                                    info.STATUS = dr["sTATUS"].ToString();
                                    info.UPDATE_USER_ID = dr["uPDATE_USER_ID"].ToString();
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["cREATED_STAMP"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["uPDATED_STAMP"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // The header id cell is compared with object equality, so only
                                    // a string cell can match a stored id.
                                    if(ls.Contains(dr["dOC_ID"]))
                                    {
                                        string sql1 = "DOC_ID = '" + escapeSql(dr["dOC_ID"].ToString()) + "'";
                                        bool bStatus = DbBLL.DataUpdate<SyncDeliCommHeader>(info, ref  upsql, "DELIVERY_COMMAND_HEADER", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载出库指令数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<SyncDeliCommHeader>(info, ref sql, ref param, "DELIVERY_COMMAND_HEADER");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载出库指令数据出错!";
                                            return result;
                                        }
                                    }
                                    
                                }
                            }
                        }
                        #endregion
                        #region 出库指令行
                        if (item.TableName == "DELIVERY_COMMAND_ITEM")
                        {
                            if (item != null && item.Rows.Count > 0)
                            {
                                foreach (DataRow dr in item.Rows)
                                {
                                    // The line number is written into the lookup as a quoted
                                    // literal of its text form.
                                    string stdrSql = "SELECT * FROM DELIVERY_COMMAND_ITEM WHERE DOC_ID ='" + escapeSql(dr["dOC_ID"].ToString()) + "' AND LINE_NO = '" + escapeSql(dr["lINE_NO"].ToString()) + "'";
                                    DataRow stdr = db.GetDataRow(stdrSql);
                                    string sql = null;
                                    string upsql = null;
                                    SqlParameter[] param = new SqlParameter[] { };
                                    #region 出库指令行参数
                                    SyncDeliCommItem info = new SyncDeliCommItem();
                                    // BASE_LINE_NO must parse as a whole number, while LINE_NO
                                    // below is parsed as a decimal.
                                    info.BASE_LINE_NO = Convert.ToInt32(dr["bASE_LINE_NO"].ToString());
                                    info.DELIVERY_QUANTITY = Convert.ToDecimal(dr["dELIVERY_QUANTITY"].ToString());
                                    info.DOC_ID = dr["dOC_ID"].ToString();
                                    info.FACILITY_ID = dr["fACILITY_ID"].ToString();
                                    // FACILITY_ID_TO is always written as an empty string.
                                    info.FACILITY_ID_TO = "";
                                    // LINE_NO is parsed from the same cell text that the lookup
                                    // and update condition use.
                                    info.LINE_NO = Convert.ToDecimal(dr["lINE_NO"].ToString());
                                    info.MINOR_QUANTITY = Convert.ToDecimal(dr["mINOR_QUANTITY"].ToString());
                                    info.PRICE = Convert.ToDecimal(dr["pRICE"].ToString());
                                    info.PRODUCT_ID = dr["pRODUCT_ID"].ToString();
                                    info.QUANTITY = Convert.ToDecimal(dr["qUANTITY"].ToString());
                                    #region 设置时间
                                    long createTime = Convert.ToInt64(dr["cREATED_STAMP"]);//创建时间
                                    long updateTime = Convert.ToInt64(dr["uPDATED_STAMP"]);//修改时间
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                                    info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                                    info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                                    #endregion
                                    #endregion
                                    // The update condition repeats the DOC_ID and LINE_NO pair
                                    // from the lookup.
                                    if(stdr!=null)
                                    {
                                        string sql1 = "DOC_ID = '" + escapeSql(dr["dOC_ID"].ToString()) + "' AND LINE_NO = '" + escapeSql(dr["lINE_NO"].ToString()) + "'" ;
                                        bool bStatus = DbBLL.DataUpdate<SyncDeliCommItem>(info, ref  upsql, "DELIVERY_COMMAND_ITEM", sql1);
                                        if (bStatus)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载出库指令明细数据出错!";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        bool bStatus = DbBLL.DataConvert<SyncDeliCommItem>(info, ref sql, ref param, "DELIVERY_COMMAND_ITEM");
                                        int count = db.updateData(sql, param);
                                        if (count == 1)
                                            result.flag = "S";
                                        else
                                        {
                                            result.flag = "F";
                                            result.msg = "下载出库指令明细数据出错!";
                                            return result;
                                        }
                                    }
                                   
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                result.flag = "F";
                result.msg = ex.Message;
                return result;
            }
            // Reached after every table: msg is set to success and flag keeps the last row's
            // value.
            result.msg = "下载出库指令相关数据成功！";
            return result;
        }

        /// <summary>
        /// 下载库存转移相关数据插入数据库
        /// </summary>
        public static ReturnBaseModel insertInvenTranData(DataTable dt)
        {
            // Takes a single DataTable instead of a DataSet. A null argument makes the TableName
            // read throw, which ends in the catch with F. A table with any other name skips all
            // work and returns the success message.
            ReturnBaseModel result = new ReturnBaseModel();
            try
            {
                DataBase db = new DataBase();
                #region 主表
                // Only a table named INVENTORY_TRANSFER is applied.
                if (dt.TableName == "INVENTORY_TRANSFER")
                {
                    string sqlSearch = "SELECT INVENTORY_TRANSFER_ID FROM INVENTORY_TRANSFER";
                    DataTable invenDt = db.GetDataTable(sqlSearch);
                    List<string> ls = new List<string>();
                    if (invenDt != null && invenDt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in invenDt.Rows)
                            ls.Add(dr["INVENTORY_TRANSFER_ID"].ToString());
                    }
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string sql = null;
                            string upsql = null;
                            SqlParameter[] param = new SqlParameter[] { };
                            #region 库存转移参数
                            SyncInvenTran info = new SyncInvenTran();
                            // Field names follow the same lowercase-first-letter pattern as the
                            // delivery commands.
                            info.BASE_ENTRY = dr["bASE_ENTRY"].ToString();
                            info.FACILITY_ID = dr["fACILITY_ID"].ToString();
                            info.INVENTORY_TRANSFER_ID = dr["iNVENTORY_TRANSFER_ID"].ToString();
                            info.ONHAND = Convert.ToDecimal(dr["oNHAND"].ToString());
                            info.PRODUCT_ID = dr["pRODUCT_ID"].ToString();
                            info.PRODUCT_STORE_ID = dr["pRODUCT_STORE_ID"].ToString();
                            info.PROMISE = Convert.ToDecimal(dr["pROMISE"].ToString());
                            info.UPDATE_USER_ID = dr["uPDATE_USER_ID"].ToString();
                            // IS_SYNC is copied from the incoming row as it stands.
                            info.IS_SYNC = dr["iS_SYNC"].ToString();
                            #region 设置时间
                            long createTime = Convert.ToInt64(dr["cREATED_STAMP"]);//创建时间
                            long updateTime = Convert.ToInt64(dr["uPDATED_STAMP"]);//修改时间
                            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//时间基数
                            info.CREATED_STAMP = startTime.AddMilliseconds(createTime);
                            info.UPDATED_STAMP = startTime.AddMilliseconds(updateTime);
                            #endregion
                            #endregion
                            // A string transfer id already stored locally leads to an update; any
                            // other value is inserted.
                            if(ls.Contains(dr["iNVENTORY_TRANSFER_ID"]))
                            {
                                string sql1 = "INVENTORY_TRANSFER_ID = '" + escapeSql(dr["iNVENTORY_TRANSFER_ID"].ToString()) + "'";
                                bool bStatus = DbBLL.DataUpdate<SyncInvenTran>(info, ref  upsql, "INVENTORY_TRANSFER", sql1);
                                if (bStatus)
                                    result.flag = "S";
                                else
                                {
                                    result.flag = "F";
                                    result.msg = "下载库存转移数据出错!";
                                    return result;
                                }
                            }
                            else
                            {
                                bool bStatus = DbBLL.DataConvert<SyncInvenTran>(info, ref sql, ref param, "INVENTORY_TRANSFER");
                                int count = db.updateData(sql, param);
                                if (count == 1)
                                    result.flag = "S";
                                else
                                {
                                    result.flag = "F";
                                    result.msg = "下载库存转移数据出错!";
                                    return result;
                                }
                            }
                           
                        }
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                result.flag = "F";
                result.msg = ex.Message;
                return result;
            }
            // The success message is set even when the table had no rows.
            result.msg = "下载库存转移数据成功！";
            return result;
        }
        #endregion
    }


}
