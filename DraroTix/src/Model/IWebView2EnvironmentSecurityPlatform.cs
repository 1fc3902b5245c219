/*
 * Puts environment-variable, executable-name, AppUserModelID and per-hive registry policy lookups
 * behind an interface, so WebView2 environment checks can run against any implementation.
 */
using Microsoft.Win32;
using System.Security.Principal;

namespace DraroTix.Model
{
    internal interface IWebView2EnvironmentSecurityPlatform
    {
        string GetProcessEnvironmentVariable(string name);
        void ClearProcessEnvironmentVariable(string name);
        string GetCurrentProcessExecutableName();
        string GetCurrentProcessExplicitAppUserModelId();
        bool HasPolicyOverride(RegistryHive hive, string policyName, string appId);
    }
}
