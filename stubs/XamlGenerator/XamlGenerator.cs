// Stand-in for MAUI's XAML compiler (placeholder).
namespace VeldeLia.Stubs.XamlGenerator { }
