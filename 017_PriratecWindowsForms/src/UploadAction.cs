/*
 * Three-way choice whose default value, 0, is Alert rather than None.
 */
namespace Priratec.Windows.Forms
{
    public enum UploadAction
    {
        Alert,
        Upload,
        None
    }
}
