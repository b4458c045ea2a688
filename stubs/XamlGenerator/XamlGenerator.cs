// Stand-in for MAUI's XAML compiler (Microsoft.Maui.Controls.Build.Tasks / XamlC), which is not served here: an incremental source
// generator that gives each XAML's x:Class the XAML root's type as base class, its InitializeComponent() (which hands the embedded
// XAML to the stand-in's runtime loader, Microsoft.Maui.Controls.Xaml.Extensions.LoadFromXaml) and one field per x:Name, plus the
// assembly-level XamlResourceId attribute by which the loader finds the XAML's manifest resource.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;

namespace VeldeLia.Stubs.XamlGenerator
{
    [Generator(LanguageNames.CSharp)]
    public sealed class XamlGenerator : IIncrementalGenerator
    {
        const string X = "http://schemas.microsoft.com/winfx/2009/xaml";

        static readonly DiagnosticDescriptor Malformed = Error("VLX001", "Malformed XAML", "{0}: malformed XAML: {1}");
        static readonly DiagnosticDescriptor Unresolved = Error("VLX002", "Unresolved XAML element type",
            "{0}: element <{1}> with x:Name '{2}' resolves to no type (xmlns '{3}')");
        static readonly DiagnosticDescriptor BadModifier = Error("VLX004", "Unknown x:FieldModifier",
            "{0}: x:FieldModifier '{1}' of '{2}' is not public (the one modifier the XAML uses)");

        static DiagnosticDescriptor Error(string id, string title, string message) =>
            new DiagnosticDescriptor(id, title, message, "XamlGenerator", DiagnosticSeverity.Error, isEnabledByDefault: true);

        /// <summary>What one XAML file tells the generator; parsed without the compilation.</summary>
        sealed class XamlFile
        {
            public string ResourcePath, ClassName;
            public XName RootType;
            public readonly List<(XName Type, string Name, string Modifier, Location Location)> Names = new List<(XName, string, string, Location)>();
            public readonly List<Diagnostic> Diagnostics = new List<Diagnostic>();
        }

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var files = context.AdditionalTextsProvider
                .Where(f => f.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Combine(context.AnalyzerConfigOptionsProvider)
                .Select((p, ct) => Parse(p.Left, p.Right.GlobalOptions.TryGetValue("build_property.MSBuildProjectDirectory", out var dir) ? dir : null, ct));
            var types = context.CompilationProvider.Select((c, _) => (Compilation: c, Uris: XmlnsDefinitions(c)));
            context.RegisterSourceOutput(files.Combine(types), (spc, p) => Emit(spc, p.Left, p.Right.Compilation, p.Right.Uris));
        }

        static XamlFile Parse(AdditionalText text, string projectDir, CancellationToken ct)
        {
            var path = text.Path.Replace('\\', '/');
            var dir = projectDir?.Replace('\\', '/').TrimEnd('/') + "/";
            var file = new XamlFile { ResourcePath = projectDir != null && path.StartsWith(dir, StringComparison.Ordinal) ? path.Substring(dir.Length) : path };
            XElement root;
            try
            {
                root = XDocument.Parse(text.GetText(ct)?.ToString() ?? "", LoadOptions.SetLineInfo).Root;
            }
            catch (XmlException e)
            {
                file.Diagnostics.Add(Diagnostic.Create(Malformed, At(text.Path, e.LineNumber, e.LinePosition), file.ResourcePath, e.Message));
                return file;
            }
            file.ClassName = (string)root.Attribute(XName.Get("Class", X));
            file.RootType = root.Name;
            foreach (var e in NameScope(root))
            {
                var name = (string)e.Attribute(XName.Get("Name", X));
                if (name == null) continue;
                var info = (IXmlLineInfo)e;
                var location = At(text.Path, info.LineNumber, info.LinePosition);
                var modifier = (string)e.Attribute(XName.Get("FieldModifier", X));
                if (modifier != null && modifier.ToLowerInvariant() != "public")
                {
                    file.Diagnostics.Add(Diagnostic.Create(BadModifier, location, file.ResourcePath, modifier, name));
                    continue;
                }
                file.Names.Add((e.Name, name, modifier == null ? "private" : "public", location));
            }
            return file;
        }

        /// <summary>The root and its descendants, leaving out each DataTemplate, which is a name scope of its own.</summary>
        static IEnumerable<XElement> NameScope(XElement e)
        {
            if (e.Name.LocalName == "DataTemplate") yield break;
            yield return e;
            foreach (var child in e.Elements())
                foreach (var d in NameScope(child)) yield return d;
        }

