/*
 * A numeric box that treats Enter as Tab and, when it loses focus, writes its value into each
 * bound data row and commits the edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace Priratec.Windows.Forms
{
	/// <summary>
	/// CNumericUpDown 继承自 NumericUpDown
	/// </summary>

	/// <remarks>
	/// CNumericUpDown 主要继承自NumericUpDown，实现了数据绑定和DataMember属性
	/// CNumericUpDown 主要是为了处理是否修改信息
	/// </remarks>
	[ToolboxBitmap(typeof(NumericUpDown)),ToolboxItem(true),DesignTimeVisible(true)]
	public class CNumericUpDown:NumericUpDown
	{

		#region Private field
		
		/// <summary>数据源的绑定成员</summary>
		/// <remarks>
		/// 数据成员包括表名和字段名,以"关系名.字段名"的形式存在.
		/// </remarks>
		private string _dataMember=string.Empty;
		#endregion

		#region Public Property

		[DefaultValue(""), Category("OnlineERP"), Browsable(true), Description("数据成员(格式为: 关系名.字段名)")]
		public string DataMember
		{
			get
			{
				return this._dataMember;
			}
			set
			{
				this._dataMember=value;
			}
		}
		#endregion
		/// <summary>
		/// CNumericUpDown 类的构造函数
		/// </summary>
		public CNumericUpDown():base()
		{

		}
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Return:
					// Enter becomes a Tab keystroke that moves focus; returning true keeps the box
					// from handling Enter itself.
					SendKeys.SendWait("{TAB}");
					return true;
				
				default:
					return base.ProcessCmdKey (ref msg, keyData);
			}

		}
		protected override void OnLeave(EventArgs e)
		{
			if(this.DataBindings!=null && this.DataBindings.Count>0)
			{
				for(int i=0;i<this.DataBindings.Count;i++)
				{
					try
					{
						// The current item of each binding is cast to DataRowView, the field named
						// by the binding gets Value, the edit is ended, and a CurrencyManager
						// refreshes so other bound controls show the new value.
						System.Data.DataRowView row=(System.Data.DataRowView)this.DataBindings[i].BindingManagerBase.Current;
						row[this.DataBindings[i].BindingMemberInfo.BindingField]=this.Value;
						this.DataBindings[i].BindingManagerBase.EndCurrentEdit();

						if(this.DataBindings[i].BindingManagerBase is CurrencyManager)
						{
							((CurrencyManager)this.DataBindings[i].BindingManagerBase).Refresh();
						}

					}
					catch
					{
						// Any failure, such as a current item that is not a DataRowView, resumes
						// binding and resets the text instead of throwing.
						this.DataBindings[i].BindingManagerBase.ResumeBinding(); 
						this.ResetText();
					}
				}
			}


			base.OnLeave (e);
		}
	}
}
