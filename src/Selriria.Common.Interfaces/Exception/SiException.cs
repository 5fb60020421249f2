/*
 * Serializable application exception that can carry a type, a translation, an error level and a
 * title in addition to the message and inner exception.
 */
using System;

namespace Selriria.Common.Interfaces.Exception
{
    [Serializable]
    public class SiException : System.Exception
    {
        public SiException()
            : base()
        {
        }

        public SiException(string message)
            : base(message)
        {
        }

        public SiException(string message, System.Exception inner)
            : base(message, inner)
        {
        }

        public SiException(string message, System.Exception inner, string type, string translation, int errorLevel, string title)
            : base(message, inner)
        {
            Type = type;
            Translation = translation;
            ErrorLevel = errorLevel;
            Title = title;
        }

        /// <summary>
        /// Type, Translation, ErrorLevel and Title are get-only and set only by the six-argument
        /// constructor; the other constructors leave them null or zero.
        /// </summary>
        public string Type { get; }

        public string Translation { get; }

        public int ErrorLevel { get; }

        public string Title { get; }
    }
}
