// Stand-in for the phone and its web view renderer: it loads the real App.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Welritro
{
	public class Platform : DispatchProxy
	{
		protected override object Invoke(MethodInfo method, object[] args)
		{
			switch (method.Name) {
			case "GetAssemblies": return AppDomain.CurrentDomain.GetAssemblies();
			// The theme is fixed as Unspecified, whereas a real platform reports the device's
			// light or dark setting.
			case "get_RequestedTheme": return OSAppTheme.Unspecified;
			case "GetSystemResources": return new ResourceDictionary();
			}
			// Any member other than these three throws NotSupportedException here, whereas a real
			// Xamarin.Forms platform implements them all.
			throw new NotSupportedException(method.Name);
		}
	}

	public class Phone : IWebViewDelegate
	{
		public readonly App App = new();
		Stack<string> history;
		IWebViewController view;

		static Phone()
		{
			Device.PlatformServices = DispatchProxy.Create<IPlatformServices, Platform>();
			DependencyService.RegisterSingleton(DispatchProxy.Create<ISystemResourcesProvider, Platform>());
		}

		public Phone()
		{
			App.ModalPushed += (sender, e) => Show(e.Modal);
			App.SendStart();
			Show(App.MainPage);
		}

		static IEnumerable<Element> Elements(Element element) =>
			new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Elements));

		Page Top() => App.NavigationProxy.ModalStack.LastOrDefault() ?? App.MainPage;

		public bool Back() => Top().SendBackButtonPressed();

		void Show(Page page)
		{
			Console.WriteLine(page.GetType().Name);
			foreach (var webView in Elements(page).OfType<WebView>()) {
				view = webView;
				history = new();
				view.GoBackRequested += (sender, e) => {
					history.Pop();
					Load(WebNavigationEvent.Back, history.Pop());
				};
				webView.Source.Load(this);
			}
		}

		void Load(WebNavigationEvent navigation, string url)
		{
			var source = new UrlWebViewSource { Url = url };
			history.Push(url);
			view.CanGoBack = history.Count > 1;
			view.SendNavigating(new WebNavigatingEventArgs(navigation, source, url));
			Print(url);
			view.SendNavigated(new WebNavigatedEventArgs(navigation, source, url, WebNavigationResult.Success));
			Print(url);
		}

		void Print(string url)
		{
			bool loading = Elements(Top()).OfType<ActivityIndicator>().Any(indicator => indicator.IsRunning && ((VisualElement)indicator.Parent).IsVisible);
			Console.WriteLine(loading ? url + " (loading)" : url);
		}

		public void LoadUrl(string url) => Load(WebNavigationEvent.NewPage, url);

		/// <summary>
		/// HTML sources throw here, whereas a real web view renderer displays them.
		/// </summary>
		public void LoadHtml(string html, string baseUrl) => throw new NotSupportedException();

		static void Main()
		{
			var phone = new Phone();
			for (string line; (line = Console.ReadLine()) != null && (line != "back" || phone.Back());)
				if (line != "back" && phone.view != null)
					phone.LoadUrl(line);
		}
	}
}
