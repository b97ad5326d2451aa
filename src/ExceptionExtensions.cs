/*
 * Turns an exception and its chain of inner exceptions into a multi-line text report. The public
 * overloads check the options and own one StringBuilder, while the internal method appends the
 * message, then the optional source, target site and stack trace, and recurses into the inner
 * exception when enabled.
 */
using System;
using System.Text;
using SYRATO.ApplicationFoundation.Contracts.DataContracts;

namespace SYRATO.ApplicationFoundation.Extensions.ExceptionExtensions_
{
    public static class ExceptionExtensions
    {
        public static string BuildExceptionDetail(this Exception exception)
        {
            // Passes a freshly constructed options object, so the output depends on its default
            // flags.
            return BuildExceptionDetail(exception, new BuildExceptionDetailParams());
        }

        public static string BuildExceptionDetail(this Exception exception, BuildExceptionDetailParams buildExceptionDetailParams)
        {
            if (buildExceptionDetailParams == null)
            {
                throw new ArgumentNullException(nameof(buildExceptionDetailParams));
            }

            StringBuilder stringBuilder = new StringBuilder();
            InternalBuildExceptionDetail(exception, stringBuilder, buildExceptionDetailParams);

            return stringBuilder.ToString();
        }

        internal static void InternalBuildExceptionDetail(Exception exception, StringBuilder stringBuilder,
            BuildExceptionDetailParams buildExceptionDetailParams)
        {
            stringBuilder.AppendLine("Message: " + exception.Message);

            if (buildExceptionDetailParams.IncludeSource)
            {
                stringBuilder.AppendLine("Source: " + exception.Source);
            }

            if (buildExceptionDetailParams.IncludeTargetSite)
            {
                stringBuilder.AppendLine("TargetSite: " + exception.TargetSite);
            }

            if (buildExceptionDetailParams.IncludeStackTrace)
            {
                stringBuilder.AppendLine("StackTrace: " + exception.StackTrace);
            }

            // Recursion depth equals the inner-exception chain length; all levels share one
            // builder and one options object.
            if (exception.InnerException != null && buildExceptionDetailParams.IncludeInnerExceptions)
            {
                // The separator carries the current local time, so identical exceptions produce
                // different text on each call.
                stringBuilder.AppendLine($"{DateTime.Now.ToLongTimeString()}: InnerException: ");
                InternalBuildExceptionDetail(exception.InnerException, stringBuilder, buildExceptionDetailParams);
            }
        }
    }
}
