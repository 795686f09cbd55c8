/*
 * Represents signed decimal numbers of fixed capacity as two arrays of base-10^4 cells, one for
 * the integer part and one for the fraction part, and does formatting, comparison, rounding and
 * the four arithmetic operations on them. Constructors turn decimal, float, double, int and string
 * input into text, split it at the decimal separator and hand both halves to Helper.SetCell. The
 * operators route to Addition, Substract, Multiply and LongDivision, which work cell by cell with
 * carries and borrows and build their results through the five-argument constructor. Addition and
 * Substract call each other so that sign handling is moved onto magnitudes, and LongDivision
 * scales both operands to integers before dividing. Several methods write into cell arrays in
 * place, so inputs are copied with _remember wherever they would otherwise change, while Abs and
 * the copy constructor share the arrays of their source.
 */
using System;

public class BigNumber
{
    /// <summary>
    /// Decimal digits held in one cell, so every cell spans 0 to 9999 and Math.Pow(10, _base) is
    /// the cell radix used for borrows and scaling; it is also the default of _round.
    /// </summary>
    private const Int32 _base = 4;
    /// <summary>
    /// Cell capacity of each array: 40 cells allow at most 160 integer digits and 160 fraction
    /// digits, and every result array is allocated at this size.
    /// </summary>
    private const Int32 maxSizeNumber = 40;

    /// <summary>
    /// Integer cells in little-endian order, since ToString prints from the highest used cell down
    /// to cell 0: [6789, 2345, 1] reads as 123456789.
    /// </summary>
    private UInt32[] _integerPart;

    /// <summary>
    /// Fraction cells run the other way: cell 0 holds the first four digits after the point and
    /// each later cell the next four, so ToString reads [5000] as 0.5.
    /// </summary>
    private UInt32[] _fractionPart;

    /// <summary>
    /// True for zero and positive values, false for negative ones; Compare decides on this flag
    /// before any digit, so a zero whose flag is false ranks below Zero.
    /// </summary>
    private bool _sign;

    /// <summary>
    /// Integer cells in use, at least 1 even for zero. Compare ranks values by this count before
    /// looking at digits, so a leading zero cell counted here would make the number compare as
    /// larger.
    /// </summary>
    private Int32 _currentCountIntegerCell;

    /// <summary>
    /// Fraction cells in use. Compare and Addition read cells up to the larger of two counts, so
    /// cells past this count have to hold zero. Truncate stores 0 here.
    /// </summary>
    private Int32 _currentCountFractionCell;
    //инициализация вспомогательных констант
    private static BigNumber _one = new BigNumber(1);
    private static BigNumber _zero = new BigNumber(0);
    private static BigNumber _ten = new BigNumber(10);

    /// <summary>
    /// Static flag shared by Substract and _borrow: Substract sets it before a fractional borrow,
    /// _borrow clears it once a fraction cell gives up a unit, and if it is still set the unit is
    /// taken from integer cell 0.
    /// </summary>
    private static bool _borrowFromInteger = true;

    /// <summary>
    /// Written by Addition with the integer cell count whenever the sum carries into a new highest
    /// cell.
    /// </summary>
    public static String debug;

    /// <summary>
    /// Digits of the last fraction cell that ToString prints. At _base the whole cell is printed
    /// and trailing zeros are trimmed; Round stores 0 to _base here so its digit count shows, as in
    /// 1.50.
    /// </summary>
    public Int32 _round = _base;
    #region Constructors
    //конструктор по-умолчанию
    public BigNumber()
    {
        // Zero is one integer cell and one fraction cell, both 0, with the sign flag true; the
        // decimal, float, double and int constructors build the same layout for a zero argument.
        _sign = true;
        _integerPart = new UInt32[maxSizeNumber];
        _integerPart[0] = 0;
        _currentCountIntegerCell = 1;
        _fractionPart = new UInt32[maxSizeNumber];
        _fractionPart[0] = 0;
        _currentCountFractionCell = 1;
    }

    //конструктор для типа decimal
    public BigNumber(Decimal value)
    {
        //нулевое значение
        if (value == 0)
        {
            _sign = true;
            _integerPart = new UInt32[maxSizeNumber];
            _integerPart[0] = 0;
            _currentCountIntegerCell = 1;
            _fractionPart = new UInt32[maxSizeNumber];
            _fractionPart[0] = 0;
            _currentCountFractionCell = 1;

        }

        //положительное значение
        else if (value > 0)
        {
            // The sign is set before _constructor runs because Helper.SetCell receives _sign
            // together with the text.
            _sign = true;
            //разделение числа на целую и дробную часть
            String[] splitValue = value.ToString().Split(',');
            // Decimal.ToString follows the current culture, so ',' is tried first and, when it
            // does not give exactly two pieces, '.' is used; a whole number gives one piece and
            // _constructor then stores a single zero fraction cell.
            if (splitValue.Length != 2)
            {
                splitValue = value.ToString().Split('.');
            }

            _constructor(splitValue);

        }

        //отрицательное значение
        else
        {
            // The text still starts with '-' here; it goes to Helper.SetCell together with the
            // false flag.
            _sign = false;
            //разделение числа на целую и дробную часть
            String[] splitValue = value.ToString().Split(',');
            if (splitValue.Length != 2)
            {
                splitValue = value.ToString().Split('.');
            }

            _constructor(splitValue);
        }
    }

    //конструктор для типа float
    public BigNumber(float value)
    {
        //нулевое значение
        if (value == 0f)
        {
            _sign = true;
            _integerPart = new UInt32[maxSizeNumber];
            _integerPart[0] = 0;
            _currentCountIntegerCell = 1;
            _fractionPart = new UInt32[maxSizeNumber];
            _fractionPart[0] = 0;
            _currentCountFractionCell = 1;
        }

        //положительное значение
        else if (value > 0f)
        {
            // The float is formatted through _fixedNotation, so the split never sees exponent
            // notation such as 1E-05.
            _sign = true;
            //разделение числа на целую и дробную часть
            String[] splitValue = _fixedNotation(value).Split(',');
            if (splitValue.Length != 2)
            {
                splitValue = _fixedNotation(value).Split('.');
            }

            _constructor(splitValue);
        }

        //отрицательное значение
        else
        {
            _sign = false;
            //разделение числа на целую и дробную часть
            String[] splitValue = _fixedNotation(value).Split(',');
            if (splitValue.Length != 2)
            {
                splitValue = _fixedNotation(value).Split('.');
            }

            _constructor(splitValue);
        }
    }

    //конструктор для типа double
    public BigNumber(double value)
    {
        //нулевое значение
        if (value == 0d)
        {
            _sign = true;
            _integerPart = new UInt32[maxSizeNumber];
            _integerPart[0] = 0;
            _currentCountIntegerCell = 1;
            _fractionPart = new UInt32[maxSizeNumber];
            _fractionPart[0] = 0;
            _currentCountFractionCell = 1;
        }

        //положительное значение
        else if (value > 0d)
        {
            // Same path as the float constructor; whatever exponent notation the double's general
            // format produces is expanded by _fixedNotation first.
            _sign = true;
            //разделение числа на целую и дробную часть
            String[] splitValue = _fixedNotation(value).Split(',');
            if (splitValue.Length != 2)
            {
                splitValue = _fixedNotation(value).Split('.');
            }

            _constructor(splitValue);
        }

        //отрицательное значение
        else
        {
            _sign = false;
            //разделение числа на целую и дробную часть
            String[] splitValue = _fixedNotation(value).Split(',');
            if (splitValue.Length != 2)
            {
                splitValue = _fixedNotation(value).Split('.');
            }

            _constructor(splitValue);
        }
    }

