/*
 * Checks the text BuildExceptionDetail writes, split on Environment.NewLine into one section per
 * line. With default options the order is Message, Source, TargetSite, StackTrace, then a header
 * line and the inner exception's own sections. With every section off, only the message line is
 * left, and inner exceptions then chain level by level. Null options raise ArgumentNullException.
 */
using System;
using SYRATO.ApplicationFoundation.Contracts.DataContracts;
using SYRATO.ApplicationFoundation.Extensions.ExceptionExtensions_;
using Xunit;

namespace SYRATO.ApplicationFoundation.Tests
{
    public class ExceptionExtensionsTests
    {
        [Fact]
        public void DefaultOptionsWriteEverySectionThenTheInnerException()
        {
            Exception thrownException;
            // Throwing and catching fills in the stack trace, target site and source, which an
            // exception that is only constructed leaves unset.
            try
            {
                throw new InvalidOperationException("outer", new Exception("inner"));
            }
            catch (InvalidOperationException exception)
            {
                thrownException = exception;
            }

            string[] lines = thrownException.BuildExceptionDetail().Split(Environment.NewLine);

            Assert.Equal("Message: outer", lines[0]);
            // Source comes from the assembly that threw, which here is the test assembly.
            Assert.Equal("Source: ApplicationFoundation.Tests", lines[1]);
            Assert.Contains(nameof(DefaultOptionsWriteEverySectionThenTheInnerException), lines[2]);
            Assert.StartsWith("TargetSite: ", lines[2]);
            Assert.StartsWith("StackTrace:    at ", lines[3]);
            // The header line holds some prefix followed by "InnerException: " with nothing after
            // it.
            Assert.Matches("^.+: InnerException: $", lines[4]);
            Assert.Equal("Message: inner", lines[5]);
        }

        [Fact]
        public void ChosenSectionsAloneAreWritten()
        {
            Exception exception = new Exception("outer", new Exception("middle", new Exception("inner")));
            BuildExceptionDetailParams buildExceptionDetailParams = new BuildExceptionDetailParams
            {
                IncludeSource = false,
                IncludeTargetSite = false,
                IncludeStackTrace = false,
                IncludeInnerExceptions = false
            };

            Assert.Equal("Message: outer" + Environment.NewLine, exception.BuildExceptionDetail(buildExceptionDetailParams));

            buildExceptionDetailParams.IncludeInnerExceptions = true;

            // Each nested level adds a header and its own message line. \r?\n accepts either
            // newline form, and \z fixes the end of the string.
            Assert.Matches("^Message: outer\r?\n.+: InnerException: \r?\nMessage: middle\r?\n"
                + ".+: InnerException: \r?\nMessage: inner\r?\n\\z", exception.BuildExceptionDetail(buildExceptionDetailParams));
        }

        [Fact]
        public void NullOptionsAreRefused()
        {
            ArgumentNullException argumentNullException = Assert.Throws<ArgumentNullException>(
                () => new Exception("outer").BuildExceptionDetail(null));

            Assert.Equal("buildExceptionDetailParams", argumentNullException.ParamName);
        }
    }
}
