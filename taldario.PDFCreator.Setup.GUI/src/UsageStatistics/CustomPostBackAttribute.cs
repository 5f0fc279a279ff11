using System;

namespace taldario.PDFCreator.UsageStatistics.Enum
{
    /// <summary>
    /// Marks an exit reason that is not posted back with the standard usage statistics.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CustomPostBackAttribute : Attribute
    {
    }
}
