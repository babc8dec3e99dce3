/*
 * Seeds a sample store, unit and two products when the store table is empty, then fills the static
 * login fields and opens the weighing dialog for one product. When the dialog closes with OK, the
 * texts of its labels are parsed as weight, tare, unit price and amount. Those values become a
 * one-line sale and a single cash payment in the static fields of PrintTicket, and a receipt is
 * printed. Cancelling the dialog ends the program without printing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using PosCommons.Database;
using PosCommons.Model.ProductModel;
using PosCommons.Model.UserModel;
using PosCommons.Print;
using PosCommons.UI;
using PosCommons.UUID;

namespace PosCommons.Example
{
    /// <summary>
    /// The calling program's part of one sale: the shop's data, the logged-in store and cashier,
    /// the weighing dialog for the product on the command line, and the receipt after Confirm.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The first command-line argument picks the product; with no arguments the seeded P001
            // is weighed.
            string productId = args.Length > 0 ? args[0] : "P001";
            // The database file named in .\pos.ini is made from schema.sql when it is new.
            DataBase db = new DataBase();
            // A null row means no store exists yet, so seeding runs only on the first start and
            // never adds duplicate keys later.
            if (db.GetDataRow("SELECT PRODUCT_STORE_ID FROM PRODUCT_STORE") == null)
            {
                Insert(db, "INSERT INTO PRODUCT_STORE(PRODUCT_STORE_ID, STORE_NAME, IS_PEELING) VALUES (@id, @name, 'N')", "S001", "示例门店");
                Insert(db, "INSERT INTO UOM(UOM_ID, DESCRIPTION) VALUES (@id, @name)", "KG", "千克");
                Insert(db, "INSERT INTO PRODUCT(PRODUCT_ID, PRODUCT_NAME, SALE_UNIT, SALE_PRICE) VALUES (@id, @name, 'KG', 39.80)", "P001", "卤鸭脖");
                Insert(db, "INSERT INTO PRODUCT(PRODUCT_ID, PRODUCT_NAME, SALE_UNIT, SALE_PRICE) VALUES (@id, @name, 'KG', 45.00)", "P002", "卤鸭翅");
            }
            // These statics are filled before the dialog opens and are read back below for the
            // receipt's store name, store id and scale id.
            UserLoginModel.PRODUCT_STORE_ID = "S001";
            UserLoginModel.STORE_NAME = "示例门店";
            UserLoginModel.USER_LOGIN_ID = "cashier01";
            UserLoginModel.SCALE_ID = "01";

            Application.EnableVisualStyles();
            using (GetWeightWin win = new GetWeightWin(productId, "1"))
            {
                if (win.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The label texts are parsed with Convert.ToDecimal, which throws FormatException
                // if a label holds non-numeric text.
                decimal weight = Convert.ToDecimal(win.label4.Text);
                decimal amount = Convert.ToDecimal(win.label10.Text);
                PrintTicket.itemList = new List<SaleItem>
                {
                    new SaleItem { productId = productId, productName = win.label2.Text, saleNum = weight, proTare = Convert.ToDecimal(win.label6.Text),
                        unitPrice = Convert.ToDecimal(win.label8.Text), saleUnitName = "千克", shouldPay = amount, realPay = amount }
                };
                PrintTicket.payList = new List<PayItem> { new PayItem { payMethod = "现金", payMethodTypeId = "CASH", statusId = "PMNT_RECEIVED", shouldAmount = amount, maxAmount = amount } };
                PrintTicket.storeId = UserLoginModel.PRODUCT_STORE_ID;
                PrintTicket.productStoreName = UserLoginModel.STORE_NAME;
                PrintTicket.scaleId = UserLoginModel.SCALE_ID;
                PrintTicket.serialNum = SetUpUUID.getSaleOrderUUID();
                // One formatted string goes to all three totals, for example an amount of 39.8
                // becomes "39.80".
                PrintTicket.sumMoney = PrintTicket.receivedMoney = PrintTicket.shouldPayMoney = amount.ToString("F2");
                // Every PrintTicket field the receipt uses must be set before this call.
                PrintTicket.printTicket();
            }
        }

        private static void Insert(DataBase db, string sql, string id, string name)
        {
            // Each seed statement binds the same two parameters, @id and @name.
            db.updateData(sql, new[] { new SqlParameter("@id", id), new SqlParameter("@name", name) });
        }
    }
}
