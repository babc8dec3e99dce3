using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PosCommons.UI
{
    partial class ProductBtn
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.proBtnPan1 = new PosCommons.UI.ProBtnPanModel();
            this.SuspendLayout();
            // 
            // proBtnPan1
            // 
            this.proBtnPan1.Location = new System.Drawing.Point(0, 0);
            this.proBtnPan1.Name = "proBtnPan1";
            this.proBtnPan1.PanelBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.proBtnPan1.PanelColumns = 1;
            this.proBtnPan1.PanelHeight = 300;
            this.proBtnPan1.PanelRows = 1;
            this.proBtnPan1.PanelWidth = 400;
            this.proBtnPan1.Size = new System.Drawing.Size(400, 300);
            this.proBtnPan1.TabIndex = 0;
            this.ResumeLayout(false);

        }

        #endregion

        private PosCommons.UI.ProBtnPanModel proBtnPan1;
    }
}
