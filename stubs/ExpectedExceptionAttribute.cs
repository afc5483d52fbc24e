// Stand-in for NUnit 2's ExpectedException attribute, which NUnit 3 dropped. The fixtures in the
// sources still mark tests with it; under NUnit 3 it wraps the test so that it passes only when
// the test method throws exactly the named exception type.
using System;
using NUnit.Framework.Interfaces;
using NUnit.Framework.Internal;
using NUnit.Framework.Internal.Commands;

namespace NUnit.Framework
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ExpectedExceptionAttribute : NUnitAttribute, IWrapTestMethod
    {
        private readonly Type expectedType;

        public ExpectedExceptionAttribute(Type exceptionType)
        {
            expectedType = exceptionType;
        }

        public TestCommand Wrap(TestCommand command)
        {
            return new ExpectedExceptionCommand(command, expectedType);
        }

        private class ExpectedExceptionCommand : DelegatingTestCommand
        {
            private readonly Type expectedType;

            public ExpectedExceptionCommand(TestCommand innerCommand, Type expectedType)
                : base(innerCommand)
            {
                this.expectedType = expectedType;
            }

            public override TestResult Execute(TestExecutionContext context)
            {
                Exception thrown = null;
                try
                {
                    innerCommand.Execute(context);
                }
                catch (Exception ex)
                {
                    thrown = ex is NUnitException && ex.InnerException != null ? ex.InnerException : ex;
                }

                if (thrown == null)
                {
                    context.CurrentResult.SetResult(ResultState.Failure,
                        "Expected " + expectedType.FullName + " but no exception was thrown");
                }
                else if (thrown.GetType() != expectedType)
                {
                    context.CurrentResult.SetResult(ResultState.Failure,
                        "Expected " + expectedType.FullName + " but got " + thrown.GetType().FullName +
                        ": " + thrown.Message, thrown.StackTrace);
                }
                else
                {
                    context.CurrentResult.SetResult(ResultState.Success);
                }
                return context.CurrentResult;
            }
        }
    }
}
