/*
 * Defines a design-time container that owns a DesDataSet and offers it as its data source. The
 * host supplies query data and a selection form through two events. QueryWinData and SelectPgmForm
 * call whatever handler is attached and return null when none is. Render writes every child
 * control and then, if it has tables, the data set, all inside this control's element. Clone gives
 * the copy its own data set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.IO;
using Priratec.Design.Data;

namespace Priratec.Design.Controls
{
    public class DesUserControl : DesContainerControl, IDesDataSourceControl
    {
        /// <summary>
        /// Created in both constructors, so it is non-null unless DataSource is set to null. Render
        /// and Clone use it without a check.
        /// </summary>
        DesDataSet dataSet;

        public DesUserControl()
            : base("UserControl")
        {
            this.dataSet = new DesDataSet();
        }

        /// <summary>
        /// Lets subclasses pass a different tag key, as DesFlowUserControl does with
        /// "FlowUserControl".
        /// </summary>
        public DesUserControl(string tagKey)
            : base(tagKey)
        {
            this.dataSet = new DesDataSet();
        }

        #region IDesDataSourceControl 成员

        [Browsable(false)]
        [Category("OnlineERP")]
        public DesDataSet DataSource
        {
            get
            {
                return this.dataSet;
            }
            set
            {
                this.dataSet = value;
            }
        }

        [Browsable(false), Category("OnlineERP")]
        public System.Data.DataSet QueryWinData
        {
            // Evaluated on each read. With several handlers attached, invoking the delegate runs
            // all of them and returns only the last one's result.
            get
            {
                if (loadUserControlEvent != null)
                {
                    return loadUserControlEvent();
                }
                return null;
            }
        }

        [Browsable(false), Category("OnlineERP")]
        public Form SelectPgmForm
        {
            get
            {
                if (getSelectPgmFormEvent != null)
                {
                    return getSelectPgmFormEvent();
                }
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Both delegates take no arguments and return the object the host supplies, so the getters
        /// above can only pass on what the handler returns.
        /// </summary>
        public delegate System.Data.DataSet DesUserControlEventHandler();
        public delegate System.Windows.Forms.Form DesUserControlPgmFormEventHandler();
        //UserControl绑定DataSet事件
        private DesUserControlEventHandler loadUserControlEvent;
        private DesUserControlPgmFormEventHandler getSelectPgmFormEvent;
        public event DesUserControlEventHandler LoadQueryWinData
        {
            // Lock-free subscribe. It reads the current delegate, builds the combined one, and
            // stores it only if the field still holds what was read. If another thread changed the
            // field meanwhile, it retries with the new value so no subscription is lost.
            add
            {
                DesUserControlEventHandler eh = loadUserControlEvent;
                DesUserControlEventHandler prev;
                do
                {
                    prev = eh;
                    DesUserControlEventHandler newe = (DesUserControlEventHandler)Delegate.Combine(prev, value);
                    eh = System.Threading.Interlocked.CompareExchange<DesUserControlEventHandler>(ref loadUserControlEvent, newe, prev);
                } while (eh != prev);
            }
            // The same retry loop, using Delegate.Remove. Removing a handler that is not attached
            // leaves the list unchanged.
            remove
            {
                DesUserControlEventHandler eh = loadUserControlEvent;
                DesUserControlEventHandler prev;
                do
                {
                    prev = eh;
                    DesUserControlEventHandler newe = (DesUserControlEventHandler)Delegate.Remove(prev, value);
                    eh = System.Threading.Interlocked.CompareExchange<DesUserControlEventHandler>(ref loadUserControlEvent, newe, prev);
                } while (eh != prev);
            }
        }
        public event DesUserControlPgmFormEventHandler GetSelectPgmForm
        {
            // The same compare-and-swap pattern, applied to the selection-form handler.
            add
            {
                DesUserControlPgmFormEventHandler eh = getSelectPgmFormEvent;
                DesUserControlPgmFormEventHandler prev;
                do
                {
                    prev = eh;
                    DesUserControlPgmFormEventHandler newe = (DesUserControlPgmFormEventHandler)Delegate.Combine(prev, value);
                    eh = System.Threading.Interlocked.CompareExchange<DesUserControlPgmFormEventHandler>(ref getSelectPgmFormEvent, newe, prev);
                } while (eh != prev);
            }
            remove
            {
                DesUserControlPgmFormEventHandler eh = getSelectPgmFormEvent;
                DesUserControlPgmFormEventHandler prev;
                do
                {
                    prev = eh;
                    DesUserControlPgmFormEventHandler newe = (DesUserControlPgmFormEventHandler)Delegate.Remove(prev, value);
                    eh = System.Threading.Interlocked.CompareExchange<DesUserControlPgmFormEventHandler>(ref getSelectPgmFormEvent, newe, prev);
                } while (eh != prev);
            }
        }

        protected override void Render(TextWriter writer)
        {
            RenderBeginTag(writer);
            // Children render in collection order, before the data set.
            foreach (DesControl c in this.Controls)
            {
                c.RenderControl(writer);
            }
            // The data set is written only when it has at least one table, so an empty one adds
            // nothing to the output.
            if (this.dataSet.Tables.Count > 0)
                this.dataSet.RenderControl(writer);
            RenderEndTag(writer);
        }

        public override DesObject Clone()
        {
            DesUserControl control = base.Clone() as DesUserControl;
            // Replaces the copy's data source with a clone of this one, so the two controls do not
            // share a data set.
            control.DataSource = this.dataSet.Clone() as DesDataSet;
            return control;
        }
    }
}
