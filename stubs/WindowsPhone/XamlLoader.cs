// Stand-in for Silverlight's XAML loader: builds a page's controls from its XAML (packed in the app's
// assembly), sets their plain attribute values, gives the page their x:Names and wires each event
// attribute to the page's (or App's) method of that name. Markup extensions and attached properties are
// skipped, and so are elements that the app's code never touches (they have no type here).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;

namespace WindowsPhoneStandIn
{
    internal static class XamlLoader
    {
        private const string Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        // resourceLocator: "/Assembly;component/Page.xaml".
        public static void Load(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString.Split(";component/")[1];
            Build(component, component, Read(component.GetType().Assembly, path).Root);
        }

        // The page of the app's XAML file "/Page.xaml" (its x:Class), or null where there is no such file.
        public static object Create(string path)
        {
            Assembly app = Application.Current.GetType().Assembly;
            XDocument xaml = Read(app, path.TrimStart('/'));
            return xaml == null ? null : Activator.CreateInstance(app.GetType((string)xaml.Root.Attribute(XName.Get("Class", Xaml)), true));
        }

        public static XDocument Read(Assembly assembly, string name)
        {
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                return stream == null ? null : XDocument.Load(stream);
            }
        }

        private static void Build(object root, object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (target == null || attribute.IsNamespaceDeclaration || name.Contains('.'))
                {
                    continue;
                }
                if (attribute.Name.NamespaceName == Xaml && name == "Name" && target is FrameworkElement control && root is FrameworkElement page)
                {
                    control.Name = attribute.Value;
                    page.named.Add(control);
                }
                if (attribute.Name.NamespaceName != "")
                {
                    continue;
                }
                EventInfo eventInfo = target.GetType().GetEvent(name);
                PropertyInfo property = target.GetType().GetProperty(name);
                if (eventInfo != null)
                {
                    MethodInfo handler = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, root, handler));
                }
                else if (property != null && property.CanWrite && !attribute.Value.StartsWith("{"))
                {
                    Type type = property.PropertyType == typeof(object) ? typeof(string) : property.PropertyType;
                    property.SetValue(target, type.IsEnum ? Enum.Parse(type, attribute.Value) : Convert.ChangeType(attribute.Value, type, CultureInfo.InvariantCulture));
                }
            }
            foreach (XElement child in element.Elements())
            {
                // A property element such as Application.ApplicationLifetimeObjects: what it holds goes into that list.
                string[] parts = child.Name.LocalName.Split('.');
                var list = parts.Length > 1 ? target?.GetType().GetProperty(parts[1])?.GetValue(target) as IList : null;
                foreach (XElement item in parts.Length > 1 ? child.Elements() : new[] { child })
                {
                    object created = New(item);
                    if (created != null)
                    {
                        list?.Add(created);
                    }
                    Build(root, created, item);
                }
            }
        }

        private static object New(XElement element)
        {
            string ns = element.Name.NamespaceName;
            string clrNamespace = ns.StartsWith("clr-namespace:") ? ns.Substring(14).Split(';')[0] : "System.Windows.Controls";
            Type type = typeof(XamlLoader).Assembly.GetType(clrNamespace + "." + element.Name.LocalName);
            return type == null ? null : Activator.CreateInstance(type);
        }
    }
}