    //конструктор для типа int
    public BigNumber(int value)
    {
        //нулевое значение
        if (value == 0)
        {
            _sign = true;
            _integerPart = new UInt32[maxSizeNumber];
            _integerPart[0] = 0;
            _currentCountIntegerCell = 1;
            _fractionPart = new UInt32[maxSizeNumber];
            _fractionPart[0] = 0;
            _currentCountFractionCell = 1;
        }

        //положительное значение
        else if (value > 0)
        {
            _sign = true;
            //разделение числа на целую и дробную часть
            String[] splitValue = value.ToString().Split(',');
            // An int's text holds no separator, so this split yields one piece and _constructor
            // stores a zero fraction; the ',' split above is overwritten.
            splitValue = value.ToString().Split('.');

            _constructor(splitValue);
        }

        //отрицательное значение
        else
        {
            _sign = false;
            //разделение числа на целую и дробную часть
            String[] splitValue = value.ToString().Split(',');
            splitValue = value.ToString().Split('.');

            _constructor(splitValue);
        }
    }

    //конструктор копирования
    public BigNumber(BigNumber value)
    {
        // Copies the array references, not the cells, so the new object and value share storage
        // and a cell written through either changes both; _remember gives an independent copy.
        _sign = value.Sign;
        _integerPart = value.IntegerPart;
        _fractionPart = value.FractionPart;
        _currentCountIntegerCell = value.CurrentCountIntegerCell;
        _currentCountFractionCell = value._currentCountFractionCell;
    }

    //конструктор для внутреннего пользования
    public BigNumber(Boolean sign, UInt32[] integer, UInt32[] fraction, Int32 countInteger, Int32 countFraction)
    {
        // Adopts the arrays and counts as given, without copying or checking them; every
        // arithmetic method builds its result this way, and the arrays then belong to the new
        // object.
        _sign = sign;
        _integerPart = integer;
        _fractionPart = fraction;
        _currentCountFractionCell = countFraction;
        _currentCountIntegerCell = countInteger;
    }

    //конструктор для значени типа string
    public BigNumber(String value)
    {
        //если число отрицательное
        if (value[0] == '-')
        {
            // Reached when the first character is '-'; an empty string has already thrown
            // IndexOutOfRangeException at value[0].
            _sign = false;
            //разделение числа на целую и дробную часть
            String[] splitValue = value.Split(',');
            // A ',' is taken as the separator whenever it gives exactly two pieces, so "1,000.5"
            // becomes integer text "1" and fraction text "000.5"; with no comma or several commas
            // the text is split on '.'.
            if (splitValue.Length != 2)
            {
                splitValue = value.ToString().Split('.');
            }

            _constructor(splitValue);
        }

        //если число положительное
        else
        {
            _sign = true;
            //разделение числа на целую и дробную часть
            String[] splitValue = value.Split(',');
            if (splitValue.Length != 2)
            {
                splitValue = value.ToString().Split('.');
            }

            _constructor(splitValue);
        }
    }

    /// <summary>
    /// Builds value raised to exponent through Pow and takes over its fields; an exponent of zero
    /// or below yields One, whose arrays are then shared with the static _one. LongDivision uses
    /// new BigNumber(10, n) to build its scaling factor 10^n.
    /// </summary>
    public BigNumber(Decimal value, Int32 exponent)
    {
        BigNumber bnValue = new BigNumber(value);
        bnValue = Pow(bnValue, exponent);
        _currentCountFractionCell = bnValue.CurrentCountFractionCell;
        _currentCountIntegerCell = bnValue.CurrentCountIntegerCell;
        _fractionPart = bnValue.FractionPart;
        _integerPart = bnValue.IntegerPart;
        _sign = bnValue.Sign;
    }
    #endregion

    #region Owns poperties
    /// <summary>
    /// Returns the live cell array, not a copy; Difference and DivideByOneDigitNumber write integer
    /// cells through it.
    /// </summary>
    public UInt32[] IntegerPart
    {
        get
        {
            return _integerPart;
        }
    }

    /// <summary>
    /// Also the live array; Round and DivideFraction write fraction cells through it.
    /// </summary>
    public UInt32[] FractionPart
    {
        get
        {
            return _fractionPart;
        }
    }

    public Int32 CurrentCountIntegerCell
    {
        get
        {
            return _currentCountIntegerCell;
        }
    }

    public Int32 CurrentCountFractionCell
    {
        get
        {
            return _currentCountFractionCell;
        }
    }

    /// <summary>
    /// Writable from outside; LongDivision sets it on results after their digits are computed.
    /// </summary>
    public Boolean Sign
    {
        get
        {
            return _sign;
        }
        set
        {
            _sign = value;
        }
    }

    /// <summary>
    /// One, Zero and Ten hand back the same static instance on every call, never a fresh copy.
    /// </summary>
    public static BigNumber One
    {
        get
        {
            return _one;
        }
    }

    public static BigNumber Zero
    {
        get
        {
            return _zero;
        }
    }

    public static BigNumber Ten
    {
        get
        {
            return _ten;
        }
    }
    #endregion

    #region для строкового вывода
    /// <summary>
    /// Prints the sign, the integer cells from the highest down and the fraction cells from cell 0
    /// up, always with '.' as separator whatever the culture; ConvertToFloat parses this text and
    /// FunctionForGame measures its length.
    /// </summary>
    public override string ToString()
    {

        String res = String.Empty;
        if (!_sign)
        {
            res = "-";
        }

        // Every cell below the highest gets the Helper.AddZero prefix for _base; the highest cell
        // is printed without it.
        for (Int32 i = _currentCountIntegerCell - 1; i >= 0; i--)
        {
            if (i != _currentCountIntegerCell - 1)
            {
                res = res + Helper.AddZero(_integerPart[i], _base) + _integerPart[i].ToString();
            }
            else
            {
                res = res + _integerPart[i].ToString();
            }
        }
        res += ".";
        for (Int32 i = 0; i < CurrentCountFractionCell; i++)
        {
            // Only the last used fraction cell is cut: with _round below _base, Remove(_round)
            // keeps its first _round characters, so text "5000" with _round 2 leaves "50".
            if (CurrentCountFractionCell - 1 == i)
            {
                String bufer = Helper.AddZero(_fractionPart[i], _base) + _fractionPart[i].ToString();
                if (_round != _base)
                {
                    res += bufer.Remove(_round);
                }
                else
                {
                    res = res + Helper.AddZero(_fractionPart[i], _base) + _fractionPart[i].ToString();
                }
            }
            else
            {

                res = res + Helper.AddZero(_fractionPart[i], _base) +  _fractionPart[i].ToString();
            }
        }
        // Trailing zeros are stripped only for unrounded values. The '.' stops the loop, so the
        // zeros of 100 survive, and the bare '.' is then dropped, which prints zero as "0" and a
        // Truncate result without any point.
        while (res[res.Length - 1] == '0' && _round == _base)
        {
            res = res.Remove(res.Length - 1);
        }
        if (res[res.Length - 1] == '.')
        {
            res = res.Remove(res.Length - 1);
        }
        return res;
    }
    #endregion

    /// <summary>
    /// Allocates fresh arrays and lets Helper.SetCell fill them from the integer text and the
    /// fraction text, taking back the number of cells used; the sign has to be set beforehand
    /// because it is passed along.
    /// </summary>
    private void _constructor(String[] splitValue)
    {
        _integerPart = new UInt32[maxSizeNumber];
        _currentCountIntegerCell = Helper.SetCell(splitValue[0], _sign, _base, _integerPart, true);

        _fractionPart = new UInt32[maxSizeNumber];
        if (splitValue.Length > 1)
        {
            _currentCountFractionCell = Helper.SetCell(splitValue[1], _sign, _base, _fractionPart, false);
        }
        else
        {
            _currentCountFractionCell = 1;
            _fractionPart[0] = 0;
        }
    }

    //запись числа без экспоненты: 1E-05 -> 0.00001
    private static String _fixedNotation(IFormattable value)
    {
        // General format in the current culture; it is kept unless it contains an exponent marker.
        String text = value.ToString(null, null);
        if (text.Contains("E"))
        {
            // The custom pattern forces fixed notation with up to maxSizeNumber * _base = 160
            // optional fraction digits, matching the fraction capacity; 1.5E+20 becomes
            // 150000000000000000000.
            text = value.ToString("0." + new String('#', maxSizeNumber * _base), null);
        }
        return text;
    }

