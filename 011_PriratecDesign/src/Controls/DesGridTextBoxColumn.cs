/*
 * Grid column subclass that only passes "GridTextBoxColumn" to the DesGridColumn constructor.
 */
namespace Priratec.Design.Controls
{
    public class DesGridTextBoxColumn : DesGridColumn
    {
        public DesGridTextBoxColumn() : base("GridTextBoxColumn")
        {
        }
    }
}
