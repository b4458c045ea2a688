/*
 * Shows a popup that asks the user to confirm cancelling a measure, sized and styled by device
 * idiom, with its body built by a DataTemplate factory. Two buttons call back into shared view
 * models: cancelButton only closes the dialog through CancelDialogViewModel.Instance, while
 * validButton first calls MeasurePageViewModel.Instance.CancelOpenRadiationMeasure and then closes
 * it.
 */
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using Syncfusion.Maui.Popup;

public class CancelDialog : SfPopup
{
	/// <summary>
	/// Created when the class is first used, so the constructor's reads of Application.Current
	/// resources need the application and the DarkGray100 and DarkGray500 keys to exist by then.
	/// </summary>
	public static CancelDialog Instance { get; } = new();
	public CancelDialog()
	{
		this.HeaderTitle = AppRes.CancelDialog_Title_CancelMeasure;
        // Tablets get a 500 by 250 popup; every other idiom gets 300 by 200.
        this.HeightRequest = DeviceInfo.Idiom==DeviceIdiom.Tablet? 250:200;
		this.WidthRequest = DeviceInfo.Idiom==DeviceIdiom.Tablet? 500:300;
		this.PopupStyle = new PopupStyle()
		{
			CornerRadius = new CornerRadius(5),
			HeaderBackground = Colors.White,
			HeaderFontFamily = "TitilliumWebBold",
			HeaderFontSize = DeviceInfo.Idiom==DeviceIdiom.Tablet?20:17,
			HeaderTextAlignment = TextAlignment.Center,
			HeaderTextColor = (Color) Application.Current!.Resources["DarkGray100"],
			MessageBackground = Colors.White
		};
		   
		// Each time the template builds content, new buttons are created and their Clicked
		// handlers attached.
		this.ContentTemplate = new DataTemplate(() =>
		{
			var question = new Label()
			{
				FontFamily = "LatoRegular",
				FontSize = DeviceInfo.Idiom == DeviceIdiom.Tablet ? 18 : 15,
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				Margin = DeviceInfo.Idiom == DeviceIdiom.Tablet ? new Thickness(10,10,0,50) : new Thickness(0,0,0,30),
				Text = AppRes.CancelDialog_Question_WantToCancelMeasure,
				TextColor = (Color)Application.Current!.Resources["DarkGray500"],
				VerticalOptions = LayoutOptions.Center
				
			};

			var cancelButton = new GlobalComponents.Buttons.WhiteDarkGray100BorderButton()
			{
				Text = AppRes.CancelDialog_Button_Cancel
			};
			cancelButton.Clicked += CancelButton_Clicked;

			var validButton = new GlobalComponents.Buttons.DarkGray100Button()
			{
				Text = AppRes.CancelDialog_Button_Valid
			};
			validButton.Clicked += ValidButton_OnClicked;

			var layoutButton = new FlexLayout()
			{
				Direction = Microsoft.Maui.Layouts.FlexDirection.Row,
				JustifyContent = Microsoft.Maui.Layouts.FlexJustify.SpaceEvenly,
				Children =
				{
					cancelButton,
					validButton
				}
			};

			var layout = new VerticalStackLayout()
			{
				Children =
				{
					question,
					layoutButton
				}
			};

			return layout;
		});
	}

	private void CancelButton_Clicked(object sender, EventArgs e)
	{
		CancelDialogViewModel.Instance.CloseDialog();
	}

	private void ValidButton_OnClicked(object sender, EventArgs e)
	{
		// The measure is cancelled before the dialog closes.
		MeasurePageViewModel.Instance.CancelOpenRadiationMeasure();
		CancelDialogViewModel.Instance.CloseDialog();
	}
}
