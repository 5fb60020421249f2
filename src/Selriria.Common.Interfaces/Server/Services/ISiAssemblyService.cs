/*
 * Injectable service returning assembly records, either for a given sequence of assemblies or
 * singly by integer id.
 */
namespace Selriria.Common.Interfaces.Server.Services
{
    using System.Collections.Generic;
    using Selriria.Common.Interfaces.DI;
    using Selriria.Common.Interfaces.Dto;

    public interface ISiAssemblyService : ISiInject
    {
        IEnumerable<SiAssemblyDto> GetAssemblies(IEnumerable<SiAssemblyDto> assemblies);

        SiAssemblyDto FetchAssembly(int id);
    }
}
