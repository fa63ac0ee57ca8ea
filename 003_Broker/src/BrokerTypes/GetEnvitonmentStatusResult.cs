namespace Broker.BrokerTypes
{
    /// <summary>
    /// Wynik testu srodowiska
    ///     Czy ok? bool
    ///     status tekstowy
    ///     detale - jakies doplaty tekstowe
    /// </summary>
    public class GetEnvitonmentStatusResult
    {
        /// <summary>
        /// Overall environment test result. status and details hold text for display.
        /// </summary>
        public bool ok { get; set; }
        public string status { get; set; }
        public string details { get; set; }
    }
}
