// Stand-in for the METTLER TOLEDO IND880 terminal client (a device, not served by any registry).
// It simulates the terminal's scale in process, with no network: the gross weight comes from the
// scale input file named by POS_SCALE_INPUT (first line "<kg>", "<kg> unstable", "over" or
// "under"), the same input the pos_ad_dll stand-in reads. Only the members PosCommons uses.
using System;
using System.IO;
using IND880.Advance.APIClient.APIServiceReference;
using IND880.Advance.APIClient.Events;

namespace IND880.Advance.APIClient.APIServiceReference
{
    public class Weight
    {
        public double WeightValue { get; set; }
    }

    public enum enumTareResult { succeeded, doscNotConnected, failed, invalidInput, timeout, invalidTare, unknow }

    public enum enumZeroResult { succeeded, doscNotConnected, failed, invalidInput, timeout }
}

namespace IND880.Advance.APIClient.Events
{
    public class ScaleWeightDataEventArgs : EventArgs
    {
        public ScaleWeight Weight { get; set; }
    }
}

namespace IND880.Advance.APIClient
{
    public class ScaleWeight
    {
        public bool WeightStable { get; set; }
        public Weight NetWeight { get; set; }
        public Weight GrossWeight { get; set; }
        public Weight TareWeight { get; set; }
    }

    public class Scale
    {
        private readonly APIClient client;
        private double tare, zero;

        internal Scale(APIClient client) { this.client = client; }

        public event EventHandler<ScaleWeightDataEventArgs> ScaleWeightReceived;

        public ScaleWeight CurrentScaleWeight { get { return GetScaleWeight(); } }

        public ScaleWeight GetScaleWeight()
        {
            bool stable;
            double gross = Read(out stable) - zero;
            var w = new ScaleWeight
            {
                WeightStable = stable,
                GrossWeight = new Weight { WeightValue = gross },
                NetWeight = new Weight { WeightValue = gross - tare },
                TareWeight = new Weight { WeightValue = tare },
            };
            if (client.NeedWeightData)
                ScaleWeightReceived?.Invoke(this, new ScaleWeightDataEventArgs { Weight = w });
            return w;
        }

        public enumTareResult TareScale(Weight weight)
        {
            if (!client.IsConnected) return enumTareResult.doscNotConnected;
            if (weight == null || weight.WeightValue < 0) return enumTareResult.invalidTare;
            bool stable;
            if (double.IsNaN(Read(out stable))) return enumTareResult.failed;
            tare = weight.WeightValue;
            return enumTareResult.succeeded;
        }

        public enumTareResult ClearTare()
        {
            if (!client.IsConnected) return enumTareResult.doscNotConnected;
            tare = 0;
            return enumTareResult.succeeded;
        }

        public enumZeroResult ZeroScale()
        {
            if (!client.IsConnected) return enumZeroResult.doscNotConnected;
            bool stable;
            double raw = Read(out stable);
            if (double.IsNaN(raw) || !stable) return enumZeroResult.failed;
            zero = raw;
            return enumZeroResult.succeeded;
        }

        // Gross weight from the scale input; NaN when the input says over or under load.
        private static double Read(out bool stable)
        {
            stable = true;
            string file = Environment.GetEnvironmentVariable("POS_SCALE_INPUT");
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return 0;
            string[] parts = (File.ReadAllText(file).Split('\n')[0]).Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return 0;
            double kg;
            if (!double.TryParse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out kg))
            {
                stable = false;
                return double.NaN;
            }
            stable = parts.Length < 2 || parts[1] != "unstable";
            return kg;
        }
    }

    public class Terminal
    {
        private readonly APIClient client;
        private readonly Scale scale;

        internal Terminal(APIClient client)
        {
            this.client = client;
            scale = new Scale(client);
        }

        public Scale CurrentScale { get { return scale; } }

        public Scale Scale(int index) { return scale; }

        public void SetNeedWeightData(bool need) { client.NeedWeightData = need; }
    }

    public class APIClient
    {
        public APIClient(string host, int port)
        {
            Terminal = new Terminal(this);
        }

        internal bool NeedWeightData;

        public bool IsConnected { get; private set; }

        public Terminal Terminal { get; }

        public void ConnectToServer(string clientName) { IsConnected = true; }

        public void DisconnectFromServer() { IsConnected = false; }
    }
}
