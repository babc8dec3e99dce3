using System;
using System.Drawing;
using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// 提示框：show 显示一个不阻塞的提示，调用方设置 second 并打开 dialog.timer1 后，
    /// 过 second 秒自行关闭
    /// </summary>
    public class TipsDialog : Form
    {
        public static TipsDialog dialog;
        public static int second;

        public Timer timer1;
        private Label title;
        private Label message;

        public TipsDialog()
        {
            timer1 = new Timer { Interval = 1000 };
            timer1.Tick += timer1_Tick;
            title = new Label { Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft YaHei", 12F, FontStyle.Bold) };
            message = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft YaHei", 11F) };
            Controls.Add(message);
            Controls.Add(title);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 160);
            ShowInTaskbar = false;
            TopMost = true;
        }

        public static void show(string title, string msg)
        {
            if (dialog == null || dialog.IsDisposed)
                dialog = new TipsDialog();
            dialog.title.Text = title;
            dialog.Text = title;
            dialog.message.Text = msg;
            dialog.Show();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            second--;
            if (second <= 0)
            {
                timer1.Enabled = false;
                Close();
            }
        }
    }
}
