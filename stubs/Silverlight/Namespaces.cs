// Namespaces of Silverlight that the project's files name in their usings but use no type of;
// each holds one internal type so that the usings compile.
namespace System.Windows.Ink { internal static class InkNamespace { } }
namespace System.Windows.Documents { internal static class DocumentsNamespace { } }
namespace System.Windows.Threading { internal static class ThreadingNamespace { } }
namespace System.Windows.Resources { internal static class ResourcesNamespace { } }
namespace System.Windows.Controls.Primitives { internal static class PrimitivesNamespace { } }
