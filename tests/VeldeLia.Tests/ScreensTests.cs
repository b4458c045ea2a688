/*
 * Builds every UI class of the app assembly on the UI thread of the Android host and of the WinUI
 * host, to prove that each one constructs without throwing. A class qualifies when it is a
 * concrete Element and either is named by a XAML resource attribute or declares its own
 * InitializeComponent. Sample supplies constructor arguments recursively, including stored
 * measures that some screens read. Exceptions are collected instead of thrown, so one run reports
 * every screen that fails.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using Microsoft.Maui.Controls.Xaml;
using VeldeLia.Tests.Helpers;

namespace VeldeLia.Tests;

/// <summary>Every screen of the build opens (the products page among them): its XAML (or its UI written in C#) builds without error on each UI.</summary>
public class ScreensTests
{
    [Fact]
    public Task EveryScreenOpensOnMobile() => TestApp.Run(TestApp.Android, OpenEveryScreen);

    [Fact]
    public Task EveryScreenOpensOnDesktop() => TestApp.Run(TestApp.WinUI, OpenEveryScreen);

    static Task OpenEveryScreen(TestApp app) => app.Ui(() =>
    {
        var assembly = typeof(App).Assembly;
        // Each class compiled from XAML is named by an assembly-level XamlResourceIdAttribute; a
        // type that declares InitializeComponent itself is also taken, which covers UI written in
        // C#.
        var xamlClasses = assembly.GetCustomAttributes<XamlResourceIdAttribute>().Select(id => id.Type);
        var screens = assembly.GetTypes().Where(type => !type.IsAbstract && typeof(Element).IsAssignableFrom(type)
            && (xamlClasses.Contains(type) || type.GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly) != null));
        var failures = new List<string>();
        // App itself is skipped; only the screens are built.
        foreach (var type in screens.Where(type => type != typeof(App)))
        {
            try
            {
                Sample(type);
            }
            catch (Exception e)
            {
                // An exception thrown inside constructor.Invoke arrives wrapped in
                // TargetInvocationException, so the inner one is reported where there is one.
                failures.Add($"{type.FullName}: {(e as TargetInvocationException)?.InnerException ?? e}");
            }
        }
        Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
    });

    /// <summary>An object as a screen is opened with: a measure of a minute with one sub-measure, the view model of a page...</summary>
    static object Sample(Type type)
    {
        // Strings get "", value types their default, and a List or ObservableCollection gets one
        // sample element, so list-bound screens have an item to render.
        if (type == typeof(string))
            return "";
        if (type.IsValueType)
            return Activator.CreateInstance(type);
        if (type.IsGenericType && type.GetGenericTypeDefinition() is var generic && (generic == typeof(ObservableCollection<>) || generic == typeof(List<>)))
        {
            var list = (System.Collections.IList)Activator.CreateInstance(type);
            list.Add(Sample(type.GetGenericArguments()[0]));
            return list;
        }
        // Takes the constructor with the fewest parameters and fills each one through Sample
        // again; a page that takes a view model gets one built the same way.
        var constructor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
        var value = constructor.Invoke(constructor.GetParameters().Select(p => Sample(p.ParameterType)).ToArray());
        // A measure gets a one-minute duration, a start date, a stick name and serial, and a
        // colour, so pages that format these fields have values.
        if (value is Datas.Measures.Measure measure)
        {
            measure.StartDate = DateTime.Now;
            measure.Duration = 60;
            measure.SensorName = "VallatraStick 12-34";
            measure.SerialNumber = "12-34";
            measure.ColorCumulativeDose = "#FFFFFF";
        }
        if (value is Datas.Measures.OpenRadiationSerialMeasure serial)
        {
            // The serial measure is inserted first so that its Index exists and can be given to
            // the one sub-measure inserted with it.
            serial.Insert();
            new Datas.Measures.OpenRadiationMeasure(DateTime.Now) { OpenRadiationSerialMeasureIndex = serial.Index, Duration = 60 }.Insert();
        }
        if (value is Datas.Measures.OpenRadiationMeasure subMeasure)
            subMeasure.StartDate = DateTime.Now;
        return value;
    }
}
