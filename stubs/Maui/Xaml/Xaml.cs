// Stand-in for Microsoft.Maui.Controls.Xaml's public surface (MAUI is not served here): the attributes the app and the XAML
// generator write, XamlParseException, and LoadFromXaml, which the generated InitializeComponent calls (see XamlLoader.cs).
using System;

namespace Microsoft.Maui.Controls.Xaml
{
    public enum XamlCompilationOptions { Compile }

    /// <summary>How MAUI should compile a class's XAML; here the XAML generator and the loader treat every XAML alike.</summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, Inherited = false)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { }
    }

    /// <summary>Where MAUI's tooling found a class's XAML; the loader finds it by XamlResourceId instead.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class XamlFilePathAttribute : Attribute
    {
        public XamlFilePathAttribute(string filePath) { }
    }

    /// <summary>Ties an x:Class to the manifest resource holding its XAML (emitted by the XAML generator; the path is the resource id).</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class XamlResourceIdAttribute : Attribute
    {
        public XamlResourceIdAttribute(string resourceId, string path, Type type)
        {
            ResourceId = resourceId;
            Type = type;
        }

        public string ResourceId { get; }
        public Type Type { get; }
    }

    /// <summary>A XAML file that cannot be loaded; the message starts with "file(line,column):".</summary>
    public class XamlParseException : Exception
    {
        public XamlParseException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public static class Extensions
    {
        /// <summary>Builds the XAML of callingType (its XamlResourceId resource) onto view.</summary>
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            XamlLoader.Load(view, callingType);
            return view;
        }
    }
}