    //функция для сложения
    public static BigNumber Addition(BigNumber first, BigNumber second)
    {
        Int32 mulFirst = 1;
        Int32 mulSecond = 1;
        if (!first.Sign)
        {
            mulFirst = -1;
        }
        // Any negative operand is moved onto Substract: -3 + 5 becomes 5 - 3, -3 + (-5) becomes -5
        // - 3, and 3 + (-5) becomes 3 - 5. The digit loops below therefore only see two
        // non-negative values.
        if (!first.Sign || !second.Sign)
        {
            if ((!first.Sign && second.Sign)
                || (!first.Sign && !second.Sign))
            {
                return second - BigNumber.Abs(first);
            }
            if (first.Sign && !second.Sign)
            {
                return first - BigNumber.Abs(second);
            }
        }

        // Fraction cells are summed from the last used one toward cell 0, so each carry from
        // Helper.Transfer moves into the next more significant fraction cell, and the carry out of
        // cell 0 becomes the first carry into integer cell 0.
        Int32 sizeFraction = Math.Max(first.CurrentCountFractionCell, second.CurrentCountFractionCell);
        UInt32[] fractionSum = new UInt32[maxSizeNumber];
        UInt32 transfer = 0;
        for (Int32 i = sizeFraction - 1; i >= 0; i--)
        {
            fractionSum[i] = (UInt32)Math.Abs(mulFirst * first.FractionPart[i] + mulSecond * second.FractionPart[i]) + transfer;
            transfer = Helper.Transfer(ref fractionSum[i], _base);
        }
        //определяем наибольшее количество целых разрядов
        Int32 sizeInteger = Math.Max(first.CurrentCountIntegerCell, second.CurrentCountIntegerCell);
        //массив с целой частью результата
        UInt32[] integerSum = new UInt32[maxSizeNumber];
        //цикл сложения
        for (Int32 i = 0; i < sizeInteger; i++)
        {
            integerSum[i] = (UInt32)Math.Abs(mulFirst * first.IntegerPart[i] + mulSecond * second.IntegerPart[i]) + transfer;
            transfer = Helper.Transfer(ref integerSum[i], _base);
        }
        //если был перенос в старший разряд
        if (transfer > 0)
        {
            debug = sizeInteger.ToString();
            // A last carry opens a new highest cell; with sizeInteger already at maxSizeNumber
            // this index is out of range and the write throws IndexOutOfRangeException.
            integerSum[sizeInteger] = transfer;
            sizeInteger++;
        }
        if (BigNumber.Abs(first) > BigNumber.Abs(second) && first.Sign == false
            || BigNumber.Abs(second) > BigNumber.Abs(first) && second.Sign == false)
        {
            return new BigNumber(false, integerSum, fractionSum, sizeInteger, sizeFraction);
        }
        else
        {
            return new BigNumber(true, integerSum, fractionSum, sizeInteger, sizeFraction);
        }
    }

    //функция для сравнения двух чисел 
    public static Int32 Compare(BigNumber first, BigNumber second)
    {
        //проверка чисел на знак
        if (first.Sign == true && second.Sign == false)
        {
            // Returns 1, -1 or 0, deciding in stages: sign, then integer cell count, then integer
            // cells from the highest down, then fraction cells from cell 0 up. A sign difference
            // ends it here, so 0 against -0.5 gives 1.
            return 1;
        }
        if (first.Sign == false && second.Sign == true)
        {
            return -1;
        }

        //если числа положительны - сравниваем по количеству разрядов
        if (first.CurrentCountIntegerCell > second.CurrentCountIntegerCell &&
            first.Sign == true && second.Sign == true)
        {
            return 1;
        }
        if (first.CurrentCountIntegerCell < second.CurrentCountIntegerCell &&
            first.Sign == true && second.Sign == true)
        {
            return -1;
        }

        //если числа отрицательны  - сравниваем наоборот
        if (first.CurrentCountIntegerCell > second.CurrentCountIntegerCell &&
            first.Sign == false && second.Sign == false)
        {
            // For two negatives more integer cells mean a smaller value: -10000 against -5 returns
            // -1.
            return -1;
        }
        if (first.CurrentCountIntegerCell < second.CurrentCountIntegerCell &&
            first.Sign == false && second.Sign == false)
        {
            return 1;
        }

        //сравнение по цифрам целой части
        for (Int32 i = first.CurrentCountIntegerCell - 1; i >= 0; i--)
        {
            // With equal counts the first differing cell from the top decides, so [1, 3] against
            // [9, 2] returns 1 at cell 1 although cell 0 is smaller.
            if (first.IntegerPart[i] > second.IntegerPart[i] &&
                first.Sign == true && second.Sign == true)
            {
                i = first.CurrentCountIntegerCell - 1;
                return 1;
            }
            if (first.IntegerPart[i] < second.IntegerPart[i] &&
                first.Sign == true && second.Sign == true)
            {
                i = first.CurrentCountIntegerCell - 1;
                return -1;
            }

            //наоборот для отрицательных чисел
            if (first.IntegerPart[i] > second.IntegerPart[i] && first.Sign == false && second.Sign == false)
            {
                i = first.CurrentCountIntegerCell - 1;
                return -1;
            }
            if (first.IntegerPart[i] < second.IntegerPart[i] && first.Sign == false && second.Sign == false)
            {
                i = first.CurrentCountIntegerCell - 1;
                return 1;
            }
        }

        //сравнение по цифрам дробной части
        Int32 maxFractionCell = Math.Max(first.CurrentCountFractionCell,
                second.CurrentCountFractionCell);
        // Fraction cells run from cell 0, the most significant, up to the longer count: 0.5
        // against 0.50000001 is [5000] against [5000, 1], equal at cell 0 and -1 at cell 1.
        for (Int32 i = 0; i < maxFractionCell; i++)
        {
            if (first.FractionPart[i] > second.FractionPart[i] &&
                first.Sign == true && second.Sign == true)
            {
                i = maxFractionCell - 1;
                return 1;
            }
            if (first.FractionPart[i] < second.FractionPart[i] &&
                first.Sign == true && second.Sign == true)
            {
                i = maxFractionCell - 1;
                return -1;
            }

            //наоборот для отрицательных
            if (first.FractionPart[i] > second.FractionPart[i] && first.Sign == false && second.Sign == false)
            {
                i = first.CurrentCountIntegerCell - 1;
                return -1;
            }
            if (first.FractionPart[i] < second.FractionPart[i] && first.Sign == false && second.Sign == false)
            {
                i = first.CurrentCountIntegerCell - 1;
                return 1;
            }
        }
        //если числа равны
        return 0;
    }

    /// <summary>
    /// Shares the cell arrays with value through the copy constructor and sets the sign only on the
    /// new object, so value keeps its own sign.
    /// </summary>
    public static BigNumber Abs(BigNumber value)
    {
        BigNumber res = new BigNumber(value);
        res.Sign = true;
        return res;
    }

    /// <summary>
    /// Multiplies One by baseNumber exponent times, so Pow(10, 3) takes three multiplications and
    /// the cost grows linearly with exponent; an exponent of zero or below returns the shared One
    /// instance itself.
    /// </summary>
    public static BigNumber Pow(BigNumber baseNumber, Int32 exponent)
    {
        BigNumber result = BigNumber.One;
        for (Int32 i = 0; i < exponent; i++)
        {
            result = baseNumber * result;
        }
        return result;
    }

