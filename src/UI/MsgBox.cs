/*
 * Shows a borderless modal message box with one or two buttons and an optional self-close timer.
 * Every constructor forwards to the five-argument one, which lays out the title, the message and
 * the buttons. Each button sets its DialogResult and closes the box, so ShowDialog returns that
 * result. The timer closes the box without setting a result.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// 按钮组合
    /// </summary>
    public enum MessageBoxButton
    {
        OK,
        /// <summary>
        /// OKCancel shows the cancel button beside the confirm button; OK hides the cancel button.
        /// </summary>
        OKCancel
    }

    /// <summary>
    /// 消息类型，决定默认标题
    /// </summary>
    public enum MsgBoxType
    {
        /// <summary>
        /// A null title falls back to 提示 for Info, 警告 for Warning and 错误 for Error.
        /// </summary>
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Modal message box behind MessageUtil. With a time above 0 it closes by itself after that
    /// many seconds, answering DialogResult.Cancel as a closed window does.
    /// </summary>
    public class MsgBox : Form
    {
        public Label title;
        public Label message;
        public SimpleButton confirmBtn;
        public SimpleButton cancelBtn;
        /// <summary>
        /// Created only when time is above 0; otherwise it stays null, which is why Dispose checks
        /// for null.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Each shorter constructor fills whatever it omits with a null title, MessageBoxButton.OK
        /// or MsgBoxType.Info.
        /// </summary>
        public MsgBox(string msg, int time) : this(msg, null, MessageBoxButton.OK, MsgBoxType.Info, time) { }

        public MsgBox(string msg, string title, int time) : this(msg, title, MessageBoxButton.OK, MsgBoxType.Info, time) { }

        public MsgBox(string msg, string title, MessageBoxButton mbb, int time) : this(msg, title, mbb, MsgBoxType.Info, time) { }

        public MsgBox(string msg, MessageBoxButton mbb, int time) : this(msg, null, mbb, MsgBoxType.Info, time) { }

        public MsgBox(string msg, string title, MsgBoxType type, int time) : this(msg, title, MessageBoxButton.OK, type, time) { }

        public MsgBox(string msg, MsgBoxType type, int time) : this(msg, null, MessageBoxButton.OK, type, time) { }

        public MsgBox(string msg, string title, MessageBoxButton mbb, MsgBoxType type, int time)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
            ClientSize = new Size(400, 240);
            this.title = new Label { Location = new Point(0, 10), Size = new Size(400, 40), TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 16F, FontStyle.Bold) };
            // Only a null title is replaced; an empty string stays empty.
            this.title.Text = title ?? (type == MsgBoxType.Error ? "错误" : type == MsgBoxType.Warning ? "警告" : "提示");
            message = new Label { Location = new Point(20, 60), Size = new Size(360, 100), TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 14F), Text = msg };
            confirmBtn = NewButton("确定", Color.FromArgb(104, 131, 244), DialogResult.OK);
            cancelBtn = NewButton("取消", Color.FromArgb(192, 192, 192), DialogResult.Cancel);
            cancelBtn.Visible = mbb == MessageBoxButton.OKCancel;
            // One button is centred; two sit side by side.
            confirmBtn.Location = new Point(cancelBtn.Visible ? 60 : 135, 170);
            // The box is 400 wide and each button 130 wide. A lone confirm button sits at
            // (400-130)/2 = 135. With two buttons they span 60–190 and 210–340.
            cancelBtn.Location = new Point(210, 170);
            Controls.AddRange(new Control[] { this.title, message, confirmBtn, cancelBtn });
            // A time of 0 or less creates no timer, so the box waits for a button.
            if (time > 0)
            {
                // Seconds become milliseconds; for example, time 5 gives an interval of 5000.
                timer = new Timer { Interval = time * 1000 };
                // Stopping first makes the timer fire only once.
                timer.Tick += (s, e) => { timer.Stop(); Close(); };
                // The countdown starts when the box is shown, not when it is constructed.
                Shown += (s, e) => timer.Start();
            }
        }

        private SimpleButton NewButton(string text, Color color, DialogResult result)
        {
            SimpleButton btn = new SimpleButton { Text = text, Size = new Size(130, 50), AllowFocus = false };
            btn.Appearance.Font = new Font("微软雅黑", 16F, FontStyle.Bold);
            btn.Appearance.ForeColor = Color.White;
            btn.Appearance.BackColor = color;
            btn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // Setting DialogResult before Close makes ShowDialog return OK or Cancel to match the
            // button pressed.
            btn.Click += (s, e) => { DialogResult = result; Close(); };
            return btn;
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is released only on an explicit dispose; the finalizer path leaves managed
            // objects alone.
            if (disposing && timer != null)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
