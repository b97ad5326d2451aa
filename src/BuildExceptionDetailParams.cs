namespace SYRATO.ApplicationFoundation.Contracts.DataContracts
{
    /// <summary>
    /// Chooses the optional sections that BuildExceptionDetail writes; each is on by default.
    /// </summary>
    public class BuildExceptionDetailParams
    {
        public bool IncludeSource { get; set; } = true;

        public bool IncludeTargetSite { get; set; } = true;

        public bool IncludeStackTrace { get; set; } = true;

        public bool IncludeInnerExceptions { get; set; } = true;
    }
}
