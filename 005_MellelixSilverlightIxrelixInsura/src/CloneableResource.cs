/*
 * Holds a resource's definition text, name, data and a collection flag that starts false; it has
 * no behaviour.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    public class CloneableResource
    {
        public string ResourceDefinition;
        public string Name;
        public object Data;
        public bool IsCollection = false;

        public CloneableResource()
        {
        }
    }
}
