// Stand-ins for third-party packages (placeholder).
namespace Syncfusion { }
