// Stand-in for Microsoft.Maui (placeholder).
namespace Microsoft.Maui { }
