/*
 * Plain data holders: ProductTakeTare, nested in GetWeightWin, carries four quantity strings, and
 * CommentItem pairs two strings, commentType and commentFeat.
 */
using DevExpress.XtraEditors;
using PosCommons.Model;
using PosCommons.UI;
using System.Windows.Forms;

namespace PosCommons.UI
{
    public partial class GetWeightWin : Form
    {
        public class ProductTakeTare
        {

            public string quantity { get; set; }
            public string quantity2 { get; set; }
            public string quantity3 { get; set; }
            public string quantity4 { get; set; }

        }

    }
    public class CommentItem {
        public string commentType { get; set; }
        public string commentFeat { get; set; }
    }
}