    //метод деления, принимает два числа
    public static BigNumber Division(BigNumber first, BigNumber second)
    {
        //делим модули, знак частного ставится в конце
        BigNumber copyNumber = _remember(true, first.IntegerPart, first.FractionPart,
            first.CurrentCountIntegerCell, first.CurrentCountFractionCell);
        // Works on a private copy of the dividend's magnitude, so first is untouched; this method
        // is not behind the / operator, which uses LongDivision. A zero divisor is rejected before
        // the subtraction loop, which could otherwise never end.
        BigNumber divisor = Abs(second);
        if (divisor == Zero)
        {
            throw new DivideByZeroException();
        }
        //счетчик разрядов частного
        Int32 i = 0;
        //счетчик разрядов чисел (для after)
        Int32 j = 1;
        //переменная для переноса в следующий разряд
        UInt32 transfer = 0;
        //переменная разности позиций разрядов
        Int32 s = 1;
        //массив целочисленной части результата деления
        UInt32[] intResArray = new UInt32[maxSizeNumber];
        //массив дробной части результата деления
        UInt32[] fracResArray = new UInt32[maxSizeNumber];
        // Each subtraction adds one to quotient cell 0, so the loop runs once per unit of the
        // integer quotient: 7 / 2 subtracts three times and leaves remainder 1. A carry out of
        // cell 0 is pushed into cell i + s.
        while (copyNumber >= divisor)
        {
            copyNumber -= divisor;
            intResArray[i]++;
            transfer = Helper.Transfer(ref intResArray[i], _base);

            if (transfer > 0)
            {
                intResArray[i + s] += transfer;
                if (intResArray[i + s].ToString().Length > _base)
                {
                    s++;
                    intResArray[i + s] += Helper.Transfer(ref intResArray[i + s - 1], _base);
                }
            }
        }


        Int32 after = 1;
        Int32 k = 0;
        transfer = 0;
        // Four fraction digits by schoolbook division of the remainder: remainder 1 over 2 gives
        // 10 / 2 = 5, weighted 10^3 into fraction cell 0, so 7 / 2 ends as 3.5000. The result has
        // exactly one fraction cell and any further digits are dropped.
        while (k < _base)
        {
            copyNumber *= Ten;
            while (copyNumber >= divisor)
            {
                copyNumber -= divisor;
                transfer++;
            }
            fracResArray[after - 1] += transfer * (UInt32)Math.Pow(10, _base - 1 - k);
            k++;
            transfer = 0;
        }
        // _countFullSheet gives the integer cell count from the highest nonzero cell; the quotient
        // is positive exactly when both signs match.
        j = _countFullSheet(intResArray);
        if (first.Sign == second.Sign)
        {
            return new BigNumber(true, intResArray, fracResArray, j, after);
        }
        return new BigNumber(false, intResArray, fracResArray, j, after);
    }

    //метод вычитания, принимает два числа
    public static BigNumber Substract(BigNumber first, BigNumber second)
    {
        // Sign cases are moved onto Addition: 5 - (-3) becomes 5 + 3 and -5 - 3 becomes -(5 + 3).
        // From here both operands are non-negative, so mul1 and mul2 stay 1.
        if (!second.Sign)
        {
            return first + Abs(second);
        }
        if (!first.Sign)
        {
            return -(Abs(first) + second);
        }
        // The minuend is copied because _borrow and the digit loops write into it.
        BigNumber copyNumber = _remember(first.Sign, first.IntegerPart, first.FractionPart,
            first.CurrentCountIntegerCell, first.CurrentCountFractionCell);
        Int32 mul1 = 1;
        Int32 mul2 = 1;
        if (copyNumber.Sign == false)
        {
            mul1 = -1;
        }
        if (second.Sign == false)
        {
            mul2 = -1;
        }
        Int32 fractionSize = Math.Max(copyNumber.CurrentCountFractionCell,
            second.CurrentCountFractionCell);
        Int32 integerSize = Math.Max(copyNumber.CurrentCountIntegerCell,
            second.CurrentCountIntegerCell);
        UInt32[] fractPartFirst;
        UInt32[] intPartFirst;
        UInt32[] fractPartSecond;
        UInt32[] intPartSecond;
        bool isFirstPositive = false;
        // The larger magnitude becomes the minuend: for 3 - 5 the roles swap, 5 - 3 is computed
        // and isFirstPositive stays false, giving -2. second is copied in that case because its
        // cells are then the ones written.
        if (copyNumber < second)
        {
            BigNumber copySecond = _remember(second.Sign, second.IntegerPart, second.FractionPart,
                second.CurrentCountIntegerCell, second.CurrentCountFractionCell);
            fractPartFirst = copySecond.FractionPart;
            intPartFirst = copySecond.IntegerPart;
            fractPartSecond = copyNumber.FractionPart;
            intPartSecond = copyNumber.IntegerPart;
        }
        else
        {
            isFirstPositive = true;
            fractPartFirst = copyNumber.FractionPart;
            intPartFirst = copyNumber.IntegerPart;
            fractPartSecond = second.FractionPart;
            intPartSecond = second.IntegerPart;
        }
        UInt32 degrees = 0;
        UInt32 transfer = 0;

        //вычат дробную часть
        for (Int32 i = fractionSize - 1; i >= 0; i--)
        {
            // A fraction cell smaller than its counterpart takes a unit from an earlier fraction
            // cell via _borrow, or from integer cell 0 if the flag is still set, and gains 10^4
            // first. 0.0005 - 0.00000001 is [5, 0] minus [0, 1]: cell 1 borrows from cell 0,
            // giving [4, 9999].
            if (mul1 * fractPartFirst[i] < mul2 * fractPartSecond[i] && i != 0)
            {
                _borrowFromInteger = true;
                _borrow(fractPartFirst, false, ref fractionSize, i - 1);
                if (_borrowFromInteger)
                {
                    _borrow(intPartFirst, true, ref integerSize, 0);
                }
                degrees = (UInt32)Math.Pow(10, _base);
                fractPartFirst[i] = (UInt32)Math.Abs(mul1 * ((Int32)fractPartFirst[i] + degrees) - mul2 * (Int32)fractPartSecond[i]) + transfer;
                transfer = Helper.Transfer(ref intPartFirst[i], _base);
            }
            else if (mul1 * fractPartFirst[i] < mul2 * fractPartSecond[i] && i == 0)
            {
                // Fraction cell 0 has no earlier fraction cell, so it borrows straight from the
                // integer part.
                _borrow(intPartFirst, true, ref integerSize, 0);
                degrees = (UInt32)Math.Pow(10, _base);
                fractPartFirst[i] = (UInt32)Math.Abs(mul1 * ((Int32)fractPartFirst[i] + degrees) - mul2 * (Int32)fractPartSecond[i]) + transfer;
                transfer = Helper.Transfer(ref intPartFirst[i], _base);
            }
            else
            {
                fractPartFirst[i] = (UInt32)Math.Abs(mul1 * (Int32)fractPartFirst[i] - mul2 * (Int32)fractPartSecond[i]) + transfer;
                transfer = Helper.Transfer(ref intPartFirst[i], _base);
            }
        }

        //вычитаем из целой части целую 
        for (Int32 i = 0; i < integerSize; i++)
        {
            // Integer cells borrow upward from cell i + 1 and gain 10^4; the highest cell never
            // borrows, as the minuend is by now the larger magnitude.
            if (mul1 * intPartFirst[i] < mul2 * intPartSecond[i] && i != integerSize - 1)
            {
                _borrow(intPartFirst, true, ref integerSize, i + 1);
                degrees = (UInt32)Math.Pow(10, _base);
                intPartFirst[i] = (UInt32)(Math.Abs(mul1 * ((Int32)intPartFirst[i] + degrees) - mul2 * (Int32)intPartSecond[i]) + transfer);
                transfer = Helper.Transfer(ref intPartFirst[i], _base);
            }
            else
            {
                intPartFirst[i] = (UInt32)(Math.Abs(mul1 * (Int32)intPartFirst[i] - mul2 * (Int32)intPartSecond[i]) + transfer);
                transfer = Helper.Transfer(ref intPartFirst[i], _base);
            }
        }
        if (transfer > 0)
        {
            intPartFirst[integerSize] = transfer;
            integerSize++;
        }

        // Subtraction can empty top cells, as 10001 - 10000 leaves [1, 0]; dropping them keeps the
        // count that Compare ranks by correct.
        _descreaseLength(intPartFirst, ref integerSize);

        if (isFirstPositive)
        {
            return new BigNumber(true, intPartFirst, fractPartFirst, integerSize, fractionSize);
        }
        return new BigNumber(false, intPartFirst, fractPartFirst, integerSize, fractionSize);

    }

