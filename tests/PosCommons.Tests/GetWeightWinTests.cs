/*
 * Runs the weighing dialog GetWeightWin end to end against a temporary shop database and a scale
 * fed from a file, or, for the JY brand, from a pseudo-terminal. Each test builds the shop with
 * NewShop, sets readings with Scale, and drives the modal dialog with Run, whose steps wait on the
 * dialog's labels before clicking. Figures folds the dialog and the customer screen into one
 * string for comparison. The tests cover zero and tare, a store's fixed tare and taste paging,
 * unstable and overload readings, the sale log and capture request on cancel, and the rounding
 * ways of saleItemMaling.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;
using PosCommons.CommonMethod;
using PosCommons.Database;
using PosCommons.Model.SerialModel;
using PosCommons.Model.UserModel;
using PosCommons.UI;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace PosCommons.Tests
{
    public class GetWeightWinTests
    {
        // A fresh database with store S1 (camera CAM1) and product P1 (Apple, 12.00 per 千克), pos.ini
        // naming the scale brand, and the logged-in store S1.
        private static TempDb NewShop(string brand)
        {
            var shop = new TempDb();
            // ScaleBrand chooses which scale the dialog reads; the tests use POS, QH and JY.
            File.AppendAllText(Path.Combine(shop.Dir, "pos.ini"), "[Config]\nScaleBrand=" + brand + "\n");
            var db = new DataBase();
            db.updateData("INSERT INTO PRODUCT_STORE(PRODUCT_STORE_ID, STORE_NAME, IS_PEELING, MONIT_EQUIPMENT) VALUES (@id, @name, @peel, @cam)",
                new[] { new SqlParameter("@id", "S1"), new SqlParameter("@name", "Shop"), new SqlParameter("@peel", "N"), new SqlParameter("@cam", "CAM1") });
            db.updateData("INSERT INTO PRODUCT(PRODUCT_ID, PRODUCT_NAME, SALE_UNIT, SALE_PRICE) VALUES (@id, @name, @unit, @price)",
                new[] { new SqlParameter("@id", "P1"), new SqlParameter("@name", "Apple"), new SqlParameter("@unit", "KG"), new SqlParameter("@price", 12m) });
            db.updateData("INSERT INTO UOM(UOM_ID, DESCRIPTION) VALUES (@id, @des)", new[] { new SqlParameter("@id", "KG"), new SqlParameter("@des", "千克") });
            // S1 is the logged-in store, so the dialog takes S1's peeling flag, camera and fixed
            // tare.
            UserLoginModel.PRODUCT_STORE_ID = "S1";
            return shop;
        }

        private static void Scale(TempDb shop, string line)
        {
            // The tests expect a reading changed while the dialog is open to show up in its
            // labels, so the file and POS_SCALE_INPUT are rewritten together each time.
            File.WriteAllText(Path.Combine(shop.Dir, "scale.txt"), line + "\n");
            Environment.SetEnvironmentVariable("POS_SCALE_INPUT", Path.Combine(shop.Dir, "scale.txt"));
        }

        // The POS device keeps tare and zero between tests: clear the tare and zero an empty scale.
        private static void EmptyPosScale(TempDb shop)
        {
            string prompt = "";
            // ClearScale and ZeroScale both run with 0.000 on the pan, so zeroing is allowed.
            Scale(shop, "0.000");
            PosScaleHelper.ClearScale(ref prompt);
            PosScaleHelper.ZeroScale(ref prompt);
        }

        // Shows the dialog modally, as the calling program does. Each step waits until its condition
        // holds, then acts; after 20 s the dialog is closed and the result is Cancel.
        private static DialogResult Run(GetWeightWin w, params (Func<bool> until, Action act)[] steps)
        {
            int i = 0;
            DateTime deadline = DateTime.Now.AddSeconds(20);
            var timer = new Timer { Interval = 50 };
            // Each tick runs at most one step, and i advances only after that step's action, so
            // the steps run once each and in the order given.
            timer.Tick += (s, e) =>
            {
                // Closing the dialog at the deadline makes ShowDialog return instead of hanging
                // the test run.
                if (DateTime.Now > deadline) { timer.Stop(); w.Close(); }
                else if (i < steps.Length && steps[i].until()) steps[i++].act();
            };
            timer.Start();
            // ShowDialog runs a modal loop on this thread, and that loop is what lets the Forms
            // timer tick while the call blocks.
            try { return w.ShowDialog(); } finally { timer.Dispose(); }
        }

        /// <summary>
        /// A lit status light is red; any other color counts as off.
        /// </summary>
        private static string Light(StatusLight l) => l.bColor == Color.Red ? "on" : "off";

        // name, unit price, unit, net weight, tare, amount, lights (stable, zero, tare), and the customer screen's weight and amount
        private static string Figures(GetWeightWin w) => string.Join(" ", w.label2.Text, w.label8.Text, w.label9.Text, w.label4.Text, w.label6.Text, w.label10.Text,
            Light(w.stableStatus), Light(w.zeroStatus), Light(w.tareStatus),
            PosCommons.CustomerScreen.CustomerScreen.getInstance().proWeight.Text, PosCommons.CustomerScreen.CustomerScreen.getInstance().amount.Text);

        [Fact]
        public void WeighingShowsProductWeightAndAmountAndZeroAndTareChangeThem()
        {
            using (var shop = NewShop("POS"))
            {
                EmptyPosScale(shop);
                Scale(shop, "1.250");
                using (var w = new GetWeightWin("P1", "1"))
                {
                    string weighed = null, zeroed = null, tared = null;
                    // The dialog is zeroed at 1.250, so a later reading of 2.500 must show 2.500 -
                    // 1.250 = 1.250; peeling that leaves a net of 0.000 and a tare of 1.250.
                    var result = Run(w,
                        (() => w.label4.Text == "1.250", () => { weighed = Figures(w); w.sendZeroBtn.PerformClick(); }),
                        (() => w.label4.Text == "0.000", () => { zeroed = Figures(w); Scale(shop, "2.500"); }),
                        (() => w.label4.Text == "1.250", () => w.peelBtn.PerformClick()),
                        (() => w.label6.Text == "1.250" && w.label4.Text == "0.000", () => { tared = Figures(w); w.confirmBtn.PerformClick(); }));

                    // 1.250 at 12.00 gives 15.00; the stable light is on, zero and tare are off,
                    // and the customer screen repeats the weight and amount.
                    Assert.Equal("Apple 12.00 元/千克 1.250 0.000 15.00 on off off 1.250 15.00", weighed);
                    Assert.Equal("Apple 12.00 元/千克 0.000 0.000 0.00 on on off 0.000 0.00", zeroed);
                    Assert.Equal("Apple 12.00 元/千克 0.000 1.250 0.00 on off on 0.000 0.00", tared);
                    Assert.Equal(DialogResult.OK, result);
                    Assert.Equal("Apple", PosCommons.CustomerScreen.CustomerScreen.getInstance().proName.Text);
                }
            }
        }

        [Fact]
        public void BrandFromPosIniStoreFixedTareAndTasteOptionsWithPaging()
        {
            using (var shop = NewShop("QH"))
            {
                var db = new DataBase();
                // IS_PEELING Y makes the dialog subtract the store's fixed tare for P1, 0.05, from
                // each reading.
                db.updateData("UPDATE PRODUCT_STORE SET IS_PEELING = @y", new[] { new SqlParameter("@y", "Y") });
                db.updateData("INSERT INTO PRODUCT_STORE_TARE(PRODUCT_ID, PRODUCT_STORE_ID, QUANTITY) VALUES (@p, @s, @q)",
                    new[] { new SqlParameter("@p", "P1"), new SqlParameter("@s", "S1"), new SqlParameter("@q", 0.05m) });
                db.updateData("INSERT INTO PRODUCT_FEATURE_CATEGORY(PRODUCT_FEATURE_CATEGORY_ID, DESCRIPTION) VALUES (@id, @id)", new[] { new SqlParameter("@id", "TASTE_TYPE") });
                string[] tastes = { "不辣", "微辣", "中辣", "重辣", "麻辣", "酱香" };
                // The six tastes are tied to P1 under the TASTE_TYPE category, enough that the
                // taste panel needs a second page.
                for (int i = 0; i < tastes.Length; i++)
                {
                    db.updateData("INSERT INTO PRODUCT_FEATURE(PRODUCT_FEATURE_ID, PRODUCT_FEATURE_CATEGORY_ID, DESCRIPTION) VALUES (@id, @c, @d)",
                        new[] { new SqlParameter("@id", "F" + i), new SqlParameter("@c", "TASTE_TYPE"), new SqlParameter("@d", tastes[i]) });
                    db.updateData("INSERT INTO PRODUCT_FEATURE_APPL(PRODUCT_ID, PRODUCT_FEATURE_ID) VALUES (@p, @f)", new[] { new SqlParameter("@p", "P1"), new SqlParameter("@f", "F" + i) });
                }
                // the POS device holds a tare of 0.500, so its figures would differ from the QH scale's
                EmptyPosScale(shop);
                Scale(shop, "0.500");
                string prompt = "";
                PosScaleHelper.TareScale(ref prompt);
                Scale(shop, "1.250");
                using (var w = new GetWeightWin("P1", "1"))
                {
                    string weighed = null, pages = null;
                    // The first taste button is kept so its text can be read before and after one
                    // page down: first it shows the first taste, then the sixth.
                    Button firstTaste = (Button)w.tasteTypePanel.Controls["tasteType_1"];
                    // The QH reading of 1.250 less the fixed 0.050 gives 1.200, and 1.200 × 12.00
                    // gives 14.40; pz01 shows the fixed tare.
                    var result = Run(w,
                        (() => w.label4.Text == "1.200", () => { weighed = Figures(w) + " " + w.pz01.Text; pages = firstTaste.Text; w.tasteTypeDown.PerformClick(); }),
                        (() => true, () => { pages += " " + firstTaste.Text; firstTaste.PerformClick(); w.confirmBtn.PerformClick(); }));

                    // the store peels: the fixed tare of 0.050 moves from the net weight to the tare
                    Assert.Equal("Apple 12.00 元/千克 1.200 0.050 14.40 on off off 1.200 14.40 0.050", weighed);
                    Assert.Equal("不辣 酱香", pages);
                    Assert.Equal(DialogResult.OK, result);
                    // Clicking the button that shows the sixth taste, before confirming, sets
                    // Taste to that taste.
                    Assert.Equal("酱香", w.Taste);
                }
            }
        }

        [Fact]
        public void UnstableAndOverloadedReadingsAreShownAsTheScaleSays()
        {
            using (var shop = NewShop("POS"))
            {
                EmptyPosScale(shop);
                Scale(shop, "1.250 unstable");
                using (var w = new GetWeightWin("P1", "1"))
                {
                    string unstable = null, over = null;
                    var result = Run(w,
                        (() => w.label4.Text == "1.250", () => { unstable = Figures(w) + " " + w.confirmBtn.Enabled + " " + w.peelBtn.Enabled; Scale(shop, "over"); }),
                        (() => w.label4.Text == "过载", () => { over = w.label4.Text + " " + w.label10.Text; w.cancelBtn.PerformClick(); }));

                    // An unstable reading still shows its weight and amount, but the stable light
                    // is off and both confirm and peel are disabled.
                    Assert.Equal("Apple 12.00 元/千克 1.250 0.000 15.00 off off off 1.250 15.00 False False", unstable);
                    // Overload puts the overload text where the weight goes and drops the amount
                    // to 0.00.
                    Assert.Equal("过载 0.00", over);
                    Assert.Equal(DialogResult.Cancel, result);
                }
            }
        }

        [Fact]
        public void CancelLogsTheWeighingAndPostsTheCaptureRequest()
        {
            using (var shop = NewShop("POS"))
            {
                // Binding to port 0 lets the system choose a free port; it is released at once so
                // HttpListener can take it.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                var listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // Serves one request, answers code 0, and returns the method, path and body for
                // the checks below.
                var capture = Task.Run(() =>
                {
                    var ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    byte[] answer = Encoding.UTF8.GetBytes("{\"code\":0}");
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                    return ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + body;
                });
                // STORE_CAPTURE holds the base address the dialog posts to; the request is
                // expected at /capture under it.
                new DataBase().updateData("INSERT INTO SYSTEM_PARAM(PARAM_ID, PARAM_VALUE) VALUES (@id, @value)",
                    new[] { new SqlParameter("@id", "STORE_CAPTURE"), new SqlParameter("@value", "http://127.0.0.1:" + port + "/") });
                EmptyPosScale(shop);
                Scale(shop, "1.250");
                try
                {
                    using (var w = new GetWeightWin("P1", "1"))
                    {
                        Assert.Equal(DialogResult.Cancel, Run(w, (() => w.label4.Text == "1.250", () => w.cancelBtn.PerformClick())));
                        Assert.Equal("0.00", PosCommons.CustomerScreen.CustomerScreen.getInstance().amount.Text);
                    }
                    Assert.True(capture.Wait(10000));
                    var log = new DataBase().GetDataRow("SELECT * FROM STORE_SALE_OPR_LOG");
                    Assert.Equal("S1 P1 Apple 1.250 15.00 0", string.Join(" ", log["STORE_ID"], log["PRODUCT_ID"], log["PRODUCT_NAME"], log["QUANTITY"], log["UNIT_PRICE"], log["IS_SYNC"]));
                    // The form-encoded body reuses the log row's CAPTURE_ID as orderId and the
                    // store's MONIT_EQUIPMENT, CAM1, as deviceSerial.
                    Assert.Equal("POST /capture storeId=S1&orderId=" + log["CAPTURE_ID"] + "&deviceSerial=CAM1&orderType=C", capture.Result);
                }
                finally
                {
                    // Once the listener is closed, nothing answers at the capture address for the
                    // second run below.
                    listener.Close();
                }
                // With the capture service down the dialog still closes, the weighing is logged and
                // the failure is logged in place of an answer.
                var memory = new MemoryTarget { Layout = "${message}" };
                // A MemoryTarget with a bare message layout collects every log message so the
                // failure line can be found by its prefix.
                var config = new LoggingConfiguration();
                config.AddRuleForAllLevels(memory);
                LogManager.Configuration = config;
                try
                {
                    using (var w = new GetWeightWin("P1", "1"))
                        Assert.Equal(DialogResult.Cancel, Run(w, (() => w.label4.Text == "1.250", () => w.cancelBtn.PerformClick())));
                    // A second cancel adds a second log row even though the capture failed.
                    Assert.Equal(2L, new DataBase().GetDataRow("SELECT COUNT(*) FROM STORE_SALE_OPR_LOG")[0]);
                    // The failure message may arrive after the dialog closes, so the test polls
                    // for up to 10 s.
                    Assert.True(SpinWait.SpinUntil(() => memory.Logs.Any(l => l.StartsWith("抓拍返回结果：")), 10000));
                }
                finally
                {
                    // Resetting the configuration stops the memory target from collecting other
                    // tests' logs.
                    LogManager.Configuration = null;
                }
            }
        }

        [Fact]
        public void JyScaleOnAPseudoTerminalGivesTheSameFigures()
        {
            using (var shop = NewShop("JY"))
            {
                // pos.ini gives the dialog the port end; the test plays the scale on the other
                // end.
                string scaleEnd = Path.Combine(shop.Dir, "a"), portEnd = Path.Combine(shop.Dir, "b");
                File.AppendAllText(Path.Combine(shop.Dir, "pos.ini"), "PortName=" + portEnd + "\n");
                EmptyPosScale(shop);
                var socat = Process.Start(new ProcessStartInfo("socat", "-d -d pty,raw,echo=0,link=" + scaleEnd + " pty,raw,echo=0,link=" + portEnd) { UseShellExecute = false, RedirectStandardError = true });
                try
                {
                    // socat creates the links asynchronously, so the loop waits up to 100 × 50 ms
                    // = 5 s for both.
                    for (int i = 0; i < 100 && !(File.Exists(scaleEnd) && File.Exists(portEnd)); i++) Thread.Sleep(50);
                    using (var scale = new FileStream(scaleEnd, FileMode.Open, FileAccess.ReadWrite))
                    using (var w = new GetWeightWin("P1", "1"))
                    {
                        // status, net weight in 3-9, tare in 11-17
                        byte[] line = Encoding.ASCII.GetBytes("ST,  1.250,  0.000,kg\n");
                        var command = new byte[8];
                        string weighed = null;
                        var result = Run(w,
                            (() => { scale.Write(line, 0, line.Length); scale.Flush(); return w.label4.Text == "1.250" && w.label10.Text == "15.00"; },
                             () => { weighed = Figures(w); w.peelBtn.PerformClick(); }),
                            (() => true, () => w.confirmBtn.PerformClick()));

                        Assert.Equal("Apple 12.00 元/千克 1.250 0.000 15.00 on off off 1.250 15.00", weighed);
                        Assert.Equal(DialogResult.OK, result);
                        // Pressing peel is expected to send "T\n" to the scale; the test reads
                        // those two bytes from the scale end after the dialog has closed.
                        Assert.Equal("T\n", Encoding.ASCII.GetString(command, 0, scale.Read(command, 0, 2)));
                    }
                }
                finally
                {
                    socat.Kill();
                    socat.WaitForExit();
                    SerialModel.PortName = null;   // the dialog keeps the port it read from pos.ini
                }
            }
        }

        [Fact]
        public void SaleItemMalingRoundsAsItsWaySays()
        {
            using (NewShop("POS"))
            using (var w = new GetWeightWin())
            {
                // "10" cuts to the digits, also for an amount handed over as Math.Round(15.0, 2).ToString()
                Assert.Equal("15.0", w.saleItemMaling("10", 1, Math.Round(15.0, 2).ToString()));
                // With no digits kept, 12.34 is cut to 12 and shown as "12.00".
                Assert.Equal("12.00", w.saleItemMaling("10", 0, "12.34"));
                // "20" rounds up
                Assert.Equal("12.40", w.saleItemMaling("20", 1, "12.34"));
                // Rounding up to no digits turns 12.34 into 13.00, while a whole 12 stays at
                // 12.00.
                Assert.Equal("13.00", w.saleItemMaling("20", 0, "12.34"));
                Assert.Equal("12.00", w.saleItemMaling("20", 0, "12"));
                // "30" rounds to the nearest
                Assert.Equal("12.4", w.saleItemMaling("30", 1, "12.36"));
                // any other way leaves the amount
                Assert.Equal("12.34", w.saleItemMaling(null, 2, "12.34"));
            }
        }
    }
}
