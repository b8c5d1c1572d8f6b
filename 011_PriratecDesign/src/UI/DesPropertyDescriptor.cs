/*
 * Wraps an existing PropertyDescriptor so a property grid shows localized captions and applies
 * layout-based edit locks. Every read, write, reset and serialization check goes straight to the
 * wrapped descriptor. DisplayName maps known property names to PROPERTYDISPLAYNAME.<NAME> keys
 * through CResourceManager. IsReadOnly starts from the wrapped descriptor's answer. Only when that
 * answer is writable does it lock position, size or binding properties, based on the
 * DesControlPropertiesInfo captured at construction: the object, its Movable flag, the object's
 * Dock, and whether it is a tab page or Virtual. That info is a struct copied in, so later changes
 * to the caller's copy are not seen here.
 */
using System;
using System.ComponentModel;
using Priratec.Design.Controls;
using System.Windows.Forms;
using Priratec.Design.ResourceMng;

namespace Priratec.Design.UI
{
    /// <summary>
    /// Des属性描述器
    /// </summary>
    public class DesPropertyDescriptor : PropertyDescriptor
    {
        #region Fields
        /// <summary>
        /// 父类属性
        /// </summary>
        private PropertyDescriptor m_objBasePropertyDesc;

        /// <summary>
        /// 设计器集成属性
        /// </summary>
        private DesControlPropertiesInfo m_objPropertiesInfo;
        #endregion

        #region Constructors
        /// <summary>
        /// 构造一个属性描述器
        /// </summary>
        /// <param name="basePropertyDescriptor">父控件属性</param>
        /// <param name="propertisInfo">设计器集成属性描述</param>
        public DesPropertyDescriptor(PropertyDescriptor basePropertyDescriptor, DesControlPropertiesInfo propertisInfo)
            : base(basePropertyDescriptor)
        {
            // Passing the wrapped descriptor to the base constructor gives this descriptor the
            // same name and attributes. Keeping the reference as well lets every override below
            // delegate to it.
            this.m_objPropertiesInfo = propertisInfo;
            this.m_objBasePropertyDesc = basePropertyDescriptor;
        }
        #endregion

        #region Overloads

        public override Type ComponentType
        {
            get {
                // Reports the wrapped descriptor's component type, so the grid applies this
                // descriptor to the same kind of object.
                return this.m_objBasePropertyDesc.ComponentType;
            }
        }

