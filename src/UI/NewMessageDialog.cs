/*
 * Shows a modal, borderless notice or confirmation box with a title, an icon, a message and one or
 * two buttons, and returns the pressed button as a DialogResult. Each show or showDialog call
 * builds a fresh dialog, fills in the labels, then picks the icon and button layout from
 * MessageDialogStyle before calling ShowDialog. The two buttons are built in the constructor and
 * kept in static fields, so the styling switch reaches the buttons of the dialog built just before
 * it. Clicking either button sets the result and closes the form, which ends ShowDialog.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PosCommons.UI
{
    public class NewMessageDialog : Form
    {
        /// <summary>
        /// Colour of the frame drawn by OnPaint; the form has no system border, so this rectangle
        /// is its only outline.
        /// </summary>
        private Color borderColor = Color.Gray;
        /// <summary>
        /// Pen width in pixels for that frame, also used as the vertical inset so the stroke stays
        /// inside the client area.
        /// </summary>
        private const int BorderWidth = 2;
        /// <summary>
        /// Static, so every constructor call replaces them with new buttons; the show methods set
        /// Left and Visible through these fields, so they must run after the dialog they style is
        /// constructed and before another one is.
        /// </summary>
        public static SimpleButton cancelBtn;
        public static SimpleButton confirmBtn;
        public Label message;

        public Panel panel1;

        private SimpleButton simpleButton23;
        public Label title;
        public PictureBox dialogImg;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Private, so dialogs come only from the static methods below; InitializeComponent runs
        /// first because panel1 must exist before the buttons are added to it.
        /// </summary>
        private NewMessageDialog()
        {
            this.InitializeComponent();
            cancelBtn = new SimpleButton();
            confirmBtn = new SimpleButton();

            NewMessageDialog.cancelBtn.Appearance.Font = new Font("微软雅黑", 20F, FontStyle.Bold, GraphicsUnit.Point, 0);
            NewMessageDialog.cancelBtn.Appearance.Options.UseFont = true;


            // Coordinates are relative to panel1, which is 311 wide: cancel spans x 180 to 310,
            // the panel's right end.
            NewMessageDialog.cancelBtn.Location = new Point(180, 0);
            NewMessageDialog.cancelBtn.Margin = new Padding(0);
            NewMessageDialog.cancelBtn.Name = "cancelBtn";
            NewMessageDialog.cancelBtn.Size = new Size(130, 60);
            NewMessageDialog.cancelBtn.TabIndex = 1;
            NewMessageDialog.cancelBtn.TabStop = false;
            NewMessageDialog.cancelBtn.Text = "否";

            // Focus is kept off the buttons, and TabStop is off, so neither is in the tab order.
            NewMessageDialog.cancelBtn.AllowFocus = false;
            NewMessageDialog.cancelBtn.Appearance.ForeColor = System.Drawing.Color.White;
            NewMessageDialog.cancelBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            NewMessageDialog.cancelBtn.Appearance.BorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            NewMessageDialog.cancelBtn.Appearance.Options.UseBackColor = true;
            NewMessageDialog.cancelBtn.Appearance.Options.UseBorderColor = true;
            NewMessageDialog.cancelBtn.Appearance.Options.UseFont = true;
            NewMessageDialog.cancelBtn.Appearance.Options.UseForeColor = true;
            NewMessageDialog.cancelBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            // The handler is an instance method of this dialog, so a click sets this dialog's
            // DialogResult even though the field holding the button is static.
            NewMessageDialog.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);


            NewMessageDialog.confirmBtn.Appearance.Font = new Font("微软雅黑", 20F, FontStyle.Bold, GraphicsUnit.Point, 0);
            NewMessageDialog.confirmBtn.Appearance.Options.UseFont = true;
            // At the panel's left edge for the two-button layout; the show methods move it to the
            // centre when cancel is hidden.
            NewMessageDialog.confirmBtn.Location = new Point(0, 0);
            NewMessageDialog.confirmBtn.Margin = new Padding(0);
            NewMessageDialog.confirmBtn.Name = "confirmBtn";
            NewMessageDialog.confirmBtn.Size = new Size(130, 60);
            NewMessageDialog.confirmBtn.TabIndex = 2;
            NewMessageDialog.confirmBtn.TabStop = false;
            NewMessageDialog.confirmBtn.Text = "是";

            NewMessageDialog.confirmBtn.AllowFocus = false;
            NewMessageDialog.confirmBtn.Appearance.ForeColor = System.Drawing.Color.White;
            NewMessageDialog.confirmBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(104, 131, 244);
            NewMessageDialog.confirmBtn.Appearance.BorderColor = System.Drawing.Color.FromArgb(104, 131, 244);
            NewMessageDialog.confirmBtn.Appearance.Options.UseBackColor = true;
            NewMessageDialog.confirmBtn.Appearance.Options.UseBorderColor = true;
            NewMessageDialog.confirmBtn.Appearance.Options.UseFont = true;
            NewMessageDialog.confirmBtn.Appearance.Options.UseForeColor = true;
            NewMessageDialog.confirmBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            NewMessageDialog.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);
            // Adding to panel1 makes the Locations above relative to that panel, which sits at
            // (47, 210) on the form.
            panel1.Controls.Add(NewMessageDialog.confirmBtn);
            panel1.Controls.Add(NewMessageDialog.cancelBtn);
        }

        /// <summary>
        /// Draws the frame after the normal paint. Inflate(-1, -2) on the 400 by 283 client
        /// rectangle gives x 1, y 2, 398 by 279, so the 2-pixel pen, centred on the edge, stays
        /// within the form.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graph = e.Graphics;
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (Pen pen = new System.Drawing.Pen(borderColor, BorderWidth))
            {
                Rectangle rect = this.ClientRectangle;
                rect.Inflate(-1, -BorderWidth);
                graph.DrawRectangle(pen, rect);
            }
        }
        /// <summary>
        /// 获得窗体实例.
        /// </summary>
        /// <returns></returns>
        private static NewMessageDialog getInstance()
        {
            // Returns a new dialog on every call, after which the static button fields refer to
            // this dialog's buttons.
            return new NewMessageDialog();
        }

        /// <summary>
        /// Display a simple message window with a message and custom
        /// Image and buttons.
        /// </summary>
        /// <param name="title">Text in the caption bar.</param>
        /// <param name="style">Passed a MessageDialogStyle
        /// value to set the image in the dialog.</param>
        /// <param name="message">The dialog's message.</param>
        /// <returns>Returns a value from enum.Enum.DialogResult.</returns>
        public static DialogResult show(string title, MessageDialogStyle style, string message)
        {
            NewMessageDialog dialog = getInstance();
            dialog.title.Text = title;
            dialog.message.Text = message;

            // INFO and ERROR show only confirm, moved to Left 90 so its 130-pixel width is centred
            // in the 311-pixel panel (90 + 65 = 155, about half of 311); QUESTION and any other
            // value fall to default, which shows both buttons with confirm back at 0.
            switch (style)
            {
                case MessageDialogStyle.INFO:
                    NewMessageDialog.confirmBtn.Left = 90;
                    NewMessageDialog.confirmBtn.Visible = true;
                    NewMessageDialog.cancelBtn.Visible = false;
                    dialog.dialogImg.Image = SystemIcons.Information.ToBitmap();
                    break;
                case MessageDialogStyle.ERROR:
                    NewMessageDialog.confirmBtn.Left = 90;
                    NewMessageDialog.confirmBtn.Visible = true;
                    NewMessageDialog.cancelBtn.Visible = false;
                    dialog.dialogImg.Image = SystemIcons.Error.ToBitmap();
                    break;
                default:
                    NewMessageDialog.confirmBtn.Left = 0;
                    NewMessageDialog.confirmBtn.Visible = true;
                    NewMessageDialog.cancelBtn.Visible = true;
                    dialog.dialogImg.Image = SystemIcons.Question.ToBitmap();
                    break;
            }
            // Blocks until a button handler closes the form, then returns the OK or Cancel set
            // there.
            return dialog.ShowDialog();
        }

        /// <summary>
        /// Display a simple message window with a message and OK button.
        /// </summary>
        /// <param name="title">Text in the caption bar.</param>
        /// <param name="message">The dialog's message.</param>
        public static void show(string title, string message)
        {
            // Uses the INFO layout and drops the result, so only the confirm button appears and
            // the caller gets nothing back.
            show(title, MessageDialogStyle.INFO, message);
        }

        #region 新窗体对话框

        /// <summary>
        /// Display a simple message window with a message and custom
        /// Image and buttons.
        /// </summary>
        /// <param name="title">Text in the caption bar.</param>
        /// <param name="style">Passed a MessageDialogStyle
        /// value to set the image in the dialog.</param>
        /// <param name="message">The dialog's message.</param>
        /// <returns>Returns a value from enum.Enum.DialogResult.</returns>
        public static DialogResult showDialog(string title, MessageDialogStyle style, string message)
        {
            NewMessageDialog dialog = new NewMessageDialog();
            dialog.title.Text = title;
            dialog.message.Text = message;

            switch (style)
            {
                case MessageDialogStyle.INFO:
                    NewMessageDialog.confirmBtn.Left = 90;
                    NewMessageDialog.confirmBtn.Visible = true;
                    NewMessageDialog.cancelBtn.Visible = false;
                    dialog.dialogImg.Image = SystemIcons.Information.ToBitmap();
                    break;
                case MessageDialogStyle.ERROR:
                    NewMessageDialog.confirmBtn.Left = 90;
                    NewMessageDialog.confirmBtn.Visible = true;
                    NewMessageDialog.cancelBtn.Visible = false;
                    dialog.dialogImg.Image = SystemIcons.Error.ToBitmap();
                    break;
                default:
                    NewMessageDialog.confirmBtn.Left = 0;
                    NewMessageDialog.confirmBtn.Visible = true;
                    NewMessageDialog.cancelBtn.Visible = true;
                    dialog.dialogImg.Image = SystemIcons.Question.ToBitmap();
                    break;
            }
            return dialog.ShowDialog();
        }

        /// <summary>
        /// Display a simple message window with a message and OK button.
        /// </summary>
        /// <param name="title">Text in the caption bar.</param>
        /// <param name="message">The dialog's message.</param>
        /// <returns>Returns a value from enum.Enum.DialogResult.</returns>
        public static DialogResult showDialog(string title, string message)
        {
            // Same single-button INFO layout as show(title, message), but passes the DialogResult
            // back to the caller.
            return showDialog(title, MessageDialogStyle.INFO, message);
        }

        #endregion

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close is what makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Only reachable in the default two-button layout, since INFO and ERROR hide this
            // button.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the labels, the empty panel1 that later hosts the buttons, the icon box and
        /// simpleButton23, a 400 by 1 strip at y 53 that draws a line under the title row; the form
        /// itself is borderless, 400 by 283 and centred on screen.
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
            this.simpleButton23.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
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
            // NewMessageDialog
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
            this.Name = "NewMessageDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "formMessageBox";
            this.TransparencyKey = System.Drawing.Color.Turquoise;
            ((System.ComponentModel.ISupportInitialize)(this.dialogImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Chooses the icon and buttons in show and showDialog; only INFO and ERROR are matched by
        /// name, so QUESTION gets the default two-button layout.
        /// </summary>
        public enum MessageDialogStyle
        {
            INFO,
            QUESTION,
            ERROR
        }
    }
}
