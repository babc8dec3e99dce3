/*
 * A borderless modal message box for checkout. The static show and showDialog methods each build a
 * new form, put the caller's title and message in the labels, pick an icon and which buttons are
 * visible from the style, and return the result of ShowDialog. The constructor creates the two
 * buttons, stores them in static fields and adds them to panel1, so the style code reaches the
 * buttons of the form just built through those static fields. Confirm closes with OK and cancel
 * with Cancel, and OnPaint draws a gray frame inside the client area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PosCommons.UI
{
    public partial class CheckoutMessageDialoger : Form
    {
        #region 类静态成员变量

        /// <summary>
        /// Selects the icon and buttons. INFO and ERROR show only the confirm button, and every
        /// other value, QUESTION included, shows both buttons.
        /// </summary>
        public enum MessageDialogStyle
        {
            INFO = 0,
            QUESTION = 1,
            ERROR = 2,
        };
        #endregion

        #region 类成员变量
        /// <summary>
        /// Pen colour that OnPaint uses for the frame.
        /// </summary>
        private Color borderColor = Color.Gray;
        private const int BorderWidth = 2;
        private System.ComponentModel.IContainer components = null;
		#endregion

        #region 类构造函数
        /// <summary>
        /// Private, so instances come only from getInstance or the static methods below.
        /// InitializeComponent must run first because it creates panel1, which the new buttons are
        /// added to at the end.
        /// </summary>
        private CheckoutMessageDialoger()
		{
			InitializeComponent();
            CheckoutMessageDialoger.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            CheckoutMessageDialoger.confirmBtn = new DevExpress.XtraEditors.SimpleButton();
            CheckoutMessageDialoger.cancelBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 20, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            CheckoutMessageDialoger.cancelBtn.Appearance.Options.UseFont = true;
            // Cancel sits at x 180 to 310 and confirm at 0 to 130, so both fit inside the
            // 311-pixel-wide panel1.
            CheckoutMessageDialoger.cancelBtn.Location = new System.Drawing.Point(180, 0);
            CheckoutMessageDialoger.cancelBtn.Margin = new System.Windows.Forms.Padding(0);
            CheckoutMessageDialoger.cancelBtn.Name = "cancelBtn";
            CheckoutMessageDialoger.cancelBtn.Size = new System.Drawing.Size(130, 60);
            CheckoutMessageDialoger.cancelBtn.TabIndex = 1;
            CheckoutMessageDialoger.cancelBtn.TabStop = false;
            CheckoutMessageDialoger.cancelBtn.Text = "取消结账";
            CheckoutMessageDialoger.cancelBtn.AllowFocus = false;
            CheckoutMessageDialoger.cancelBtn.Appearance.ForeColor = Color.White;
            CheckoutMessageDialoger.cancelBtn.Appearance.BackColor = Color.FromArgb(192, 192, 192);
            CheckoutMessageDialoger.cancelBtn.Appearance.BorderColor = Color.FromArgb(192, 192, 192);
            CheckoutMessageDialoger.cancelBtn.Appearance.Options.UseBackColor = true;
            CheckoutMessageDialoger.cancelBtn.Appearance.Options.UseBorderColor = true;
            CheckoutMessageDialoger.cancelBtn.Appearance.Options.UseFont = true;
            CheckoutMessageDialoger.cancelBtn.Appearance.Options.UseForeColor = true;
            CheckoutMessageDialoger.cancelBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            // The handler is bound to this instance, so a click closes the form that owns the
            // button.
            CheckoutMessageDialoger.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);


            CheckoutMessageDialoger.confirmBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 20, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            CheckoutMessageDialoger.confirmBtn.Appearance.Options.UseFont = true;
            CheckoutMessageDialoger.confirmBtn.Location = new System.Drawing.Point(0, 0);
            CheckoutMessageDialoger.confirmBtn.Margin = new System.Windows.Forms.Padding(0);
            CheckoutMessageDialoger.confirmBtn.Name = "confirmBtn";
            CheckoutMessageDialoger.confirmBtn.Size = new System.Drawing.Size(130, 60);
            CheckoutMessageDialoger.confirmBtn.TabIndex = 2;
            CheckoutMessageDialoger.confirmBtn.TabStop = false;
            CheckoutMessageDialoger.confirmBtn.Text = "继续结账";
            CheckoutMessageDialoger.confirmBtn.AllowFocus = false;
            CheckoutMessageDialoger.confirmBtn.Appearance.ForeColor = Color.White;
            CheckoutMessageDialoger.confirmBtn.Appearance.BackColor = Color.FromArgb(104, 131, 244);
            CheckoutMessageDialoger.confirmBtn.Appearance.BorderColor = Color.FromArgb(104, 131, 244);
            CheckoutMessageDialoger.confirmBtn.Appearance.Options.UseBackColor = true;
            CheckoutMessageDialoger.confirmBtn.Appearance.Options.UseBorderColor = true;
            CheckoutMessageDialoger.confirmBtn.Appearance.Options.UseFont = true;
            CheckoutMessageDialoger.confirmBtn.Appearance.Options.UseForeColor = true;
            CheckoutMessageDialoger.confirmBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            CheckoutMessageDialoger.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);

            // panel1 sits at (47, 210), so the buttons' locations are relative to that point.
            this.panel1.Controls.Add(CheckoutMessageDialoger.confirmBtn);
            this.panel1.Controls.Add(CheckoutMessageDialoger.cancelBtn);
        }

        /// <summary>
        /// The frame is drawn after base.OnPaint so it lies over the background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen p = new Pen(this.borderColor,BorderWidth))
            {
                //设置一半像素移动到内部
                Rectangle rect = this.ClientRectangle;
                // With the 400x283 client size, this gives a rectangle at (1, 2) sized 398x279.
                // The 2-pixel pen is centred on that outline.
                rect.Inflate(-1, -2);
                g.DrawRectangle(p, rect);
            }
        }

        #endregion

        #region 类私有方法
        /// <summary>
        /// Returns a new form on every call. Nothing is cached, so the static button fields now
        /// point at this form's buttons.
        /// </summary>
        private static CheckoutMessageDialoger getInstance()
        {
            return new CheckoutMessageDialoger();
        }
        #endregion


        #region 类公有方法
        /// <summary>
        /// The single-button styles move confirm to Left 100, so it spans 100 to 230 and sits
        /// roughly centred in the panel. The question style puts it back at 0, beside cancel at
        /// 180. The title and message are placed as given.
        /// </summary>
        public static DialogResult show(string title, MessageDialogStyle style, string message)
        {
            CheckoutMessageDialoger tmp = CheckoutMessageDialoger.getInstance();
            tmp.title.Text = title;
            tmp.message.Text = message;            
            if (style.Equals(MessageDialogStyle.INFO))
            {
                CheckoutMessageDialoger.confirmBtn.Left = 100;
                CheckoutMessageDialoger.confirmBtn.Visible = true;
                CheckoutMessageDialoger.cancelBtn.Visible = false;
                tmp.dialogImg.Image = SystemIcons.Information.ToBitmap();
            }
            else
                if (style.Equals(MessageDialogStyle.ERROR))
                {
                    CheckoutMessageDialoger.confirmBtn.Left = 100;
                    CheckoutMessageDialoger.confirmBtn.Visible = true;
                    CheckoutMessageDialoger.cancelBtn.Visible = false;
                    tmp.dialogImg.Image = SystemIcons.Error.ToBitmap();
                }
                else
                {
                    CheckoutMessageDialoger.confirmBtn.Left = 0;
                    CheckoutMessageDialoger.confirmBtn.Visible = true;
                    CheckoutMessageDialoger.cancelBtn.Visible = true;
                    tmp.dialogImg.Image = SystemIcons.Question.ToBitmap();
                }
            // Blocks until a click handler sets DialogResult and closes the form, then returns
            // that value (OK or Cancel).
            return tmp.ShowDialog();
        }
        /// <summary>
        /// Always uses INFO style, so only the confirm button shows, and the result is discarded.
        /// </summary>
        public static void show(string title,string message)
        {
            CheckoutMessageDialoger.show(title,MessageDialogStyle.INFO, message);
        }


        /// <summary>
        /// Follows the same steps as show(title, style, message) but calls the constructor directly
        /// instead of getInstance.
        /// </summary>
        public static DialogResult showDialog(string title, MessageDialogStyle style, string message)
        {
            CheckoutMessageDialoger tmp = new CheckoutMessageDialoger(); ;
            tmp.title.Text = title;
            tmp.message.Text = message;
            if (style.Equals(MessageDialogStyle.INFO))
            {
                CheckoutMessageDialoger.confirmBtn.Left = 100;
                CheckoutMessageDialoger.confirmBtn.Visible = true;
                CheckoutMessageDialoger.cancelBtn.Visible = false;
                tmp.dialogImg.Image = SystemIcons.Information.ToBitmap();
            }
            else
                if (style.Equals(MessageDialogStyle.ERROR))
                {
                    CheckoutMessageDialoger.confirmBtn.Left = 100;
                    CheckoutMessageDialoger.confirmBtn.Visible = true;
                    CheckoutMessageDialoger.cancelBtn.Visible = false;
                    tmp.dialogImg.Image = SystemIcons.Error.ToBitmap();
                }
                else
                {
                    CheckoutMessageDialoger.confirmBtn.Left = 0;
                    CheckoutMessageDialoger.confirmBtn.Visible = true;
                    CheckoutMessageDialoger.cancelBtn.Visible = true;
                    tmp.dialogImg.Image = SystemIcons.Question.ToBitmap();
                }
            return tmp.ShowDialog();
        }
        /// <summary>
        /// Uses INFO style, so the only button a user can click is confirm, which gives OK.
        /// </summary>
        public static DialogResult showDialog(string title, string message)
        {
            return CheckoutMessageDialoger.showDialog(title, MessageDialogStyle.INFO, message);

        }

        #endregion

        #region 类事件
        /// <summary>
        /// The value set here is what ShowDialog hands back to the caller.
        /// </summary>
        private void confirmBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Reachable only in QUESTION style, the only style where cancel is visible.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Releases the components container, if one exists, when disposing explicitly.
        /// base.Dispose then handles the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 400x283 borderless, screen-centred form. simpleButton23 is 400 by 1 pixels at
        /// y 53, so it shows as a dark line below the title and icon. The message label spans from
        /// y 63 to 194, above panel1 at y 210.
        /// </summary>
        private void InitializeComponent()
        {
            this.message = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.simpleButton23 = new DevExpress.XtraEditors.SimpleButton();
            this.title = new System.Windows.Forms.Label();
            this.dialogImg = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dialogImg)).BeginInit();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.message.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.message.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(131)))), ((int)(((byte)(244)))));
            this.message.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.message.Location = new System.Drawing.Point(46, 63);
            this.message.Margin = new System.Windows.Forms.Padding(0);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(345, 131);
            this.message.TabIndex = 2;
            this.message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(47, 210);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(311, 60);
            this.panel1.TabIndex = 3;
            // 
            // simpleButton23
            // 
            this.simpleButton23.AllowFocus = false;
            this.simpleButton23.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.simpleButton23.Appearance.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.simpleButton23.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButton23.Appearance.Options.UseBackColor = true;
            this.simpleButton23.Appearance.Options.UseFont = true;
            this.simpleButton23.Appearance.Options.UseForeColor = true;
            this.simpleButton23.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButton23.Location = new System.Drawing.Point(0, 53);
            this.simpleButton23.Name = "simpleButton23";
            this.simpleButton23.Size = new System.Drawing.Size(400, 1);
            this.simpleButton23.TabIndex = 413;
            this.simpleButton23.TabStop = false;
            // 
            // title
            // 
            this.title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.title.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(131)))), ((int)(((byte)(244)))));
            this.title.Location = new System.Drawing.Point(89, 5);
            this.title.Margin = new System.Windows.Forms.Padding(0);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(283, 44);
            this.title.TabIndex = 1;
            this.title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dialogImg
            // 
            this.dialogImg.Location = new System.Drawing.Point(49, 9);
            this.dialogImg.Name = "dialogImg";
            this.dialogImg.Size = new System.Drawing.Size(38, 34);
            this.dialogImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.dialogImg.TabIndex = 4;
            this.dialogImg.TabStop = false;
            // 
            // CheckoutMessageDialoger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.ClientSize = new System.Drawing.Size(400, 283);
            this.Controls.Add(this.simpleButton23);
            this.Controls.Add(this.dialogImg);
            this.Controls.Add(this.title);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CheckoutMessageDialoger";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "formMessageBox";
            this.TransparencyKey = System.Drawing.Color.Turquoise;
            ((System.ComponentModel.ISupportInitialize)(this.dialogImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private DevExpress.XtraEditors.SimpleButton simpleButton23;
        public System.Windows.Forms.Label title;
        public System.Windows.Forms.Label message;
        public System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Static and reassigned by every constructor call, so both fields refer to the buttons of
        /// the most recently built dialog.
        /// </summary>
        public static DevExpress.XtraEditors.SimpleButton cancelBtn;
        public static DevExpress.XtraEditors.SimpleButton confirmBtn;
        public PictureBox dialogImg;
    }
}
