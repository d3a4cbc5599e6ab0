using System;

namespace NepflixProject.Repository
{
    /// <summary>
    /// The string.Contains(string, StringComparison) overload that .NET Framework 4.8 lacks.
    /// </summary>
    public static class StringExtensions
    {
        public static bool Contains(this string source, string value, StringComparison comparisonType)
        {
            return source.IndexOf(value, comparisonType) >= 0;
        }
    }
}
