/*
 * Handles the option choices on a weighing dialog for one product. The choices are sale method,
 * taste, bowl count, PRACTICE_TYPE and GIVE_TYPE button panels, plus up to four tare buttons. The
 * constructor checks the store's peeling setting, builds the tare buttons through WaimaiChoose,
 * resolves the serial port name and loads the product. product_Click finds the clicked button's
 * dictionary type from its Tag and keeps one choice per panel, except PRACTICE_TYPE, which toggles
 * several. The results go into shared fields such as Taste, NoMetail, NoMetailStr, zsStr, smType,
 * fznum, fixTare, needTare and tasteMaxNum. A blue background marks a selected button, and the
 * toggle handlers read that colour back to decide whether a click selects or deselects.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using PosCommons.Model;
using PosCommons.Model.SerialModel;
using System.IO.Ports;
using PosCommons.CommonMethod;
using DevExpress.XtraEditors;
using PosCommons.Database.BLL;
using PosCommons.OperateIniFile;

namespace PosCommons.UI
{
    public partial class GetWeightWin : Form
    {
        /// <summary>
        /// Shared click handler for the generated option buttons. Each button's Tag must equal a
        /// proList entry's dictSort followed by its dictType; for example dictSort 3 and dictType
        /// "SALE_TYPE" give "3SALE_TYPE". A click whose Tag matches no entry, or any click while
        /// proList is null, changes nothing.
        /// </summary>
        private void product_Click(object sender, EventArgs e)
        {
            SimpleButton clickBtn = (SimpleButton)sender; //获取点击的按钮
            if (proList != null)
            {
                // Several entries may match, but only the first one's dictType decides which
                // branch runs below.
                var typeByType = proList.Where(w => w.dictSort + w.dictType == (string)clickBtn.Tag).ToList();//获取点击按钮的类型
                // Holds the buttons of the panel that owns the click, in display order; the
                // single-select reset further down walks this sequence.
                IOrderedEnumerable<SimpleButton> list = null;
                if (typeByType != null && typeByType.Count > 0)
                {
                    string cpType = typeByType[0].dictType; //获取单个对象的类型
                    #region 每行按钮排序
                    if (cpType == "SALE_TYPE")
                    {
                        // Every button in the panel must be named with an integer after the first
                        // underscore, or int.Parse throws. Sorting by that integer is numeric, not
                        // textual, so "x_2" comes before "x_10".
                        list = saleTypePanel.Controls.Cast<SimpleButton>().OrderBy(sb =>
                        {
                            string[] dicttype = sb.Name.Split('_');
                            int dictSort = int.Parse(dicttype[1]);
                            return dictSort;
                        });
                    }
                    if (cpType == "TASTE_TYPE")
                    {
                        list = tasteTypePanel.Controls.Cast<SimpleButton>().OrderBy(sb =>
                        {
                            string[] dicttype = sb.Name.Split('_');
                            int dictSort = int.Parse(dicttype[1]);
                            return dictSort;
                        });
                    }
                    if (cpType == "BOWL_TYPE")
                    {
                        list = bowlCountTypePanel.Controls.Cast<SimpleButton>().OrderBy(sb =>
                        {
                            string[] dicttype = sb.Name.Split('_');
                            int dictSort = int.Parse(dicttype[1]);
                            return dictSort;
                        });
                    }
                    if (cpType == "PRACTICE_TYPE")
                    {
                        list = practiceTypePanel.Controls.Cast<SimpleButton>().OrderBy(sb =>
                        {
                            string[] dicttype = sb.Name.Split('_');
                            int dictSort = int.Parse(dicttype[1]);
                            return dictSort;
                        });
                    }
                    if (cpType == "GIVE_TYPE")
                    {
                        list = giveTypePanel.Controls.Cast<SimpleButton>().OrderBy(sb =>
                        {
                            string[] dicttype = sb.Name.Split('_');
                            int dictSort = int.Parse(dicttype[1]);
                            return dictSort;
                        });
                    }

                    // Choosing a taste also changes which GIVE_TYPE buttons can be used, but only
                    // when proList holds at least one GIVE_TYPE entry.
                    if (cpType == "TASTE_TYPE")
                    {
                        var giveType = proList.Where(w => w.dictType == "GIVE_TYPE").ToList();
                        if (giveType != null && giveType.Count > 0)
                        {
                            var newGiveType = giveTypePanel.Controls.Cast<SimpleButton>().OrderBy(sb =>
                            {
                                string[] dicttype = sb.Name.Split('_');
                                int dictSort = int.Parse(dicttype[1]);
                                return dictSort;
                            });
                            // "重辣" disables "红油" and enables "红椒"; "不辣" does the reverse. In both
                            // cases the other give buttons keep their enabled state and colour.
                            if (clickBtn.Text == "重辣")
                            {
                                foreach (SimpleButton sb in newGiveType)
                                {
                                    if (sb.Text == "红油")
                                    {
                                        sb.Enabled = false;
                                    }
                                    if (sb.Text == "红椒")
                                    {
                                        sb.Enabled = true;
                                    }
                                }
                            }
                            else if (clickBtn.Text == "不辣")
                            {
                                foreach (SimpleButton sb in newGiveType)
                                {
                                    if (sb.Text == "红油")
                                    {
                                        sb.Enabled = true;
                                    }
                                    if (sb.Text == "红椒")
                                    {
                                        sb.Enabled = false;
                                    }
                                }
                            }
                            else
                            {
                                // Any other taste disables every give button and clears its blue
                                // highlight, so no extra stays visibly selected under that taste.
                                foreach (SimpleButton sb in newGiveType)
                                {
                                    sb.Enabled = false;
                                    sb.Appearance.BackColor = Color.Transparent;
                                }
                            }
                        }
                        // Replaces Taste with the single clicked text, unlike
                        // ChooseTasteBtn_Click, which appends caret-terminated entries to it.
                        Taste = clickBtn.Text;
                    }
                    #endregion

                    //配菜特殊处理
                    if (cpType == "PRACTICE_TYPE")
                    {
                        // PRACTICE_TYPE buttons toggle. Blue means selected, and a button in any
                        // other colour is ignored. tasteMaxNum counts how many are currently on.
                        if (clickBtn.Appearance.BackColor == Color.Blue)
                        {
                            clickBtn.Appearance.BackColor = Color.Transparent;
                            clickBtn.Appearance.ForeColor = Color.Black;
                            // The regex strips every non-digit, so a button named "p_12"
                            // contributes "12". NoMetail is a run of caret-terminated ids: with
                            // "12^5^", deselecting "p_12" leaves "5^".
                            NoMetail = NoMetail.Replace(Regex.Replace(clickBtn.Name, "[^\\d]*", "") + "^", "");
                            // NoMetailStr keeps the matching button texts, each followed by a
                            // comma, in the order they were selected.
                            NoMetailStr = NoMetailStr.Replace(clickBtn.Text + ",", "");
                            tasteMaxNum--;
                        }
                        else if (clickBtn.Appearance.BackColor == Color.Transparent)
                        {
                            clickBtn.Appearance.BackColor = Color.Blue;
                            clickBtn.Appearance.ForeColor = Color.White;
                            // Selecting appends this button's id and text, so the two strings grow
                            // in step with tasteMaxNum.
                            NoMetail = NoMetail + Regex.Replace(clickBtn.Name, "[^\\d]*", "") + "^";
                            NoMetailStr = NoMetailStr + clickBtn.Text + ",";
                            tasteMaxNum++;
                        }
                    }
                    else   //其他不是的话，单选
                    {
                        // Single-select panels: every button in the sorted panel is reset first,
                        // then the clicked one is painted blue. The blue background is what later
                        // checks read as "selected".
                        foreach (SimpleButton sb in list)
                        {
                            sb.ForeColor = Color.Empty;
                            sb.Appearance.BackColor = Color.Transparent;
                        }
                        clickBtn.ForeColor = Color.White;
                        clickBtn.Appearance.BackColor = Color.Blue;
                    }
                    //做法
                    if (cpType == "GIVE_TYPE")
                    {
                        // GIVE_TYPE is handled after the colour update above, so the check sees
                        // the colour this click just set.
                        if (clickBtn.Appearance.BackColor == Color.Blue)
                        {
                            // The selected extra records the current leave-out text as one
                            // caret-terminated entry, replacing whatever an earlier click stored.
                            zsStr = NoMetailStr.Trim() + "^";
                        }
                        else
                        {
                            zsStr = zsStr.Replace(NoMetailStr.Trim() + "^", "");
                        }
                    }
                    //销售方式
                    if (cpType == "SALE_TYPE")
                    {
                        // "碗装" turns tare handling on and rebuilds the tare buttons through
                        // WaimaiChoose. "半只" and "1/4" turn it off and force fixTare to "0". Any
                        // other text only updates smType.
                        if (clickBtn.Text == "碗装")
                        {
                            needTare = true;
                            WaimaiChoose(productId);
                        }
                        else if (clickBtn.Text == "半只")
                        {
                            needTare = false;
                            fixTare = "0";
                        }
                        else if (clickBtn.Text == "1/4")
                        {
                            needTare = false;
                            fixTare = "0";
                        }
                        // The trimmed text of the chosen sale method is kept as smType whichever
                        // branch ran.
                        smType = clickBtn.Text.Trim();
                    }
                    //分袋
                    if (cpType == "BOWL_TYPE")
                    {
                        // Stores the chosen bowl-count button's text as-is, without trimming or
                        // parsing.
                        fznum = clickBtn.Text;
                    }
                }
                else
                {
                }
            }
        }

        #region 按页分变换数据
        /// <summary>
        /// Page counters are 1-based. Going back stops at page 1, and each move redraws the panel
        /// by passing the list, the new page, the page size and the panel name to getSimBtn.
        /// </summary>
        private void saleTypeUp_Click(object sender, EventArgs e)
        {
            if (saleType != null && saleType.Count > 0)
            {
                if (currentPageFS > 1)
                {
                    currentPageFS--;
                    getSimBtn(saleType, currentPageFS, 5, "saleTypePanel");
                }
                else return;
            }
            else
            {
            }

        }
        /// <summary>
        /// Page count is the ceiling of items over five; for example 12 sale types give 12/5 = 2.4,
        /// so 3 pages. On the last page the click does nothing.
        /// </summary>
        private void saleTypeDown_Click(object sender, EventArgs e)
        {
            if (saleType != null && saleType.Count > 0)
            {
                int pages = (int)Math.Ceiling(Convert.ToDouble(saleType.Count) / Convert.ToDouble(5));
                if (currentPageFS < pages)
                {
                    currentPageFS++;
                    getSimBtn(saleType, currentPageFS, 5, "saleTypePanel");
                }
                else return;
            }
            else
            {
            }
        }
        /// <summary>
        /// Same paging rule as the sale panel, but it uses currentPageKW and the taste panel.
        /// </summary>
        private void tasteTypeUp_Click(object sender, EventArgs e)
        {

            if (tasteType != null && tasteType.Count > 0)
            {
                if (currentPageKW > 1)
                {
                    currentPageKW--;
                    getSimBtn(tasteType, currentPageKW, 5, "tasteTypePanel");
                }
                else return;
            }
            else
            {
            }
        }

        /// <summary>
        /// Forward paging for tastes at five per page, bounded by ceil(tasteType.Count / 5).
        /// </summary>
        private void tasteTypeDown_Click(object sender, EventArgs e)
        {
            if (tasteType != null && tasteType.Count > 0)
            {
                int pages = (int)Math.Ceiling(Convert.ToDouble(tasteType.Count) / Convert.ToDouble(5));
                if (currentPageKW < pages)
                {
                    currentPageKW++;
                    getSimBtn(tasteType, currentPageKW, 5, "tasteTypePanel");
                }
                else return;
            }
            else
            {
            }
        }

        /// <summary>
        /// Backward paging for the bowl-count panel, which uses its own counter currentPageWZ.
        /// </summary>
        private void bowlCountTypeUp_Click(object sender, EventArgs e)
        {
            if (bowlCountType != null && bowlCountType.Count > 0)
            {
                if (currentPageWZ > 1)
                {
                    currentPageWZ--;
                    getSimBtn(bowlCountType, currentPageWZ, 5, "bowlCountTypePanel");
                }
                else return;
            }
            else
            {
            }
        }

        /// <summary>
        /// Forward paging for the bowl-count panel: 7 entries give ceil(1.4) = 2 pages.
        /// </summary>
        private void bowlCountTypeDown_Click(object sender, EventArgs e)
        {
            if (bowlCountType != null && bowlCountType.Count > 0)
            {
                int pages = (int)Math.Ceiling(Convert.ToDouble(bowlCountType.Count) / Convert.ToDouble(5));
                if (currentPageWZ < pages)
                {
                    currentPageWZ++;
                    getSimBtn(bowlCountType, currentPageWZ, 5, "bowlCountTypePanel");
                }
                else return;
            }
            else
            {
            }
        }

        /// <summary>
        /// The PRACTICE_TYPE panel shows ten buttons per page and uses the plain currentPage
        /// counter.
        /// </summary>
        private void practiceTypeUp_Click(object sender, EventArgs e)
        {
            if (practiceType != null && practiceType.Count > 0)
            {
                if (currentPage > 1)
                {
                    currentPage--;
                    getSimBtn(practiceType, currentPage, 10, "practiceTypePanel");
                }
                else return;
            }
            else
            {
            }
        }

        /// <summary>
        /// With ten per page, 25 entries give ceil(2.5) = 3 pages.
        /// </summary>
        private void practiceTypeDown_Click(object sender, EventArgs e)
        {
            if (practiceType != null && practiceType.Count > 0)
            {
                int pages = (int)Math.Ceiling(Convert.ToDouble(practiceType.Count) / Convert.ToDouble(10));
                if (currentPage < pages)
                {
                    currentPage++;
                    getSimBtn(practiceType, currentPage, 10, "practiceTypePanel");
                }
                else return;
            }
            else
            {
            }
        }

        /// <summary>
        /// Backward paging for the GIVE_TYPE panel, which uses currentPageZS.
        /// </summary>
        private void giveTypeUp_Click(object sender, EventArgs e)
        {
            if (giveType != null && giveType.Count > 0)
            {
                if (currentPageZS > 1)
                {
                    currentPageZS--;
                    getSimBtn(giveType, currentPageZS, 5, "giveTypePanel");
                }
                else return;
            }
            else
            {
            }
        }

        /// <summary>
        /// Forward paging for the GIVE_TYPE panel at five per page.
        /// </summary>
        private void giveTypeDown_Click(object sender, EventArgs e)
        {
            if (giveType != null && giveType.Count > 0)
            {
                int pages = (int)Math.Ceiling(Convert.ToDouble(giveType.Count) / Convert.ToDouble(5));
                if (currentPageZS < pages)
                {
                    currentPageZS++;
                    getSimBtn(giveType, currentPageZS, 5, "giveTypePanel");
                }
                else return;
            }
            else
            {
            }
        }
        #endregion
        /// <summary>
        /// Builds the dialog for one product. sastatus is kept as saleStatus.
        /// </summary>
        public GetWeightWin(string productId, string sastatus)
        {
            InitializeComponent();
            getPosLanguage();
            saleStatus = sastatus;
            this.productId = productId;
            storeId = Model.UserModel.UserLoginModel.PRODUCT_STORE_ID;
            // queryIsPeeling fills isPeeling through the ref argument. If it returns null or flag
            // "F", an error dialog shows its message (empty when null), and tare buttons, the
            // label, the port and product loading are all skipped, so fromSale is not set here.
            ReturnBaseModel s = DbBLL.queryIsPeeling(storeId, ref isPeeling);
            if (s == null || s.flag == "F")
            {
                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.ERROR, s == null ? "" : s.msg);

            }
            else
            {
                // Peeling is on only for the exact value "Y".
                isPeel = isPeeling == "Y";
                WaimaiChoose(productId);
                // The caption of label15 depends on SystemCommon.flCode being "15".
                if (SystemCommon.flCode == "15")
                {
                    label15.Text = "调料做法：";
                }
                else
                {
                    label15.Text = "不放调料：";
                }
                // A port name that is already set is kept. Otherwise it is read from key PortName
                // in section Config of pos.ini in the working directory.
                if (string.IsNullOrEmpty(SerialModel.PortName))
                    SerialModel.PortName = OperateIniFile.OperateIniFile.ReadIniData("Config", "PortName", "", ".\\pos.ini");
                getProductInfo(productId);
                // fromSale becomes true only after the product has loaded on the success path.
                fromSale = true;


            }


        }

        /// <summary>
        /// Calls FixedPeeling with an empty string, the product id and a new 32-byte buffer, and
        /// stores the result in fixResult. It then turns productTakeTares into up to four tare
        /// buttons.
        /// </summary>
        private void WaimaiChoose(string productId)
        {
            fixResult = FixedPeeling("", productId, new byte[32]);
            // When the list is null or empty, the tare panel is hidden and pznum becomes 0. When
            // it has entries but every quantity is empty, panel6 and pznum are left as they were.
            if (productTakeTares != null && productTakeTares.Count > 0)
            {
                foreach (ProductTakeTare protare in productTakeTares)
                {

                    // These three are hidden again for each record, so with several records only
                    // the last one decides which tare buttons stay visible.
                    pz02.Visible = false;
                    pz03.Visible = false;
                    pz04.Visible = false;
                    if (protare.quantity != null && protare.quantity.ToString() != "")
                    {

                        // Quantities are shown with exactly three decimals, so "0.05" becomes
                        // "0.050". ChoosePZBtn_Click later copies this text into fixTare.
                        pz01.Text = Convert.ToDecimal(protare.quantity).ToString("F3");
                        panel6.Visible = true;
                        // pznum is 1 whenever at least one tare quantity is shown.
                        pznum = 1;
                    }
                    if (protare.quantity2 != null && protare.quantity2 != "")
                    {
                        pz02.Text = Convert.ToDecimal(protare.quantity2).ToString("F3");
                        pz02.Visible = true;
                        panel6.Visible = true;
                        pznum = 1;
                    }
                    if (protare.quantity3 != null && protare.quantity3 != "")
                    {
                        pz03.Text = Convert.ToDecimal(protare.quantity3).ToString("F3");
                        pz03.Visible = true;
                        panel6.Visible = true;
                        pznum = 1;
                        // When quantity2 is empty, pz03 is moved to (226, 8).
                        if (protare.quantity2 == null || protare.quantity2 == "")
                        {
                            pz03.Location = new Point(226, 8);
                        }
                    }

                    if (protare.quantity4 != null && protare.quantity4 != "")
                    {
                        pz04.Text = Convert.ToDecimal(protare.quantity4).ToString("F3");
                        pz04.Visible = true;
                        panel6.Visible = true;
                        pznum = 1;
                        // pz04 goes to (226, 8) when quantity2 and quantity3 are both empty, or to
                        // (291, 8) when only quantity2 is empty. Otherwise it keeps its current
                        // position.
                        if ((protare.quantity2 == null || protare.quantity2 == "") && (protare.quantity3 == null || protare.quantity3 == ""))
                        {
                            pz04.Location = new Point(226, 8);
                        }
                        else if ((protare.quantity2 == null || protare.quantity2 == "") && (protare.quantity3 != null && protare.quantity3 != ""))
                        {
                            pz04.Location = new Point(291, 8);
                        }
                    }
                }
            }
            else
            {
                panel6.Visible = false;
                pznum = 0;
            }
        }

        /// <summary>
        /// Returns one shared form. A new one is created on first use and again whenever the stored
        /// form has been disposed.
        /// </summary>
        public static GetWeightWin getInstance()
        {
            if (getWeightWin == null)
            {
                getWeightWin = new GetWeightWin();
            }
            else
            {
                if (getWeightWin.IsDisposed)
                    getWeightWin = new GetWeightWin();
            }
            return getWeightWin;
        }
        /// <summary>
        /// Toggles a taste button. Blue means selected, and buttons in other colours are ignored.
        /// Taste holds caret-terminated texts: with "A^", selecting B gives "A^B^", and clicking A
        /// again leaves "B^".
        /// </summary>
        private void ChooseTasteBtn_Click(object sender, EventArgs e)
        {
            SimpleButton btn = (SimpleButton)sender;
            if (btn.Appearance.BackColor == Color.Blue)
            {
                btn.Appearance.BackColor = Color.Transparent;
                btn.Appearance.ForeColor = Color.Black;
                Taste = Taste.Replace(btn.Text.Trim() + "^", "");
                // This handler shares the tasteMaxNum counter with the PRACTICE_TYPE toggles in
                // product_Click.
                tasteMaxNum--;
            }
            else if (btn.Appearance.BackColor == Color.Transparent)
            {
                btn.Appearance.BackColor = Color.Blue;
                btn.Appearance.ForeColor = Color.White;
                Taste = Taste + btn.Text.Trim() + "^";
                tasteMaxNum++;
            }
        }

        /// <summary>
        /// Makes the four tare buttons behave like radio buttons, chosen by control name. The
        /// chosen one turns blue with white text and the others go back to transparent with black
        /// text.
        /// </summary>
        private void ChoosePZBtn_Click(object sender, EventArgs e)
        {
            SimpleButton btn = (SimpleButton)sender;
            string btnname = btn.Name;
            switch (btnname)
            {
                case "pz01":
                    pz01.Appearance.BackColor = Color.Blue;
                    pz01.Appearance.ForeColor = Color.White;
                    pz02.Appearance.BackColor = Color.Transparent;
                    pz02.Appearance.ForeColor = Color.Black;
                    pz03.Appearance.BackColor = Color.Transparent;
                    pz03.Appearance.ForeColor = Color.Black;
                    pz04.Appearance.BackColor = Color.Transparent;
                    pz04.Appearance.ForeColor = Color.Black;
                    // fixTare takes the button's three-decimal text, for example "0.050".
                    fixTare = btn.Text.Trim();
                    break;
                case "pz02":
                    pz01.Appearance.BackColor = Color.Transparent;
                    pz01.Appearance.ForeColor = Color.Black;
                    pz02.Appearance.BackColor = Color.Blue;
                    pz02.Appearance.ForeColor = Color.White;
                    pz03.Appearance.BackColor = Color.Transparent;
                    pz03.Appearance.ForeColor = Color.Black;
                    pz04.Appearance.BackColor = Color.Transparent;
                    pz04.Appearance.ForeColor = Color.Black;
                    fixTare = btn.Text.Trim();
                    break;
                case "pz03":
                    pz01.Appearance.BackColor = Color.Transparent;
                    pz01.Appearance.ForeColor = Color.Black;
                    pz02.Appearance.BackColor = Color.Transparent;
                    pz02.Appearance.ForeColor = Color.Black;
                    pz03.Appearance.BackColor = Color.Blue;
                    pz03.Appearance.ForeColor = Color.White;
                    pz04.Appearance.BackColor = Color.Transparent;
                    pz04.Appearance.ForeColor = Color.Black;
                    fixTare = btn.Text.Trim();
                    break;
                case "pz04":
                    pz01.Appearance.BackColor = Color.Transparent;
                    pz01.Appearance.ForeColor = Color.Black;
                    pz02.Appearance.BackColor = Color.Transparent;
                    pz02.Appearance.ForeColor = Color.Black;
                    pz03.Appearance.BackColor = Color.Transparent;
                    pz03.Appearance.ForeColor = Color.Black;
                    pz04.Appearance.BackColor = Color.Blue;
                    pz04.Appearance.ForeColor = Color.White;
                    fixTare = btn.Text.Trim();
                    break;
                // A sender named anything other than pz01 to pz04 changes neither the colours nor
                // fixTare.
                default:
                    break;
            }
        }

    }
}
