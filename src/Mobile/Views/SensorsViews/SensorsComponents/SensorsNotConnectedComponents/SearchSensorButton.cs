/*
 * MAUI button whose constructor only calls InitializeComponent, so its declared appearance and
 * settings are applied once it is created.
 */
#nullable disable
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsNotConnectedComponents
{
  public partial class SearchSensorButton : Microsoft.Maui.Controls.Button
  {
    public SearchSensorButton() => this.InitializeComponent();
  }
}
