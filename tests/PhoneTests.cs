using System;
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
	}
}
