// Stand-in for Microsoft.Maui.Hosting (MauiApp, MauiAppBuilder, fonts) and Microsoft.Maui.Controls.Hosting.UseMauiApp - MAUI is
// not served here. UseMauiApp<TApp>() registers the app type; Build() gives a MauiApp whose CreateApplication() makes that
// Application (call it on the main thread); the host then calls Application.ActivateWindow(), as the platform would.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.Maui.Controls;

namespace Microsoft.Maui.Hosting
{
    public interface IFontCollection
    {
        IFontCollection AddFont(string filename, string alias = null);
    }

    public sealed class MauiAppBuilder : IFontCollection
    {
        internal Type ApplicationType { get; set; }

        /// <summary>Nothing draws text, so a font the app registers is not kept.</summary>
        IFontCollection IFontCollection.AddFont(string filename, string alias) => this;

        public MauiApp Build() =>
            new(ApplicationType ?? throw new InvalidOperationException("UseMauiApp<TApp>() was not called."));
    }

    public sealed class MauiApp
    {
        readonly Type _applicationType;

        internal MauiApp(Type applicationType) => _applicationType = applicationType;

        public static MauiAppBuilder CreateBuilder() => new();

        /// <summary>Creates the Application registered with UseMauiApp (on the calling thread: call it on the main thread).</summary>
        public Application CreateApplication()
        {
            try
            {
                return (Application)Activator.CreateInstance(_applicationType);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Throw(e.InnerException);
                throw;
            }
        }
    }

    public static class FontsMauiAppBuilderExtensions
    {
        public static MauiAppBuilder ConfigureFonts(this MauiAppBuilder builder, Action<IFontCollection> configureDelegate)
        {
            configureDelegate(builder);
            return builder;
        }
    }
}

namespace Microsoft.Maui.Controls.Hosting
{
    using Microsoft.Maui.Hosting;

    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder) where TApp : Application
        {
            builder.ApplicationType = typeof(TApp);
            return builder;
        }
    }
}
