/*
 * Converts amounts between euros, new francs and old francs, routing old-franc conversions through
 * new francs and the single fixed euro rate.
 */
namespace calc_inflation_a.Model
{
    class ConversionValeur
    {
        /// <summary>
        /// Number of new francs per euro: divided out when going to euros, multiplied in when
        /// coming from them.
        /// </summary>
        private static decimal _TauxEuro = 6.55957m;
        public static decimal NouveauFrancToEuro(decimal valeur)
        {
            return valeur / _TauxEuro;
        }
        public static decimal NouveauFrancToAncienFranc(decimal valeur)
        {
            return valeur * 100;
        }
        public static decimal AncienFrancToEuro(decimal valeur)
        {
            // For example, 655.957 old francs become 6.55957 new francs, then 1 euro.
            return NouveauFrancToEuro(valeur / 100);
        }
        public static decimal AncienFrancToNouveauFranc(decimal valeur)
        {
            return valeur / 100;
        }
        public static decimal EuroToNouveauFranc(decimal valeur)
        {
            return valeur * _TauxEuro;
        }
        public static decimal EuroToAncienFranc(decimal valeur)
        {
            return  EuroToNouveauFranc(valeur) * 100;
        }
    }
}
