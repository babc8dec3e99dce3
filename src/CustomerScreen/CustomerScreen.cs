/*
 * Builds a borderless 800×600 window with six caption labels on the left and six value labels on
 * the right. The weighing dialog writes to the public value labels. getInstance keeps one shared
 * window and makes a new one after the old one is disposed. The protected constructor takes the
 * captions, so a subclass can relabel the rows while keeping the same layout and value fields.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PosCommons.CustomerScreen
{
    /// <summary>
    /// 顾客副屏(中文)：称重窗口把商品、单价、重量、皮重、金额同步显示在这里
    /// </summary>
    public class CustomerScreen : Form
    {
        /// <summary>
        /// EnglishCustomerScreen keeps its own static field, so the two screens are separate
        /// windows.
        /// </summary>
        private static CustomerScreen screen;

        public Label proName;
        public Label unitPrice;
        public Label proWeight;
        public Label tareCount;
        public Label amount;
        /// <summary>
        /// 应收金额(取消称重时清为 0.00)
        /// </summary>
        public Label label10;

        /// <summary>
        /// 唯一的副屏窗口；关闭(释放)后再取时重新建一个
        /// </summary>
        public static CustomerScreen getInstance()
        {
            if (screen == null || screen.IsDisposed)
                screen = new CustomerScreen();
            return screen;
        }

        /// <summary>
        /// The six captions must follow the row order used for the value labels: product, unit
        /// price, weight, tare, amount due, amount.
        /// </summary>
        public CustomerScreen() : this("顾客显示", new[] { "商品：", "单价(元)：", "重量(kg)：", "皮重(kg)：", "应收(元)：", "金额(元)：" })
        {
        }

        /// <summary>
        /// 副屏窗口，captions 为六行的标题(商品、单价、重量、皮重、应收、金额)
        /// </summary>
        protected CustomerScreen(string title, string[] captions)
        {
            Text = title;
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(800, 600);
            ShowInTaskbar = false;
            // The initial texts give the decimal places used: two for money and three for
            // kilograms.
            proName = value(0, "");
            unitPrice = value(1, "0.00");
            proWeight = value(2, "0.000");
            tareCount = value(3, "0.000");
            label10 = value(4, "0.00");
            amount = value(5, "0.00");
            // Caption labels are not stored in fields, so only the value labels can be changed
            // later.
            for (int i = 0; i < captions.Length; i++)
            {
                // Each row is 90 pixels lower than the one before; row 5 starts at 40 + 5 × 90 =
                // 490 and ends at 550, inside the 600-pixel height.
                Controls.Add(new Label { Text = captions[i], Location = new Point(40, 40 + i * 90), Size = new Size(260, 60), Font = new Font("Microsoft YaHei", 24F), TextAlign = ContentAlignment.MiddleRight });
            }
        }

        private Label value(int row, string text)
        {
            // Value labels start at x = 320, just right of the 260-wide captions that begin at x =
            // 40, and use a larger bold font.
            Label l = new Label { Text = text, Location = new Point(320, 40 + row * 90), Size = new Size(440, 60), Font = new Font("Microsoft YaHei", 28F, FontStyle.Bold), ForeColor = Color.DarkRed, TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(l);
            return l;
        }
    }
}
