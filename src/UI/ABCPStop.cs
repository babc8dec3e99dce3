/*
 * Each public static method builds a small JSON request with Newtonsoft's JObject, turns it into
 * text and passes it to AbcpInvoke.AbcpStartService together with the shared appId and a service
 * name. Every request carries operateType "pop", an executor and a page. The four "dragonfly"
 * methods call BPaaSTemplatePosV1 and the four "nfc" methods call BPaaSCashier; some requests also
 * add bpaasDisableEvent or bpaasSign. Both callbacks in every call have empty bodies, so whatever
 * code, subCode, subMsg or result they receive is dropped. None of the methods returns anything to
 * its caller.
 */
using Newtonsoft.Json.Linq;
using PosCommons.Model;

namespace PosCommons.UI
{
    /// <summary>
    /// Holds no state except the static appId, so the methods need no instance and can be called in
    /// any order.
    /// </summary>
    public class ABCPStop
    {
        //关闭ABCP生鲜会员付款
        public static void stopMember()
        {
            // The empty starting value is always replaced by request.ToString() before the string
            // is used.
            string bizContent = ""; // JSON处理
            var request = new JObject();
            request.Add("bpaasExecutor", "dragonfly");
            // Page "all" is the only thing that separates this request from stopSKU, which sends
            // the same executor and service with page "sku".
            request.Add("page", "all");
            request.Add("operateType", "pop");
            bizContent = request.ToString();
            // The two lambdas take (code, subCode, subMsg, result) but do nothing with them, so
            // this method acts on no outcome of the call.
            AbcpInvoke.AbcpStartService(appId, "BPaaSTemplatePosV1", bizContent, (int code, string subCode, string subMsg, string result) =>
            {

            }, (int code, string subCode, string subMsg, string result) =>
            {


            });

        }
        //关闭ABCP生鲜手机支付
        public static void stopMobilePayment()
        {
            string bizContent = ""; // JSON处理
            var request = new JObject();
            request.Add("bpaasExecutor", "dragonfly");
            // JObject.Add keeps the CLR bool type, so the JSON gets a literal false rather than
            // the string "false".
            request.Add("bpaasDisableEvent", false);
            // This is the only one of the eight requests that carries a bpaasSign field.
            request.Add("bpaasSign", "<BPAAS_SIGN>");
            // Page "faceVerify" is what separates this request from stopMember, along with the two
            // extra fields above.
            request.Add("page", "faceVerify");
            request.Add("operateType", "pop");
            bizContent = request.ToString();
            AbcpInvoke.AbcpStartService(appId, "BPaaSTemplatePosV1", bizContent, (int code, string subCode, string subMsg, string result) =>
            {

            }, (int code, string subCode, string subMsg, string result) =>
            {


            });

        }
        //关闭ABCP生鲜SKU
        public static void stopSKU()
        {
            string bizContent = ""; // JSON处理
            var request = new JObject();
            request.Add("bpaasExecutor", "dragonfly");
            // Apart from page "sku", this request is the same as stopMember's.
            request.Add("page", "sku");
            request.Add("operateType", "pop");
            bizContent = request.ToString();
            AbcpInvoke.AbcpStartService(appId, "BPaaSTemplatePosV1", bizContent, (int code, string subCode, string subMsg, string result) =>
            {

            }, (int code, string subCode, string subMsg, string result) =>
            {


            });

        }
        //关闭ABCP生鲜会员储值支付
        public static void stopMemberStored()
        {
            string bizContent = ""; // JSON处理
            var request = new JObject();
            request.Add("bpaasExecutor", "dragonfly");
            // This field is the only difference between this request and stopMember's, so the two
            // JSON texts differ by one property.
            request.Add("bpaasDisableEvent", false);
            request.Add("page", "all");
            request.Add("operateType", "pop");
            bizContent = request.ToString();
            AbcpInvoke.AbcpStartService(appId, "BPaaSTemplatePosV1", bizContent, (int code, string subCode, string subMsg, string result) =>
            {

            }, (int code, string subCode, string subMsg, string result) =>
            {


            });

        }


        //关闭ABCP生鲜NFC会员付款
        public static void stopNFCMember()
        {
            string bizContent = ""; // JSON处理
            var request = new JObject();
            // The executor "nfc" is paired with the service name BPaaSCashier below, and all four
            // NFC methods keep that pairing.
            request.Add("bpaasExecutor", "nfc");
            request.Add("page", "opencard");
            request.Add("operateType", "pop");
            bizContent = request.ToString();
            AbcpInvoke.AbcpStartService(appId, "BPaaSCashier", bizContent, (int code, string subCode, string subMsg, string result) =>
            {

            }, (int code, string subCode, string subMsg, string result) =>
            {


            });

        }
        //关闭ABCP生鲜NFC手机支付
        public static void stopNFCMobilePayment()
        {
            string bizContent = ""; // JSON处理
            var request = new JObject();
            request.Add("bpaasExecutor", "nfc");
            // This request has the same executor and service as stopNFCMember but targets page
            // "cashier".
            request.Add("page", "cashier");
            request.Add("operateType", "pop");
            bizContent = request.ToString();
            AbcpInvoke.AbcpStartService(appId, "BPaaSCashier", bizContent, (int code, string subCode, string subMsg, string result) =>
            {

            }, (int code, string subCode, string subMsg, string result) =>
            {


            });

        }

        //关闭ABCP生鲜NFC SKU
        public static void stopNFCSKU()
        {
            string bizContent = ""; // JSON处理
            var request = new JObject();
            request.Add("bpaasExecutor", "nfc");
            request.Add("page", "sku");
            request.Add("operateType", "pop");
            bizContent = request.ToString();
            AbcpInvoke.AbcpStartService(appId, "BPaaSCashier", bizContent, (int code, string subCode, string subMsg, string result) =>
            {

            }, (int code, string subCode, string subMsg, string result) =>
            {


            });

        }

        //关闭ABCP生鲜NFC会员储值支付
        public static void stopNFCMemberStored()
        {
            string bizContent = ""; // JSON处理
            var request = new JObject();
            request.Add("bpaasExecutor", "nfc");
            // Mirrors stopMemberStored, but with the nfc executor and the BPaaSCashier service
            // instead of dragonfly and BPaaSTemplatePosV1.
            request.Add("bpaasDisableEvent", false);
            request.Add("page", "all");
            request.Add("operateType", "pop");
            bizContent = request.ToString();
            AbcpInvoke.AbcpStartService(appId, "BPaaSCashier", bizContent, (int code, string subCode, string subMsg, string result) =>
            {

            }, (int code, string subCode, string subMsg, string result) =>
            {


            });

        }

        //支付宝APPID--dragonfly此值固定
        private static string appId = "<ALIPAY_APP_ID>";

    }
}
