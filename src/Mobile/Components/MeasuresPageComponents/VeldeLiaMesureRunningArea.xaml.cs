/*
 * Code-behind for a frame whose stop button handler calls StopMeasure on the shared
 * MeasurePageViewModel instance.
 */
using System;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace VeldeLia.Mobile.Components.MeasuresPageComponents
{
	public partial class VeldeLiaMesureRunningArea : Frame
	{
		public VeldeLiaMesureRunningArea()
		{
			InitializeComponent();
		}

		void StopMeasureButton_Clicked(object sender, EventArgs e)
		{
			// Reaches the view model through its static Instance, not through this frame's
			// BindingContext.
			ViewModels.PagesViewModels.MeasurePageViewModel.Instance.StopMeasure();
		}

	}
}
