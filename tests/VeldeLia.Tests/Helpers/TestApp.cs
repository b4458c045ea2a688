using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Services;
using VeldeLia.Stubs.Servers;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VeldeLia.Tests.Helpers;

/// <summary>
/// The app started as the MAUI host starts it (examples/VeldeLia.Host), for one test.
/// Each test runs in an AssemblyLoadContext of its own, so that the app's static singletons, its database and the
/// stand-ins' state start fresh; MAUI_APPDATA and MAUI_SAVE_DIR point at a new temporary folder.
/// Use: <c>[Fact] public Task Job() => TestApp.Run(TestApp.Android, async app => { ... });</c>
/// Everything that touches the app runs on the MAUI main thread: through <see cref="Ui(Action)"/> and its overloads.
/// </summary>
public sealed class TestApp
{
    /// <summary>
    /// The value is written to MAUI_PLATFORM before the app is created.
    /// </summary>
    public const string Android = "Android";
    public const string WinUI = "WinUI";

    TestApp(string folder) => Folder = folder;

    /// <summary>
    /// Read when the object is built, which is before RunHere points TMPDIR at the test's folder;
    /// Stop puts this value back.
    /// </summary>
    readonly string _systemTemp = Environment.GetEnvironmentVariable("TMPDIR");

    /// <summary>The test's temporary folder (app data in "appdata", files saved by the app in "saved", its temporary files in "tmp").</summary>
    public string Folder { get; }

    public string SaveDirectory => Path.Combine(Folder, "saved");

    public Microsoft.Maui.Controls.Application Application { get; private set; }

    public Window Window { get; private set; }

    /// <summary>The mobile UI (Android).</summary>
    public Shell Shell => (Shell)Application.MainPage;

    /// <summary>What the user sees: the top page of the selected tab (mobile) or the page of the selected menu entry (desktop).</summary>
    public Element Screen => Application.MainPage is Shell shell ? shell.CurrentPage : MainPageViewModelDesktop.Instance.View;

    #region Start

    /// <summary>Runs <paramref name="body"/> against a freshly started app on <paramref name="platform"/>.</summary>
    public static Task Run(string platform, Func<TestApp, Task> body, [CallerMemberName] string testName = "") =>
        AssemblyLoadContext.GetLoadContext(typeof(TestApp).Assembly) != AssemblyLoadContext.Default
            ? RunHere(platform, body)
            : Isolated.Run(TestClass(body.Method.DeclaringType), testName);

    /// <summary>
    /// A lambda's method belongs to a compiler-generated closure class nested in the test class,
    /// but the isolated context needs the test class itself.
    /// </summary>
    static Type TestClass(Type type)
    {
        // Closures can nest, so this climbs until it reaches a type that is not
        // compiler-generated.
        while (type.IsDefined(typeof(CompilerGeneratedAttribute)))
            type = type.DeclaringType;
        return type;
    }

    static async Task RunHere(string platform, Func<TestApp, Task> body)
    {
        // A new folder per test, so no test sees another's files or database.
        var app = new TestApp(Directory.CreateTempSubdirectory("veldelia-test-").FullName);
        Environment.SetEnvironmentVariable("MAUI_PLATFORM", platform);
        Environment.SetEnvironmentVariable("MAUI_APPDATA", Path.Combine(app.Folder, "appdata"));
        Environment.SetEnvironmentVariable("MAUI_SAVE_DIR", app.SaveDirectory);
        // Created before the app starts, so it already exists when the app first saves.
        Directory.CreateDirectory(app.SaveDirectory);
        // What the app writes into the system's temporary folder (the files it shares) stays in the test's folder.
        Environment.SetEnvironmentVariable("TMPDIR", Directory.CreateDirectory(Path.Combine(app.Folder, "tmp")).FullName);
        // The simulated Bluetooth radio reports what is in range as a scan starts: a tenth of a second, not the real adapter's ten.
        Plugin.BLE.CrossBluetoothLE.Current.Adapter.ScanTimeout = 100;
        try
        {
            // The app is built and its window activated on the main thread, like everything else
            // that touches it.
            await app.Ui(() =>
            {
                app.Application = MauiProgram.CreateMauiApp().CreateApplication();
                app.Window = app.Application.ActivateWindow();
            });
            await body(app);
            // Reached only if the body finished. Exceptions the main thread caught still fail the
            // test.
            Assert.Empty(MainThread.UnhandledExceptions);
        }
        finally
        {
            // Runs even when the body or the assertion throws.
            await app.Stop();
        }
    }

    /// <summary>The addresses and ports a test points the app at (process-wide: cleared when the test ends).</summary>
    static readonly string[] Pointers = ["VELDELIA_INTERNET_CHECK_URL", "VELDELIA_OPENRADIATION_URL", "VELDELIA_OPENRADIATION_API_KEY", "VELDELIA_SERIAL_PORTS"];

    /// <summary>Starts the replacement servers in-process and points the app's internet check and OpenRadiation at them.</summary>
    public async Task<ReplacementServers> StartServers()
    {
        var servers = await ReplacementServers.StartAsync();
        Environment.SetEnvironmentVariable(Pointers[0], servers.BaseAddress.ToString());
        Environment.SetEnvironmentVariable(Pointers[1], servers.BaseAddress.ToString());
        Environment.SetEnvironmentVariable(Pointers[2], "veldelia-test-api-key");
        return servers;
    }

