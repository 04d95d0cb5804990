/*
 * Scales a sum by the ratio of final to starting rate: 100 at rates 50 then 75 gives 150.
 */
namespace calc_inflation_a.Model
{
    class Calcul
    {
        public static decimal CalculPrix(decimal SommeDepart, decimal TauxDepart, decimal TauxFinal)
        {
            return (SommeDepart * (TauxFinal / TauxDepart));
        }
    }
}
