/*
 * Registers ErrorReporter and ExceptionListener as singletons; ExceptionListener starts listening
 * when it is loaded.
 */
using Bindito.Core;

namespace Timberborn.ErrorReporting
{
  public class ErrorReportingConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ErrorReporter>().AsSingleton();
      containerDefinition.Bind<ExceptionListener>().AsSingleton();
    }
  }
}
