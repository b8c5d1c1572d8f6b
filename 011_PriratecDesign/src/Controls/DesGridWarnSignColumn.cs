/*
 * Grid column subclass that only passes "GridWarnSignColumn" to the DesGridColumn constructor.
 */
namespace Priratec.Design.Controls
{
    public class DesGridWarnSignColumn : DesGridColumn
    {
        public DesGridWarnSignColumn() : base("GridWarnSignColumn")
        {
        }
    }
}
