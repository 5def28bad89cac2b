// Stand-in for SharePoint's site and security: a site is known by its URL; elevated code simply runs.
using System;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        public SPSite(string requestUrl)
        {
            Url = requestUrl;
        }

        public string Url { get; private set; }

        public void Dispose() { }
    }

    public static class SPSecurity
    {
        public delegate void CodeToRunElevated();

        public static void RunWithElevatedPrivileges(CodeToRunElevated secureCode)
        {
            secureCode();
        }
    }
}

namespace Microsoft.SharePoint.Administration
{
    // The farm's administration types; the callers use none of them.
    internal static class SPAdministration { }
}