        static Location At(string path, int line, int column)
        {
            var pos = new LinePosition(Math.Max(line - 1, 0), Math.Max(column - 1, 0));
            return Location.Create(path, default, new LinePositionSpan(pos, pos));
        }

        /// <summary>xmlns URI -> CLR namespaces, from every [XmlnsDefinition(uri, clrNamespace)] of the compilation and its references.</summary>
        static Dictionary<string, List<string>> XmlnsDefinitions(Compilation compilation)
        {
            var map = new Dictionary<string, List<string>>();
            foreach (var assembly in new[] { compilation.Assembly }.Concat(compilation.SourceModule.ReferencedAssemblySymbols))
                foreach (var a in assembly.GetAttributes())
                    if (a.AttributeClass?.Name == "XmlnsDefinitionAttribute" && a.ConstructorArguments.Length == 2
                        && a.ConstructorArguments[0].Value is string uri && a.ConstructorArguments[1].Value is string clr)
                    {
                        if (!map.TryGetValue(uri, out var list)) map[uri] = list = new List<string>();
                        list.Add(clr);
                    }
            return map;
        }

        /// <summary>The element's type: its xmlns is clr-namespace:Ns[;assembly=...] (the assembly is not looked at), using:Ns, or a URI
        /// mapped by XmlnsDefinition; the type is searched in the compilation first, then in all referenced assemblies.</summary>
        static INamedTypeSymbol Resolve(XName name, Compilation compilation, Dictionary<string, List<string>> uris)
        {
            var ns = name.NamespaceName;
            var clrNamespaces = ns.StartsWith("clr-namespace:") ? new List<string> { ns.Substring(14).Split(';')[0] }
                : ns.StartsWith("using:") ? new List<string> { ns.Substring(6) }
                : uris.TryGetValue(ns, out var list) ? list : new List<string>();
            return clrNamespaces
                .SelectMany(clr => compilation.GetTypesByMetadataName(clr.Trim() + "." + name.LocalName))
                .OrderBy(t => SymbolEqualityComparer.Default.Equals(t.ContainingAssembly, compilation.Assembly) ? 0 : 1)
                .FirstOrDefault();
        }

        static void Emit(SourceProductionContext context, XamlFile file, Compilation compilation, Dictionary<string, List<string>> uris)
        {
            foreach (var d in file.Diagnostics) context.ReportDiagnostic(d);
            if (string.IsNullOrEmpty(file.ClassName)) return;
            var dot = file.ClassName.LastIndexOf('.');
            var ns = dot < 0 ? null : file.ClassName.Substring(0, dot);
            var cls = file.ClassName.Substring(dot + 1);
            var self = "global::" + file.ClassName;
            var path = SymbolDisplay.FormatLiteral(file.ResourcePath, quote: true);
            var baseType = Resolve(file.RootType, compilation, uris);
            var fields = new StringBuilder();
            var assignments = new StringBuilder();
            foreach (var (xname, name, modifier, location) in file.Names)
            {
                var type = Resolve(xname, compilation, uris);
                if (type == null)
                {
                    context.ReportDiagnostic(Diagnostic.Create(Unresolved, location, file.ResourcePath, xname.LocalName, name, xname.NamespaceName));
                    continue;
                }
                var typeName = type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);
                fields.Append($"        {modifier} {typeName} {name};\n");
                assignments.Append($"            {name} = global::Microsoft.Maui.Controls.NameScopeExtensions.FindByName<{typeName}>(this, {SymbolDisplay.FormatLiteral(name, true)});\n");
            }
            var source = new StringBuilder()
                .Append("// <auto-generated/>\n")
                .Append($"// Generated by VeldeLia.Stubs.XamlGenerator from {file.ResourcePath}.\n")
                .Append($"[assembly: global::Microsoft.Maui.Controls.Xaml.XamlResourceId({path}, {path}, typeof({self}))]\n")
                .Append(ns == null ? "" : $"namespace {ns}\n{{\n")
                .Append($"    partial class {cls}")
                .Append(baseType == null ? "" : " : " + baseType.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat))
                .Append("\n    {\n")
                .Append(fields)
                .Append(fields.Length > 0 ? "\n" : "")
                .Append("        private void InitializeComponent()\n        {\n")
                .Append($"            global::Microsoft.Maui.Controls.Xaml.Extensions.LoadFromXaml(this, typeof({self}));\n")
                .Append(assignments)
                .Append("        }\n    }\n")
                .Append(ns == null ? "" : "}\n");
            var hint = new string(file.ResourcePath.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray()) + ".g.cs";
            context.AddSource(hint, SourceText.From(source.ToString(), Encoding.UTF8));
        }
    }
}
