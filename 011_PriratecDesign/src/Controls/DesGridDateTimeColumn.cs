/*
 * Grid column subclass that only passes "GridDateTimeColumn" to the DesGridColumn constructor.
 */
namespace Priratec.Design.Controls
{
    public class DesGridDateTimeColumn : DesGridColumn
    {
        public DesGridDateTimeColumn() : base("GridDateTimeColumn")
        {
        }
    }
}
