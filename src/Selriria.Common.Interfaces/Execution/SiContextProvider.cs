/*
 * Keeps one T per asynchronous flow through a static AsyncLocal that all providers of the same T
 * share.
 */
using System.Threading;

namespace Selriria.Common.Interfaces.Execution
{
    public class SiContextProvider<T>
        where T : new()
    {
        private static readonly AsyncLocal<T> _asyncLocal = new AsyncLocal<T>();

        public T InitContext()
        {
            _asyncLocal.Value = new T();
            return _asyncLocal.Value;
        }

        public T GetContext()
        {
            // Returns default(T), which is null for classes, until InitContext has run in this
            // flow or in an enclosing one.
            return _asyncLocal.Value;
        }
    }
}
