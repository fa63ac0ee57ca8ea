using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;
using System.Media;
using System.Linq.Expressions;
using System.Globalization;

public static class DecimalExtensions
{
    public static decimal Normalize(this decimal value)
    {
        // Dividing by 1 written with 28 fractional zeros makes the decimal drop its trailing
        // zeros, so 1.500m comes back as 1.5m with the same numeric value.
        return value / 1.0000000000000000000000000000m;
    }

    // Zaokrąglanie z domyślną precyzją (np. 2 miejsca po przecinku)
    public static decimal Round(this decimal value, int precision = 2)
    {
        // Math.Round on decimal uses banker's rounding by default, so 2.345m with precision 2
        // gives 2.34, not 2.35.
        return Math.Round(value, precision);
    }

    public static bool TryConvertToDecimal(this string input, out decimal result)
    {
        // Najpierw sprawdzamy, czy string jest pusty lub null
        if (string.IsNullOrWhiteSpace(input))
        {
            result = 0;
            return false;
        }

        // Sprawdzamy, czy string zawiera kropkę (najprostszy test)
        if (input.Contains('.') && decimal.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
        {
            return true;
        }

        // Sprawdzamy, czy string zawiera przecinek (możliwy format dla niektórych kultur)
        CultureInfo plCulture = new CultureInfo("pl-PL");
        // A comma-only amount such as "12,50" is read with Polish formatting, where the comma is
        // the decimal mark, giving 12.50.
        if (input.Contains(',') && decimal.TryParse(input, NumberStyles.Float, plCulture, out result))
        {
            return true;
        }

        // Jeśli nie udało się sparsować, używamy domyślnej kultury
        if (decimal.TryParse(input, NumberStyles.Number, CultureInfo.CurrentCulture, out result))
        {
            return true;
        }
        // Every failure path resets result to zero before returning false.
        result = 0;
        return false;
     }
}
