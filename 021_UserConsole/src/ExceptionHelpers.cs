/*
 * Turns exceptions into readable text for logs and for display. Both formatters walk the
 * InnerException chain recursively and look up each level's HResult in the shared static
 * SubiektErrors table. When a code is in the table, its stored message is added after the
 * exception's own message. GetExceptionDetails builds one line per chain, with inner exceptions
 * nested in square brackets. GetExceptionFormattedDetails gives each level its own indented line
 * instead. IsExceptionOfType searches the same chain for an exact type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class ExceptionHelpers
{
    /// <summary>
    /// Maps HRESULT codes, read as unsigned 32-bit values, to message text. The table is read-only
    /// in practice and filled once when the type is first used. A key repeated in this initializer
    /// would make that static initialization throw, and every method here would then fail.
    /// </summary>
    private static Dictionary<uint, string> SubiektErrors = new Dictionary<uint, string>
{
{0x840C1011,"B艂膮d wyst膮pi艂 podczas komunikacji z serwerem. Sprawd藕 poprawno艣膰 ustawie艅 systemu."},
{0x840C1017,"B艂膮d wyst膮pi艂 podczas wykonywania tego polecenia. Sprawd藕 poprawno艣膰 ustawie艅  systemu."},
{0x820C100B,"Nieznany b艂膮d."},
{0x820C1007,"Nieznany klient."},
{0x820C1008,"Metoda nie jest gotowa do wywo艂ania."},
{0x820C1009,"Metoda nie jest gotowa do wywo艂ania."},
{0x820C100A,"Metoda nie jest gotowa do wywo艂ania."},
{0x820C1029,"Dane s膮 nieprawid艂owe."},
{0x820C1033,"Obiekt jest pusty."},
{0x020C1004,"Nie wykonano polecenia."},
{0x020C1006,"Wyst膮pi艂 je艣li b艂膮d podczas zapisywania."},
{0x020C1012,"Cz臋艣ciowy b艂膮d po艂膮czenia z serwerem."},
{0x020C1015,"Elementy nie spe艂niaj膮 z艂o偶onego warunku."},
{0x020C1027,"Zmiana wymaga ponownego uruchomienia systemu."},
{0x020C102A,"B艂膮d otwarcia pliku."},
{0x020C102F,"Przerwanie wykonywania polecenia."},
{0x020C1032,"Podana 艣cie偶ka nie jest folderem."},
{0x020C103E,"Je偶eli b艂膮d si臋 powtarza, skontaktuj si臋 z  serwisem."},
{0x820C1005,"Plik nie istnieje."},
{0x820C1010,"B艂膮d komunikacji z serwerem."},
{0x820C1011,"B艂膮d komunikacji z serwerem."},
{0x820C1012,"Wymagana jest aktualizacja systemu."},
{0x820C1014,"Niezgodna wersja z serwerem."},
{0x820C101E,"Przekroczony limit czasu dla operacji."},
{0x820C1020,"Nie ustawiono formatki."},
{0x820C102C,"Nie wykonano polecenia."},
{0x820C102D,"Wyst膮pi艂 b艂膮d."},
{0x800C1008,"Biblioteka jest nieprawid艂owa."},
{0x800C1009,"Metoda nie jest gotowa do wywo艂ania."},
{0x840C1006,"B艂膮d podczas zapisu danych."},
{0x400C100E,"Metoda nie jest zaimplementowana."},
{0x800C1007,"Nieznany klient."},
{0x800C100A,"Metoda nie jest gotowa do wywo艂ania."},
{0x800C100B,"Nieznany b艂膮d wewn臋trzny biblioteki."},
{0x800C1011,"Po艂膮czenie nie zosta艂o nawi膮zane."},
{0x800C1012,"Wymagana aktualizacja atrybut贸w obiektu."},
{0x800C1013,"Niezgodna wersja biblioteki."},
{0x800C1014,"Niezgodna wersja magazynu danych."},
{0x800C1015,"Elementy nie spe艂niaj膮 z艂o偶onego warunku."},
{0x800C1016,"Brak podanego obiektu."},
{0x800C1017,"Brak uprawnie艅."},
{0x800C1018,"Obiekt nie jest w trybie zapisu danych."},
{0x800C1019,"Rodzaj zapisywanej ksi膮偶ki nie jest podany."},
{0x800C101A,"Zaimportuj plik z bazy danych."},
{0x800C101B,"Zaimportuj obs艂ug臋 USB."},
{0x800C101C,"Brak aktualnej wersji pliku z informacjami"},
{0x800C101D,"Nie znaleziono konfiguracji pracownika。"},
{0x800C101E,"Przekroczony limit czasu dla operacji.  Sprawd藕 po艂膮czenia z serwerem oraz czy jest uruchomiony."},
{0x800C1020,"Nie ustawiono formatki."},
{0x800C1021,"Nie wykonano polecenia."},
{0x800C1022,"Nie ustawiono parametr贸w."},
{0x800C1023,"Nie zapisano wprowadzonych zmian."},
{0x800C1024,"Wymagane sprawdzenie kodu kreskowego."},
{0x800C1025,"Wymagany wyb贸r dodatkowych atrybut贸w."},
{0x800C1029,"Dane s膮 nieprawid艂owe."},
{0x800C102A,"Nieudana pr贸ba zapisu do pliku."},
{0x800C102B,"Utworzenie pliku wymaga dodatkowego potwierdzenia."},
{0x800C102C,"B艂膮d w czasie wykonywania operacji"},
{0x800C102D,"Brak dost臋pnych rejestr贸w."},
{0x800C102E,"Wymagany 艂膮czny limit aktywno艣ci rejestrator贸w Video Stream."},
{0x800C102F,"Przerwana operacja."},
{0x800C1030,"Problem z po艂膮czeniem z kamer膮. Spr贸buj ponownie."},
{0x800C1031,"Niezdefiniowany obiekt  Video Streamu."},
{0x800C1032,"Podana 艣cie偶ka nie jest folderem."},
{0x800C1033,"Obiekt jest pusty."},
{0x800C1034,"Podano nieprawid艂owy rodzaj katalogu."},
{0x800C1035,"Nazwa katalogu wykracza poza dozwolon膮 d艂ugo艣膰."},
{0x800C1036,"Wymagany rodzaj 艂膮czy z bliskimi"},
{0x800C1037,"Pe艂na charakterystyka klienta jest obowi膮zkowa"},
{0x800C1038,"Nie mo偶e by膰 wi臋cej ni偶 jedno konto osobiste"},
{0x800C1039,"Nazwa musi by膰 ostatnim s艂owem"},
{0x800C103B,"Nie wybrano 偶adnej jednostki"},
{0x800C103E,"Je偶eli b艂膮d si臋 powtarza, skontaktuj si臋 z dostawc膮 oprogramowania."},
{0x800C103F,"Po usungni臋ciu certyfikatu program zostanie wy艂膮czony! Kontynuowa膰?"},
{0x800C1040,"Program nie obs艂uguje gry Lotto. Dost臋pne wy艂膮cznie Lotto Wypelnij Field."},
{0x800C1041,"Natrafiono na zapis zawieraj膮cy w polu Tag (bez ko艅caj膮cego znaku ';') wi臋cej ni偶 trzy ci膮gi znak贸w.\r\nCzy kontynuowa膰?"},
{0x800CFFFF,"Nieznany b艂膮d."},
{0x820C101F,"Nie istnieje obiekt o podanym identyfikatorze (Id)."},
{0x820C102A,"B艂膮d operacji zapisu danych w pliku. Sprawd藕, czy jest on w innej, w艂膮czonej aplikacji."},
{0x820C102E,"Wyst膮pi艂 b艂膮d odczytu danych z pliku."},
{0xC40C1003,"Obiekt jest pusty."},
{0x840C100A,"Funkcja niedost臋pna w obecnej wersji systemu.Sprawd藕 zgodno艣膰 wersji oprogramowania z decyzja Rady Ministr贸w dot.obowi膮zku"},
{0x840C1018,"Nie mo偶na pobra膰 z bazy numeru dokumentu, nale偶y ustali膰 nowy numer"},
{0x840C1021,"Brak wybranego dokumentu."},
{0x840C1023,"Przekroczony limit dato wymaganych pozycji lub procentowych poziom贸w cenowych. Zmie艅 warto艣膰 poziomu cenowego."},
{0x840C1024,"Ze wzgl臋du na niezdefiniowane limity nie mo偶na we艅膮膰."},
{0x840C1025,"Przekroczono niezdefiniowany limit nale偶no艣ci public."},
{0x840C1028,"Aktualna data operacji jest sprzed daty wystawienia operacj na z magazynu od kt贸rego chcesz go powi膮za膰."},
{0x840C1032,"Data dost臋pno艣ci nie mo偶e poprzedza膰 daty wystawienia dokumentu. Wcze艣niejszy dokument, z kt贸rym wi膮za ten dokument, jeszcze nie istnieje."},
{0x840C102C,"Niewystarczaj膮ca ilo艣膰 materia艂u w wyniku Wydania MM lub RO, przy zerowej ilo艣ci we藕melkowania."},
{0x840C102D,"W pozycji nie zosta艂 ustalony wymagany przez definicj臋 dokumentu kontrahent."},
{0x840C1034,"U偶ytkownikowi nie przypisano 偶adnej roli lub przyznane mu role nie zezwalaj膮 na dokonanie tej operacji."},
{0x840C1043,"Brak wymaganego numeru skojarzonego"},
{0xC40CBC12,"Funkcja niedost臋pna w obecnej wersji systemu.Sprawd藕 zgodno艣膰 wersji oprogramowania z decyzja Rady Ministr贸w dot.obowi膮zku"},
{0xC40C1044,"Uprawnienia do pracy na status przypisanego numeru licencji s膮 zablokowane"},
{0xC40C1074,"Warto艣膰 'U偶ytkownik domy艣lny' wymagana do wykonania operacji"},
{0xC40C1102,"Pr贸bujesz zapisa膰 obiekt bez wymaganej w licencji grupy. Skontaktuj si臋 z dostawc膮 oprogramowania. U偶yj: ?EKA"},
{0xC40C1105,"Aktualnie nie zainicjowano; przywr贸膰 przekazanie uprawnie艅 np. od innego u偶ytkownika. U偶yj: ?EKA"},
{0xC40C1108,"Przekroczono limit stanowisk kasowych w licencji"},
{0xC40C1109,"Taka definicja systemowa (u偶ytkownika/operatora/licencji stanowiska kasowego) ju偶 istnieje. U偶yj: ?EKA"},
{0xC40C1112,"Aktualna u偶ytkownik nie ma uprawnie艅 do pobrania dokumentu o numerze"},
{0x840C1117,"WYMAGALNE OKRE艢LENIE PARTII."},
{0x840C1126,"Uwaga: aktualnie edytowane opcje u偶ytkownika s膮 niezgodne z licencj膮. Nadmiarowe zaznaczenia zostan膮 wykasowane."},
{0x840C1127,"Uwaga: przekroczono maksymaln膮 ilo艣膰 u偶ytkownik贸w na stanowisku kasowym okre艣lon膮 przez opcje licencji. Nadmiarowy u偶ytkownikzostanie wykasowany."},
{0x840C1128,"Uwaga: nast膮pi (dokszta艂cenie, likwidacja narzutu TransAkcyzy, ...), nale偶y zagwarantowa膰 operacyjn膮 mo偶liwo艣膰 przekszta艂cenia we wszystkich magazynach z u偶yciem utrzymywanego 艣redniego kosztu ewidencyjnego."},
{0x840C1129,"Uwaga: uprawnienia em/przypis艂adowcy nie oznaczaj膮 dlaufu."},
{0x840C113D,"Uwaga: nast膮pi komutacja dokszta艂cania ostatniej zaufu pozycji. Po wszyskich dokumentach zostan膮 wygeneruj膮 nowe indeksy; przed wykonaniem powiadom innych pracownik贸w o co najmniej 2 obowi膮zku, wszyscy b膮dz dziewi膮ci pracownicy powinni uzupe艂ni膰 do komutacji."},
{0xC40CF0E6,"Zapis偶ania s膮 przypisane nastepuj膮ce pliki, metoda ta aktualnie nie dost臋pna pr贸buj ponownie. U偶yj ?EKA"},
}
;
    #region szczeg贸艂y wyj膮tk贸w
    public static string GetExceptionDetails(this Exception e, bool fullStack = false)
    {
        // The default header has the form "[Type] Message". COMException replaces it with a header
        // that also carries the HResult.
        var ret = new StringBuilder(string.Format("[{0}] {1}", e.GetType(), e.Message));
        if (e is System.Runtime.InteropServices.COMException)
        {
            // {1:X} prints a negative HResult as its 32-bit two's-complement hex, so -2146233088
            // is shown as 80131500 and gets a "0x" prefix here.
            ret = new StringBuilder(string.Format("[{0} 0x{1:X}] {2}", e.GetType(), ((System.Runtime.InteropServices.COMException)e).HResult, e.Message));
        }
        // The unchecked cast keeps the bit pattern, so an HResult whose int value is negative
        // still matches its 0x8... or 0xC... key in the table.
        var hr = (uint)e.HResult;
        if (SubiektErrors.ContainsKey(hr))
        {
            ret.Append(" - " + SubiektErrors[hr]);
        }
        if (e.InnerException != null)
        {
            // The inner exception is formatted with fullStack left false, so only the outermost
            // exception ever gets a stack trace. The inner text sits before this level's stack
            // trace and query.
            ret.Append(" [" + GetExceptionDetails(e.InnerException) + "]");
        }
        if (fullStack)
        {
            // If StackTrace is null, only a line break is appended, and the final Trim removes it
            // when nothing follows.
            ret.Append("\r\n" + e.StackTrace);
        }
        // Matched by simple type name only, so a type with this name in any namespace is treated
        // the same way. The Query property is then read through reflection.
        if (e.GetType().Name == "SqlQueryException")
        {
            try
            {
                // Only a public instance property named Query is used. If none exists, pq is null
                // and nothing is appended.
                var pq = e.GetType().GetProperty("Query", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                if (pq != null && pq.CanRead)
                {
                    object q = pq.GetValue(e);
                    if (q != null)
                    {
                        ret.Append("\r\nQuery: '" + q + "'");
                    }
                }
            }
            catch
            {
            }
        }
        // Trim strips leading and trailing whitespace, including a trailing line break left by a
        // missing stack trace.
        return ret.ToString().Trim();
    }

    /// <summary>
    /// Returns one line per level of the chain. pad is the nesting depth and sets the indentation;
    /// callers normally leave it at 0.
    /// </summary>
    public static string GetExceptionFormattedDetails(this Exception e, bool skip_message = false, int pad = 0)
    {
        // With skip_message, this level contributes only the optional HResult text and table
        // message.
        string msg1 = skip_message ? "" : (e.Message ?? "").Trim();
        string msg = msg1;
        if (e is System.Runtime.InteropServices.COMException)
        {
            // Unlike GetExceptionDetails, the hex code is shown in parentheses without a "0x"
            // prefix.
            msg = string.Format("{0} ({1:X})", msg1, ((System.Runtime.InteropServices.COMException)e).HResult);
        }
        var hr = (uint)e.HResult;
        if (SubiektErrors.ContainsKey(hr))
        {
            msg += " - " + SubiektErrors[hr];
        }
        if (e.InnerException != null)
        {
            // The inner message is skipped when the outer message already contains it, so wrapped
            // exceptions that copy their inner text don't repeat it. pad is raised for the
            // recursive call and restored on the next line, so this level's own indentation uses
            // the caller's depth.
            msg += "\r\n" + GetExceptionFormattedDetails(e.InnerException, e.Message.Contains(e.InnerException.Message), ++pad);
            --pad;
        }
        if (pad > 0)
        {
            // Empty lines are dropped and each remaining line gets two spaces per level. The inner
            // text was already indented by its own call, so indentation adds up. At depth 0 a line
            // gets 0 spaces, at depth 1 it gets 2, at depth 2 it gets 4+2=6, and at depth 3 it
            // gets 6+4+2=12.
            msg = string.Join("\r\n", msg.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(d =>
            {
                for (int i = 0; i < pad; i++) d = "  " + d;
                return d;
            }));
        }
        return msg;
    }

    /// <summary>
    /// Checks the exception and then each InnerException in turn, returning true at the first
    /// match.
    /// </summary>
    public static bool IsExceptionOfType(this Exception e, Type t)
    {
        // Only an exact type match counts; a subclass of t does not match.
        if (e.GetType() == t)
        {
            return true;
        }
        else if (e.InnerException != null)
        {
            // Recursion ends when a level has no InnerException, so the depth equals the length of
            // the chain.
            return IsExceptionOfType(e.InnerException, t);
        }
        else
        {
            return false;
        }
    }
    #endregion
}
