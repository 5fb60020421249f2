namespace Selriria.Common.Interfaces
{
    using System;

    /// <summary>
    /// Specify how symbol (class, property, method, etc) is used
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default value depends on symbol kind. Roughly corresponds to <see cref="Access"/>
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>
        /// Field, property or other value is accessed implicitly (e.g. by reflection, XamlBinding)
        /// And/or method is intended to be used implicitly, e.g. from the java-scripts
        /// </summary>
        Access = 1,

        /// <summary>
        /// Value is assigned implicitly (e.g. by reflection, XamlBinding)
        /// </summary>
        Assign = 2,

        /// <summary>
        /// Instantiate attributed type with a fixed constructor signature. That is a default constructor.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,

        /// <summary>
        /// Instantiate attributed type with no specific constructor signature (e.g. via .net serialization)
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }
}
