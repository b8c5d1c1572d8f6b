/*
 * TextBox that holds back TextChanged while the user types and raises it once typing pauses for
 * the delay interval. Up and Down also move a bound CurrencyManager's position. Each key press
 * starts or restarts a System.Timers.Timer and marks the text as changed by the user, and
 * OnTextChanged drops events while that mark is set and the timer has not expired. When the timer
 * fires it returns to the UI thread with Invoke and calls OnTextChanged, which then passes and
 * clears both flags. Text set in code without a key press raises TextChanged at once.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 查找文本框
    /// </summary>
    internal class DelayedTextBox : TextBox
    {
        public delegate void RaiseTextChangedDelegate();
        private System.Timers.Timer timer;
        private bool IsTimerExpired;
        private bool IsTextChange;
        CurrencyManager currencyManager;
        /// <summary>
        /// Defaults to 1000 ms. Only the constructor reads it, so later values reach the timer
        /// through the DelayInterval setter.
        /// </summary>
        private int delayInterval = 1000;

        /// <summary>
        /// 响应时间
        /// </summary>
        public int DelayInterval
        {
            set
            {
                // -1 turns delaying off: the timer is dropped and TextChanged passes straight
                // through. A running timer is not disposed here but in timer_Elapsed, which
                // disposes any timer that is no longer the current one. The timer is not created
                // again afterwards.
                if (value == -1)
                {
                    if (timer != null && !timer.Enabled)
                    {
                        timer.Dispose();
                    }
                    timer = null;
                }
                else
                {
                    delayInterval = value;
                    // Values of zero or below, other than -1, are stored but do not change the
                    // timer.
                    if (timer != null && value > 0)
                    {
                        timer.Interval = value;
                    }
                }
            }
        }

        /// <summary>
        /// CurrencyManagers
        /// </summary>
        public CurrencyManager BindingManager
        {
            get { return currencyManager; }
            set { currencyManager = value; }
        }

        #region 涵式

        /// <summary>
        /// 建构式
        /// </summary>
        public DelayedTextBox()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            this.timer = new System.Timers.Timer(delayInterval); // 1秒为检索间隔
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.timer != null)
            {
                this.timer.Stop();
                this.timer.Elapsed -= new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 响应函式
        /// <summary>
        /// Timer 响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            System.Timers.Timer elapsedTimer = (System.Timers.Timer)sender;
            // Disabling the timer makes it fire once per pause.
            elapsedTimer.Enabled = false;
            if (elapsedTimer != this.timer)
            {
                elapsedTimer.Dispose();
            }
            this.IsTimerExpired = true;
            // Elapsed runs on a thread pool thread because no SynchronizingObject is set, so the
            // event is raised on the UI thread through Invoke.
            this.Invoke(new RaiseTextChangedDelegate(this.RaiseTextChanged), null);	// Fire off parent textchanged event so that search begins
        }

        /// <summary>
        /// 按键按下响应
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is turned into Tab, so focus moves to the next control.
                SendKeys.SendWait("{TAB}");
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (currencyManager != null)
                {
                    // Up and Down step the bound position by one row and stop at the first and
                    // last rows. With no BindingManager they do nothing extra.
                    if (currencyManager.Position > 0)
                    {
                        currencyManager.Position -= 1;
                    }
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (currencyManager != null && currencyManager.Position < currencyManager.Count - 1)
                {
                    currencyManager.Position += 1;
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// 按键响应
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.timer != null)
            {
                if (!this.timer.Enabled)
                {
                    this.timer.Enabled = true;
                }
                else
                {
                    // Disabling and then enabling restarts the countdown, so the event fires a
                    // full interval after the last key.
                    this.timer.Enabled = false;
                    this.timer.Enabled = true;
                }
                this.IsTextChange = true; //Hey, the user actually pressed some keys				
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 文本变更响应
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Passes when the timer has fired, when no key was pressed, or when delaying is off.
            // Clearing the flags lets the next keystroke start a new delay.
            if ((this.IsTimerExpired) || (!this.IsTextChange) || (this.timer == null))
            {
                this.IsTimerExpired = false;
                this.IsTextChange = false;
                base.OnTextChanged(e); // Fire it off
            }
        }

        /// <summary>
        /// 触发文本变更
        /// </summary>
        private void RaiseTextChanged()
        {
            OnTextChanged(new EventArgs());
        }

        #endregion
    }
}
