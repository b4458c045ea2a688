/*
 * Syncfusion list view whose constructor only calls InitializeComponent, which loads the layout
 * declared for this partial class.
 */
#nullable disable
using Syncfusion.Maui.ListView;

namespace VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsNotConnectedComponents
{
  public partial class ListOfDevices : SfListView
  {
    public ListOfDevices() => this.InitializeComponent();
  }
}
