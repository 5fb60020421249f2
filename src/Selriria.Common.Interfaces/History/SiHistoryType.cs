/*
 * Enum-like type with four predefined instances, each pairing an integer id from 0 to 3 with a
 * fixed string name. Both lookup methods scan this type's public fields by reflection and return
 * the static instance whose id or name matches. When nothing matches, they throw
 * ArgumentException. The instances are compared by value of id or name, not by reference.
 */
using System;

namespace Selriria.Common.Interfaces.History
{
    public class SiHistoryType
    {
        public int Id { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The constructor is public, so further instances can be created, but the lookups only
        /// find the static fields declared on this type.
        /// </summary>
        public SiHistoryType(int id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        public static SiHistoryType GetEnumById(int id)
        {
            // GetFields returns public fields only, and the scan is repeated on every call. For
            // example, id 2 returns the DELETE instance.
            foreach (var field in typeof(SiHistoryType).GetFields())
            {
                if (field.FieldType == typeof(SiHistoryType))
                {
                    SiHistoryType state = (SiHistoryType)field.GetValue(null);
                    if (state.Id == id)
                    {
                        return state;
                    }
                }
            }

            throw new ArgumentException("Invalid ID");
        }

        public static SiHistoryType GetEnumByName(string name)
        {
            foreach (var field in typeof(SiHistoryType).GetFields())
            {
                if (field.FieldType == typeof(SiHistoryType))
                {
                    SiHistoryType state = (SiHistoryType)field.GetValue(null);
                    // Uses exact, case-sensitive string equality, so the name must match character
                    // for character, including letter case.
                    if (state.Name == name)
                    {
                        return state;
                    }
                }
            }

            throw new ArgumentException("Invalid ID");
        }

        public static readonly SiHistoryType INSERT = new SiHistoryType(0, "1FACFD3F-25BF-4FFC-968A-A271F6844486");

        public static readonly SiHistoryType UPDATE = new SiHistoryType(1, "BFAB63C4-15DD-42EF-A35E-59F92007905D");

        public static readonly SiHistoryType DELETE = new SiHistoryType(2, "7E93018D-7447-40F2-A677-21FDB36B45C6");

        public static readonly SiHistoryType RESTORE = new SiHistoryType(3, "39EED459-E18A-4075-9889-B2B6DC82666A");
    }
}
