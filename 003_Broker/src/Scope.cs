namespace Broker
{
    /// <summary>
    /// Obszary (kategorie) funkcjonalności schowka
    /// </summary>
    public enum Scope
    {
        /// <summary>
        /// Zamówienia
        /// </summary>
        Zamowienia = 0,
        /// <summary>
        /// Aktualizacja statusów zamówień w sklepie WWW
        /// </summary>
        AktualizacjaZwrotna = 1,
        /// <summary>
        /// Towary (Eksport do sklepu)
        /// </summary>
        Towary_EksportDoSklepu = 2,
        /// <summary>
        /// Towary (Import do ERP)
        /// </summary>
        Towary_ImportDoERP = 4,
        /// <summary>
        /// Towary (Aktualizacja w sklepie)
        /// </summary>
        Towary_AktualizacjaWSklepie = 8,
        /// <summary>
        /// Towary (Aktualizacja w ERP)
        /// </summary>
        Towary_AktualizacjaWERP = 16,
        /// <summary>
        /// AktualizacjaZwrotna_PDF
        /// </summary>
        AktualizacjaZwrotna_PDF = 32,
        /// <summary>
        /// Eksport kontrahentow
        /// </summary>
        EksportKontrahentow = 64,
        /// <summary>
        /// Anulowanie zamówień
        /// </summary>
        AnulowanieZamowien = 128,
        /// <summary>
        /// Ceny promocyjne
        /// </summary>
        Ceny_Promocyjne = 256,
        /// <summary>
        /// Wyświetlanie podglądu towaru
        /// </summary>
        Towary_PokazTowar = 512,
        /// <summary>
        /// Wyświetlanie podglądu zamówienia
        /// </summary>
        Zamowienia_PokazZamowienie = 1024,
        /// <summary>
        /// Opcja mapowania cenników z ERP na cenniki w sklepie. 
        /// </summary>
        MapowanieCennikow = 2048,
        /// <summary>
        /// Ustawienia kontekstowe produktu lub pozycji zamówienia
        /// </summary>
        ContextSettings = 4096,
        /// <summary>
        /// Flaga dotyczy możliwości obsługi zewnętrznego systemu ID_System_ERP
        /// </summary>
        OrderUpload = 8192,
        /// <summary>
        /// Opcje aktualizacji daty płatności
        /// </summary>
        DataPlatnosci = 16384,
        /// <summary>
        /// Faktury detaliczne
        /// </summary>
        FakturyDetaliczne = 32768,
        /// <summary>
        /// Pobieranie zamówień do pliku XML, JSON
        /// </summary>
        Zamowienia_DoPliku = 65536,
        /// <summary>
        /// Towary (Mapowanie cenników). Jeśli broker posiada tę flagę, to ustawienia mapowania cenników - GUI ustawiane za pomocą klawisza "Ceny" - parametr PriceLevels - są wczytywane z parametrów SettingsProvider.GetServerSettings
        /// </summary>
        Towary_MapowanieCennikow = 131072,
        /// <summary>
        /// Multistore - w bazie występują zamówienia z wielu różnych sklepów
        /// </summary>
        Multistore = 262144,
        /// <summary>
        /// Obsługa zwrotów
        /// </summary>
        Zwroty = 524288,
        /// <summary>
        /// Aktualizacja zwroty - możliwość przesłania pliku PDF do sklepu, z którego zostały zaimportowane.
        /// </summary>
        ZwrotyPrzeslaniePdfDoSklepu = 1048576
    }

    /// <summary>
    /// Typ magazynu dla znaku koloru zamówienia.
    /// </summary>
    public enum OrderMarkerStorage
    {
        /// <summary>
        /// Wewnętrzny - OrderObjectName
        /// </summary>
        Internal = 0,
        /// <summary>
        /// Zewnętrzny - sklep internetowy
        /// </summary>
        External = 1
    }
}
