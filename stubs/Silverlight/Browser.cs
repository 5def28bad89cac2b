// Stand-in for Silverlight's browser bridge: the hosting page's document (its elements by id, with
// the attributes they were written with), its address and query string, its window, scriptable
// objects and the browser host's size. A host loads the page into it (PluginHost).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

namespace System.Windows.Browser
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ScriptableAttribute : Attribute { }

    // An object of the page; its properties start as the attributes it was written with.
    public class ScriptableObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ScriptableObject(IDictionary<string, string> attributes)
        {
            if (attributes != null)
                foreach (KeyValuePair<string, string> attribute in attributes)
                    properties[attribute.Key] = attribute.Value;
        }

        // The property's value, or default(T) when it has none.
        public T GetProperty<T>(string name)
        {
            object value;
            return properties.TryGetValue(name, out value) ? (T)value : default(T);
        }

        public void SetProperty(string name, object value)
        {
            properties[name] = value;
        }
    }

    public class HtmlElement : ScriptableObject
    {
        internal HtmlElement(IDictionary<string, string> attributes) : base(attributes) { }
    }

    public class HtmlDocument : ScriptableObject
    {
        private readonly Dictionary<string, HtmlElement> elements = new Dictionary<string, HtmlElement>();

        // The elements with an id, from the page's markup.
        internal HtmlDocument(string html) : base(null)
        {
            foreach (Match tag in Regex.Matches(html ?? "", @"<\w+((?:\s+[\w:-]+(?:\s*=\s*(?:""[^""]*""|'[^']*'))?)*)\s*/?>"))
            {
                Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (Match a in Regex.Matches(tag.Groups[1].Value, @"([\w:-]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'))?"))
                    attributes[a.Groups[1].Value] = HttpUtility.HtmlDecode(a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Value);
                string id;
                if (attributes.TryGetValue("id", out id))
                    elements[id] = new HtmlElement(attributes);
            }
        }

        public HtmlElement GetElementByID(string id)
        {
            HtmlElement element;
            return elements.TryGetValue(id, out element) ? element : null;
        }
    }

    // The window: setting its Location navigates (the host reads where to).
    public class HtmlWindow : ScriptableObject
    {
        internal HtmlWindow() : base(null) { }
    }

    public static class HtmlPage
    {
        public static HtmlDocument Document { get; private set; } = new HtmlDocument("");
        public static HtmlWindow Window { get; private set; } = new HtmlWindow();
        public static Uri DocumentUri { get; private set; } = new Uri("http://127.0.0.1/");
        public static IDictionary<string, string> QueryString { get; private set; } = new Dictionary<string, string>();

        internal static void Load(Uri documentUri, string html)
        {
            DocumentUri = documentUri;
            Document = new HtmlDocument(html);
            Window = new HtmlWindow();
            Dictionary<string, string> query = new Dictionary<string, string>();
            System.Collections.Specialized.NameValueCollection parsed = HttpUtility.ParseQueryString(documentUri.Query);
            foreach (string key in parsed.AllKeys)
                if (key != null)
                    query[key] = parsed[key];
            QueryString = query;
        }
    }

    public class WebApplication
    {
        private readonly Dictionary<string, object> scriptableObjects = new Dictionary<string, object>();

        public static WebApplication Current { get; } = new WebApplication();

        public void RegisterScriptableObject(string scriptKey, object instance)
        {
            scriptableObjects[scriptKey] = instance;
        }
    }
}

namespace System.Windows.Browser.Serialization
{
    // Hands on to System.Web.Extensions' serializer.
    public class JavaScriptSerializer
    {
        private readonly System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

        public string Serialize(object obj)
        {
            return serializer.Serialize(obj);
        }

        public T Deserialize<T>(string input)
        {
            return serializer.Deserialize<T>(input);
        }
    }
}

namespace System.Windows.Interop
{
    using System.Windows.Browser;

    public static class BrowserHost
    {
        public static uint ActualWidth { get; private set; }
        public static uint ActualHeight { get; private set; }

        public static event EventHandler Resize;

        internal static void SetSize(uint width, uint height)
        {
            ActualWidth = width;
            ActualHeight = height;
            if (Resize != null)
                Resize(null, EventArgs.Empty);
        }
    }

    // Plays the plug-in's part: loads the hosting page (its address and markup) into HtmlPage, sizes
    // the browser host, loads the page XAML and raises Loaded through its tree.
    public static class PluginHost
    {
        public static FrameworkElement Start(Uri documentUri, string pageHtml, string pageXaml, uint width, uint height)
        {
            HtmlPage.Load(documentUri, pageHtml);
            FrameworkElement root = (FrameworkElement)XamlReader.Load(pageXaml);
            root.SetLoaded();
            BrowserHost.SetSize(width, height);
            return root;
        }

        // Where the page navigated to by setting window.location, or null.
        public static string Location { get { return HtmlPage.Window.GetProperty<string>("Location"); } }
    }
}
