/*
 * Prints the detail of an exception whose outer and inner messages are the first two arguments.
 */
#:project ../src/ApplicationFoundation.csproj

using System;
using SYRATO.ApplicationFoundation.Extensions.ExceptionExtensions_;

try
{
    throw new Exception(args[0], new Exception(args[1]));
}
catch (Exception exception)
{
    Console.Write(exception.BuildExceptionDetail());
}
