// TrayApplication imports this namespace; error reports themselves go through ErrorReporter.
namespace SchoolApp.CrashReporting { }
