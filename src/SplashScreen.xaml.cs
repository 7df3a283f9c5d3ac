/*
 * Shows the splash page for two seconds, then pushes the web page modally over it.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace Welritro
{
	public partial class SplashScreen : ContentPage
	{
		public SplashScreen ()
		{
			InitializeComponent ();
			// Not awaited, so the constructor returns before the delay ends.
			WaitAndExecute (2000);
		}

		async Task WaitAndExecute(int milisec){
			await Task.Delay(milisec);
			Navigation.PushModalAsync (new Wapsite ());
		}
	}
}
