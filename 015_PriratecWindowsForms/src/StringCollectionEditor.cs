/*
 * Lets the designer's collection editor edit a StringCollection by wrapping each string in a
 * StringItem object that has a Text property. EditValue copies the strings into a
 * StringItemCollection and lets the base CollectionEditor edit that wrapper. It then clears the
 * original StringCollection, refills it from the wrapper and returns the same instance. Any other
 * value type is passed to the base editor unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Collections.Specialized;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Collections;

namespace Priratec.Windows.Forms
{
    public sealed class StringCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// The base editor takes the item type from the collection type's indexer, which returns
        /// StringItem, so new entries are StringItem objects made through its parameterless
        /// constructor.
        /// </summary>
        public StringCollectionEditor()
            : base(typeof(StringCollectionEditor.StringItemCollection))
        { }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            StringCollection s = value as StringCollection;
            if (s != null)
            {
                StringItemCollection editorCollection =  new StringCollectionEditor.StringItemCollection(s);
                base.EditValue(context, provider,editorCollection);
                // Writes the edits back into the same instance. For {"a","b"}, where the user
                // deletes "a" and adds "c", s ends as {"b","c"}, and every holder of s sees the
                // change.
                editorCollection.CopyTo(s);
                return value;
            }
           return base.EditValue(context, provider, value);
        }

        private class StringItem
        {
            private string _value = string.Empty;
            public StringItem() { }

            public string Text
            {
                get { return _value; }
                // A null from the editor becomes empty, but the string constructor stores its
                // argument unchanged, so a null entry from the source collection stays null.
                set { _value = value ?? string.Empty; }
            }

            public StringItem(string value)
            {
                this._value = value;
            }

            public string GetText()
            {
                return _value;
            }
            /// <summary>
            /// Supplies the label shown for each entry in the editor's list.
            /// </summary>
            public override string ToString()
            {
                return GetText();
            }
        }

        private class StringItemCollection : CollectionBase
        {
            public StringItemCollection()
            { }

            public StringItemCollection(StringCollection values)
            {
                foreach (string _value in values)
                    this.AppendItem(new StringItem(_value));
            }

            public StringItem this[int Index]
            {
                get
                {
                    return List[Index] as StringItem;
                }
                set
                {
                    List[Index] = value;
                }

            }

            public int AppendItem(StringItem value)
            {
                return List.Add(value);
            }

            public void RemoveItem(StringItem value)
            {
                List.Remove(value);
            }

            public StringCollection ToStringCollection()
            {
                StringCollection s = new StringCollection();
                foreach (StringItem _value in this)
                    s.Add(_value.GetText());
                return s;
            }

            public void CopyTo(StringCollection values)
            {
                // Clears the target first, so it ends with exactly the wrapper's items, in order.
                values.Clear();
                foreach (StringItem _value in this)
                    values.Add(_value.GetText());
            }
        }
    }
}
