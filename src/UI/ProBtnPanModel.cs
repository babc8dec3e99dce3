/*
 * Fills a grid of product buttons from a product list and stretches the grid to the control's
 * size. Callers set PanelRows and PanelColumns first, because each setter rebuilds the grid
 * through DynamicLayout and removes any buttons already in it. InitLayout then creates one
 * ProductBtn per cell up to the requested count, filling it from the list or leaving it blank.
 * Each created button is also kept in btnList, and the list passed in is kept in proList.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;
using PosCommons.Model.DistributeModel;

/// <summary>
///制作一个适应父窗口大小变化的控件
/// </summary>
namespace PosCommons.UI
{
    public class ProBtnPanModel : UserControl
    {
        private TableLayoutPanel tableLayoutPanel1;

        public List<ProductModel> proList = new List<ProductModel>();
        public List<ProductBtn> btnList = new List<ProductBtn>();
        /// <summary>
        /// Holds the count as passed to InitLayout, before the clamp that InitLayout applies only
        /// to its own parameter.
        /// </summary>
        public int proBtnNum = 0;
        public int payBtnNum = 0;
        private IContainer components = null;

        public ProBtnPanModel()
        {
            InitializeComponent();
            // Docking to fill makes the table follow the control's size, while InitLayout docks
            // each button to fill its cell.
            tableLayoutPanel1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 创建并初始化商品栏位
        /// </summary>
        /// <param name="list">商品信息列表</param>
        /// <param name="proBtnNum">设置商品栏位数量(超出默认数量使用默认数量初始化)</param>
        public void InitLayout(List<ProductModel> list, int proBtnNum)
        {
            proList = list;
            this.proBtnNum = proBtnNum;
            // A count of 0 or more than the cells falls back to one less than the cell count: with
            // 5 rows and 4 columns, 0 or 25 gives 19 buttons, leaving the last cell empty.
            if (proBtnNum == 0 || proBtnNum > (this.PanelColumns * this.PanelRows))
            {
                proBtnNum = (this.PanelColumns * this.PanelRows) - 1;
            }
            for (int i = 0; i < proBtnNum; i++)
            {
                ProductBtn proBtn = new ProductBtn();
                proBtn.Name = "btn" + i;
                //合理当前商品数据带入到初始化界面中，未有商品的商品栏位继续使用本地数据进行初始化
                if (proList.Count > i)
                {
                    proBtn.Tag = proList[i].PRODUCT_ID;
                    proBtn.Text = proList[i].PRODUCT_NAME + "\r\n" + proList[i].PRODUCT_ID;
                    proBtn.proName = proList[i].PRODUCT_NAME;
                    proBtn.proId = proList[i].PRODUCT_ID;
                    proBtn.unitName = proList[i].PRIMARY_UNIT;
                    // A null price gives an empty string; otherwise two decimals, so 12.5 becomes
                    // 12.50.
                    proBtn.unitPrice = proList[i].SALE_PRICE == null ? "" : Convert.ToDecimal(proList[i].SALE_PRICE).ToString("F2");
                    proBtn.productTypeId = proList[i].PRODUCT_TYPE_ID;
                    proBtn.malingWay = "";
                    proBtn.malingDigits = null;
                    proBtn.otherName = "";
                    proBtn.abbreviation = "";
                }
                else
                {
                    // Cells past the end of the list get a blank button with no Tag, so the grid
                    // is still filled to the clamped count.
                    proBtn.Text = "";
                    proBtn.proName = "";
                    proBtn.proId = "";
                    proBtn.unitName = "";
                    proBtn.unitPrice = "";
                    proBtn.malingWay = "";
                    proBtn.malingDigits = null;
                    proBtn.otherName = "";
                    proBtn.abbreviation = "";
                }
                proBtn.Margin = new Padding(0);
                proBtn.Dock = DockStyle.Fill;
                //不获取焦点
                proBtn.AllowFocus = false;
                // Fills column by column: column i / PanelRows, row i % PanelRows, so with 5 rows
                // button 7 goes to column 1, row 2.
                this.tableLayoutPanel1.Controls.Add(proBtn, i / PanelRows, i % PanelRows);
                // Appended in creation order; neither InitLayout nor DynamicLayout clears this
                // list.
                this.btnList.Add(proBtn);
            }
        }

        /// <summary>
        /// 动态添加商品栏位
        /// </summary>
        /// <param name="layoutPanel">TableLayoutPanel控件名称</param>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        private void DynamicLayout(TableLayoutPanel layoutPanel, int row, int col)
        {
            //清除所有控件
            layoutPanel.Controls.Clear();
            //添加行
            layoutPanel.RowCount = row;
            // Every row gets a 100 percent style, and percent styles share space in proportion, so
            // equal values split the height evenly; controls were removed above, so buttons must
            // be added again after a resize.
            for (int i = 0; i < row; i++)
            {
                layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            }
            //添加列
            layoutPanel.ColumnCount = col;
            for (int i = 0; i < col; i++)
            {
                layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            }
        }

        /// <summary>
        /// 整个控件的宽度
        /// </summary>
        public int PanelWidth
        {
            get { return this.tableLayoutPanel1.Width; }
            set { this.tableLayoutPanel1.Width = value; }
        }

        /// <summary>
        /// 整个控件的长度
        /// </summary>
        public int PanelHeight
        {
            get { return this.tableLayoutPanel1.Height; }
            set { this.tableLayoutPanel1.Height = value; }
        }

        /// <summary>
        /// 控件的行数
        /// </summary>
        public int PanelRows
        {
            get { return this.tableLayoutPanel1.RowCount; }
            // Calls DynamicLayout with the new row count and the current column count, which
            // removes every child control.
            set
            {
                this.tableLayoutPanel1.RowCount = value;
                DynamicLayout(this.tableLayoutPanel1, this.PanelRows, this.PanelColumns);
            }
        }

        /// <summary>
        /// 控件的列数
        /// </summary>
        public int PanelColumns
        {
            get { return this.tableLayoutPanel1.ColumnCount; }
            set
            {
                // Same rebuild as PanelRows, using the new column count.
                this.tableLayoutPanel1.ColumnCount = value;
                DynamicLayout(this.tableLayoutPanel1, this.PanelRows, this.PanelColumns);
            }
        }

        /// <summary>
        /// 控件的样式
        /// </summary>
        public TableLayoutPanelCellBorderStyle PanelBorderStyle
        {
            get { return this.tableLayoutPanel1.CellBorderStyle; }
            set { this.tableLayoutPanel1.CellBorderStyle = value; }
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(400, 400);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ProBtnPanModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ProBtnPanModel";
            this.Size = new System.Drawing.Size(400, 400);
            this.ResumeLayout(false);
        }
    }
}
