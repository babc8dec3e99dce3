/*
 * Drives modal WinForms dialogs from inside their own message loop: a Forms timer waits for a form
 * to open, then clicks the chosen button. The tests check the DialogResult each button gives, the
 * timeout of a self-closing message box, and the buttons a product panel lays out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PosCommons.Model.DistributeModel;
using PosCommons.UI;
using Xunit;

namespace PosCommons.Tests
{
    public class DialogTests
    {
        // Runs show() on the UI thread and, once its form is up, clicks the button that click picks.
        internal static DialogResult ShowAndClick(Func<DialogResult> show, Func<Button> click)
        {
            // This Forms timer ticks through the message loop that the modal show() keeps pumping,
            // so the tick fires while show() is still blocked on this thread.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Until a form is open there is nothing to click; stopping the timer before the
                // click keeps it to a single click.
                if (Application.OpenForms.Count == 0) return;
                timer.Stop();
                click().PerformClick();
            };
            timer.Start();
            // Disposing the timer in finally stops it from firing into a later dialog if show()
            // throws.
            try { return show(); } finally { timer.Dispose(); }
        }

        [Fact]
        public void EachMessageDialogAnswersFromItsOwnButton()
        {
            Assert.Equal(DialogResult.OK, ShowAndClick(() => NewMessageDialog.show("t", NewMessageDialog.MessageDialogStyle.QUESTION, "m"), () => NewMessageDialog.confirmBtn));
            Assert.Equal(DialogResult.Cancel, ShowAndClick(() => NewMessageDialog.show("t", NewMessageDialog.MessageDialogStyle.QUESTION, "m"), () => NewMessageDialog.cancelBtn));
            Assert.Equal(DialogResult.OK, ShowAndClick(() => LookMessageDialogs.show("t", LookMessageDialogs.LookMessageDialogsStyle.QUESTION, "m"), () => LookMessageDialogs.confirmBtn));
            Assert.Equal(DialogResult.Cancel, ShowAndClick(() => LookMessageDialogs.show("t", LookMessageDialogs.LookMessageDialogsStyle.QUESTION, "m"), () => LookMessageDialogs.cancelBtn));
            Assert.Equal(DialogResult.OK, ShowAndClick(() => CheckoutMessageDialoger.show("t", CheckoutMessageDialoger.MessageDialogStyle.QUESTION, "m"), () => CheckoutMessageDialoger.confirmBtn));
            Assert.Equal(DialogResult.Cancel, ShowAndClick(() => CheckoutMessageDialoger.show("t", CheckoutMessageDialoger.MessageDialogStyle.QUESTION, "m"), () => CheckoutMessageDialoger.cancelBtn));
        }

        [Fact]
        public void MessageBoxWithATimeClosesByItself()
        {
            var started = DateTime.Now;
            // Given a time of 1, the box closes by itself and answers Cancel, so the elapsed time
            // must fall between 0.9 and 10 seconds.
            Assert.Equal(DialogResult.Cancel, MessageUtil.ShowMessageBox("m", "t", MessageBoxButton.OKCancel, 1));
            Assert.InRange((DateTime.Now - started).TotalSeconds, 0.9, 10);
            Assert.Equal(DialogResult.OK, ShowAndClick(() => MessageUtil.ShowMessageBox("m", MsgBoxType.Warning), () => Application.OpenForms.OfType<MsgBox>().Single().confirmBtn));
        }

        [Fact]
        public void InitLayoutFillsProductButtons()
        {
            var pan = new ProBtnPanModel { PanelRows = 2, PanelColumns = 2 };
            var products = new List<ProductModel>
            {
                new ProductModel { PRODUCT_ID = "P1", PRODUCT_NAME = "Apple", SALE_PRICE = 12.5m },
                new ProductModel { PRODUCT_ID = "P2", PRODUCT_NAME = "Pear" },
            };
            // Two products on a 2 × 2 panel give three buttons: one per product, and a third with
            // no Tag and no text.
            pan.InitLayout(products, 0);
            Assert.Equal(3, pan.btnList.Count);
            Assert.Equal("P1", pan.btnList[0].Tag);
            Assert.Equal("Apple\r\nP1", pan.btnList[0].Text);
            // A SALE_PRICE of 12.5 shows as "12.50", while a product with no price gets an empty
            // unitPrice.
            Assert.Equal("12.50", pan.btnList[0].unitPrice);
            Assert.Equal("", pan.btnList[1].unitPrice);
            Assert.Null(pan.btnList[2].Tag);
            Assert.Equal("", pan.btnList[2].Text);
        }
    }
}
