namespace BaselinkerHTTP.Baselinker.Types
{
    /// <summary>
    /// tax_rate is a whole percentage, e.g. 23 for 23%, so a rate like 5.5 cannot be expressed.
    /// </summary>
    public class UpdateProductPrice
    {
        /// <summary>
        /// Id produktu
        /// </summary>
        public long product_id { get; set; }

        /// <summary>
        /// Id wariantu (opcjonalnie, 0 dla produktu bez wariantów)
        /// </summary>
        public long variant_id { get; set; }

        /// <summary>
        /// Cena publicznie widoczna (netto) (eg. "201.8333" – liczba ze znakiem kropki “.” jako separatora)
        /// </summary>
        public decimal price_netto { get; set; }

        /// <summary>
        /// Stawka VAT w procentach (eg. “23”)
        /// </summary>
        public int tax_rate { get; set; }
    }
}
