// Stand-in for SharePoint's web part pages: the name a web part property shows in the tool pane.
using System;

namespace Microsoft.SharePoint.WebPartPages
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FriendlyNameAttribute : Attribute
    {
        public FriendlyNameAttribute(string displayName)
        {
        }
    }
}
