/*
 * Plain data holder for an assembly record: an integer id plus name, version, file version, title,
 * culture and a data string, all settable and unvalidated.
 */
using System;

namespace Selriria.Common.Interfaces.Dto
{
    public class SiAssemblyDto
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }

        public string FileVersion { get; set; }

        public string Title { get; set; }

        public string Culture { get; set; }

        public string Data { get; set; }
    }
}
