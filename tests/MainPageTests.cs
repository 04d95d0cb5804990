/*
 * Tests that drive MainPage the way a user would and check the text it shows. xUnit builds a new
 * MainPageTests for each test, so every test gets a fresh page and starts from the invariant
 * culture. Calculer types the sum, picks items by their text in the order currency, year,
 * currency, year, presses Calc and returns the Result label. The tests cover the picker lists, the
 * default choices, every currency pair, unreadable sums and the culture's decimal separator.
 */
using System.Globalization;
using System.Linq;
using calc_inflation_a;
using Xamarin.Forms;
using Xunit;

namespace calc_inflation_a.Tests
{
    public class MainPageTests
    {
        private readonly Page page;

        public MainPageTests()
        {
            // With the invariant culture, the expected results carry a decimal point, as in
            // 165.83.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            page = new App().MainPage;
        }

        private string Calculer(string somme, params string[] choix)
        {
            page.FindByName<Entry>("MoneyToConvert").Text = somme;
            string[] pickers = { "MoneyStart", "YearStart", "MoneyEnd", "YearEnd" };
            for (int i = 0; i < choix.Length; i++)
            {
                var picker = page.FindByName<Picker>(pickers[i]);
                // A choice that is not in the list gives IndexOf -1, which leaves the picker with
                // nothing selected instead of failing.
                picker.SelectedIndex = picker.ItemsSource.IndexOf(choix[i]);
            }
            page.FindByName<Button>("Calc").SendClicked();
            return page.FindByName<Label>("Result").Text;
        }

        [Fact]
        public void OuvertureRemplitLesListes()
        {
            // Range(1901, 120) covers 1901 to 2020, and Reverse puts 2020 first.
            var annees = Enumerable.Range(1901, 120).Reverse().Select(a => a.ToString()).ToArray();
            Assert.Equal(annees, page.FindByName<Picker>("YearStart").ItemsSource.Cast<string>());
            Assert.Equal(annees, page.FindByName<Picker>("YearEnd").ItemsSource.Cast<string>());
            var monnaies = new[] { "Euros", "Francs", "Anciens Francs" };
            Assert.Equal(monnaies, page.FindByName<Picker>("MoneyStart").ItemsSource.Cast<string>());
            Assert.Equal(monnaies, page.FindByName<Picker>("MoneyEnd").ItemsSource.Cast<string>());
        }

        [Fact]
        public void ConversionAfficheLeResultat()
        {
            Assert.Equal("Résultat: Compte tenu de l'érosion monétaire due à l'inflation, le pouvoir d'achat de 100 Francs en 1960 "
                + "est donc le même que celui de 165.83 Euros en 2020.", Calculer("100", "Francs", "1960", "Euros", "2020"));
        }

        [Fact]
        public void ListesNonTouchéesGardentEurosEn2000VersEurosEn2020()
        {
            // With no picker chosen, the expectation follows the page's defaults of Euros in 2000
            // to Euros in 2020.
            Assert.EndsWith("de 100 Euros en 2000 est donc le même que celui de 131.08 Euros en 2020.", Calculer("100"));
        }

        [Theory]
        [InlineData("Euros", "Euros", "1000")]
        [InlineData("Euros", "Francs", "6559.57")]
        [InlineData("Euros", "Anciens Francs", "655957.00")]
        [InlineData("Francs", "Euros", "152.45")]
        [InlineData("Francs", "Francs", "1000")]
        [InlineData("Francs", "Anciens Francs", "100000")]
        [InlineData("Anciens Francs", "Euros", "1.52")]
        [InlineData("Anciens Francs", "Francs", "10")]
        [InlineData("Anciens Francs", "Anciens Francs", "1000")]
        public void ChaquePaireDeMonnaiesConvertit(string origine, string conversion, string attendu)
        {
            // Both years are 2000, so only the currency ratio applies: 1000 Euros gives 6559.57
            // Francs, and Anciens Francs are 100 times Francs.
            Assert.EndsWith($"celui de {attendu} {conversion} en 2000.", Calculer("1000", origine, "2000", conversion, "2000"));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("douze")]
        public void SommeVideOuIlisibleCompteZero(string somme)
        {
            Assert.EndsWith("de 0 Euros en 2000 est donc le même que celui de 0 Euros en 2020.", Calculer(somme));
            // An empty or unreadable sum is expected to count as 0 and to be written back into the
            // entry as "0".
            Assert.Equal("0", page.FindByName<Entry>("MoneyToConvert").Text);
        }

        [Fact]
        public void PointLuCommeSeparateurDecimalDeLaCulture()
        {
            // Under fr-FR the point in "12.5" is still expected to read as 12.5, and the sum is
            // shown with the culture's comma.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            Assert.EndsWith("de 12,5 Euros en 2000 est donc le même que celui de 12,5 Euros en 2000.", Calculer("12.5", "Euros", "2000", "Euros", "2000"));
        }
    }
}