        /// <summary>
        /// 重写：显示的属性名称
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // Starts from the raw property name; a name with no case below, such as "Anchor",
                // is shown unchanged.
                string _strDisplayName = this.m_objBasePropertyDesc.Name;
                // Each case's key is PROPERTYDISPLAYNAME plus the upper-case property name, so
                // "HeaderText" reads PROPERTYDISPLAYNAME.HEADERTEXT. GetValue returns the key
                // itself when no entry exists, so a listed name with no resource entry shows that
                // key text rather than the property name.
                switch (_strDisplayName)
                {
                    case "Name":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.NAME");
                        break;
                    case "Text":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.TEXT");
                        break;
                    case "Top":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.TOP");
                        break;
                    case "Left":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.LEFT");
                        break;
                    case "Width":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.WIDTH");
                        break;
                    case "Height":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.HEIGHT");
                        break;
                    case "Visible":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.VISIBLE");
                        break;
                    case "Enabled":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.ENABLED");
                        break;
                    case "Checked":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.CHECKED");
                        break;
                    case "DataMember":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.DATAMEMBER");
                        break;
                    case "SelectedIndex":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.SELECTEDINDEX");
                        break;
                    case "ColumnName":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.COLUMNNAME");
                        break;
                    case "HeaderText":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.HEADERTEXT");
                        break;
                    case "Columns":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.COLUMNS");
                        break;
                    case "TableName":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.TABLENAME");
                        break;
                    case "Caption":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.CAPTION");
                        break;
                    case "RelationName":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.RELATIONNAME");
                        break;
                    case "ParentTable":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.PARENTTABLE");
                        break;
                    case "ChildTable":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.CHILDTABLE");
                        break;
                    case "ParentColumns":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.PARENTCOLUMNS");
                        break;
                    case "ChildColumns":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.CHILDCOLUMNS");
                        break;
                    case "DataType":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.DATATYPE");
                        break;
                    case "MaxLength":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.MAXLENGTH");
                        break;
                    case "PrimaryKey":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.PRIMARYKEY");
                        break;
                    case "AllowDBNull":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.ALLOWDBNULL");
                        break;
                    case "AutoIncrement":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.AUTOINCREMENT");
                        break;
                    case "AutoIncrementSeed":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.AUTOINCREMENTSEED");
                        break;
                    case "AutoIncrementStep":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.AUTOINCREMENTSTEP");
                        break;
                    case "CustomFormat":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.CUSTOMFORMAT");
                        break;
                    case "QueryWinID":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.QUERYWINID");
                        break;
                    case "MultiSelect":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.MULTISELECT");
                        break;
                    case "HasDefault":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.HASDEFAULT");
                        break;
                    case "ReturnOtherControlID":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.RETURNOTHERCONTROLID");
                        break;
                    case "LinkPGM":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.LINKPGM");
                        break;
                    case "Items":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.ITEMS");
                        break;
                    case "ThemeImage":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.THEMEIMAGE");
                        break;
                    case "Theme":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.THEME");
                        break;
                    case "FlowItemImage":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.FLOWITEMIMAGE");
                        break;
                    case "DisplayMember":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.DISPLAYMEMBER");
                        break;
                    case "ValueMember":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.VALUEMEMBER");
                        break;
                    case "QueryWinString":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.QUERYWINSTRING");
                        break;
                    case "SortFields":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.SORTFIELDS");
                        break;
                    case "IsRequired":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.ISREQUIRED");
                        break;
                    case "MultiLine":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.MULTILINE");
                        break;
                    case "Expression":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.EXPRESSION");
                        break;
                    case "Font":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.FONT");
                        break;
                    case "ForeColor":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.FORECOLOR");
                        break;
                    case "BackColor":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.BACKCOLOR");
                        break;
                    case "BorderColor":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.BORDERCOLOR");
                        break;
                    case "ArrowColor":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.ARROWCOLOR");
                        break;
                    case "Radius":
                        _strDisplayName = CResourceManager.GetValue("PROPERTYDISPLAYNAME.RADIUS");
                        break;
                }

