/*
 * Contract for one text search with direction, whole-word and case flags that returns a bool.
 */
namespace Priratec.Windows.Forms
{
    public interface SearchableBrowser
    {
        bool Search(string text, bool forward, bool matchWholeWord, bool matchCase);
    }
}
