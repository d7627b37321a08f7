// Stand-in for the nRoute framework, which no package registry serves: only the attribute that
// maps a view to a navigation path.
using System;

namespace nRoute.Navigation.Mapping
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class MapNavigationContentAttribute : Attribute
    {
        readonly string _url;

        public MapNavigationContentAttribute(string url)
        {
            _url = url;
        }

        public string Url { get { return _url; } }
    }
}
