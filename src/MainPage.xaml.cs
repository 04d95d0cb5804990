/*
 * Code-behind for a page that converts an amount of money between two years and between units,
 * using a year-keyed table of decimal values loaded once in the constructor. The constructor fills
 * the year pickers from the table's smallest to largest key and sets default selections in string
 * fields. The four picker handlers overwrite those fields. Calc_Clicked reads them, looks up both
 * years in the table, passes the amount through Calcul.CalculPrix and, when the units differ,
 * through a ConversionValeur method, then writes a sentence into Result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using calc_inflation_a.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calc_inflation_a
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        private List<string> moneyType;
        private List<string> years;
        private int maxYear;
        private int startYear;
        /// <summary>
        /// These four fields hold the current picker choices as strings; they keep their
        /// constructor defaults until the matching picker raises SelectedIndexChanged.
        /// </summary>
        string valYearStart;
        string valYearEnd;
        string typeMoneyEnd;
        string typeMoneyStart;
        /// <summary>
        /// Every key must parse as an int, because GetMinYear and GetMaxYear call int.Parse on each
        /// key.
        /// </summary>
        Dictionary<string, decimal> valeursInsee;

        public MainPage()
        {
            InitializeComponent();
            valeursInsee = GestionValeurs.ListeValeur();
            maxYear = GetMaxYear(valeursInsee);
            startYear = GetMinYear(valeursInsee);

            years = new List<string>();
            // Counts down so the newest year comes first and both bounds are included: keys "5",
            // "7" and "6" give "7", "6", "5".
            for (int i = maxYear; i > startYear - 1; i--)
            {
                years.Add(i.ToString());
            }
            YearStart.ItemsSource = years;
            YearEnd.ItemsSource = years;
            valYearEnd = maxYear.ToString();
            // The Calc_Clicked lookup needs this key in valeursInsee, or the indexer throws
            // KeyNotFoundException.
            valYearStart = "2000";
            typeMoneyEnd = "Euros";
            typeMoneyStart = "Euros";
            moneyType = GestionValeurs.GetConversionUnit();
            MoneyStart.ItemsSource = moneyType;

            MoneyEnd.ItemsSource = moneyType;
        }

        /// <summary>
        /// Scans every key; an empty dictionary returns int.MaxValue, which would leave the year
        /// loop in the constructor with no iterations.
        /// </summary>
        private int GetMinYear(Dictionary<string, decimal> dic)
        {
            int res = int.MaxValue;
            foreach (var item in dic)
            {
                if (int.Parse(item.Key) < res) res = int.Parse(item.Key);
            }
            return res;
        }

        private int GetMaxYear(Dictionary<string, decimal> dic)
        {
            int res = int.MinValue;
            foreach (var item in dic)
            {
                if (int.Parse(item.Key) > res) res = int.Parse(item.Key);
            }
            return res;
        }

        private void Calc_Clicked(object sender, EventArgs e)
        {
            decimal valToParse;
            string result = string.Empty;

            // Turns a typed dot into the culture's decimal separator, so "12.5" becomes "12,5"
            // under a comma culture and then parses; a null Text becomes empty first.
            MoneyToConvert.Text = (MoneyToConvert.Text ?? string.Empty).Replace('.', CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);

            // TryParse uses the current culture; any unparsable input is treated as zero and shown
            // as "0".
            if (!decimal.TryParse(MoneyToConvert.Text, out valToParse))
            {
                valToParse = 0;
                MoneyToConvert.Text = "0";
            }


            // Both selected years must be keys, or this throws KeyNotFoundException.
            decimal tauxStart = valeursInsee[valYearStart];
            decimal tauxEnd = valeursInsee[valYearEnd];

            // Each pair first runs CalculPrix and then converts units only when start and end
            // differ; a unit string matching no case leaves result empty. Math.Round uses banker's
            // rounding by default, so 2.345 gives 2.34.
            switch (typeMoneyStart)
            {
                case "Euros":
                    switch (typeMoneyEnd)
                    {
                        case "Euros":
                            result = Math.Round(Calcul.CalculPrix(valToParse, tauxStart, tauxEnd), 2).ToString();
                            break;
                        case "Francs":
                            result = Math.Round(ConversionValeur.EuroToNouveauFranc(Calcul.CalculPrix(valToParse, tauxStart, tauxEnd)), 2).ToString();
                            break;
                        case "Anciens Francs":
                            result = Math.Round(ConversionValeur.EuroToAncienFranc(Calcul.CalculPrix(valToParse, tauxStart, tauxEnd)), 2).ToString();
                            break;
                    }
                    break;
                case "Francs":
                    switch (typeMoneyEnd)
                    {
                        case "Euros":
                            result = Math.Round(ConversionValeur.NouveauFrancToEuro(Calcul.CalculPrix(valToParse, tauxStart, tauxEnd)), 2).ToString();
                            break;
                        case "Francs":
                            result = Math.Round(Calcul.CalculPrix(valToParse, tauxStart, tauxEnd),2).ToString();
                            break;
                        case "Anciens Francs":
                            result = Math.Round(ConversionValeur.NouveauFrancToAncienFranc(Calcul.CalculPrix(valToParse, tauxStart, tauxEnd)), 2).ToString();
                            break;
                    }
                    break;
                case "Anciens Francs":
                    switch (typeMoneyEnd)
                    {
                        case "Euros":
                            result = Math.Round(ConversionValeur.AncienFrancToEuro(Calcul.CalculPrix(valToParse, tauxStart, tauxEnd)), 2).ToString();
                            break;
                        case "Francs":
                            result = Math.Round(ConversionValeur.AncienFrancToNouveauFranc(Calcul.CalculPrix(valToParse, tauxStart, tauxEnd)), 2).ToString();
                            break;
                        case "Anciens Francs":
                            result = Math.Round(Calcul.CalculPrix(valToParse, tauxStart, tauxEnd), 2).ToString();
                            break;
                    }
                    break;



            }

            // Shows the possibly rewritten MoneyToConvert.Text, not valToParse, so "0" appears
            // after a failed parse.
            Result.Text = $"Résultat: Compte tenu de l'érosion monétaire due à l'inflation, le pouvoir d'achat de {MoneyToConvert.Text} {typeMoneyStart} en {valYearStart} est donc le même que celui de {result} {typeMoneyEnd} en {valYearEnd}.";
        }

        private void MoneyStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            // SelectedItem is one of the strings from GetConversionUnit, and only "Euros",
            // "Francs" and "Anciens Francs" are handled by the Calc_Clicked switch.
            typeMoneyStart = picker.SelectedItem.ToString();
        }

        private void YearStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            // The chosen year string is used as-is as a valeursInsee key in Calc_Clicked.
            valYearStart = picker.SelectedItem.ToString();
        }

        private void MoneyEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            typeMoneyEnd = picker.SelectedItem.ToString();
        }

        private void YearEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            valYearEnd = picker.SelectedItem.ToString();
        }
    }
}
