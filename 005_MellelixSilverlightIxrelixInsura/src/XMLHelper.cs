/*
 * Declares a static CollectionReader that takes a resource name and an XPath string, and a
 * parameterless constructor; both bodies are empty.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    public class XMLHelper
    {
        public static void CollectionReader(string resourceName, string XPath)
        {
        }

        public XMLHelper()
        {
        }
    }
}
