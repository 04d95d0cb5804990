// Stands for the part of MainPage that Xamarin.Forms' build generates from MainPage.xaml: it loads the XAML
// and sets a field for each x:Name.
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calc_inflation_a
{
    public partial class MainPage
    {
        private Entry MoneyToConvert;
        private Picker MoneyStart;
        private Picker YearStart;
        private Picker MoneyEnd;
        private Picker YearEnd;
        private Button Calc;
        private Label Result;

        private void InitializeComponent()
        {
            this.LoadFromXaml(typeof(MainPage));
            MoneyToConvert = this.FindByName<Entry>("MoneyToConvert");
            MoneyStart = this.FindByName<Picker>("MoneyStart");
            YearStart = this.FindByName<Picker>("YearStart");
            MoneyEnd = this.FindByName<Picker>("MoneyEnd");
            YearEnd = this.FindByName<Picker>("YearEnd");
            Calc = this.FindByName<Button>("Calc");
            Result = this.FindByName<Label>("Result");
        }
    }
}
