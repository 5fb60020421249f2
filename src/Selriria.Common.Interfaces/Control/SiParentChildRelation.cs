/*
 * Pairs a parent key name and value with a child key name and value. Both values are typed as
 * object.
 */
namespace Selriria.Common.Interfaces.Control
{
    public class SiParentChildRelation
    {
        public string ParentKey { get; set; }

        public object ParentValue { get; set; }

        public string ChildKey { get; set; }

        public object ChildValue { get; set; }
    }
}
