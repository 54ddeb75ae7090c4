/*
 * Small integer and floating-point helpers for range tests, clamping, and swapping two values in
 * place.
 */
using System.Windows.Forms;
using Microsoft.Win32;

static class NumericHelper
{
    /// <summary>
    /// min is always inclusive, and maxInclusive governs only max; with min 0 and max 10, the
    /// number 10 passes only when maxInclusive is true.
    /// </summary>
    public static bool IsInRange(int number, int min, int max, bool maxInclusive)
    {
        if (maxInclusive)
            return number >= min && number <= max;
        else
            return number >= min && number < max;
    }

    public static bool IsInRange(float number, float min, float max, bool maxInclusive)
    {
        if (maxInclusive)
            return number >= min && number <= max;
        else
            return number >= min && number < max;
    }

    public static void Clamp(ref int value, int min, int max)
    {
        // If min exceeds max, max wins: a value of 4 with min 5 and max 3 becomes 5, then 3.
        if (value < min) value = min;
        if (value > max) value = max;
    }

    public static void Clamp(ref float value, float min, float max)
    {
        if (value < min) value = min;
        if (value > max) value = max;
    }

    public static void Clamp(ref double value, double min, double max)
    {
        if (value < min) value = min;
        if (value > max) value = max;
    }

    public static void Swap(ref int numberA, ref int numberB)
    {
        int swap = numberA;
        numberA = numberB;
        numberB = swap;
    }
}
