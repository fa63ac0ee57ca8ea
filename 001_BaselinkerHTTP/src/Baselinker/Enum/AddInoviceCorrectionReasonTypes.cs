using System;

namespace BaselinkerHTTP.Baselinker.Enum
{
    /// <summary>
    /// Values are explicit so the number sent never depends on member order; there is no 0 member,
    /// so an unset value matches no reason.
    /// </summary>
    enum AddInoviceCorrectionReasonTypes
    {
        PrepaymentsReturn = 1,              // Zwrot przedpłaty
        CompulsoryDiscounts = 2,            // Rabaty obligatoryjne
        PriceIncreaseAfterInvoicing = 3,    // Podwyzszenie ceny po fakturowaniu
        RefundBuyerUndueAmount = 4,         // Zwrot sprzedawcy nienaleznego mu wynagrodzenia
        ReturnGoods = 5,                    // Zwrot towaru
        MistakesPriceRateTaxAmount = 6,     // Pomyłki w cenie, stawce, kwocie podatku
        CorrectingBuyerAddress = 7,         // Korekta adresu nabywcy
        WithdrawalFromContract = 8,         // Odstąpienie od umowy
        OtherReason = 9                     // Inna/inne
    }
}
