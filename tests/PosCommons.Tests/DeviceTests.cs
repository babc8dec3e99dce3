using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PosCommons.CommonMethod;
using PosCommons.Database;
using PosCommons.Model;
using PosCommons.Model.SerialModel;
using PosCommons.Model.Temp;
using PosCommons.Model.UserModel;
using PosCommons.UI;
using Xunit;

namespace PosCommons.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// The GUID in "N" form gives each call its own empty folder, so repeated runs never share
        /// files.
        /// </summary>
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "poscommons-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// POS_SCALE_INPUT is process-wide and is not reset here, so the reading stays in force
        /// until the next call rewrites it.
        /// </summary>
        private static void ScaleInput(string dir, string line)
        {
            File.WriteAllText(Path.Combine(dir, "scale.txt"), line + "\n");
            Environment.SetEnvironmentVariable("POS_SCALE_INPUT", Path.Combine(dir, "scale.txt"));
        }

        [Fact]
        public void StopMemberClosesAllPagesThroughTheServiceLibrary()
        {
            // The library AbcpNative names, C:/opt/ant-abcp/bpaas_api, under the folder standing in for C:.
            string drive = NewFolder();
            Directory.CreateDirectory(Path.Combine(drive, "opt", "ant-abcp"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libbpaas_api.so"), Path.Combine(drive, "opt", "ant-abcp", "bpaas_api.so"));
            string log = Path.Combine(drive, "abcp.log");
            // POS_DRIVE_C moves the C: root to the temp folder so the copied library is found;
            // POS_ABCP_LOG names the file the library writes one line per call to.
            Environment.SetEnvironmentVariable("POS_DRIVE_C", drive);
            Environment.SetEnvironmentVariable("POS_ABCP_LOG", log);

            ABCPStop.stopMember();
            int code = -1;
            string result = null;
            AbcpInvoke.AbcpStartService("app", "BPaaSCashier", "{\"page\":\"sku\"}", null, (c, subCode, subMsg, r) => { code = c; result = r; });

            // Exactly two lines are expected: first the pop request made by stopMember, then the
            // BPaaSCashier start.
            string[] calls = File.ReadAllLines(log);
            Assert.Equal(2, calls.Length);
            Assert.StartsWith("abcp_start_service ", calls[0]);
            // What follows the call name on the line is the JSON request, parsed to check its
            // service, page and operateType.
            var asked = JObject.Parse(calls[0].Substring("abcp_start_service ".Length));
            Assert.Equal("BPaaSTemplatePosV1", (string)asked["service"]);
            Assert.Equal("all", (string)asked["request"]["page"]);
            Assert.Equal("pop", (string)asked["request"]["operateType"]);
            // The test expects the callback to have run by the time AbcpStartService returns, so
            // code and result are already filled in.
            Assert.Equal(0, code);
            Assert.Equal("BPaaSCashier", (string)JObject.Parse(result)["service"]);
            // Clearing the log variable keeps later library calls in the process from writing into
            // this test's folder.
            Environment.SetEnvironmentVariable("POS_ABCP_LOG", null);
        }

        [Fact]
        public void AMissingServiceLibraryAnswersE69001()
        {
            Environment.SetEnvironmentVariable("POS_DRIVE_C", NewFolder());
            int seed = 0, code = 0;
            string subCode = null;
            // With nothing to load under the empty C: root, the callback is expected to hand back
            // seed 7 unchanged, with code 3 and subCode E69001.
            new AbcpNative().BPStartService(7, "app", "BPaaSTemplatePosV1", "{}", null, (s, c, sc, msg, r) => { seed = s; code = c; subCode = sc; });
            Assert.Equal(7, seed);
            Assert.Equal(3, code);
            Assert.Equal("E69001", subCode);
        }

        [Fact]
        public void PosScaleHelperReportsTheDeviceAnswer()
        {
            string dir = NewFolder();
            string prompt = "none";
            // ClearScale drops any tare the device kept from an earlier test before the readings
            // below are tried.
            PosScaleHelper.ClearScale(ref prompt);
            ScaleInput(dir, "1.250 unstable");
            // An unstable, non-zero reading makes ZeroScale refuse, and the refusal text is
            // written into prompt.
            PosScaleHelper.ZeroScale(ref prompt);
            Assert.Equal("非稳定状态且处于非欠载状态禁止清零", prompt);
            ScaleInput(dir, "over");
            PosScaleHelper.TareScale(ref prompt);
            Assert.Equal("过载超出去皮范围", prompt);
            // 240 is success: the prompt is left as it was.
            ScaleInput(dir, "0.000");
            prompt = "none";
            PosScaleHelper.ZeroScale(ref prompt);
            Assert.Equal("none", prompt);
        }

        [Fact]
        public void ScaleHelpersTareOnlyALoadedStablePan()
        {
            string dir = NewFolder();
            var scale = new ScaleHelpers();
            int received = 0;
            scale.ScaleWeightReceivedEventHandler = (s, e) => received++;
            scale.Listen();

            ScaleInput(dir, "0.000");
            Assert.False(scale.TareScale(0));
            ScaleInput(dir, "1.250");
            // With 1.250 on the pan, a preset tare of 5.8849 is accepted, and the net weight
            // checked next is 1.25 - 5.88 = -4.63, so the tare is applied as 5.88.
            Assert.True(scale.TareScale(5.8849));
            Assert.Equal(1.25 - 5.88, scale.m_Client.Terminal.CurrentScale.GetScaleWeight().NetWeight.WeightValue, 3);
            Assert.False(scale.TareScale(0, false)); // the scale refuses a tare below zero
            Assert.True(received > 0);

            scale.ReleaseResourse();
            // The pan still reads 1.250, yet after ReleaseResourse the tare is refused.
            Assert.False(scale.TareScale(0));
        }

        [Fact]
        public void SerialModelSendsTheMessageToThePortInPosIni()
        {
            // A pseudo-terminal pair stands in for the dispensing machine's port: a is the port, b the machine.
            string dir = NewFolder();
            var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={dir}/a pty,raw,echo=0,link={dir}/b") { UseShellExecute = false });
            string cwd = Directory.GetCurrentDirectory();
            try
            {
                // socat creates the links asynchronously, so the loop waits up to 50 × 100 ms = 5
                // s for both to appear.
                for (int i = 0; i < 50 && !(File.Exists(dir + "/a") && File.Exists(dir + "/b")); i++) Thread.Sleep(100);
                File.WriteAllText(Path.Combine(dir, "pos.ini"), "[Config]\nPortName=" + dir + "/a\n");
                Directory.SetCurrentDirectory(dir);
                // Clearing the static port state makes InitOpenService take PortName from pos.ini
                // in the new current directory instead of reusing a port from another test.
                SerialModel.PortName = null;
                SerialModel.ComDevice = null;
                SerialModel.IsOpen = false;

                byte[] message = { 0x02, 0x10, 0x41, 0xFF, 0x03 };
                SerialModel.InitOpenService(message);

                using (var machine = new FileStream(dir + "/b", FileMode.Open, FileAccess.Read))
                {
                    var got = new byte[message.Length];
                    // A tty read can return fewer bytes than asked for, so the loop keeps reading
                    // until all five bytes are in; the 5 s wait stops a hang.
                    var read = Task.Run(() => { int n = 0; while (n < got.Length) n += machine.Read(got, n, got.Length - n); });
                    Assert.True(read.Wait(5000));
                    Assert.Equal(message, got);
                }
                Assert.True(SerialModel.isRunning);
                SerialModel.ReleaseResourse();
                Assert.Null(SerialModel.ComDevice);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                SerialModel.PortName = null;
                socat.Kill();
            }
        }

        [Fact]
        public void GetMaxNumReadsTheFirstStuffOfTheStoreRecipe()
        {
            UserLoginModel.GEO_ID = "T" + Guid.NewGuid().ToString("N");
            // The path as GetMaxNum builds it: a program's base folder ends in a separator, the test
            // host's does not (so here the folder is "net48XML").
            string folder = AppDomain.CurrentDomain.BaseDirectory + "XML";
            // made records whether the test created the folder, so the folder is removed only in
            // that case.
            bool made = !Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, UserLoginModel.GEO_ID + ".xml");
            // Two Stuff elements with different values show that the first one is taken: 12, not
            // 30.
            File.WriteAllText(file, "<Recipe><Stuff MaxNum=\"12\"/><Stuff MaxNum=\"30\"/></Recipe>");
            try
            {
                SerialModel.maxNum = null;
                SerialModel.GetMaxNum();
                Assert.Equal(12, SerialModel.maxNum);
            }
            finally
            {
                File.Delete(file);
                if (made) Directory.Delete(folder);
            }
        }

        [Fact]
        public void InsertToDbSavesTheDischarge()
        {
            using (new TempDb())
            {
                SerialModel.InsertToDb(new DisChargeHeaderModel { DISCHARGE_ID = "D1", PRODUCT_ID = "10003", QUANTITY = 2, TASTE = "辣" });
                // Reading the row back by DISCHARGE_ID shows that the product and the non-ASCII
                // taste went through the insert.
                var row = new DataBase().GetDataRow("SELECT PRODUCT_ID, TASTE FROM DISCHARGE_HEADER WHERE DISCHARGE_ID = 'D1'");
                Assert.Equal("10003", row["PRODUCT_ID"]);
                Assert.Equal("辣", row["TASTE"]);
            }
        }
    }
}