    //вспомогательная функция для вычитания
    private static void _borrow(UInt32[] values, Boolean part, ref Int32 size, Int32 index)
    {
        // Takes one unit from the first nonzero cell at or beyond index and turns each zero cell
        // passed on the way into 9999. With part false it walks toward fraction cell 0 and clears
        // _borrowFromInteger on success; if every cell there was zero the flag stays set. With
        // part true it walks up the integer cells.
        if (part == false)
        {
            for (Int32 i = index; i >= 0; i--)
            {
                if (values[i] != 0)
                {
                    values[i]--;
                    i = 0;
                    _borrowFromInteger = false;
                }
                else
                {
                    values[i] = (UInt32)Math.Pow(10, _base) - 1;
                }
            }
        }
        else
        {
            for (int i = index; i < size; i++)
            {
                if (values[i] != 0)
                {
                    values[i]--;
                    // A highest integer cell that drops to zero stops being counted: borrowing
                    // from [0, 1] at index 1 leaves cell 1 at 0 and size falls from 2 to 1.
                    // Setting i to size then ends the loop after the single decrement.
                    if (i == size - 1 && values[i] == 0 && size != 1)
                    {
                        size = size - 1;
                    }

                    i = size;
                }
                else
                {
                    values[i] = (UInt32)Math.Pow(10, _base) - 1;
                }
            }
        }
    }

    /// <summary>
    /// Lowers size past zero cells at the top, stopping at the first nonzero cell and never going
    /// below 1: [7, 0, 0] with size 3 ends at size 1, and [0, 0] with size 2 also ends at size 1.
    /// </summary>
    private static void _descreaseLength(UInt32[] value, ref Int32 size)
    {
        Int32 i = size - 1;
        while (i != 0)
        {
            if (value[i] == 0)
            {
                size = size - 1;
                i = size - 1;
            }
            else
            {
                i = 0;
            }
        }
    }

    //вспомогательная функия для деления и умножения
    private static Int32 _countFullSheet(UInt32[] value)
    {
        // Scans from the last array cell down and returns one more than the index of the highest
        // nonzero cell, or 1 when all are zero: a top nonzero cell at index 2 gives 3. The array
        // must be maxSizeNumber cells long.
        Int32 i = 1;
        Int32 j = maxSizeNumber;
        while (i == 1 && j > 0)
        {
            j--;
            if (value[j] != 0)
            {
                i = j + 1;
            }
        }
        return i;
    }

    /// <summary>
    /// Same scan starting at max, clamped to maxSizeNumber - 1; cell 0 is never inspected, and 1 is
    /// returned when nothing above it is nonzero.
    /// </summary>
    private static Int32 _countFullSheet(UInt32[] value, Int32 max)
    {
        Int32 i = 1;
        if (max == maxSizeNumber)
        {
            max--;
        }
        while (i == 1 && max > 0)
        {
            if (value[max] != 0)
            {
                i = max + 1;
            }
            max--;
        }
        return i;
    }

    //метод умножения, принимает два числа
    public static BigNumber Multiply(BigNumber first, BigNumber second)
    {
        //подготовка переменных для умножения
        UInt32[] fInt, fFract, sInt, sFract;
        Int32 countInt, countInt2, countFract, countFract2;
        UInt32[] integerMul = new UInt32[maxSizeNumber];
        UInt32[] fractMul = new UInt32[maxSizeNumber];
        // The operand with more integer cells becomes f and the other s. The product is formed
        // from four groups of cell products, each added into integerMul or fractMul at the
        // position of its combined weight, with carries handed on through Helper.Transfer.
        if (first.CurrentCountIntegerCell >= second.CurrentCountIntegerCell)
        {
            fInt = first.IntegerPart;
            sInt = second.IntegerPart;
            fFract = first.FractionPart;
            sFract = second.FractionPart;
            countInt = first.CurrentCountIntegerCell;
            countInt2 = second.CurrentCountIntegerCell;
            countFract = first.CurrentCountFractionCell;
            countFract2 = second.CurrentCountFractionCell;

        }
        else
        {
            fInt = second.IntegerPart;
            sInt = first.IntegerPart;
            fFract = second.FractionPart;
            sFract = first.FractionPart;
            countInt = second.CurrentCountIntegerCell;
            countInt2 = first.CurrentCountIntegerCell;
            countFract = second.CurrentCountFractionCell;
            countFract2 = first.CurrentCountFractionCell;
        }

        UInt32 mul, transfer = 0, transInt = 0;
        Int32 index1, index2, index3;
        //заполнение целой часте
        for (index1 = 0; index1 < countInt; index1++)
        {
            for (index2 = countFract2 - 1; index2 >= 0; index2--)
            {


                // Integer cell a (weight 10^(4a)) times fraction cell b (weight 10^(-4(b+1)))
                // weighs 10^(4(a-b-1)): for b >= a it lands in fraction cell b - a, otherwise in
                // integer cell a - b - 1, so integer cell 1 times fraction cell 0 lands in integer
                // cell 0.
                if (index2 - index1 >= 0)
                {
                    // Cells hold at most 9999, so one cell product is at most 99,980,001 and the
                    // sum with the stored cell and carry stays inside UInt32.
                    mul = fractMul[index2 - index1] + fInt[index1] * sFract[index2] + transfer;
                    fractMul[index2 - index1] = mul;
                    transfer = Helper.Transfer(ref fractMul[index2 - index1], _base);
                }
                else
                {
                    mul = integerMul[index1 - index2 - 1] + fInt[index1] * sFract[index2] + transfer;
                    integerMul[index1 - index2 - 1] = mul;
                    transfer = Helper.Transfer(ref integerMul[index1 - index2 - 1], _base);
                }
            }
            transInt = 0;
            // Integer cell a times integer cell c lands in cell a + c; the row's last carry is
            // stored just above the shorter operand's top cell.
            for (index3 = 0; index3 < countInt2; index3++)
            {
                mul = integerMul[index1 + index3] + fInt[index1] * sInt[index3] + transInt + transfer;
                integerMul[index1 + index3] = mul;
                transfer = 0;
                transInt = Helper.Transfer(ref integerMul[index1 + index3], _base);
            }
            integerMul[countInt2 + index1] = transInt;
        }
        transfer = transInt;
        //заполнение дробной части
        for (index1 = countFract - 1; index1 >= 0; index1--)
        {
            transfer = 0;
            for (index2 = countFract2 - 1; index2 >= 0; index2--)
            {
                // Fraction cells b and c weigh 10^(-4(b+c+2)), so their product goes to fraction
                // cell b + c + 1; when countFract + countFract2 exceeds maxSizeNumber this index
                // runs past the array.
                mul = fractMul[index2 + index1 + 1] + fFract[index1] * sFract[index2] + transfer;

                fractMul[index2 + index1 + 1] = mul;
                transfer = Helper.Transfer(ref fractMul[index2 + index1 + 1], _base);

            }
            // The row's remaining carry goes into fraction cell index1, one step more significant
            // than the row's highest position index1 + 1.
            fractMul[0 + index1] += transfer;
        }

        transInt = 0;
        transfer = 0;
        // The s integer part times the f fraction part, placed by the same weight rule as the
        // first group; a carry left after a row is rippled upward through integer cells from
        // index1 until it is absorbed.
        for (index1 = 0; index1 < countInt2; index1++)
        {
            for (index2 = countFract - 1; index2 >= 0; index2--)
            {
                if (index2 - index1 >= 0)
                {
                    mul = fractMul[index2 - index1] + sInt[index1] * fFract[index2] + transInt;

                    fractMul[index2 - index1] = mul;
                    transInt = Helper.Transfer(ref fractMul[index2 - index1], _base);
                }
                else
                {
                    mul = integerMul[index1 - index2 - 1] + sInt[index1] * fFract[index2] + transInt;
                    integerMul[index1 - index2 - 1] = mul;
                    transInt = Helper.Transfer(ref integerMul[index1 - index2 - 1], _base);
                }

            }
            for (index3 = index1; transInt > 0; index3++)
            {
                integerMul[index3] += transInt;
                transInt = Helper.Transfer(ref integerMul[index3], _base);
            }
        }

        //подсчет наибольшего значащего разряда
        countInt = _countFullSheet(integerMul);
        // Trailing zero fraction cells are not counted, so 0.5 × 2 comes back with one fraction
        // cell; the product is positive exactly when both input signs match.
        countInt2 = _countFullSheet(fractMul);
        if (first.Sign == second.Sign)
        {
            return new BigNumber(true, integerMul, fractMul, countInt, countInt2);
        }
        return new BigNumber(false, integerMul, fractMul, countInt, countInt2);
    }

