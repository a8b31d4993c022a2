// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions: navigation contracts and the context a
// view model receives, with the parameters read from the navigation URI's query.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
    }

    /// <summary>Registered by the shell; this module only takes it from the container.</summary>
    public class RegionManager : IRegionManager
    {
    }

    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedTo(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IConfirmNavigationRequest : INavigationAware
    {
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }

    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            Uri = uri;
            Parameters = new UriQuery(uri.OriginalString);
        }

        public Uri Uri { get; private set; }

        public UriQuery Parameters { get; private set; }
    }

    /// <summary>The name=value pairs after '?' in a navigation URI; a missing name reads as null.</summary>
    public class UriQuery
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public UriQuery(string uri)
        {
            int start = uri.IndexOf('?');
            if (start < 0)
            {
                return;
            }
            foreach (string pair in uri.Substring(start + 1).Split('&'))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                if (parts[0].Length > 0)
                {
                    values[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : string.Empty;
                }
            }
        }

        public string this[string key]
        {
            get
            {
                string value;
                return values.TryGetValue(key, out value) ? value : null;
            }
        }
    }
}
