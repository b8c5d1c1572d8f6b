/*
 * Groups helper objects around a command key and an owner control. It hands out one reusable
 * LocalDataAssistant and lazily builds a ControlDataAssistant and a QtyRtnAssistant, each created
 * with this object as its owner. The command key set here is pushed to the local-data helper on
 * each request, and to the quantity helper only when it is a CHBKEY.
 */
using System.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 本地文档控件数据辅助
    /// </summary>
	public class DataAssistant
	{
		private CBaseKEY m_CommandKey;

		private Control m_Owner;

		private LocalDataAssistant _daLocalData;

        private ControlDataAssistant m_ControlAssistant;

        private QtyRtnAssistant m_QtyRtnAssistant;

		public CBaseKEY CommandKey
		{
			get { return m_CommandKey; }
			set 
			{ 
				m_CommandKey = value;

				// Only a CHBKEY reaches QtyRtnAssistant; reading that property creates the helper
				// if it does not exist yet.
				if(m_CommandKey is CHBKEY)
				{
					QtyRtnAssistant.CommandKey = value as CHBKEY;
				}

			}
		}

		public Control Owner
		{
			get { return m_Owner; }
			set { m_Owner = value; }
		}

		/// <summary>
		/// One instance is kept and re-pointed on every call, so a reference returned earlier also
		/// switches to the latest localDataID and command key.
		/// </summary>
		public LocalDataAssistant LocalDataAssistant(string localDataID)
		{
			if(_daLocalData == null)
			{
				_daLocalData = new LocalDataAssistant(this);
			}
			
            _daLocalData.LocalDataID = localDataID;
			_daLocalData.CommandKey = this.m_CommandKey;
			return _daLocalData;
		}

       
        public ControlDataAssistant ControlDataAssistant
        {
            get 
            { 
                if(m_ControlAssistant == null)
                {
                    m_ControlAssistant = new ControlDataAssistant(this);
                }
                return m_ControlAssistant;
            }
            set { m_ControlAssistant = value; }
        }

		public QtyRtnAssistant QtyRtnAssistant
		{
			get 
			{ 
				if(m_QtyRtnAssistant == null)
				{
					m_QtyRtnAssistant = new QtyRtnAssistant(this);
				}
				return m_QtyRtnAssistant;
			}
			set { m_QtyRtnAssistant = value; }
		}
	}
}
