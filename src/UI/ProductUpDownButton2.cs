/*
 * Provides two stacked buttons, up above down, each 100 by 35 in a 100 by 70 control. The buttons
 * are public and no click handling is wired here, so the owner attaches it; the properties only
 * pass size, text and left position through to one button each.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PosCommons.UI
{
    public class ProductUpDownButton2 : UserControl
    {
        public SimpleButton up;
        public SimpleButton down;
        private IContainer components = null;

        public ProductUpDownButton2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按钮调整大小
        /// </summary>
        public int UpHeight
        {
            // Changing one button's height leaves the other where it is; down stays at y 35 unless
            // moved.
            get { return this.up.Height; }
            set { this.up.Height = value; }
        }

        public int DownHeight
        {
            get { return this.down.Height; }
            set { this.down.Height = value; }
        }

        public int UpWidth
        {
            get { return this.up.Width; }
            set { this.up.Width = value; }
        }

        public int DownWidth
        {
            get { return this.down.Width; }
            set { this.down.Width = value; }
        }

        /// <summary>
        /// 按钮文本
        /// </summary>
        public string UpText
        {
            get { return this.up.Text; }
            set { this.up.Text = value; }
        }

        public string DownText
        {
            get { return this.down.Text; }
            set { this.down.Text = value; }
        }

        /// <summary>
        /// 下翻标签左间距（自适应时定位用）
        /// </summary>
        public int DownLeft
        {
            // Moves only the down button horizontally; its top stays at 35.
            get { return this.down.Left; }
            set { this.down.Left = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.up = new DevExpress.XtraEditors.SimpleButton();
            this.down = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // up
            // 
            this.up.AllowFocus = false;
            this.up.Appearance.BackColor = System.Drawing.Color.FromArgb(59, 188, 106);
            this.up.Appearance.BackColor2 = System.Drawing.Color.FromArgb(59, 188, 106);
            this.up.Appearance.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.up.Appearance.ForeColor = System.Drawing.Color.White;
            this.up.Appearance.Options.UseBackColor = true;
            this.up.Appearance.Options.UseFont = true;
            this.up.Appearance.Options.UseForeColor = true;
            this.up.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.up.Location = new System.Drawing.Point(0, 0);
            this.up.Margin = new System.Windows.Forms.Padding(0);
            this.up.Name = "up";
            this.up.Size = new System.Drawing.Size(100, 35);
            this.up.TabIndex = 0;
            this.up.TabStop = false;
            this.up.Text = "上翻";
            // 
            // down
            // 
            this.down.AllowFocus = false;
            this.down.Appearance.BackColor = System.Drawing.Color.FromArgb(59, 188, 106);
            this.down.Appearance.BackColor2 = System.Drawing.Color.FromArgb(59, 188, 106);
            this.down.Appearance.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.down.Appearance.ForeColor = System.Drawing.Color.White;
            this.down.Appearance.Options.UseBackColor = true;
            this.down.Appearance.Options.UseFont = true;
            this.down.Appearance.Options.UseForeColor = true;
            this.down.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.down.Location = new System.Drawing.Point(0, 35);
            this.down.Margin = new System.Windows.Forms.Padding(0);
            this.down.Name = "down";
            this.down.Size = new System.Drawing.Size(100, 35);
            this.down.TabIndex = 1;
            this.down.TabStop = false;
            this.down.Text = "下翻";
            // 
            // ProductUpDownButton2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.down);
            this.Controls.Add(this.up);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProductUpDownButton2";
            this.Size = new System.Drawing.Size(100, 70);
            this.ResumeLayout(false);
        }
    }
}
