/*
 * Creates the application and gives it a new MainPage to start on.
 */
using Xamarin.Forms;

namespace calc_inflation_a
{
    public class App : Application
    {
        public App()
        {
            MainPage = new MainPage();
        }
    }
}
