/*
 * Code-behind for a MAUI page derived from GradientContentPage. It holds eight click handlers with
 * the standard sender-and-EventArgs signature, and a constructor that builds the page from its
 * XAML definition. The handler bodies are empty, so a click reaching them changes no state.
 */
using System;
using Microsoft.Maui.Controls;
using VeldeLia.Mobile.Views.GlobalComponents;

namespace VeldeLia.Mobile.Views.ProductsViews
{
	public partial class MenuProductsPage : GradientContentPage
	{
		private void ImageButton_VallatraOp_OnClicked(object sender, global::System.EventArgs e)
		{
		}

		private void ImageButton_VallatraStick_OnClicked(object sender, global::System.EventArgs e)
		{
		}

		private void ImageButton_VallatraCRN_OnClicked(object sender, global::System.EventArgs e)
		{
		}

		private void ImageButton_VallatraBoxIndoor_OnClicked(object sender, global::System.EventArgs e)
		{
		}

		private void ImageButton_VallatraBoxOutdoor_OnClicked(object sender, global::System.EventArgs e)
		{
		}

		private void ImageButton_VallatraLights_OnClicked(object sender, global::System.EventArgs e)
		{
		}

		private void ImageButton_VallatraDrone_OnClicked(object sender, global::System.EventArgs e)
		{
		}

		private void ImageButton_VallatraSwarm_OnClicked(object sender, global::System.EventArgs e)
		{
		}

		public MenuProductsPage()
		{
			// InitializeComponent is generated from the page's XAML and creates its visual tree.
			// It has to run before any named element of the page is used.
			InitializeComponent();
		}
	}
}
