/*
 * Checks that the wrapper's lookups see only direct children of the given element, never
 * grandchildren.
 */
using System.Xml.Linq;
using XMLWriterLibrary;
using Xunit;

public class XMLWriterLibraryTests
{
    [Fact]
    public void FindsOnlyDirectChildrenWithAndWithoutNamespace()
    {
        XNamespace ns = "http://ACORD.org/Standards/Life/2";
        XElement root = XElement.Parse("<r xmlns:a='http://ACORD.org/Standards/Life/2'><b><c/></b><a:d>x</a:d></r>");
        LINQXMLWrapperClass wrapper = new LINQXMLWrapperClass();
        Assert.True(wrapper.CheckIfElementExists("b", root));
        Assert.False(wrapper.CheckIfElementExists("c", root));
        // A namespaced child matches only when the lookup names its namespace.
        Assert.True(wrapper.CheckIfElementExists(ns, "d", root));
        Assert.False(wrapper.CheckIfElementExists("d", root));
        Assert.Equal("x", wrapper.ReturnElement(ns, "d", root).Value);
        // b exists, but without the namespace, so ReturnElement gives null.
        Assert.Null(wrapper.ReturnElement(ns, "b", root));
    }
}
