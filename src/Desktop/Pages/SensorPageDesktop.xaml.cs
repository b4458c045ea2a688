namespace VeldeLia.Desktop.Pages;

public partial class SensorPageDesktop : ContentView
{
    #region Contructor
    
    /// <summary>
    /// Constructor
    /// </summary>
    public SensorPageDesktop()
    {
        InitializeComponent();
        
        // The view binds to the shared singleton, so every instance of this page shows the same
        // state, and the handlers below act on that same instance.
        BindingContext = ViewModels.PagesViewModels.SensorPageDesktopViewModel.Instance;
    }
    
    #endregion

    #region Methods

    /// <summary>
    /// Method called when the search sensor button is clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SearchSensorButton_OnClicked(object? sender, EventArgs e)
    {
        ViewModels.PagesViewModels.SensorPageDesktopViewModel.Instance.SearchSensors();
    }

    /// <summary>
    /// Method called when an item of sensor list is clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SfListView_OnItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
    {
        // The cast throws if the list is bound to items of any other type, so the list's items
        // must stay SensorModel.
        var item = (Sensors.Global.SensorModel)e.DataItem;
        ViewModels.ComponentsViewModels.SensorPageComponentsViewModels.ConnexionDialogDesktopViewModel.Instance.OpenDialog(item);
    }
    
    /// <summary>
    /// Method called when the disconnect button is clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DisconnectButton_OnClicked(object? sender, EventArgs e)
    {
        ViewModels.PagesViewModels.SensorPageDesktopViewModel.Instance.DisconnectToDevices();
    }
    #endregion
}
