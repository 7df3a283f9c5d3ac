// Stand-in for the phone: it loads the real App.
using System;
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
			case "get_RequestedTheme": return OSAppTheme.Unspecified;
			case "GetSystemResources": return new ResourceDictionary();
			}
			throw new NotSupportedException(method.Name);
		}
	}

	public class Phone
	{
		public readonly App App = new();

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

		Page Top() => App.NavigationProxy.ModalStack.LastOrDefault() ?? App.MainPage;

		public bool Back() => Top().SendBackButtonPressed();

		void Show(Page page)
		{
			Console.WriteLine(page.GetType().Name);
		}

		static void Main()
		{
			var phone = new Phone();
			for (string line; (line = Console.ReadLine()) != null && (line != "back" || phone.Back());)
				;
		}
	}
}
