// Does what the Xamarin.Forms platform (Android, iOS) does for calc-inflation, and no more: it creates App, takes its
// MainPage and acts there as a user. Usage: SUM [CURRENCY YEAR [CURRENCY YEAR]]; an argument left out or empty
// leaves its control untouched. It types SUM, selects the others in their pickers, presses Calculer and prints Result.
using System;
using System.Linq;
using calc_inflation_a;
using Xamarin.Forms;

var page = new App().MainPage;
if (args.Length > 0 && args[0] != "")
{
    page.FindByName<Entry>("MoneyToConvert").Text = args[0];
}
string[] pickers = { "MoneyStart", "YearStart", "MoneyEnd", "YearEnd" };
// args[0] is the sum, so args[i + 1] goes to pickers[i]; arguments past the fourth picker are
// ignored.
for (int i = 0; i < pickers.Length && i + 1 < args.Length; i++)
{
    if (args[i + 1] == "") continue;
    var picker = page.FindByName<Picker>(pickers[i]);
    int index = picker.ItemsSource.IndexOf(args[i + 1]);
    // IndexOf gives -1 for a value not in the list; the program exits with 1 before Calculer is
    // pressed.
    if (index < 0)
    {
        Console.Error.WriteLine($"{pickers[i]}: \"{args[i + 1]}\" n'est pas dans la liste: {string.Join(", ", picker.ItemsSource.Cast<object>())}");
        return 1;
    }
    picker.SelectedIndex = index;
}
page.FindByName<Button>("Calc").SendClicked();
Console.WriteLine(page.FindByName<Label>("Result").Text);
return 0;
