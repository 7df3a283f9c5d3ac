/*
 * Hosts a full-page web view of the mobile shop site and shows an activity indicator from the
 * start of each navigation until it finishes. It also sends the hardware back button into the web
 * view's history.
 */
using Xamarin.Forms;

namespace Welritro{
	public partial class Wapsite : ContentPage{
		private WebView webView;
		public Wapsite (){
			InitializeComponent ();
			// Shown at once so the indicator covers the first load, which is started by the Source
			// set on the next line.
			actIndicatorContainer.IsVisible = true;
			activityIndicator.IsRunning = true;
			this.webView = new WebView { Source = new UrlWebViewSource { Url = "https://www.webshop.example/mobile" }, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions=LayoutOptions.FillAndExpand };
			webViewContainer.Children.Add (webView);
			this.webView.Navigating += async (sender, e) => 
			{
				actIndicatorContainer.IsVisible = true;
				activityIndicator.IsRunning = true;
			};
			this.webView.Navigated += async (sender, e) =>
			{
				activityIndicator.IsRunning = false;
				actIndicatorContainer.IsVisible = false;
			};
		}
		protected override bool OnBackButtonPressed(){
			if (webView.CanGoBack) {
				webView.GoBack();
				return true;
			}
			// Returning true here as well consumes the press even when no history remains, so the
			// back button never leaves this page.
			return true;
		}
	}
}
