/*
 * Shows a borderless, screen-centred modal message box with a title, message text, a system icon
 * and one or two buttons. Each static show or showDialog call builds a new form, fills the title
 * and message labels, then uses the style to choose the icon and whether the cancel button
 * appears. It then blocks in ShowDialog and returns the result set by the button handlers: OK for
 * confirm, Cancel for cancel. The two buttons are static fields that the constructor replaces with
 * fresh buttons on every construction. Layout code therefore has to run after the dialog is built
 * and before ShowDialog.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Timers;

namespace PosCommons.UI
{
    public class LookMessageDialogs : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects the icon and button layout. INFO and ERROR show only the confirm button, while
        /// QUESTION, and any other value, shows both buttons.
        /// </summary>
        public enum LookMessageDialogsStyle
        {
            INFO,
            QUESTION,
            ERROR
        }
        /// <summary>
        /// Pen width, in pixels, of the frame that OnPaint draws, since the form has no window
        /// border.
        /// </summary>
        private const int BorderWidth = 2;
        private Color borderColor = System.Drawing.Color.Gray;
        /// <summary>
        /// Static, so after each construction this field refers to the button placed in the newest
        /// dialog's panel1, and the show methods position it through the class.
        /// </summary>
        public static SimpleButton cancelBtn;
        public static SimpleButton confirmBtn;
        public Label message;
        public Panel panel1;
        /// <summary>
        /// Its designer settings make it a 400-by-1 button at y=53, which acts as a divider line
        /// under the title row.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton23;
        public Label title;
        private System.ComponentModel.IContainer components = null;

        public PictureBox dialogImg;
        
        private LookMessageDialogs()
        {
            // This must come first because panel1 is created here, and the new buttons are added
            // to it at the end of the constructor.
            InitializeComponent();
            LookMessageDialogs.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            LookMessageDialogs.confirmBtn = new DevExpress.XtraEditors.SimpleButton();
            // 
            // cancelBtn
            // 
            LookMessageDialogs.cancelBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LookMessageDialogs.cancelBtn.Appearance.Options.UseFont = true;
            // The cancel button at x=180 with width 130 ends at 310, inside the 311-pixel panel,
            // leaving a 50-pixel gap after the confirm button at x=0.
            LookMessageDialogs.cancelBtn.Location = new System.Drawing.Point(180, 0);
            LookMessageDialogs.cancelBtn.Margin = new System.Windows.Forms.Padding(0);
            LookMessageDialogs.cancelBtn.Name = "cancelBtn";
            LookMessageDialogs.cancelBtn.Size = new System.Drawing.Size(130, 60);
            LookMessageDialogs.cancelBtn.TabIndex = 1;
            LookMessageDialogs.cancelBtn.TabStop = false;
            LookMessageDialogs.cancelBtn.Text = "取消查看";
            LookMessageDialogs.cancelBtn.AllowFocus = false;
            LookMessageDialogs.cancelBtn.Appearance.ForeColor = System.Drawing.Color.White;
            LookMessageDialogs.cancelBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            LookMessageDialogs.cancelBtn.Appearance.BorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            LookMessageDialogs.cancelBtn.Appearance.Options.UseBackColor = true;
            LookMessageDialogs.cancelBtn.Appearance.Options.UseBorderColor = true;
            LookMessageDialogs.cancelBtn.Appearance.Options.UseFont = true;
            LookMessageDialogs.cancelBtn.Appearance.Options.UseForeColor = true;
            LookMessageDialogs.cancelBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // The handler is bound to this instance, so a click closes this dialog with Cancel.
            LookMessageDialogs.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // confirmBtn
            // 
            LookMessageDialogs.confirmBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LookMessageDialogs.confirmBtn.Appearance.Options.UseFont = true;
            LookMessageDialogs.confirmBtn.Location = new System.Drawing.Point(0, 0);
            LookMessageDialogs.confirmBtn.Margin = new System.Windows.Forms.Padding(0);
            LookMessageDialogs.confirmBtn.Name = "confirmBtn";
            LookMessageDialogs.confirmBtn.Size = new System.Drawing.Size(130, 60);
            LookMessageDialogs.confirmBtn.TabIndex = 2;
            LookMessageDialogs.confirmBtn.TabStop = false;
            LookMessageDialogs.confirmBtn.Text = "查看原因";
            LookMessageDialogs.confirmBtn.AllowFocus = false;
            LookMessageDialogs.confirmBtn.Appearance.ForeColor = System.Drawing.Color.White;
            LookMessageDialogs.confirmBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(104, 131, 244);
            LookMessageDialogs.confirmBtn.Appearance.BorderColor = System.Drawing.Color.FromArgb(104, 131, 244);
            LookMessageDialogs.confirmBtn.Appearance.Options.UseBackColor = true;
            LookMessageDialogs.confirmBtn.Appearance.Options.UseBorderColor = true;
            LookMessageDialogs.confirmBtn.Appearance.Options.UseFont = true;
            LookMessageDialogs.confirmBtn.Appearance.Options.UseForeColor = true;
            LookMessageDialogs.confirmBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            LookMessageDialogs.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);

            this.panel1.Controls.Add(LookMessageDialogs.confirmBtn);
            this.panel1.Controls.Add(LookMessageDialogs.cancelBtn);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (Pen p = new Pen(this.borderColor, BorderWidth))
            {
                var r = this.ClientRectangle;
                // For the 400x283 client area this gives a rectangle at (1,2) sized 398x279, which
                // keeps the 2-pixel pen inside the visible area.
                r.Inflate(-1, -2);
                g.DrawRectangle(p, r);
            }
        }

        /// <summary>
        /// Returns a new dialog on every call, so no form is reused between calls.
        /// </summary>
        private static LookMessageDialogs getInstance()
        {
            return new LookMessageDialogs();
        }

        public static DialogResult show(string title, LookMessageDialogsStyle style, string message)
        {
            LookMessageDialogs dialogs = getInstance();
            dialogs.title.Text = title;
            dialogs.message.Text = message;

            // Enum Equals compares values, so only exact INFO or ERROR take the single-button
            // branches, and everything else falls through to the two-button layout.
            if (style.Equals(LookMessageDialogsStyle.INFO))
            {
                // Moves the lone 130-pixel button to span 100 to 230 in the 311-pixel panel, near
                // its middle.
                confirmBtn.Left = 100;
                confirmBtn.Visible = true;
                cancelBtn.Visible = false;
                dialogs.dialogImg.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            }
            else if (style.Equals(LookMessageDialogsStyle.ERROR))
            {
                confirmBtn.Left = 100;
                confirmBtn.Visible = true;
                cancelBtn.Visible = false;
                dialogs.dialogImg.Image = System.Drawing.SystemIcons.Error.ToBitmap();

            }
            else
            {
                // Left=0 puts confirm on the left and cancel at 180, so the two buttons sit side
                // by side.
                confirmBtn.Left = 0;
                confirmBtn.Visible = true;
                cancelBtn.Visible = true;
                dialogs.dialogImg.Image = System.Drawing.SystemIcons.Question.ToBitmap();
            }

            // Blocks until a click handler sets DialogResult and closes the form, then returns
            // that value.
            return dialogs.ShowDialog();
        }

        /// <summary>
        /// Always uses INFO style and discards the result, for cases that only need
        /// acknowledgement.
        /// </summary>
        public static void show(string title, string message)
        {
            show(title, LookMessageDialogsStyle.INFO, message);
        }

        /// <summary>
        /// Follows the same steps as show, but constructs the form directly instead of going
        /// through getInstance.
        /// </summary>
        public static DialogResult showDialog(string title, LookMessageDialogsStyle style, string message)
        {
            LookMessageDialogs dialogs = new LookMessageDialogs();
            dialogs.title.Text = title;
            dialogs.message.Text = message;


            if (style.Equals(LookMessageDialogsStyle.INFO))
            {
                confirmBtn.Left = 100;
                confirmBtn.Visible = true;
                cancelBtn.Visible = false;
                dialogs.dialogImg.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            }
            else if (style.Equals(LookMessageDialogsStyle.ERROR))
            {
                confirmBtn.Left = 100;

                confirmBtn.Visible = true;
                cancelBtn.Visible = false;
                dialogs.dialogImg.Image = System.Drawing.SystemIcons.Error.ToBitmap();

            }
            else
            {
                confirmBtn.Left = 0;
                confirmBtn.Visible = true;
                cancelBtn.Visible = true;
                dialogs.dialogImg.Image = System.Drawing.SystemIcons.Question.ToBitmap();
            }

            return dialogs.ShowDialog();
        }

        /// <summary>
        /// Uses the INFO layout but, unlike the two-argument show, returns the result.
        /// </summary>
        public static DialogResult showDialog(string title, string message)
        {
            return showDialog(title, LookMessageDialogsStyle.INFO, message);
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            // On a modal form, assigning DialogResult already ends ShowDialog, and Close follows
            // it.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Builds the labels, divider, icon box and panel on a 400x283 borderless form. AutoSize on
        /// dialogImg lets the picture box resize to whichever system icon bitmap is assigned later.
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
            this.message.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.message.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.message.ForeColor = System.Drawing.Color.FromArgb(104, 131, 244);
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
            this.simpleButton23.Appearance.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.simpleButton23.Appearance.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.simpleButton23.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButton23.Appearance.Options.UseBackColor = true;
            this.simpleButton23.Appearance.Options.UseFont = true;
            this.simpleButton23.Appearance.Options.UseForeColor = true;
            this.simpleButton23.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.simpleButton23.Location = new System.Drawing.Point(0, 53);
            this.simpleButton23.Name = "simpleButton23";
            this.simpleButton23.Size = new System.Drawing.Size(400, 1);
            this.simpleButton23.TabIndex = 413;
            this.simpleButton23.TabStop = false;
            // 
            // title
            // 
            this.title.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.title.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.title.ForeColor = System.Drawing.Color.FromArgb(104, 131, 244);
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
            // LookMessageDialogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.ClientSize = new System.Drawing.Size(400, 283);
            this.Controls.Add(this.simpleButton23);
            this.Controls.Add(this.dialogImg);
            this.Controls.Add(this.title);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LookMessageDialogs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "formMessageBox";
            this.TransparencyKey = System.Drawing.Color.Turquoise;
            ((System.ComponentModel.ISupportInitialize)(this.dialogImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
