// Stand-in for Syncfusion.Maui.Buttons.SfButton and Syncfusion.Licensing (not served here). SendClicked() presses the button as a user
// would; the licence provider keeps the key it is given and unlocks and checks nothing.
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/maui", "Syncfusion.Maui.Buttons")]

namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// Has no Command or CommandParameter, unlike Syncfusion's SfButton; only Clicked reacts to a
    /// press.
    /// </summary>
    public class SfButton : SfView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfButton), string.Empty);
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfButton));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }

        public event EventHandler<EventArgs> Clicked;

        /// <summary>Clicks the button as a user would: nothing happens while it is disabled.</summary>
        public void SendClicked()
        {
            if (IsEnabled)
                Clicked?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        static string _licenseKey;

        /// <summary>Keeps the key; nothing is unlocked or checked by it.</summary>
        public static void RegisterLicense(string licenseKey) => _licenseKey = licenseKey;
    }
}
