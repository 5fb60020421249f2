/*
 * Static entry point to the async-local SiContext: call InitContext at the start of a flow, then
 * call GetContext anywhere inside it; before InitContext, GetContext returns null.
 */
namespace Selriria.Common.Interfaces.Execution
{
    public static class SiExecutionContext
    {
        private static SiContextProvider<SiContext> ctxProvider = new SiContextProvider<SiContext>();

        public static SiContext InitContext()
        {
            return ctxProvider.InitContext();
        }

        public static SiContext GetContext()
        {
            return ctxProvider.GetContext();
        }
    }
}
