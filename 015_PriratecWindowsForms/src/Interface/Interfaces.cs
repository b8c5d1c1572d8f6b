using System.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms.Interface
{
    /// <summary>A data-aware input control (text shown and edited by the user).</summary>
    public interface IControl
    {
        string Text { get; set; }
    }

    /// <summary>A text input control that carries a display format.</summary>
    public interface ITextControl
    {
        string Format { get; set; }
    }

    /// <summary>A key bar (toolbar of a screen) that handles function keys first.</summary>
    public interface IKey
    {
        bool RunActionKey(Keys pressedKey);
        DataSet EditDataSet { get; }
        DataSet InitDataSet { get; }
        string Pgm { get; }
    }
}
