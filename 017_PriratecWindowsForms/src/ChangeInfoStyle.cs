/*
 * Kind of change: Add, Mondify or Del, numbered 0 to 2, so the default value is Add.
 */
namespace Priratec.Windows.Forms
{
    public enum ChangeInfoStyle
    { 
      Add,
      Mondify,
      Del
    }
}
