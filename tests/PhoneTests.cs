/*
 * Runs a Phone in-process and checks its splash-to-Wapsite start and the console log of web
 * navigation.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Welritro
{
	public class PhoneTests
	{
		static object Pushed(Phone phone)
		{
			var pushed = new TaskCompletionSource<object>();
			phone.App.ModalPushed += (sender, e) => pushed.SetResult(e.Modal);
			// If no modal is pushed within five seconds, Result throws an AggregateException and
			// the test fails.
			return pushed.Task.WaitAsync(TimeSpan.FromSeconds(5)).Result;
		}

		[Fact]
		public void StartsOnSplashThenPushesWapsite()
		{
			var phone = new Phone();
			Assert.IsType<SplashScreen>(phone.App.MainPage);
			Assert.False(phone.Back());
			Assert.IsType<Wapsite>(Pushed(phone));
		}

		[Fact]
		public void WapsiteShowsLoadingAndStepsBack()
		{
			string shop = "https://www.webshop.example/mobile", cart = "https://www.webshop.example/cart";
			var output = new StringWriter();
			Console.SetOut(output);
			var phone = new Phone();
			Pushed(phone);
			Assert.True(phone.Back());
			phone.LoadUrl(cart);
			Assert.True(phone.Back());
			// Each URL prints twice, with "(loading)" between Navigating and Navigated, and the
			// final Back reloads the shop.
			Assert.Equal($"SplashScreen\nWapsite\n{shop} (loading)\n{shop}\n{cart} (loading)\n{cart}\n{shop} (loading)\n{shop}\n", output.ToString());
		}
	}
}
