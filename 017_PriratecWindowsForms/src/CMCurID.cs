namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Currency-code box of a document header (CUR_ID). DefineSetup recognises it by type when it
    /// collects the header fields of a form and takes the bound field from DataMember.
    /// </summary>
    public class CMCurID : CTextBox
    {
        public CMCurID()
        {
            CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        }
    }
}
