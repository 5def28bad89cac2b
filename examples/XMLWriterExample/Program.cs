using System;
using System.Xml.Linq;
using XMLWriterLibrary;

// Usage: XMLWriterExample file.xml ElementName [namespace]
// Says whether the root element of the file has the child, and prints it.
class Program
{
    static void Main(string[] args)
    {
        XElement root = XElement.Load(args[0]);
        XNamespace ns = args.Length > 2 ? args[2] : root.Name.Namespace.NamespaceName;
        LINQXMLWrapperClass wrapper = new LINQXMLWrapperClass();
        Console.WriteLine(args[1] + " exists: " + wrapper.CheckIfElementExists(ns, args[1], root));
        Console.WriteLine(wrapper.ReturnElement(ns, args[1], root));
    }
}
