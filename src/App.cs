/*
 * Starts the app on the splash page, which later hands over to the web page.
 */
using Xamarin.Forms;

namespace Welritro
{
	public class App : Application
	{
		public App()
		{
			MainPage = new SplashScreen();
		}

		protected override void OnStart()
		{
		}

		protected override void OnSleep()
		{
		}

		protected override void OnResume()
		{
		}
	}
}
