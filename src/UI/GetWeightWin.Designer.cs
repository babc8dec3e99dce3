using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PosCommons.UI
{
    partial class GetWeightWin
    {
        private System.ComponentModel.IContainer components = null;

        public Label label1, label2, label3, label4, label5, label6, label7, label8, label9, label10;
        public Label label11, label12, label13, label14, label15, label16, label17, label18, label19, label20, label21;
        public Label promptInfo;
        /// <summary>分组：panel4 销售方式，panel1 口味，panel5 分袋，panel2 不放调料/做法，panel3 赠送；panel6 容器皮重</summary>
        public Panel panel1, panel2, panel3, panel4, panel5, panel6;
        public Panel saleTypePanel, tasteTypePanel, bowlCountTypePanel, practiceTypePanel, giveTypePanel;
        public SimpleButton saleTypeUp, saleTypeDown, tasteTypeUp, tasteTypeDown, bowlCountTypeUp, bowlCountTypeDown;
        public SimpleButton practiceTypeUp, practiceTypeDown, giveTypeUp, giveTypeDown;
        public SimpleButton pz01, pz02, pz03, pz04;
        public SimpleButton peelBtn, sendZeroBtn, confirmBtn, cancelBtn;
        public StatusLight stableStatus, zeroStatus, tareStatus;
        public Timer timer1, timer2;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new Timer(this.components);
            this.timer2 = new Timer(this.components);
            this.SuspendLayout();
            Font captionFont = new Font("Microsoft YaHei", 12F);
            Font figureFont = new Font("Microsoft YaHei", 16F, FontStyle.Bold);

            // 商品与读数
            this.label1 = NewLabel("label1", "商品：", 10, 45, 90, captionFont);
            this.label2 = NewLabel("label2", "", 100, 45, 400, figureFont);
            this.label7 = NewLabel("label7", "单价：", 10, 80, 90, captionFont);
            this.label8 = NewLabel("label8", "0.00", 100, 80, 110, figureFont);
            this.label9 = NewLabel("label9", "元/", 210, 80, 90, captionFont);
            this.label3 = NewLabel("label3", "重量(kg)：", 10, 115, 90, captionFont);
            this.label4 = NewLabel("label4", "0.000", 100, 115, 110, figureFont);
            this.label5 = NewLabel("label5", "皮重(kg)：", 250, 115, 90, captionFont);
            this.label6 = NewLabel("label6", "0.000", 340, 115, 110, figureFont);
            this.label14 = NewLabel("label14", "应收(元)：", 10, 150, 90, captionFont);
            this.label10 = NewLabel("label10", "0.00", 100, 150, 110, figureFont);
            this.label21 = NewLabel("label21", "", 250, 150, 200, captionFont);
            this.promptInfo = NewLabel("promptInfo", "", 0, 10, 510, captionFont);
            this.promptInfo.ForeColor = Color.Red;
            this.promptInfo.TextAlign = ContentAlignment.MiddleCenter;

            // 状态灯
            this.stableStatus = NewLight("stableStatus", 51, 200);
            this.zeroStatus = NewLight("zeroStatus", 159, 200);
            this.tareStatus = NewLight("tareStatus", 257, 200);
            this.label11 = NewLabel("label11", "稳定", 74, 200, 60, captionFont);
            this.label12 = NewLabel("label12", "零位", 182, 200, 60, captionFont);
            this.label13 = NewLabel("label13", "去皮", 280, 200, 60, captionFont);

            // 去皮、清零、确认、取消
            this.peelBtn = NewButton("peelBtn", "去皮", 9, 230, 90, 45);
            this.sendZeroBtn = NewButton("sendZeroBtn", "清零", 108, 230, 90, 45);
            this.confirmBtn = NewButton("confirmBtn", "确认", 204, 230, 90, 45);
            this.cancelBtn = NewButton("cancelBtn", "取消", 306, 230, 90, 45);
            this.confirmBtn.DialogResult = DialogResult.OK;
            this.peelBtn.Click += new System.EventHandler(this.peelBtn_Click);
            this.sendZeroBtn.Click += new System.EventHandler(this.sendZeroBtn_Click);
            this.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);

            // 容器皮重预设
            this.panel6 = new Panel { Name = "panel6", Location = new Point(0, 8), Size = new Size(640, 50), Visible = false };
            this.label20 = NewLabel("label20", "容器(kg)：", 60, 8, 95, captionFont);
            this.pz01 = NewButton("pz01", "", 161, 8, 60, 36);
            this.pz02 = NewButton("pz02", "", 226, 8, 60, 36);
            this.pz03 = NewButton("pz03", "", 291, 8, 60, 36);
            this.pz04 = NewButton("pz04", "", 356, 8, 60, 36);
            this.panel6.Controls.AddRange(new Control[] { this.label20, this.pz01, this.pz02, this.pz03, this.pz04 });
            foreach (SimpleButton pz in new[] { this.pz01, this.pz02, this.pz03, this.pz04 })
            {
                pz.Appearance.BackColor = Color.Transparent;
                pz.Click += new System.EventHandler(this.ChoosePZBtn_Click);
            }

            // 选项分组：标题、上一页、选项按钮(名为 前缀_序号)、下一页
            this.label16 = NewLabel("label16", "销售方式：", 0, 12, 95, captionFont);
            this.label17 = NewLabel("label17", "口味：", 0, 12, 95, captionFont);
            this.label18 = NewLabel("label18", "分袋：", 0, 12, 95, captionFont);
            this.label15 = NewLabel("label15", "不放调料：", 0, 12, 95, captionFont);
            this.label19 = NewLabel("label19", "赠送：", 0, 12, 95, captionFont);
            this.saleTypePanel = NewOptionPanel("saleTypePanel", "saleType", 5);
            this.tasteTypePanel = NewOptionPanel("tasteTypePanel", "tasteType", 5);
            this.bowlCountTypePanel = NewOptionPanel("bowlCountTypePanel", "bowlType", 5);
            this.practiceTypePanel = NewOptionPanel("practiceTypePanel", "practiceType", 10);
            this.giveTypePanel = NewOptionPanel("giveTypePanel", "giveType", 5);
            foreach (Control taste in this.tasteTypePanel.Controls)
                taste.Click += new System.EventHandler(this.ChooseTasteBtn_Click);
            this.saleTypeUp = NewButton("saleTypeUp", "<", 100, 5, 40, 40);
            this.saleTypeDown = NewButton("saleTypeDown", ">", 590, 5, 40, 40);
            this.tasteTypeUp = NewButton("tasteTypeUp", "<", 100, 5, 40, 40);
            this.tasteTypeDown = NewButton("tasteTypeDown", ">", 590, 5, 40, 40);
            this.bowlCountTypeUp = NewButton("bowlCountTypeUp", "<", 100, 5, 40, 40);
            this.bowlCountTypeDown = NewButton("bowlCountTypeDown", ">", 590, 5, 40, 40);
            this.practiceTypeUp = NewButton("practiceTypeUp", "<", 100, 5, 40, 40);
            this.practiceTypeDown = NewButton("practiceTypeDown", ">", 590, 5, 40, 40);
            this.giveTypeUp = NewButton("giveTypeUp", "<", 100, 5, 40, 40);
            this.giveTypeDown = NewButton("giveTypeDown", ">", 590, 5, 40, 40);
            this.saleTypeUp.Click += new System.EventHandler(this.saleTypeUp_Click);
            this.saleTypeDown.Click += new System.EventHandler(this.saleTypeDown_Click);
            this.tasteTypeUp.Click += new System.EventHandler(this.tasteTypeUp_Click);
            this.tasteTypeDown.Click += new System.EventHandler(this.tasteTypeDown_Click);
            this.bowlCountTypeUp.Click += new System.EventHandler(this.bowlCountTypeUp_Click);
            this.bowlCountTypeDown.Click += new System.EventHandler(this.bowlCountTypeDown_Click);
            this.practiceTypeUp.Click += new System.EventHandler(this.practiceTypeUp_Click);
            this.practiceTypeDown.Click += new System.EventHandler(this.practiceTypeDown_Click);
            this.giveTypeUp.Click += new System.EventHandler(this.giveTypeUp_Click);
            this.giveTypeDown.Click += new System.EventHandler(this.giveTypeDown_Click);
            this.panel4 = NewGroup("panel4", this.label16, this.saleTypeUp, this.saleTypePanel, this.saleTypeDown);
            this.panel1 = NewGroup("panel1", this.label17, this.tasteTypeUp, this.tasteTypePanel, this.tasteTypeDown);
            this.panel5 = NewGroup("panel5", this.label18, this.bowlCountTypeUp, this.bowlCountTypePanel, this.bowlCountTypeDown);
            this.panel2 = NewGroup("panel2", this.label15, this.practiceTypeUp, this.practiceTypePanel, this.practiceTypeDown);
            this.panel3 = NewGroup("panel3", this.label19, this.giveTypeUp, this.giveTypePanel, this.giveTypeDown);

            // timer1 读秤，timer2 清提示
            this.timer1.Interval = 200;
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.getWeight);
            this.timer2.Interval = 2000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);

            // GetWeightWin
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(510, 300);
            this.Controls.AddRange(new Control[] {
                this.panel1, this.panel2, this.panel3, this.panel4, this.panel5, this.panel6, this.promptInfo,
                this.label1, this.label2, this.label3, this.label4, this.label5, this.label6, this.label7, this.label8,
                this.label9, this.label10, this.label14, this.label21, this.stableStatus, this.zeroStatus, this.tareStatus,
                this.label11, this.label12, this.label13, this.peelBtn, this.sendZeroBtn, this.confirmBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetWeightWin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "称重";
            this.Shown += new System.EventHandler(this.GetWeightWin_Shown);
            this.ResumeLayout(false);
        }

        private static Label NewLabel(string name, string text, int x, int y, int width, Font font)
        {
            return new Label { Name = name, Text = text, Location = new Point(x, y), Size = new Size(width, 28), Font = font, TextAlign = ContentAlignment.MiddleLeft };
        }

        private static StatusLight NewLight(string name, int x, int y)
        {
            return new StatusLight { Name = name, Location = new Point(x, y), Size = new Size(20, 20), bColor = Color.White };
        }

        private static SimpleButton NewButton(string name, string text, int x, int y, int width, int height)
        {
            return new SimpleButton { Name = name, Text = text, Location = new Point(x, y), Size = new Size(width, height) };
        }

        /// <summary>按钮 prefix_1 … prefix_count；10 个时排两行</summary>
        private static Panel NewOptionPanel(string name, string prefix, int count)
        {
            Panel panel = new Panel { Name = name, Location = new Point(145, 0), Size = new Size(440, count > 5 ? 100 : 50) };
            for (int i = 1; i <= count; i++)
            {
                SimpleButton sb = NewButton(prefix + "_" + i, "", 4 + ((i - 1) % 5) * 87, 5 + ((i - 1) / 5) * 48, 82, 40);
                sb.Appearance.BackColor = Color.Transparent;
                panel.Controls.Add(sb);
            }
            return panel;
        }

        private static Panel NewGroup(string name, Label title, SimpleButton up, Panel options, SimpleButton down)
        {
            Panel group = new Panel { Name = name, Size = new Size(640, options.Height), Visible = false };
            group.Controls.AddRange(new Control[] { title, up, options, down });
            return group;
        }
    }
}
