// Stand-in for DotNetNuke.Common.Globals (DotNetNuke.dll): NavigateURL builds links from DotNetNuke's
// portal settings; with no DotNetNuke portal here it throws, so the callers build their links by hand.
using System;

namespace DotNetNuke.Common
{
    public class Globals
    {
        public static string NavigateURL(int TabID, string ControlKey, params string[] AdditionalParameters)
        {
            throw new InvalidOperationException("No DotNetNuke portal: no portal links.");
        }
    }
}
