/*
 * Named, numbered observable list of schema items that raises collection-change notifications when
 * items are added, removed or replaced.
 */
using System;
using System.Collections.ObjectModel;

namespace Selriria.Common.Interfaces.Model
{
    [Serializable]
    public class SiSchema : ObservableCollection<SiSchemaItem>
    {
        public string Name { get; set; }

        public int Id { get; set; }
    }
}
