// The MAUI platform host's part, and no more: for the platform given (--platform Android | iOS | WinUI | MacCatalyst) it builds the
// app from MauiProgram, creates its window, shows its page, prints what the window shows and exits.
using VeldeLia;
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;

var platform = args.SkipWhile(arg => arg != "--platform").Skip(1).FirstOrDefault() ?? "Android";
Environment.SetEnvironmentVariable("MAUI_PLATFORM", platform);

var lines = await MainThread.InvokeOnMainThreadAsync(() =>
{
    var window = MauiProgram.CreateMauiApp().CreateApplication().ActivateWindow();
    var shown = new List<string> { $"{platform}: window showing {window.Page.GetType().FullName}" };
    if (window.Page is Shell shell)
    {
        foreach (var tab in shell.CurrentItem.Items.Where(tab => tab.IsVisible))
            shown.Add($"  tab \"{tab.Title}\"{(tab == shell.CurrentItem.CurrentItem ? " (selected)" : "")}");
        shown.Add($"  page: {shell.CurrentPage.GetType().FullName}");
    }
    else
    {
        foreach (var menu in Menus(window.Page))
            shown.Add($"  menu \"{menu.TextButton}\"");
        shown.Add($"  page: {MainPageViewModelDesktop.Instance.View.GetType().FullName}");
    }
    return shown;
});
await MainThread.Idle();
Console.WriteLine(string.Join(Environment.NewLine, lines));
return 0;

static IEnumerable<MenuDesktop> Menus(Element element) =>
    element.LogicalChildren.SelectMany(child => child is MenuDesktop menu ? new[] { menu } : Menus(child));
