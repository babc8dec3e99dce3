/*
 * A DevExpress button that holds one product's id, names, unit and price as public fields and
 * shows its text in a bold, wrapping font. Both constructors apply the same styling after
 * InitializeComponent.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace PosCommons.UI
{
    public partial class ProductBtn : SimpleButton
    {
        public string unitName;
        public string proName;
        public string proId;
        public string unitPrice;
        public string productTypeId;
        public string malingWay;
        /// <summary>
        /// Nullable; neither constructor assigns it, so it stays null until set from outside.
        /// </summary>
        public int? malingDigits;
        public string otherName;
        public string abbreviation;

        public ProductBtn()
        {
            InitializeComponent();
            this.Appearance.Font = new Font("宋体", 10f, FontStyle.Bold);
            this.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        }

        /// <summary>
        /// Fields not passed here (productTypeId, malingWay, malingDigits, abbreviation) stay null;
        /// unitPrice is kept as text, not parsed.
        /// </summary>
        public ProductBtn(string unitName, string proName, string proId,string unitPrice,string otherName)
        {
            InitializeComponent();
            this.Appearance.Font = new Font("宋体", 10f, FontStyle.Bold);
            this.Appearance.TextOptions.WordWrap = WordWrap.Wrap; //自动换行
            this.unitName = unitName;
            this.proName = proName;
            this.proId = proId;
            this.unitPrice = unitPrice;
            this.otherName = otherName;
        }
    }
}
