/*
 * Static helpers that build a MsgBox from the given text plus an optional title, button set and
 * MsgBoxType, show it with ShowDialog and return the DialogResult it yields. Each overload only
 * forwards its arguments to the matching MsgBox constructor, so calls share no state. The time
 * argument defaults to 0 and is passed through unchanged.
 */
using System;
using System.Windows.Forms;
namespace PosCommons.UI
{
    public class MessageUtil
    {
        public static DialogResult ShowMessageBox(String msg, int time = 0)
        {

            return new MsgBox(msg, time).ShowDialog();
        }

        public static DialogResult ShowMessageBox(String msg, String title, int time = 0)
        {
            return new MsgBox(msg, title, time).ShowDialog();
        }

        public static DialogResult ShowMessageBox(String msg, String title, MessageBoxButton mbb, int time = 0)
        {
            return new MsgBox(msg, title, mbb, time).ShowDialog();
        }

        public static DialogResult ShowMessageBox(String msg, MessageBoxButton mbb, int time = 0)
        {
            return new MsgBox(msg, mbb, time).ShowDialog();
        }



        /// <summary>
        /// The fullest overload; every other one leaves out some of title, button set or type.
        /// </summary>
        public static DialogResult ShowMessageBox(String msg, String title, MessageBoxButton mbb, MsgBoxType type, int time = 0)
        {
            return new MsgBox(msg, title, mbb, type, time).ShowDialog();
        }

        public static DialogResult ShowMessageBox(String msg, String title, MsgBoxType type, int time = 0)
        {
            return new MsgBox(msg, title, type, time).ShowDialog();
        }

        public static DialogResult ShowMessageBox(String msg, MsgBoxType type, int time = 0)
        {
            return new MsgBox(msg, type, time).ShowDialog();
        }


    }
}
