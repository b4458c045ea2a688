/*
 * A MAUI Border control whose constructor builds its content from the paired XAML markup.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.SensorsViews.SensorsComponents;

public partial class MarketingCard : Border
{
    public MarketingCard()
    {
        InitializeComponent();
    }
}
