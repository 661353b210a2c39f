/*
 * Four attribute types store the values given to their constructors (a name plus a dirty flag, a
 * minimum, a method name, or nothing) on serialized fields.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public sealed class GetSetAttribute : PropertyAttribute
    {
        public readonly string name;
        /// <summary>
        /// This is the only field that can change after construction.
        /// </summary>
        public bool dirty;

        public GetSetAttribute(string name)
        {
            this.name = name;
        }
    }

    public sealed class MinAttribute : PropertyAttribute
    {
        public readonly float min;

        public MinAttribute(float min)
        {
            this.min = min;
        }
    }

    public sealed class TrackballAttribute : PropertyAttribute
    {
        public readonly string method;

        public TrackballAttribute(string method)
        {
            this.method = method;
        }
    }

    /// <summary>
    /// This attribute carries no data, so only its presence on a field matters.
    /// </summary>
    public sealed class TrackballGroupAttribute : PropertyAttribute {}
}