    /// <summary>Closes what the app keeps open, forgets where the test pointed it and lets the next test's app take the single-instance mutex.</summary>
    async Task Stop()
    {
        // Environment variables are process-wide and shared by all load contexts, so without this
        // a test's pointers would reach the next one.
        foreach (var name in Pointers)
            Environment.SetEnvironmentVariable(name, null);
        Environment.SetEnvironmentVariable("TMPDIR", _systemTemp);
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            if (GlobalSession.Instance.Sensor != null)
                await GlobalSession.Instance.Disconnect();
            // Closed before the folder is deleted below.
            DatabaseService.Instance.Database?.Close();
            // A private static field read by reflection, so a rename in App breaks this line.
            var mutex = (Mutex)typeof(App).GetField("mutex", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            try
            {
                // A mutex can be taken several times by its owner. Releasing until
                // ApplicationException, thrown once this thread no longer owns it, leaves it free.
                // Ownership is per thread, which is why this runs on the main thread.
                while (true)
                    mutex.ReleaseMutex();
            }
            catch (ApplicationException)
            {
                // released as many times as it was taken
            }
        });
        try
        {
            Directory.Delete(Folder, true);
        }
        catch (IOException)
        {
            // a file the app still holds: the temporary folder is left behind
        }
        UsbSensor.UnplugAll();
    }

    #endregion

    #region Acting as a user

    /// <summary>Runs an action on the main thread, then waits until the main thread has nothing left to do.</summary>
    public async Task Ui(Action action)
    {
        await MainThread.InvokeOnMainThreadAsync(action);
        // Waiting for idle lets bindings and queued work settle, so what follows reads the
        // action's result.
        await MainThread.Idle();
    }

    public async Task<T> Ui<T>(Func<T> func)
    {
        var result = await MainThread.InvokeOnMainThreadAsync(func);
        await MainThread.Idle();
        return result;
    }

    public async Task Ui(Func<Task> func)
    {
        await MainThread.InvokeOnMainThreadAsync(func);
        await MainThread.Idle();
    }

    /// <summary>Waits (up to <paramref name="seconds"/>) until a condition read on the main thread holds.</summary>
    public async Task Until(Func<bool> condition, double seconds = 10, [CallerArgumentExpression(nameof(condition))] string what = "")
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        // The condition is read at least once, even with a zero timeout, and then every 20 ms.
        while (!await Ui(condition))
        {
            if (DateTime.UtcNow > end)
                throw new TimeoutException($"Still false after {seconds} s: {what}");
            await Task.Delay(20);
        }
    }

    /// <summary>The elements of a type under <paramref name="root"/> (default: the screen) in the logical tree, in tree order.</summary>
    public IEnumerable<T> All<T>(Element root = null)
    {
        // A stack rather than recursion. The result is lazy, so enumerate it on the main thread.
        var pending = new Stack<Element>();
        pending.Push(root ?? Screen);
        while (pending.Count > 0)
        {
            var element = pending.Pop();
            if (element is T found)
                yield return found;
            // Children are pushed last to first, so they pop first to last: pre-order, as in the
            // tree.
            for (int i = element.LogicalChildren.Count - 1; i >= 0; i--)
                pending.Push(element.LogicalChildren[i]);
        }
    }

    public T Find<T>(Func<T, bool> where = null, Element root = null) =>
        All<T>(root).FirstOrDefault(where ?? (_ => true)) ?? throw new InvalidOperationException($"No {typeof(T).Name} found.");

    /// <summary>Taps a tab of the mobile UI by its title.</summary>
    public Task Tab(string title) => Ui(() =>
    {
        var item = Shell.CurrentItem;
        // Hidden sections are skipped, and First throws when no visible one has the title.
        item.CurrentItem = item.Items.First(section => section.Title == title && section.IsVisible);
    });

    /// <summary>Taps an entry of the desktop menu by its text.</summary>
    public Task Menu(string text) => Ui(() =>
    {
        // Searched from the main page rather than the screen, as the menu is outside the selected
        // entry's page.
        All<MenuDesktop>(Application.MainPage).First(menu => menu.TextButton == text).Tap();
    });

    #endregion

    /// <summary>Runs a test method in a load context of its own, where the test assembly, the app and the stand-ins are loaded anew.</summary>
    sealed class Isolated : AssemblyLoadContext
    {
        readonly string _directory = Path.GetDirectoryName(typeof(TestApp).Assembly.Location);

        /// <summary>
        /// Not collectible: each test's copies stay loaded until the process ends.
        /// </summary>
        Isolated() : base(isCollectible: false) { }

        protected override Assembly Load(AssemblyName name)
        {
            // Returning null leaves the assembly to the default context, so MAUI, xunit and the
            // framework are shared and only these are loaded again.
            var path = Path.Combine(_directory, name.Name + ".dll");
            // sqlite-net caches its table mappings by type name: it is loaded anew too.
            return (name.Name.StartsWith("VeldeLia") || name.Name == "SQLite-net") && File.Exists(path) ? LoadFromAssemblyPath(path) : null;
        }

        public static Task Run(Type testClass, string testName)
        {
            var context = new Isolated();
            // The test class is looked up by name in the new copy; true makes a missing one throw.
            var type = context.LoadFromAssemblyPath(testClass.Assembly.Location).GetType(testClass.FullName, true);
            try
            {
                // A new instance of the copied class runs the method, whose TestApp.Run now sees a
                // non-default context and calls RunHere. The method is found by name and gets no
                // arguments.
                return (Task)type.GetMethod(testName).Invoke(Activator.CreateInstance(type), null);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                // Only synchronous throws land here. Unwrapping reports the test's own exception
                // rather than the reflection wrapper.
                return Task.FromException(e.InnerException);
            }
        }
    }
}
