// Stand-in for PostSharp.Aspects.Arguments: the argument values of an intercepted call, in order.
using System.Collections;
using System.Collections.Generic;

namespace PostSharp.Aspects
{
    public class Arguments : IEnumerable<object>
    {
        internal Arguments(object[] values)
        {
            Values = values;
        }

        internal object[] Values { get; }

        public IEnumerator<object> GetEnumerator()
        {
            return ((IEnumerable<object>)Values).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
