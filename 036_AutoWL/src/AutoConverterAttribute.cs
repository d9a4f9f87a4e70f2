namespace AutoWL
{
using System;

/// <summary>
/// Атрибут для указания на необходимость построения конвертера.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class AutoConverterAttribute : Attribute
{
}
}
