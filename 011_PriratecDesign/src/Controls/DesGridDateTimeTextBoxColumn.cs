/*
 * Grid column subclass that only passes "GridDateTimeTextBoxColumn" to the DesGridColumn
 * constructor.
 */
namespace Priratec.Design.Controls
{
    public class DesGridDateTimeTextBoxColumn : DesGridColumn
    {
        public DesGridDateTimeTextBoxColumn() : base("GridDateTimeTextBoxColumn")
        {
        }
    }
}