    //функция округления числа по математическм правилам
    public static BigNumber Round(BigNumber number, Int32 count)
    {
        // Works on a _remember copy so the in-place edits below leave number's cells unchanged.
        BigNumber temp = _remember(number.Sign, number.IntegerPart, number.FractionPart,
            number.CurrentCountIntegerCell, number.CurrentCountFractionCell);

        Int32 arraysSize = temp.CurrentCountFractionCell;

        //вычисление последней ячейки которую мы оставим
        Int32 cells = count / _base;
        // cells is the number of fraction cells kept, ceil(count / 4) and at least 1; count then
        // becomes the digits kept inside the last of them. Count 6 gives cells 2 and count 2,
        // count 4 gives cells 1 and count 4, and count 0 gives cells 1 and count 0, rounding to a
        // whole number.
        if ((count % _base > 0) || (cells == 0))
        {
            cells++;
        }

        //считаем количество цифр в дробной части, которую надо отбросить
        count = count - _base * (cells - 1);
        temp._round = count;

        //расширение массива если число уже был округлено
        if (cells > arraysSize)
        {
            // Asking for more cells than are used adds one zero cell to the count.
            arraysSize++;
        }

        //Помещаем взятую ячейку в буферную переменную для округления
        String buf = Helper.AddZero(temp.FractionPart[cells - 1], _base) + temp.FractionPart[cells - 1].ToString();
        // Fewer digits are kept than the cell holds: the dropped tail is parsed and compared with
        // half a unit of the last kept digit. Cell 1250 kept to two digits has tail 50 against
        // threshold 50 and becomes 1250 + 100 - 50 = 1300; cell 1249 has tail 49 and becomes 1200.
        if ((buf.Length - 1) >= count)
        {
            //если число соответствует правилу округления вверх
            if (_rulesRound(uint.Parse(buf.Substring(count)), count))
            {
                temp.FractionPart[cells - 1] = temp.FractionPart[cells - 1] +
                    (UInt32)Math.Pow(10, _base - count) - uint.Parse(buf.Substring(count));
            }
            //иначе отбрасываемые цифры надо отнять
            else
            {


                temp.FractionPart[cells - 1] = temp.FractionPart[cells - 1] -
                    uint.Parse(buf.Substring(count));
            }
        }
        //ячейка остается целиком: округляем по старшей цифре следующей
        else if (cells < arraysSize && _rulesRound(temp.FractionPart[cells], 0))
        {
            // The whole cell is kept, so the next cell decides: [1234, 5000] kept to four digits
            // turns the kept cell into 1235.
            temp.FractionPart[cells - 1]++;
        }

        //Перенос в старший разряд
        UInt32 transfer = Helper.Transfer(ref temp.FractionPart[cells - 1], _base);


        // resSize ends at cells whenever cells is below arraysSize, one count per zeroed cell;
        // zeroing keeps Compare and later sums from reading the dropped digits.
        Int32 resSize = arraysSize;
        //Обнуляем все ячейки которые не оставили
        for (Int32 i = cells; i < arraysSize; i++)
        {
            temp.FractionPart[i] = 0;
            resSize--;
        }

        BigNumber result = new BigNumber(temp.Sign, temp.IntegerPart, temp.FractionPart, temp.CurrentCountIntegerCell, resSize);

        // A carry out of the kept cell is one unit of the next more significant position.
        // _transfer builds that unit, added to a positive value and subtracted from a negative
        // one, since rounding up a magnitude moves a negative value down. For 0.99995 kept to four
        // digits the cell reaches 10000 and its carry becomes integer 1.
        if (transfer > 0)
        {
            result = result.Sign ? result + _transfer(transfer, cells - 1) : result - _transfer(transfer, cells - 1);
        }

        //Обнуляем все не округляемые ячейки
        for (Int32 i = cells; i < result.CurrentCountFractionCell; i++)
        {
            result.FractionPart[i] = 0;
        }
        // The carry step builds the result with the default _round, so the requested digit count
        // is copied back for ToString.
        result._round = temp._round;

        return result;
    }

    //функция - правило округленияя
    private static bool _rulesRound(UInt32 number, Int32 count)
    {
        // Half a unit of the last kept digit, in units of the dropped tail: 5 × 10^(_base - 1 -
        // count), which is 5000 for count 0 and 5 for count 3; a tie rounds up.
        UInt32 temp = (UInt32)(Math.Pow(10, _base - 1 - count) * 5);

        if (number >= temp)
        {
            return true;
        }
        return false;
    }

    //функция для переноса единицы
    private static BigNumber _transfer(UInt32 d, Int32 count)
    {
        // Builds a positive number holding d as one unit of the position above cell count: for
        // count 0 that is integer cell 0, otherwise fraction cell count - 1, so a carry out of
        // fraction cell 2 becomes d × 10^-8.
        UInt32[] arrayInt = new UInt32[maxSizeNumber];
        UInt32[] arrayFract = new UInt32[maxSizeNumber];
        Int32 countIntCell = 1;
        Int32 countFracCell = 1;

        #region округление целых чисел
        if (count == 0)
        {
            arrayInt[count] = d;
            return new BigNumber(true, arrayInt, arrayFract, countIntCell, countFracCell);
        }
        #endregion
        arrayFract[count - 1] = d;
        countFracCell = count + 1;
        return new BigNumber(true, arrayInt, arrayFract, countIntCell, countFracCell);
    }

    //функция хранения значения
    private static BigNumber _remember(Boolean sign, UInt32[] integer, UInt32[] fraction, Int32 countInt, Int32 countFrac)
    {
        // Deep copy: only the counted cells are copied into fresh maxSizeNumber-long arrays and
        // the rest stay zero, so the copy can be written without touching the source.
        UInt32[] arInt = new UInt32[maxSizeNumber];
        UInt32[] arFract = new UInt32[maxSizeNumber];
        for (Int32 i = 0; i < countInt; i++)
        {
            arInt[i] = integer[i];
        }
        for (Int32 i = 0; i < countFrac; i++)
        {
            arFract[i] = fraction[i];
        }
        return new BigNumber(sign, arInt, arFract, countInt, countFrac);
    }

    /// <summary>
    /// Returns one of the two given instances, not a copy; on equal values second is returned.
    /// </summary>
    public static BigNumber Max(BigNumber first, BigNumber second)
    {
        if (first > second)
        {
            return first;
        }
        return second;
    }

    /// <summary>
    /// Like Max, hands back an input instance, and second on a tie.
    /// </summary>
    public static BigNumber Min(BigNumber first, BigNumber second)
    {
        if (first < second)
        {
            return first;
        }
        return second;
    }