                // The caption is computed on every read, so a change of the thread's UI culture
                // shows the next time the grid asks for captions.
                return _strDisplayName;
            }
        }

        /// <summary>
        /// 重写：属性说明
        /// </summary>
        public override string Description
        {
            get
            {
                // Description is passed through as is, without the localization DisplayName
                // applies.
                return this.m_objBasePropertyDesc.Description;
            }
        }

        /// <summary>
        /// 重写：是否只读
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                // A property the wrapped descriptor marks read-only stays read-only. The rules
                // below run only for writable properties, and none of them makes a property
                // writable.
                bool _bolIsReadOnly = this.m_objBasePropertyDesc.IsReadOnly;
                if (!_bolIsReadOnly)
                {
                    // The rules match the raw property name. The Top, Left, Width and Height cases
                    // need a DesControl and leave the property writable for any other DesObject.
                    switch (this.m_objBasePropertyDesc.Name)
                    {
                        case "Top":
                        case "Left":
                            // Top and Left share this branch, so both are always locked or
                            // unlocked together.
                            DesControl _objTopControl = this.m_objPropertiesInfo.Object as DesControl;
                            if (_objTopControl != null)
                            {
                                // When Movable is false, both coordinates are locked whatever the
                                // docking.
                                if (this.m_objPropertiesInfo.Movable == true)
                                {
                                    // A tab page is locked even when Movable is true.
                                    if (_objTopControl is DesTabPage == false)
                                    {
                                        // Any Dock other than None fixes the position: Dock = Top,
                                        // Left or Fill makes both Top and Left read-only, and only
                                        // an undocked control keeps them editable.
                                        _bolIsReadOnly = (_objTopControl.Dock != DockStyle.None);
                                    }
                                    else
                                    {
                                        _bolIsReadOnly = true;
                                    }
                                }
                                else
                                {
                                    _bolIsReadOnly = true;
                                }
                            }
                            break;
                        case "Width":
                            // Width is locked for tab pages and for Fill, Top or Bottom docking,
                            // the styles that stretch a control across its parent's width. Left,
                            // Right and None docking keep it editable.
                            DesControl _objDockFillControl = this.m_objPropertiesInfo.Object as DesControl;
                            if (_objDockFillControl != null)
                            {
                                if (((_objDockFillControl is DesTabPage) == false) && (_objDockFillControl.Dock != DockStyle.Fill) && (_objDockFillControl.Dock != DockStyle.Top) && (_objDockFillControl.Dock != DockStyle.Bottom))
                                {
                                    // This runs only when the wrapped descriptor is writable, so
                                    // the property simply stays editable.
                                    _bolIsReadOnly = false;
                                }
                                else
                                {
                                    _bolIsReadOnly = true;
                                }
                            }
                            break;
                        case "Height":
                            DesControl _objDockFillColu = this.m_objPropertiesInfo.Object as DesControl;
                            if (_objDockFillColu != null)
                            {
                                // Height mirrors Width on the other axis and is locked for tab
                                // pages and for Fill, Left or Right docking. Example: Dock = Left
                                // locks Height, Top and Left but leaves Width editable, while Dock
                                // = Top locks Width, Top and Left and leaves Height editable.
                                if (((_objDockFillColu is DesTabPage) == false) && (_objDockFillColu.Dock != DockStyle.Fill) && (_objDockFillColu.Dock != DockStyle.Left) && (_objDockFillColu.Dock != DockStyle.Right))
                                {
                                    _bolIsReadOnly = false;
                                }
                                else
                                {
                                    _bolIsReadOnly = true;
                                }
                            }
                            break;
                        // The three binding-member properties share one rule based on the object's
                        // Virtual flag, with no DesControl check.
                        case "DataMember":
                        case "DisplayMember":
                        case "ValueMember":
                            {
                                // These are editable only when Virtual is true. Object is
                                // dereferenced directly, so the info must carry an object for
                                // these names.
                                _bolIsReadOnly = (this.m_objPropertiesInfo.Object.Virtual == false);
                            }
                            break;
                    }
                }
                // Unlisted property names return the wrapped descriptor's answer unchanged.
                return _bolIsReadOnly;
            }
        }

        /// <summary>
        /// 重写：属性名称
        /// </summary>
        public override string Name
        {
            get
            {
                // Name stays the raw name that both switches above match on; only DisplayName is
                // localized.
                return this.m_objBasePropertyDesc.Name;
            }
        }

        /// <summary>
        /// 重写：属性类型
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                // The type is passed through, so the grid picks editors and converters for the
                // original property type.
                return this.m_objBasePropertyDesc.PropertyType;
            }
        }

        /// <summary>
        /// 重写：获取对象的属性
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            // Values are read straight from the wrapped descriptor.
            return this.m_objBasePropertyDesc.GetValue(component);
        }

        /// <summary>
        /// 重写：重置属性值
        /// </summary>
        /// <param name="component"></param>
        public override void ResetValue(object component)
        {
            // Resetting is delegated unchanged.
            this.m_objBasePropertyDesc.ResetValue(component);
        }

        /// <summary>
        /// 重写：确定属性值是否更改
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool ShouldSerializeValue(object component)
        {
            // The serialization decision is the wrapped descriptor's own.
            return this.m_objBasePropertyDesc.ShouldSerializeValue(component);
        }

        /// <summary>
        /// 重写：设置属性值
        /// </summary>
        /// <param name="component"></param>
        /// <param name="value"></param>
        public override void SetValue(object component, object value)
        {
            // SetValue does not consult IsReadOnly. The locks above take effect through the
            // property grid, which checks IsReadOnly before it lets a user edit.
            this.m_objBasePropertyDesc.SetValue(component, value);
        }

        /// <summary>
        /// 重写：确定是否可更改属性值
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool CanResetValue(object component)
        {
            // Reports whether a reset is possible exactly as the wrapped descriptor does, whatever
            // the read-only rules say.
            return this.m_objBasePropertyDesc.CanResetValue(component);
        }
        #endregion
    }

}
