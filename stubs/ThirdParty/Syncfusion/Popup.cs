// Stand-in for Syncfusion.Maui.Popup (not served here): SfPopup opens and closes for real; while it is open, its content is a view made
// from ContentTemplate and held as a logical child, so it inherits the popup's BindingContext. Nothing is drawn.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Popup
{
    public class SfPopup : SfView
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPopup), false,
            BindingMode.TwoWay, (bindable, _, isOpen) => ((SfPopup)bindable).OpenOrClose((bool)isOpen));
        public static readonly BindableProperty HeaderTitleProperty = BindableProperty.Create(nameof(HeaderTitle), typeof(string), typeof(SfPopup), string.Empty);
        public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(SfPopup));
        public static readonly BindableProperty PopupStyleProperty = BindableProperty.Create(nameof(PopupStyle), typeof(PopupStyle), typeof(SfPopup),
            propertyChanged: Element.ReplaceLogicalChild);

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public string HeaderTitle { get => (string)GetValue(HeaderTitleProperty); set => SetValue(HeaderTitleProperty, value); }
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }
        public PopupStyle PopupStyle { get => (PopupStyle)GetValue(PopupStyleProperty); set => SetValue(PopupStyleProperty, value); }

        /// <summary>What the open popup shows: the view made from ContentTemplate when it opened (null while closed).</summary>
        public View Content { get; private set; }

        public void Show(bool isFullScreen = false) => IsOpen = true;

        public void Dismiss() => IsOpen = false;

        void OpenOrClose(bool isOpen)
        {
            if (Content != null)
                RemoveLogicalChild(Content);
            Content = isOpen ? ContentTemplate?.CreateContent() as View : null;
            if (Content != null)
                AddLogicalChild(Content);
        }
    }

    /// <summary>Colours and fonts of the popup's header and message.</summary>
    public class PopupStyle : Element
    {
        public CornerRadius CornerRadius { get; set; }
        public Brush HeaderBackground { get; set; }
        public string HeaderFontFamily { get; set; }
        public double HeaderFontSize { get; set; }
        public Color HeaderTextColor { get; set; }
        public Brush MessageBackground { get; set; }
        public Microsoft.Maui.TextAlignment HeaderTextAlignment { get; set; }
    }
}
