/*
 * Grid column subclass that only passes "GridTextBox4ButtonColumn" to the DesGridColumn
 * constructor.
 */
namespace Priratec.Design.Controls
{
    public class DesGridTextBox4ButtonColumn : DesGridColumn
    {
        public DesGridTextBox4ButtonColumn() : base("GridTextBox4ButtonColumn")
        {
        }
    }
}
