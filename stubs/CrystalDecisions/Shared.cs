// Stand-in for the Crystal Reports shared types (CrystalDecisions.Shared), which can't be had
// here: only the members the program names.
namespace CrystalDecisions.Shared
{
    /// <summary>
    /// A report parameter, as the generated report classes hand it out.
    /// </summary>
    public interface IParameterField
    {
        string Name { get; }
    }

    /// <summary>
    /// Named only by the report classes' toolbox attribute; nothing is exported here.
    /// </summary>
    public class ExportOptions
    {
    }

    /// <summary>
    /// The request a cached report is asked for (ICachedReport.GetCustomizedCacheKey).
    /// </summary>
    public class RequestContext
    {
    }
}
