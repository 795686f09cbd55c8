/*
 * Static digit-string helpers for numbers held as uint cells of baseNumber decimal digits each.
 * SetCell fills cells from a string, and the other methods split off carries or count digits and
 * scale by powers of ten.
 */
using System;
internal class Helper {
    /// <summary>
    /// Integer parts (part true) fill cells from the right, least significant first. Fractional
    /// parts fill from the left, with the last short chunk right-padded. With baseNumber 3, integer
    /// "1234567" gives 567, 234, 1 and fractional "1234567" gives 123, 456, 700, both returning 3.
    /// result needs room for Length / baseNumber + 1 cells.
    /// </summary>
    public static int SetCell(string value, bool sign, int baseNumber, uint[] result, bool part)
    {
        if (!sign)
        {
            // The sign character is stripped only for the integer part of a negative number.
            if (part)
            {
                value = value.Remove(0, 1); //-100 - > 100
            }
        }

        if (value.Length <= baseNumber)
        {
            if (part)
            {
                result[0] = uint.Parse(value);
            }
            else
            {
                // A short fraction is right-padded: "5" with baseNumber 4 becomes 5000.
                result[0] = uint.Parse(value) * (uint)(Math.Pow(10, baseNumber - value.Length));
            }

            return 1;
        }
        int count = value.Length / baseNumber;
        var i = 0;
        for (i = 0; i < count; i++)
        {
            if (!part)
            {
                result[i] = uint.Parse(value.Substring(i * baseNumber, baseNumber));
            }
            else
            {
                result[i] = uint.Parse(value.Substring(value.Length - (i + 1) * baseNumber, baseNumber));
            }
        }
        var index = value.Length % baseNumber;
        if (index > 0 && !part)
        {
            result[count] = uint.Parse(value.Substring(value.Length - index, index)) * (uint)(Math.Pow(10, baseNumber - index));
            count++;
        }
        else if (index > 0)
        {
            if (part)
            {
                result[count] = uint.Parse(value.Substring(0, index));
                count++;
            }

        }

        return count;
    }
    /// <summary>
    /// Keeps the low baseNumber digits in value and returns the higher digits as the carry: 12345
    /// with baseNumber 3 leaves 345 and returns 12. A value that already fits returns 0 and is left
    /// unchanged.
    /// </summary>
    public static uint Transfer(ref uint value, int baseNumber)
    {
        string stringValue = value.ToString();
        if (stringValue.Length > baseNumber)
        {
            var carry = uint.Parse(stringValue.Substring(0, stringValue.Length - baseNumber));

            stringValue = stringValue.Remove(0, stringValue.Length - baseNumber);

            value = uint.Parse(stringValue);

            return carry;

        }
        return 0;

    }

    /// <summary>
    /// Returns only the zeros needed to left-pad value to baseNumber digits, not the padded number:
    /// 45 with baseNumber 4 gives "00".
    /// </summary>
    public static string AddZero(uint value, int baseNumber)
    {
        string stringValue = value.ToString();
        string tmp = string.Empty;
        if (stringValue.Length < baseNumber)
        {
            for (var i = 0; i < (baseNumber - stringValue.Length); i++)
            {
                tmp += "0";
            }
        }

        return tmp;

    }
    public static uint MoveRigth(uint value1, uint value2, int numberBase) {
        return MoveRigth(value1, numberBase) + MoveRigth(value2, numberBase);
    }
    /// <summary>
    /// Counts the nonzero decimal digits, plus one per missing digit when value is shorter than
    /// numberBase: 1020 with numberBase 6 gives 2 + 2 = 4.
    /// </summary>
    public static uint MoveRigth(uint value, int numberBase) {
        var stringValue = value.ToString();
        int numberDigitWithoutZero = 0;
        for (int i = 0; i < stringValue.Length; i++) {
            if (stringValue[i] != '0') {
                numberDigitWithoutZero++;
            }
        }
        if (stringValue.Length < numberBase) {
            numberDigitWithoutZero += numberBase - stringValue.Length;
        }
        return (uint)(numberDigitWithoutZero);

    }
    /// <summary>
    /// Returns 10 raised to the count of '0' digits, so 1020 gives 100.
    /// </summary>
    public static uint DescreaseZeroOneNumber(uint value, int numberBase) {
        var stringValue = value.ToString();
        int numberDigitZero = 0;


        for (int i = 0; i < stringValue.Length; i++) {
            if (stringValue[i] == '0') {
                numberDigitZero++;
            }
        }
        return (uint)Math.Pow(10, numberDigitZero);
    }
    /// <summary>
    /// Scales value by 10^(baseNumber - denom): 7 with baseNumber 4 and denom 1 gives 7000. If
    /// denom exceeds baseNumber, the power is below 1 and the cast yields 0.
    /// </summary>
    public static uint ReturnActualZero(uint value, int baseNumber, uint denom) {
        uint SecondDenom = (uint)Math.Pow(10, baseNumber - denom);

        return SecondDenom * value;
    }
    /// <summary>
    /// Splits only when value has more than baseNumber digits beyond value2's digit count. For
    /// example, value 1234567, value2 12 and baseNumber 3 return carry 12 and leave 34567.
    /// </summary>
    public static uint TransferMinus(ref uint value, uint value2, int baseNumber) {
        var firstString = value.ToString();
        var secondString = value2.ToString();
        if (firstString.Length - secondString.Length > baseNumber) {

            var carry = uint.Parse(firstString.Substring(0, firstString.Length - secondString.Length - baseNumber));

            firstString = firstString.Remove(0, firstString.Length - secondString.Length - baseNumber);

            value = uint.Parse(firstString);

            return carry;

        }
        return 0;
    }
}
