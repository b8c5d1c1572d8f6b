/*
 * The result row type of the gather web service's GetSingleSearch call (the proxy and its data
 * contract were not in the first commit); nothing in the code reads its fields.
 */
namespace Priratec.Windows.Forms.TLGather
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class GatherModels
    {
    }
}
