/*
 * Grid column subclass that only passes "GridComboColumn" to the DesGridColumn constructor.
 */
namespace Priratec.Design.Controls
{
    public class DesGridComboColumn : DesGridColumn
    {
        public DesGridComboColumn() : base("GridComboColumn")
        {
        }
    }
}