    public static float ConvertToFloat(BigNumber number)
    {
        float value = 0;
        // ToString always uses '.', so the invariant-culture parse is tried first; the fallback
        // swaps '.' for ',' and parses in the current culture, and float.Parse throws
        // FormatException if that fails too.
        if (float.TryParse(number.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        else
        {
            String s = number.ToString().Replace('.', ',');
            value = float.Parse(s);
            return value;
        }
    }
    #region Devision realization
    /// <summary>
    /// Divides a's integer part by the single cell value b, from the highest cell down, feeding
    /// each remainder times 10^4 into the next cell; a's fraction and the final remainder are
    /// dropped. 12345 is [2345, 1]: with b = 5 cell 1 gives 0 remainder 1, then 12345 / 5 = 2469. b
    /// = 0 throws DivideByZeroException.
    /// </summary>
    private static BigNumber DivideByOneDigitNumber(BigNumber a, UInt32 b)
    {
        BigNumber result = new BigNumber();
        Int32 i = a.CurrentCountIntegerCell - 1;
        UInt32 temp;
        Int32 k = a.CurrentCountIntegerCell;
        temp = a.IntegerPart[i];
        while (i >= 0)
        {
            result.IntegerPart[i] = temp / b;
            temp %= b;
            i--;
            if (i >= 0)
            {
                // For b below 10^4 the remainder stays below b, so remainder × 10^4 plus one cell
                // stays under 10^8 and fits the Int32 cast.
                temp = (UInt32)((Int32)(temp * Math.Pow(10, _base)) + (Int32)a.IntegerPart[i]);
            }
        }
        // One trim is enough, as dividing by a single nonzero cell shortens the number by at most
        // one cell.
        if (result.IntegerPart[k - 1] == 0 && k != 1)
        {
            k--;
        }
        return new BigNumber(true, result.IntegerPart, result.FractionPart, k, result.CurrentCountFractionCell);
    }

    /// <summary>
    /// Long division of integers in base 10^4 for divisors of at least two cells, because Trial
    /// reads the divisor's two top cells. Each round estimates one quotient cell, lowers it once if
    /// too big, stores it in r and subtracts its product from the running remainder R.
    /// </summary>
    private static BigNumber DivideByBigNumber(BigNumber a, BigNumber b)
    {
        Int32 i;
        Int32 aIndex = a.CurrentCountIntegerCell;
        Int32 bIndex = b.CurrentCountIntegerCell;
        // Both operands are multiplied by d so the divisor's top cell is large, keeping trial
        // quotients close: a top cell of 4999 gives d = 2, 9999 gives d = 1.
        Int32 d = (Int32)(Math.Pow(10, _base) / (b.IntegerPart[bIndex - 1] + 1));

        BigNumber r = new BigNumber();
        BigNumber R = a * new BigNumber(d);
        BigNumber D = b * new BigNumber(d);
        Int32 q;
        BigNumber DQ;
        for (i = aIndex - bIndex; i >= 0; i--)
        {
            q = Trial(R, D, i, bIndex);

            DQ = D * new BigNumber(q);

            // R's window at position i below D × q means the estimate overshot, so q is lowered by
            // one and the product rebuilt; only one correction is made.
            if (DivideByBigNumberSmaller(R, DQ, i, bIndex))
            {
                q--;
                DQ = D * new BigNumber(q);
            }

            r.IntegerPart[i] = (UInt32)q;
            Difference(R, DQ, i, bIndex);
        }

        // The quotient has aIndex - bIndex + 1 cells or one fewer; a zero top cell is trimmed.
        Int32 j = aIndex - bIndex + 1;
        if ((j != 1) && (r.IntegerPart[j - 1] == 0))
        {
            j--;
        }
        return new BigNumber(r.Sign, r.IntegerPart, r.FractionPart, j, r.CurrentCountFractionCell);
    }

    /// <summary>
    /// Estimates the quotient cell at position k from the top three cells of r over the top two of
    /// d, capped at 9999; m must be at least 2, as d's cell m - 2 is read.
    /// </summary>
    private static Int32 Trial(BigNumber r, BigNumber d, Int32 k, Int32 m)
    {
        Int64 dq;
        Int64 km = k + m;
        // Cells are under 10^4, so the three-cell window is under 10^12 and needs Int64; the first
        // product is taken in UInt32 and is at most 99,990,000.
        Int64 rmk = ((Int64)(r.IntegerPart[km] * (UInt32)Math.Pow(10, _base)) + r.IntegerPart[km - 1]) * (UInt32)Math.Pow(10, _base) + r.IntegerPart[km - 2];
        dq = ((Int64)d.IntegerPart[m - 1]) * ((UInt32)Math.Pow(10, _base)) + d.IntegerPart[m - 2];
        Int64 q = rmk / dq;
        if (q < Math.Pow(10, _base) - 1)
        {
            return (Int32)q;
        }
        return (Int32)(Math.Pow(10, _base) - 1);
    }

    /// <summary>
    /// Subtracts dq from r in place over cells k to k + m. Each difference gets 10^4 added so the
    /// cell stays non-negative, and the borrow for the next cell is 1 minus the value
    /// Helper.Transfer returns for this cell.
    /// </summary>
    private static void Difference(BigNumber r, BigNumber dq, Int32 k, Int32 m)
    {
        Int32 i;
        Int64 borrow = 0;

        for (i = 0; i <= m; i++)
        {
            Int64 diff = r.IntegerPart[i + k] - dq.IntegerPart[i] - borrow + (Int64)Math.Pow(10, _base);
            r.IntegerPart[i + k] = (UInt32)diff;
            borrow = 1 - Helper.Transfer(ref r.IntegerPart[i + k], _base);
        }
    }

    /// <summary>
    /// Compares r's cells k + m down to k with dq's cells m down to 0, deciding at the highest
    /// differing cell or at cell 0 when all above are equal; true means r's window is smaller and
    /// the trial quotient overshot.
    /// </summary>
    private static Boolean DivideByBigNumberSmaller(BigNumber r, BigNumber dq, Int32 k, Int32 m)
    {
        Int32 i = m;
        Int32 j = 0;
        while (i != j)
        {
            if (r.IntegerPart[i + k] != dq.IntegerPart[i])
            {
                j = i;
            }
            else
            {
                i--;
            }
        }
        if (r.IntegerPart[i + k] < dq.IntegerPart[i])
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Backs the / operator. Both operands are scaled by 10^(4 × fractionCells) so they become
    /// integers, so 1.5 / 0.25 becomes 15000 / 2500 = 6. The integer quotient comes from one of the
    /// cell-division routines, and up to eight fraction digits of the remainder are added by
    /// LongDivisionFraction. A nonzero dividend over zero throws DivideByZeroException; 0 / 0
    /// returns Zero.
    /// </summary>
    public static BigNumber LongDivision(BigNumber a, BigNumber b)
    {
        if (!a.Sign || !b.Sign)
        {
            // The quotient of magnitudes is wrapped in a new object before its flag is set, so a
            // shared instance such as Zero coming back from the inner call keeps its own sign.
            BigNumber quotient = new BigNumber(LongDivision(Abs(a), Abs(b)));
            quotient.Sign = a.Sign == b.Sign;
            return quotient;
        }
        int fractionCells = Math.Max(b.CurrentCountFractionCell, a.CurrentCountFractionCell);
        BigNumber scaledA = a * new BigNumber(10, _base * fractionCells);
        BigNumber scaledB = b * new BigNumber(10, _base * fractionCells);
        if (scaledA == Zero)
        {
            return Zero;
        }
        BigNumber result;
        // A dividend below the divisor has integer part 0, so only fraction digits are computed;
        // Zero + … yields a new object, so the sign is set there and not on a shared Zero returned
        // by LongDivisionFraction.
        if (BigNumber.Abs(scaledA) < BigNumber.Abs(scaledB))
        {
            result = Zero + LongDivisionFraction(scaledA - Zero, scaledB);
            if (scaledA.Sign == scaledB.Sign)
            {
                result.Sign = true;
            }
            else
            {
                result.Sign = false;
            }
            return result;
        }
        if (scaledB.CurrentCountIntegerCell == 1)
        {
            result = DivideByOneDigitNumber(Abs(scaledA), scaledB.IntegerPart[0]);
        }
        else if (b.CurrentCountIntegerCell == 1 && a.CurrentCountFractionCell == 1 && b.CurrentCountFractionCell == 1 && a.FractionPart[0] == 0 && b.FractionPart[0] == 0)
        {
            // Whole-number operands with a one-cell divisor: scaling by 10^4 gives the divisor two
            // cells, so the unscaled a is divided by b's single cell, as in 90000 / 3.
            result = DivideByOneDigitNumber(Abs(a), b.IntegerPart[0]);
        }
        else
        {
            result = DivideByBigNumber(BigNumber.Abs(scaledA), BigNumber.Abs(scaledB));
        }
        // A remainder is left when a exceeds b × result. For 7 / 2 the cell division gives 3, 7 is
        // above 6, and the rescaled remainder 70000 - 60000 = 10000 over 20000 adds 0.5.
        if (a > b * result)
        {
            result += LongDivisionFraction(scaledA - scaledB * result, scaledB);
        }
        if (scaledA.Sign == scaledB.Sign)
        {
            result.Sign = true;
        }
        else
        {
            result.Sign = false;
        }
        return result;
    }

    /// <summary>
    /// Produces four fraction digits of number / number2 in fraction cell 0 of a new zero by
    /// multiplying by ten and subtracting repeatedly; * and - return new objects, so the caller's
    /// values keep their cells.
    /// </summary>
    private static BigNumber DivideFraction(BigNumber number, BigNumber number2)
    {
        BigNumber result = new BigNumber();
        Int32 i = 0;
        UInt32 temp = 0;
        while (i < _base)
        {
            number *= _ten;

            while (number >= number2)
            {
                number -= number2;
                temp++;
            }

            result.FractionPart[0] += temp * (UInt32)Math.Pow(10, _base - 1 - i);
            i++;
            temp = 0;
        }
        return result;
    }

    private static BigNumber LongDivisionFraction(BigNumber number, BigNumber number2)
    {
        // number must be below number2; multiplying by 10^8 and dividing as integers then gives a
        // quotient below 10^8, which fits two cells, i.e. eight fraction digits. For 1 / 3,
        // 100000000 / 3 = 33333333 gives 0.33333333; later digits are dropped.
        BigNumber temp = number * new BigNumber(10, _base * 2);
        // A quotient below 10^-8 comes back as the shared Zero instance.
        if (temp < number2)
        {
            return Zero;
        }
        BigNumber result;
        if (number2.CurrentCountIntegerCell == 1)
        {
            result = DivideByOneDigitNumber(Abs(temp), number2.IntegerPart[0]);
        }
        else
        {
            result = DivideByBigNumber(BigNumber.Abs(temp), BigNumber.Abs(number2));
        }
        // The integer quotient holds the earlier digits in cell 1 and the later ones in cell 0,
        // while fraction cells run the other way, so the two are swapped; the constructor then
        // trades the arrays, taking the quotient's all-zero fraction array as the integer part.
        UInt32 uiTemp = result.IntegerPart[0];
        result.IntegerPart[0] = result.IntegerPart[1];
        result.IntegerPart[1] = uiTemp;
        Int32 size = 2;
        // A zero second cell is not counted, so 0.5 comes back with one fraction cell.
        if (result.IntegerPart[1] == 0)
        {
            size--;
        }
        return new BigNumber(true, result.FractionPart, result.IntegerPart, result.CurrentCountFractionCell, size);
    }
    #endregion


    /// <summary>
    /// Keeps about six leading characters of the printed value and zeroes the lower digits: h, the
    /// count of digits cleared, is the larger of 3 and len - 6, and the value is divided by 10^h,
    /// truncated and multiplied back. 123456789 (len 9) gives 123456000 and 123456789012 (len 12)
    /// gives 123456000000. len counts every character, including '-', '.' and fraction digits;
    /// values of up to six characters come back as the same instance.
    /// </summary>
    public static BigNumber FunctionForGame(BigNumber number)
    {
        String value = number.ToString();
        BigNumber value2;
        Int32 len = value.Length;
        Int32 h = 3;
        Int32 d = 6;
        if (len > d)
        {
            if (h < len - d)
            {
                h = h + (len - h - d);
            }

            value2 = BigNumber.Pow(BigNumber.Ten, h);
            value2 = BigNumber.Truncate(number / value2);
            value2 *= BigNumber.Pow(BigNumber.Ten, h);
        }
        else
        {
            value2 = number;
        }

        return value2;
    }

    public static BigNumber Truncate(BigNumber number)
    {
        // Copies number, zeroes its fraction cells and stores a fraction count of 0, so ToString
        // prints no fraction; the integer part is kept as it is, so -2.5 gives -2.
        BigNumber res = _remember(number.Sign, number.IntegerPart, number.FractionPart, 
            number.CurrentCountIntegerCell, number.CurrentCountFractionCell);
        for (Int32 i = 0; i < res.CurrentCountFractionCell; i++)
        {
            res.FractionPart[i] = 0;
        }
        return new BigNumber(res.Sign, res.IntegerPart, res.FractionPart, res.CurrentCountIntegerCell, 0);
    }

    #region Operations
    /// <summary>
    /// Every comparison operator goes through Compare, which reads .Sign of both operands, so
    /// comparing with null, as in x == null, throws NullReferenceException.
    /// </summary>
    public static Boolean operator ==(BigNumber first, BigNumber second)
    {
        if (BigNumber.Compare(first, second) == 0)
        {
            return true;
        }
        return false;
    }

    public static Boolean operator !=(BigNumber first, BigNumber second)
    {
        if (BigNumber.Compare(first, second) == 0)
        {
            return false;
        }
        return true;
    }

    public static Boolean operator >(BigNumber first, BigNumber second)
    {
        if (BigNumber.Compare(first, second) == 1)
        {
            return true;
        }
        return false;
    }

    public static Boolean operator <(BigNumber first, BigNumber second)
    {
        if (BigNumber.Compare(first, second) == -1)
        {
            return true;
        }
        return false;
    }

    public static Boolean operator >=(BigNumber first, BigNumber second)
    {
        if (BigNumber.Compare(first, second) == 1 || BigNumber.Compare(first, second) == 0)
        {
            return true;
        }
        return false;
    }

    public static Boolean operator <=(BigNumber first, BigNumber second)
    {
        if (BigNumber.Compare(first, second) == -1 || BigNumber.Compare(first, second) == 0)
        {
            return true;
        }
        return false;
    }

    public static BigNumber operator +(BigNumber first, BigNumber second)
    {
        return BigNumber.Addition(first, second);
    }

    /// <summary>
    /// Returns a new object one larger; the operand itself is left unchanged.
    /// </summary>
    public static BigNumber operator ++(BigNumber value)
    {
        return value + _one;
    }

    public static BigNumber operator -(BigNumber first, BigNumber second)
    {
        return BigNumber.Substract(first, second);
    }

    public static BigNumber operator --(BigNumber value)
    {
        return value - _one;
    }

    /// <summary>
    /// Negation is 0 - value: for a positive value Substract swaps the operands and returns a
    /// negative result, for a negative one it becomes 0 + |value|, and negating zero gives zero
    /// with a positive flag.
    /// </summary>
    public static BigNumber operator -(BigNumber value)
    {
        return BigNumber.Substract(_zero, value);
    }

    public static BigNumber operator *(BigNumber first, BigNumber second)
    {
        return BigNumber.Multiply(first, second);
    }

    /// <summary>
    /// The / operator uses LongDivision, not Division, so quotients carry up to eight fraction
    /// digits from the remainder.
    /// </summary>
    public static BigNumber operator /(BigNumber first, BigNumber second)
    {
        return BigNumber.LongDivision(first, second);
    }

    #endregion
}
