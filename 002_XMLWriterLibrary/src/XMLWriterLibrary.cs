/*
 * Child-element lookups over LINQ to XML, beside two empty classes; ReturnElement checks existence
 * through the namespaced overload, then repeats the same lookup, giving null when no child
 * matches.
 */
using System.Xml.Linq;

namespace XMLWriterLibrary
{
    public class EmptyXmlWriter
    {
    }

    class XMLTextWriterWrapper
    {
    }

    public class LINQXMLWrapperClass
    {
        public bool CheckIfElementExists(string ElementName, XElement TestElement)
        {
            // Element matches only direct children, not deeper descendants.
            if(TestElement.Element(ElementName)!=null)
                return true;
            else
                return false;
        }

        public bool CheckIfElementExists( XNamespace ns, string ElementName, XElement TestElement )
        {
            // ns + ElementName forms a namespaced XName, so same-named children outside that
            // namespace don't match.
            if (TestElement.Element(ns + ElementName) != null)
                return true;
            else
                return false;
        }

        public XElement ReturnElement( XNamespace ns, string ElementName, XElement TestElement )
        {
            if( CheckIfElementExists( ns, ElementName, TestElement ) )
                return TestElement.Element( ns + ElementName );
            else return null;
        }
    }
}
