using System;

namespace Supremacy.Annotations
{
    /// <summary>Marks a parameter that must not be null.</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class NotNullAttribute : Attribute {}

    /// <summary>Marks a parameter that may be null.</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class CanBeNullAttribute : Attribute {}
}
