/*
 * Arranges a dialog's controls and fills its option buttons. controlsInfo takes a comma-separated
 * list of group names. From how many names there are and whether pznum is 1, it picks the form's
 * client size and places the prompt, the three status indicators with their labels, and the four
 * action buttons. It then shows each named group's panel at a spot chosen by that name's position
 * in the list. getSimBtn takes one page of ProductTpyeInfo entries and writes them onto the
 * numbered buttons inside one of five button containers, pairing each entry with a button by the
 * number after the underscore in the button's name. The two methods share only the form's
 * controls, neither calls the other, and controlsInfo reads pznum without changing it.
 */
using PosCommons.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PosCommons.UI
{
    public partial class GetWeightWin : Form
    {

        /// <summary>
        /// Rebuilds the whole layout from str, so the count and order of the names in str decide
        /// every size and position set below.
        /// </summary>
        public void controlsInfo(string str)
        {
            // All five group panels start hidden, so only the panels named in str become visible
            // again in the loop below. A panel shown by an earlier call stays hidden unless it is
            // named again.
            this.panel4.Visible = false;
            this.panel1.Visible = false;
            this.panel2.Visible = false;
            this.panel5.Visible = false;
            this.panel3.Visible = false;
            // Splitting never gives an empty list: an empty str gives one empty entry. That is why
            // each count branch also checks str != "", so empty input falls to the compact layout.
            // Entries are not trimmed, so "a, b" yields " b", which matches no panel name.
            List<string> list = Enumerable.ToList(str.Split(new char[] { ',' }));
            // x becomes the client width and clientSize the client height. Every branch assigns
            // both before they are applied.
            int x = 0;
            int clientSize = 0;
            // pznum chooses between two complete layout tables. Only the value 1 takes the second
            // table, where pz01 is highlighted and panel6 is moved in every case.
            if (this.pznum != 1)
            {
                // One group: client area of 640 by 450, prompt at y 120, status row at y 330 and
                // the button row 50 pixels below it.
                if (list.Count == 1 && str != "")
                {
                    x = 640;
                    clientSize = 450;
                    this.promptInfo.Location = new Point(60, 120);
                    this.stableStatus.Location = new Point(165, 330);
                    this.zeroStatus.Location = new Point(273, 330);
                    this.tareStatus.Location = new Point(371, 330);
                    this.label11.Location = new Point(188, 330);
                    this.label12.Location = new Point(294, 330);
                    this.label13.Location = new Point(394, 330);
                    this.peelBtn.Location = new Point(120, 380);
                    this.sendZeroBtn.Location = new Point(220, 380);
                    this.cancelBtn.Location = new Point(417, 380);
                    this.confirmBtn.Location = new Point(315, 380);
                    // Every branch in both tables puts the form at the same point (180,180), so
                    // only the size and the inner layout change between calls.
                    this.Location = new Point(180, 180);
                }
                else if (list.Count == 2 && str != "")
                {
                    // Two groups: 500 high, with the prompt and status row pushed down to leave
                    // room for two panels.
                    x = 640;
                    clientSize = 500;
                    // In this table only the two-group and five-group cases set pz01's colours.
                    // The other counts leave pz01 with whatever colours it already had.
                    this.pz01.Appearance.BackColor = Color.Blue;
                    this.pz01.Appearance.ForeColor = Color.White;
                    this.promptInfo.Location = new Point(60, 200);
                    this.stableStatus.Location = new Point(165, 385);
                    this.zeroStatus.Location = new Point(273, 385);
                    this.tareStatus.Location = new Point(371, 385);
                    this.label11.Location = new Point(188, 385);
                    this.label12.Location = new Point(294, 385);
                    this.label13.Location = new Point(394, 385);
                    this.peelBtn.Location = new Point(120, 425);
                    this.sendZeroBtn.Location = new Point(220, 425);
                    this.cancelBtn.Location = new Point(417, 425);
                    this.confirmBtn.Location = new Point(315, 425);
                    this.Location = new Point(180, 180);
                }
                else if (list.Count == 3 && str != "")
                {
                    // Three groups: 560 high, prompt at y 270, status row at y 460.
                    x = 640;
                    clientSize = 560;
                    this.promptInfo.Location = new Point(60, 270);
                    this.stableStatus.Location = new Point(165, 460);
                    this.zeroStatus.Location = new Point(273, 460);
                    this.tareStatus.Location = new Point(371, 460);
                    this.label11.Location = new Point(188, 460);
                    this.label12.Location = new Point(294, 460);
                    this.label13.Location = new Point(394, 460);
                    this.peelBtn.Location = new Point(120, 500);
                    this.sendZeroBtn.Location = new Point(220, 500);
                    this.cancelBtn.Location = new Point(417, 500);
                    this.confirmBtn.Location = new Point(315, 500);
                    this.Location = new Point(180, 180);
                }
                else if (list.Count == 4 && str != "")
                {
                    // Four groups: 580 high, prompt at y 300, status row at y 480.
                    x = 640;
                    clientSize = 580;
                    this.promptInfo.Location = new Point(60, 300);
                    this.stableStatus.Location = new Point(165, 480);
                    this.zeroStatus.Location = new Point(273, 480);
                    this.tareStatus.Location = new Point(371, 480);
                    this.label11.Location = new Point(188, 480);
                    this.label12.Location = new Point(294, 480);
                    this.label13.Location = new Point(394, 480);
                    this.peelBtn.Location = new Point(120, 520);
                    this.sendZeroBtn.Location = new Point(220, 520);
                    this.cancelBtn.Location = new Point(417, 520);
                    this.confirmBtn.Location = new Point(315, 520);
                    this.Location = new Point(180, 180);
                }
                else if (list.Count == 5 && str != "")
                {
                    // Five groups: the tallest client area of this table, 600 high.
                    x = 640;
                    clientSize = 600;
                    this.pz01.Appearance.BackColor = Color.Blue;
                    this.pz01.Appearance.ForeColor = Color.White;
                    // This is the only case in this table that moves panel6, placing it 8 pixels
                    // below the top.
                    this.panel6.Location = new Point(0, 8);
                    this.promptInfo.Location = new Point(60, 325);
                    this.stableStatus.Location = new Point(165, 505);
                    this.zeroStatus.Location = new Point(273, 505);
                    this.tareStatus.Location = new Point(371, 505);
                    this.label11.Location = new Point(188, 505);
                    this.label12.Location = new Point(294, 505);
                    this.label13.Location = new Point(394, 505);
                    this.peelBtn.Location = new Point(120, 530);
                    this.sendZeroBtn.Location = new Point(220, 530);
                    this.cancelBtn.Location = new Point(417, 530);
                    this.confirmBtn.Location = new Point(315, 530);
                    this.Location = new Point(180, 180);
                }
                else
                {
                    // Fallback for an empty str or for more than five names: a 510 by 300 window
                    // with the prompt in the top-left corner. Names past the fifth still reach the
                    // panel loop below.
                    x = 510;
                    clientSize = 300;
                    this.panel1.Visible = false;
                    this.panel2.Visible = false;
                    this.panel3.Visible = false;
                    this.panel4.Visible = false;
                    this.panel5.Visible = false;
                    this.promptInfo.Location = new Point(0, 10);
                    this.stableStatus.Location = new Point(51, 200);
                    this.zeroStatus.Location = new Point(159, 200);
                    this.tareStatus.Location = new Point(257, 200);
                    this.label11.Location = new Point(74, 200);
                    this.label12.Location = new Point(182, 200);
                    this.label13.Location = new Point(280, 200);
                    this.peelBtn.Location = new Point(9, 230);
                    this.sendZeroBtn.Location = new Point(108, 230);
                    this.cancelBtn.Location = new Point(306, 230);
                    this.confirmBtn.Location = new Point(204, 230);
                    this.Location = new Point(180, 180);
                }
                // The size is applied once, after the branch, so any new count branch must assign
                // both x and clientSize.
                base.ClientSize = new Size(x, clientSize);
                // Each name's index in the list selects its panel's position, so the order of
                // names in str decides where each panel sits. Example with pznum not 1 and str
                // "saleTypePanel,tasteTypePanel": the two-name branch gives 640 by 500, then index
                // 0 puts panel4 at (0,8) and index 1 puts panel1 at (14,220). Names that match
                // none of the five are skipped.
                for (int i = 0; i < list.Count; i++)
                {
                    // saleTypePanel shows panel4. For an index above 4 no position is set, so the
                    // panel appears wherever it last stood.
                    if (list[i].ToString() == "saleTypePanel")
                    {
                        if (i == 0)
                        {
                            this.panel4.Location = new Point(0, 8);
                        }
                        if (i == 1)
                        {
                            this.panel4.Location = new Point(14, 300);
                        }
                        if (i == 2)
                        {
                            this.panel4.Location = new Point(0, 180);
                        }
                        if (i == 3)
                        {
                            this.panel4.Location = new Point(0, 230);
                        }
                        if (i == 4)
                        {
                            this.panel4.Location = new Point(0, 332);
                        }
                        // If a name appears twice, the later index decides the position and the
                        // panel is simply made visible again.
                        this.panel4.Visible = true;
                    }
                    // tasteTypePanel shows panel1, using its own table of five positions.
                    if (list[i].ToString() == "tasteTypePanel")
                    {
                        if (i == 0)
                        {
                            this.panel1.Location = new Point(14, 190);
                        }
                        if (i == 1)
                        {
                            this.panel1.Location = new Point(14, 220);
                        }
                        if (i == 2)
                        {
                            this.panel1.Location = new Point(0, 180);
                        }
                        if (i == 3)
                        {
                            this.panel1.Location = new Point(0, 230);
                        }
                        if (i == 4)
                        {
                            this.panel1.Location = new Point(0, 332);
                        }
                        this.panel1.Visible = true;
                    }
                    // bowlCountTypePanel shows panel5.
                    if (list[i].ToString() == "bowlCountTypePanel")
                    {
                        if (i == 0)
                        {
                            this.panel5.Location = new Point(2, 8);
                        }
                        if (i == 1)
                        {
                            this.panel5.Location = new Point(0, 70);
                        }
                        if (i == 2)
                        {
                            this.panel5.Location = new Point(0, 120);
                        }
                        if (i == 3)
                        {
                            this.panel5.Location = new Point(0, 230);
                        }
                        if (i == 4)
                        {
                            this.panel5.Location = new Point(0, 332);
                        }
                        this.panel5.Visible = true;
                    }
                    // practiceTypePanel shows panel2.
                    if (list[i].ToString() == "practiceTypePanel")
                    {
                        if (i == 0)
                        {
                            this.panel2.Location = new Point(1, 8);
                        }
                        if (i == 1)
                        {
                            this.panel2.Location = new Point(0, 90);
                        }
                        if (i == 2)
                        {
                            this.panel2.Location = new Point(0, 120);
                        }
                        if (i == 3)
                        {
                            this.panel2.Location = new Point(0, 170);
                        }
                        if (i == 4)
                        {
                            this.panel2.Location = new Point(0, 332);
                        }
                        this.panel2.Visible = true;
                    }
                    // giveTypePanel shows panel3. At index 4 it uses y 270, unlike the y 332
                    // shared by the other four names.
                    if (list[i].ToString() == "giveTypePanel")
                    {
                        if (i == 0)
                        {
                            this.panel3.Location = new Point(1, 65);
                        }
                        if (i == 1)
                        {
                            this.panel3.Location = new Point(0, 130);
                        }
                        if (i == 2)
                        {
                            this.panel3.Location = new Point(0, 210);
                        }
                        if (i == 3)
                        {
                            this.panel3.Location = new Point(0, 230);
                        }
                        if (i == 4)
                        {
                            this.panel3.Location = new Point(0, 270);
                        }
                        this.panel3.Visible = true;
                    }
                }
            }
            else
            {
                // pznum is 1 and there is one group: 640 by 470, taller than the 450 of the other
                // table.
                if (list.Count == 1 && str != "")
                {
                    x = 640;
                    clientSize = 470;
                    this.pz01.Appearance.BackColor = Color.Blue;
                    this.pz01.Appearance.ForeColor = Color.White;
                    // In this table panel6 is moved to y -8 in every case, so its top 8 pixels sit
                    // above the client area.
                    this.panel6.Location = new Point(0, -8);
                    this.promptInfo.Location = new Point(60, 170);
                    this.stableStatus.Location = new Point(165, 380);
                    this.zeroStatus.Location = new Point(273, 380);
                    this.tareStatus.Location = new Point(371, 380);
                    this.label11.Location = new Point(188, 380);
                    this.label12.Location = new Point(294, 380);
                    this.label13.Location = new Point(394, 380);
                    this.peelBtn.Location = new Point(120, 410);
                    this.sendZeroBtn.Location = new Point(220, 410);
                    this.cancelBtn.Location = new Point(417, 410);
                    this.confirmBtn.Location = new Point(315, 410);
                    this.Location = new Point(180, 180);
                }
                else if (list.Count == 2 && str != "")
                {
                    // Two groups: 530 high, prompt at y 235, status row at y 440.
                    x = 640;
                    clientSize = 530;
                    this.pz01.Appearance.BackColor = Color.Blue;
                    this.pz01.Appearance.ForeColor = Color.White;
                    this.panel6.Location = new Point(0, -8);
                    this.promptInfo.Location = new Point(60, 235);
                    this.stableStatus.Location = new Point(165, 440);
                    this.zeroStatus.Location = new Point(273, 440);
                    this.tareStatus.Location = new Point(371, 440);
                    this.label11.Location = new Point(188, 440);
                    this.label12.Location = new Point(294, 440);
                    this.label13.Location = new Point(394, 440);
                    this.peelBtn.Location = new Point(120, 470);
                    this.sendZeroBtn.Location = new Point(220, 470);
                    this.cancelBtn.Location = new Point(417, 470);
                    this.confirmBtn.Location = new Point(315, 470);
                    this.Location = new Point(180, 180);
                }
                else if (list.Count == 3 && str != "")
                {
                    // Three groups: 580 high, prompt at y 300, status row at y 480.
                    x = 640;
                    clientSize = 580;
                    this.pz01.Appearance.BackColor = Color.Blue;
                    this.pz01.Appearance.ForeColor = Color.White;
                    this.panel6.Location = new Point(0, -8);
                    this.promptInfo.Location = new Point(60, 300);
                    this.stableStatus.Location = new Point(165, 480);
                    this.zeroStatus.Location = new Point(273, 480);
                    this.tareStatus.Location = new Point(371, 480);
                    this.label11.Location = new Point(188, 480);
                    this.label12.Location = new Point(294, 480);
                    this.label13.Location = new Point(394, 480);
                    this.peelBtn.Location = new Point(120, 510);
                    this.sendZeroBtn.Location = new Point(220, 510);
                    this.cancelBtn.Location = new Point(417, 510);
                    this.confirmBtn.Location = new Point(315, 510);
                    this.Location = new Point(180, 180);
                }
                else if (list.Count == 4 && str != "")
                {
                    // Four groups: 600 high, with the button row only 25 below the status row.
                    x = 640;
                    clientSize = 600;
                    this.pz01.Appearance.BackColor = Color.Blue;
                    this.pz01.Appearance.ForeColor = Color.White;
                    this.panel6.Location = new Point(0, -8);
                    this.promptInfo.Location = new Point(60, 340);
                    this.stableStatus.Location = new Point(165, 520);
                    this.zeroStatus.Location = new Point(273, 520);
                    this.tareStatus.Location = new Point(371, 520);
                    this.label11.Location = new Point(188, 520);
                    this.label12.Location = new Point(294, 520);
                    this.label13.Location = new Point(394, 520);
                    this.peelBtn.Location = new Point(120, 545);
                    this.sendZeroBtn.Location = new Point(220, 545);
                    this.cancelBtn.Location = new Point(417, 545);
                    this.confirmBtn.Location = new Point(315, 545);
                    this.Location = new Point(180, 180);
                }
                else if (list.Count == 5 && str != "")
                {
                    // Five groups keep the 600 height of the four-group case. Only the prompt
                    // moves down by 10 and the status row by 5, and the button row stays at y 545.
                    x = 640;
                    clientSize = 600;
                    this.pz01.Appearance.BackColor = Color.Blue;
                    this.pz01.Appearance.ForeColor = Color.White;
                    this.panel6.Location = new Point(0, -8);
                    this.promptInfo.Location = new Point(60, 350);
                    this.stableStatus.Location = new Point(165, 525);
                    this.zeroStatus.Location = new Point(273, 525);
                    this.tareStatus.Location = new Point(371, 525);
                    this.label11.Location = new Point(188, 525);
                    this.label12.Location = new Point(294, 525);
                    this.label13.Location = new Point(394, 525);
                    this.peelBtn.Location = new Point(120, 545);
                    this.sendZeroBtn.Location = new Point(220, 545);
                    this.cancelBtn.Location = new Point(417, 545);
                    this.confirmBtn.Location = new Point(315, 545);
                    this.Location = new Point(180, 180);
                }
                else
                {
                    // Compact fallback for this table: 520 by 320. The prompt is indented to x 60
                    // rather than 0, and the other controls shift right to match.
                    x = 520;
                    clientSize = 320;
                    this.pz01.Appearance.BackColor = Color.Blue;
                    this.pz01.Appearance.ForeColor = Color.White;
                    this.panel6.Location = new Point(0, -8);
                    this.promptInfo.Location = new Point(60, 50);
                    this.stableStatus.Location = new Point(125, 230);
                    this.zeroStatus.Location = new Point(233, 230);
                    this.tareStatus.Location = new Point(331, 230);
                    this.label11.Location = new Point(148, 230);
                    this.label12.Location = new Point(254, 230);
                    this.label13.Location = new Point(354, 230);
                    this.peelBtn.Location = new Point(80, 260);
                    this.sendZeroBtn.Location = new Point(180, 260);
                    this.cancelBtn.Location = new Point(377, 260);
                    this.confirmBtn.Location = new Point(275, 260);
                    this.Location = new Point(180, 180);
                }
                // Applied once after the branch, as in the other table.
                base.ClientSize = new Size(x, clientSize);
                // Uses the same name-to-panel mapping as the first table, with its own positions.
                // For example, bowlCountTypePanel first in the list puts panel5 at (1,65) here,
                // versus (2,8) when pznum is not 1.
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].ToString() == "saleTypePanel")
                    {
                        if (j == 0)
                        {
                            // At index 0, saleTypePanel sits at y 45 in this table instead of y 8.
                            this.panel4.Location = new Point(1, 45);
                        }
                        if (j == 1)
                        {
                            this.panel4.Location = new Point(14, 300);
                        }
                        if (j == 2)
                        {
                            this.panel4.Location = new Point(0, 180);
                        }
                        if (j == 3)
                        {
                            this.panel4.Location = new Point(0, 230);
                        }
                        if (j == 4)
                        {
                            this.panel4.Location = new Point(0, 332);
                        }
                        this.panel4.Visible = true;
                    }
                    if (list[j].ToString() == "tasteTypePanel")
                    {
                        if (j == 0)
                        {
                            // tasteTypePanel at index 0 or 1 keeps x 14, while most other
                            // placements use x 0 or 1.
                            this.panel1.Location = new Point(14, 210);
                        }
                        if (j == 1)
                        {
                            this.panel1.Location = new Point(14, 260);
                        }
                        if (j == 2)
                        {
                            this.panel1.Location = new Point(0, 180);
                        }
                        if (j == 3)
                        {
                            this.panel1.Location = new Point(0, 230);
                        }
                        if (j == 4)
                        {
                            this.panel1.Location = new Point(0, 332);
                        }
                        this.panel1.Visible = true;
                    }
                    if (list[j].ToString() == "bowlCountTypePanel")
                    {
                        if (j == 0)
                        {
                            // bowlCountTypePanel, practiceTypePanel and giveTypePanel all use
                            // (1,65) at index 0. Only one name can hold index 0, so they never
                            // share that spot in one call.
                            this.panel5.Location = new Point(1, 65);
                        }
                        if (j == 1)
                        {
                            this.panel5.Location = new Point(0, 120);
                        }
                        if (j == 2)
                        {
                            this.panel5.Location = new Point(0, 157);
                        }
                        if (j == 3)
                        {
                            this.panel5.Location = new Point(0, 230);
                        }
                        if (j == 4)
                        {
                            this.panel5.Location = new Point(0, 332);
                        }
                        this.panel5.Visible = true;
                    }
                    if (list[j].ToString() == "practiceTypePanel")
                    {
                        if (j == 0)
                        {
                            this.panel2.Location = new Point(1, 65);
                        }
                        if (j == 1)
                        {
                            this.panel2.Location = new Point(0, 120);
                        }
                        if (j == 2)
                        {
                            this.panel2.Location = new Point(0, 160);
                        }
                        if (j == 3)
                        {
                            this.panel2.Location = new Point(0, 208);
                        }
                        if (j == 4)
                        {
                            this.panel2.Location = new Point(0, 332);
                        }
                        this.panel2.Visible = true;
                    }
                    // giveTypePanel's positions in this table step down from y 65 to y 305 as its
                    // index grows.
                    if (list[j].ToString() == "giveTypePanel")
                    {
                        if (j == 0)
                        {
                            this.panel3.Location = new Point(1, 65);
                        }
                        if (j == 1)
                        {
                            this.panel3.Location = new Point(1, 170);
                        }
                        if (j == 2)
                        {
                            this.panel3.Location = new Point(0, 230);
                        }
                        if (j == 3)
                        {
                            this.panel3.Location = new Point(0, 270);
                        }
                        if (j == 4)
                        {
                            this.panel3.Location = new Point(0, 305);
                        }
                        this.panel3.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Shows page number page (starting at 1) of list, size entries per page, on the buttons of
        /// the container named by typeStr. Buttons with no entry on that page are left blank.
        /// </summary>
        public void getSimBtn(List<ProductTpyeInfo> list, int page, int size, string typeStr)
        {
            // Offset of the page's first entry. Page 2 with size 8 gives 8, so entries 9 to 16 are
            // taken. A page past the end gives an empty slice, and page 0 gives a negative offset,
            // which Skip treats as zero.
            int num = (page - 1) * size;
            List<ProductTpyeInfo> list2 = list.Skip(num).Take(size).ToList();
            // Stays null unless typeStr is one of the five container names. Any other value makes
            // the foreach below throw NullReferenceException.
            IEnumerable<DevExpress.XtraEditors.SimpleButton> enumerable = null;
            if (typeStr == "saleTypePanel")
            {
                // Every control in the container must be a SimpleButton whose name has an integer
                // after its first underscore, such as a name ending in _3. Otherwise the cast or
                // int.Parse throws when the query runs. Sorting by that number puts button _1
                // first.
                enumerable = from sb in this.saleTypePanel.Controls.Cast<DevExpress.XtraEditors.SimpleButton>()
                             orderby int.Parse((sb.Name.Split(new char[]
                             {
                         '_'
                             }))[1])
                             select sb;
            }
            // The remaining branches repeat the same query on their own containers. The queries
            // are lazy, so each later pass over enumerable re-reads and re-sorts the container's
            // controls.
            if (typeStr == "giveTypePanel")
            {
                enumerable = from sb in this.giveTypePanel.Controls.Cast<DevExpress.XtraEditors.SimpleButton>()
                             orderby int.Parse((sb.Name.Split(new char[]
                             {
                         '_'
                             }))[1])
                             select sb;
            }
            if (typeStr == "tasteTypePanel")
            {
                enumerable = from sb in this.tasteTypePanel.Controls.Cast<DevExpress.XtraEditors.SimpleButton>()
                             orderby int.Parse((sb.Name.Split(new char[]
                             {
                         '_'
                             }))[1])
                             select sb;
            }
            if (typeStr == "practiceTypePanel")
            {
                enumerable = from sb in this.practiceTypePanel.Controls.Cast<DevExpress.XtraEditors.SimpleButton>()
                             orderby int.Parse((sb.Name.Split(new char[]
                             {
                         '_'
                             }))[1])
                             select sb;
            }
            if (typeStr == "bowlCountTypePanel")
            {
                enumerable = from sb in this.bowlCountTypePanel.Controls.Cast<DevExpress.XtraEditors.SimpleButton>()
                             orderby int.Parse((sb.Name.Split(new char[]
                             {
                         '_'
                             }))[1])
                             select sb;
            }
            // Every button in the container is cleared first, so labels and tags from an earlier
            // page do not remain on buttons that this page leaves empty.
            foreach (DevExpress.XtraEditors.SimpleButton current in enumerable)
            {
                current.Text = string.Empty;
                current.Tag = string.Empty;
                current.ForeColor = Color.Empty;
                current.Appearance.BackColor = Color.Transparent;
            }
            // When the page is empty, the method ends after the clearing pass.
            if (list2 != null && list2.Count > 0)
            {
                // Button order does not matter in this pass, because each button finds its entry
                // by its own number rather than by its place in the sequence.
                using (IEnumerator<DevExpress.XtraEditors.SimpleButton> enumerator2 = enumerable.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        DevExpress.XtraEditors.SimpleButton s = enumerator2.Current;
                        // sNo starts at 1, so button _1 gets list2[0]. Example: 10 entries, size
                        // 8, page 2 leaves 2 entries, so buttons _1 and _2 are filled and _3
                        // upward stay blank. A button numbered 0 would index -1 and throw.
                        int sNo = Convert.ToInt32((s.Name.Split(new char[]
                        {
                    '_'
                        }))[1]);
                        // The type of the first entry on the page decides how every button on this
                        // page is handled.
                        if (list2[0].dictType == "GIVE_TYPE")
                        {
                            if (sNo <= list2.Count)
                            {
                                s.Text = list2[sNo - 1].dictLabel;
                                // Buttons for GIVE_TYPE entries get their label and tag but are
                                // disabled, so the handler attached below does not fire on mouse
                                // clicks.
                                s.Enabled = false;
                                // Tag joins dictSort and dictType into one string. Cleared buttons
                                // keep the empty-string tag.
                                s.Tag = list2[sNo - 1].dictSort + list2[sNo - 1].dictType;
                                // Removing the handler before adding it keeps a single
                                // product_Click subscription per button, even though this runs on
                                // every page change. Removing a handler that is not attached does
                                // nothing.
                                s.Click -= new EventHandler(this.product_Click);
                                s.Click += new EventHandler(this.product_Click);
                            }
                        }
                        else if (sNo <= list2.Count)
                        {
                            // Entries of any other type are filled the same way, but this path
                            // leaves the button's Enabled state unchanged.
                            s.Text = list2[sNo - 1].dictLabel;
                            s.Tag = list2[sNo - 1].dictSort + list2[sNo - 1].dictType;
                            s.Click -= new EventHandler(this.product_Click);
                            s.Click += new EventHandler(this.product_Click);
                        }
                    }
                }
            }
        }
    }
}
