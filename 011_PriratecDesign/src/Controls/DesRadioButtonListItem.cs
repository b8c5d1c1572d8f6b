/*
 * Models one entry of a radio button list: a value and a title, each changed through the
 * OnPropertyChanging and OnPropertyChanged pair. Each entry is serialized as an Item element whose
 * Value attribute precedes the base attributes and whose body is the title, both HTML-encoded.
 */
namespace Priratec.Design.Controls
{
    public class DesRadioButtonListItem : DesObject
	{
		#region 属性

        private string m_Value;
        /// <summary>
        /// 列表值
        /// </summary>
        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue("")]
	    public string Value
		{
			get { return m_Value; }
			set
			{
				if (m_Value != value)
				{
					// Handlers of OnPropertyChanging may replace e.CurrentValue, and that
					// replacement is what gets stored. No events fire when the new value equals
					// the old one.
					DesPropertyEventArgs e = new DesPropertyEventArgs("Value", value, this.m_Value, typeof(string));
					this.OnPropertyChanging(e);
					this.m_Value = (string)e.CurrentValue;
					this.OnPropertyChanged(e);
				}
			}
		}

        private string m_title;
        /// <summary>
        /// 标题
        /// </summary>
        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue("")]
	    public string Title
	    {
            get { return this.m_title; }
            set
            {
                if (this.m_title != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("Title", value, this.m_title, typeof(string));
                    this.OnPropertyChanging(e);
                    this.m_title = (string)e.CurrentValue;
                    this.OnPropertyChanged(e);
                }
            }
	    }
		
		#endregion
		#region 构造函数
        /// <summary>
        /// DesRadioButtonListItem构造函数
        /// </summary>
        public DesRadioButtonListItem() { }
		#endregion
		#region 重载

        protected override void RenderBeginTag(System.IO.TextWriter writer)
		{
			writer.WriteLine("<Item " + this.RenderAttributes() + ">");
		}

        protected override void RenderEndTag(System.IO.TextWriter writer)
		{
			writer.WriteLine("</Item>");
		}

        protected override string RenderAttributes()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // HtmlEncode keeps quotes and angle brackets in the value from breaking the quoted
            // attribute. The trailing space separates it from the base attributes.
            sb.Append(string.Format("Value=\"{0}\" ", System.Web.HttpUtility.HtmlEncode(this.m_Value)));
			sb.Append(base.RenderAttributes());
			return sb.ToString();
		}

        protected override void Render(System.IO.TextWriter writer)
		{
			this.RenderBeginTag(writer);
            // The title goes on its own line between the begin and end tags.
            writer.WriteLine(System.Web.HttpUtility.HtmlEncode(this.m_title));
			this.RenderEndTag(writer);
		}
		#endregion
	}
	
}
